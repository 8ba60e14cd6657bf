/*
 * Gathers the shared identifiers and text templates that the anti-virus console code reads. These
 * cover product, action, status item and group IDs, file, folder, registry and WMI names, relay
 * server URL patterns, and string.Format templates that build report XML. Static field
 * initializers run top to bottom when the class is first used, so the ProductId fields must be
 * assigned before the ActionId, StatusItemId and GroupId fields that read them. Some paths are
 * recomputed on each read from the executing assembly's location, and three group names embed that
 * assembly's version. The report templates come as header, block, row and footer pieces that form
 * well-formed XML only when joined in the order their open and close tags imply.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;

using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Groups;


namespace Obvilix.Console.MMC.AntiVirus
{
	/// <summary>
	/// A static class, so it is never instantiated. The const members are copied into calling
	/// assemblies as literal values when those are compiled, so changing one means rebuilding the
	/// callers. The static fields and properties are read from this class at run time, and static
	/// fields without readonly can be reassigned by any caller.
	/// </summary>
	public static class AntiVirusConstants
	{
		static public string AssemblyVersion
		{
			get
			{
				AssemblyName assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName();
				string asmVersion = assemblyName.Version.ToString();
				return asmVersion;
			}
		}

		#region public const

		/// <summary>
		/// The product IDs are parsed from fixed GUID strings and are declared first on purpose.
		/// Every ActionId, StatusItemId and GroupId below reads one of them in its initializer, and
		/// initializers run in textual order, so moving these lower would leave those readers with
		/// an unassigned value.
		/// </summary>
		public static ProductId ProductId = new ProductId(new Guid("{88561F19-F5FE-4551-B29B-181B8E281D38}"));
		public static ProductId CoreProductId = new ProductId(new Guid("{B6267655-C0DE-4057-B801-F9FF8612A9C9}"));
		/// <summary>
		/// This GUID string has no braces. Guid's parser accepts both forms, so it yields an
		/// ordinary Guid the same way. In this class only installAntiVirusLegacyClient uses it.
		/// </summary>
		public static ProductId OldAVProductId = new ProductId(new Guid("C9B803FF-F88C-4e6c-9F01-D0D42ECD6323"));

		public const string tagProduct = "Anti-Virus 4";

		//Far product id for key generation.
		public static string FarLabsId
		{
			get { return "AVB"; }
		}

		//putting root Help dir path in code to avoid installer chnages
		public static string HelpfileRootDir
		{
			// Built on each call from the executing assembly's file location. GetDirectoryName
			// drops the file name and a backslash is appended, so an assembly at
			// C:\App\Console.dll gives "C:\App\", and a file name such as HelpfileName can be
			// appended directly.
			get { return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\"; }
		}

		public const string HelpfileName = "AVVelmetoHelp.chm";

		/// <summary>
		/// The "::/" prefix is the compiled HTML Help form for naming a topic stored inside a .chm
		/// file, here a topic within the file named by HelpfileName.
		/// </summary>
		public const string HelpfileURL = "::/Chapter.1.01.html";

        public const string HelpfileAVPolicyURL = "Chapter.1.26.html";

        /// <summary>
        /// Sixteen characters, held as a char array, the form String.IndexOfAny takes. The array is
        /// a mutable static field, so an element changed by any caller is seen by every later
        /// reader.
        /// </summary>
        public static char[] AV_WKT_USER_NAME_INVALID_CHAR = { '\\', '/', '"', '[', ']', ':', '|', '<', '>', '+', '=', ';', ',', '?', '*', '@' };

		#region Status item names

		/// <summary>
		/// Key strings for status items. Several of these values reappear in the XML tag constants
		/// below (LastThreatDetected, LastUpdate, DefinitionsVersion, Version, LastScan), so
		/// renaming one set does not rename the other.
		/// </summary>
		public const string antiVirusStatusItemName_PolicyName = "PolicyName";
		public const string antiVirusStatusItemName_PolicyId = "PolicyId";
		public const string antiVirusStatusItemName_PolicyTimeStamp = "PolicyTimeStamp";
		public const string antiVirusStatusItemName_Status = "Status";
		public const string antiVirusStatusItemName_ScanComplete = "ScanComplete";
		public const string antiVirusStatusItemName_DefinitionsVersion = "DefinitionsVersion";
		public const string antiVirusStatusItemName_LastUpdate = "LastUpdate";
		public const string antiVirusStatusItemName_LastScan = "LastScan";
		public const string antiVirusStatusItemName_LastThreatDetected = "LastThreatDetected";
		public const string antiVirusStatusItemName_Version = "Version";
		public const string antiVirusStatusItemName_LicenseExpiryDate = "LicenseExpiryDate";
		public const string antiVirusStatusItemName_LicenseType = "LicenseType";
		public const string antiVirusStatusItemName_License = "License";
		public const string antiVirusStatusItemName_LastEvent = "LastEvent";
		public const string antiVirusStatusItemName_ScanEngineVersion = "ScanEngineVersion";
		public const string antiVirusStatusItemName_Firewall = "FirewallStatus";
		public const string antiVirusStatusItemName_AP = "APStatus";
		public const string antiVirusStatusItemName_StatusFlags = "StatusFlags";

		#endregion //Status item names

		#region Bit position for AP/FW status values

		// Last Bit 31 - Not initialized - Set FW/AP value before reading and replacing the values. (if machine is in-progress-offline)
		public const int AVUnInitializedBitPosition = 30;

		#endregion //Bit position for AP/FW status values

		#region Report resources

		/// <summary>
		/// Folder names end with a backslash so a file name can be appended directly:
		/// antiVirusImagesDir + antiVirusLevel1Img gives "Images\level1.gif".
		/// </summary>
		public const string antiVirusImagesDir = @"Images\";

        /// <summary>
        /// Holds the same value as antiVirusXsltSubDir further down. The two are separate
        /// constants, so changing one leaves the other as it is.
        /// </summary>
        public const string AVXsltDir = @"Xslt\";

        public const string AVReportFormatXsltFileName = @"AVConsoleReportFormat.xslt";

		public const string antiVirusReportProdImg = @"ObvilixAnti-Virus.jpg";
		public const string antiVirusImgProdLogo = @"FAVELOGO.gif";

		/// <summary>
		/// Five level images, numbered 1 to 5 in both field and file name.
		/// </summary>
		public const string antiVirusLevel1Img = @"level1.gif";
		public const string antiVirusLevel2Img = @"level2.gif";
		public const string antiVirusLevel3Img = @"level3.gif";
		public const string antiVirusLevel4Img = @"level4.gif";
		public const string antiVirusLevel5Img = @"level5.gif";

		public const string antiVirusQuickScanImg = @"LargebmpQuickScan.bmp";
		public const string antiVirusDeepScanImg = @"LargebmpDeepScan.bmp";
		public const string antiVirusCustomScanImg = @"LargebmpCustomScan.bmp";

		/// <summary>
		/// Nine frame pieces: corners, sides, top, bottom and a spacer, all GIF file names without
		/// folder, meant to follow antiVirusImagesDir.
		/// </summary>
		public const string antiVirusBottomImg = @"Bottom.gif";
		public const string antiVirusBottomLeftImg = @"BottomLeft.gif";
		public const string antiVirusBottomRightImg = @"BottomRight.gif";
		public const string antiVirusLeftSideImg = @"LeftSide.gif";
		public const string antiVirusRightSideImg = @"RightSide.gif";
		public const string antiVirusSpacerImg = @"spacer.gif";
		public const string antiVirusTopImg = @"Top.gif";
		public const string antiVirusTopLeftImg = @"TopLeft.gif";
		public const string antiVirusTopRightImg = @"TopRight.gif";

		public const string antiVirusprintImg = @"print.gif";

		/// <summary>
		/// Ends with a backslash like the other folder names, so antiVirusDefaultPolicyDir +
		/// antiVirusDefaultolicyName gives "DefaultPolicy\DefaultPolicyConfig.xml".
		/// </summary>
		public const string antiVirusDefaultPolicyDir = @"DefaultPolicy\";
		public const string antiVirusDefaultolicyName = @"DefaultPolicyConfig.xml";

		public const string antiVirusThreadDetailsXlst = @"ThreadDetails.xslt";

		public const string antiVirusXsltSubDir = @"Xslt\";
		/// <summary>
		/// Begins and ends with a backslash, so it goes after a base folder path that has no
		/// trailing separator and before a file name such as antiVirusPendingThreatAlertInfo.
		/// </summary>
		public const string antiVirusDataDir = @"\Faronics\Obvilix Core 3\Loadins\Anti-Virus 4\";

        /// <summary>
        /// The three pending alert file names all use the .bin extension and no folder part;
        /// antiVirusDataDir is the folder constant whose backslashes fit in front of them.
        /// </summary>
        public const string antiVirusPendingThreatAlertInfo = @"PendingThreatAlertInfo.bin";

        public const string antiVirusPendingAPAlertInfo = @"PendingAPAlertInfo.bin";

        public const string antiVirusPendingFirewallDisabledAlertInfo = @"PendingFirewallDisabledAlertInfo.bin";

		/// <summary>
		/// Anchored with ^ and $ and using *, so it accepts any run of letters, digits, dots and
		/// hyphens, including the empty string. "host:80" fails because ':' is outside the set, so
		/// a port is checked on its own against antiVirusMaxPortNumber, 65535, the largest value a
		/// 16-bit port can hold.
		/// </summary>
		public const string antiVirusServerAddressRegExp = @"^([a-zA-Z0-9.-]*)$";
		public const int antiVirusMaxPortNumber = 65535;

		// tags in Xml strings
		public const string avThrearNameTag = "TNAME";
		/// <summary>
		/// Element names used inside XML strings. These are upper-case short tags, unlike the
		/// status item names above, so a lookup must use the exact constant.
		/// </summary>
		public const string avThrearCategoryTag = "CATEGORY";
		public const string avThrearFPathTag = "FPATH";
		public const string avThrearPNameTag = "PNAME";
		public const string avThrearLScanTag = "LSCAN";
		public const string avThrearSourceTag = "SOURCE";
		public const string avThrearScanEngVerTag = "SCANENGINEVERSION";
		public const string avThrearDefVerTag = "DEFVER";

		/// <summary>
		/// TYPE and INFO match the column labels noted for colHeader1 and colHeader2 in
		/// avScanHistoryReportHeader.
		/// </summary>
		public const string avScanHistoryItemType = "TYPE";
		public const string avScanHistoryItemInfo = "INFO";

		public const string avThrearCountTag = "THREATCOUNT";
		public const string avThrearProcessRisksTag = "PROCESSRISKS";
		public const string avThrearRegisrtyRisksTag = "REGISTRYRISKS";
		public const string avThrearFileRisksTag = "FILERISKS";
		public const string avThrearDeleteTCountTag = "DELETEDTHREATCOUNT";
		public const string avThrearQRTCountTag = "QRNTHREATCOUNT";
		/// <summary>
		/// These two values, and avThreartDefVersionTag below, equal the matching status item
		/// names, unlike the upper-case tags around them.
		/// </summary>
		public const string avThreatLastTDetectedTag = "LastThreatDetected";
		public const string avThreatLastUpdateTag = "LastUpdate";

		public const string avThreartAttachmenttTag = "ATCHMT";
		public const string avThreartEmailActionTag = "EMAILAVACTION";
		public const string avThreartAPEventTypeTag = "APEVENTTYPE";
		public const string avThreartMonitorTypeTag = "MONITORTYPE";

		public const string avThreartDefVersionTag = "DefinitionsVersion";

		public const string avThrearEventDateTag = "DT";
		public const string avThrearSubSystemTag = "SUBSYSTEM";
		public const string avThrearSubSystemDescTag = "DESCRIPTION";

		#region xml strings for the reports

		// These tags should match with the worksation.xml tags
		public const string antiVirusWksMachineName = "MachineName";
		/// <summary>
		/// The value "WorkgroupNetBios" differs from the field name, so look-ups must go through
		/// the constant, not a guess at the tag.
		/// </summary>
		public const string antiVirusWksDomainName = "WorkgroupNetBios";
		public const string antiVirusWksDomainDnsName = "DomainDns";
		public const string antiVirusWksLastScan = "LastScan";
		public const string avPolicy = "Policy";

		// These tags should Workstation's OP-Log binary structure's tags

		public const string avProtocolICMPIn = "IcmpInBytes";
		/// <summary>
		/// Counter names come in In/Out pairs in the order ICMP, UDP, TCP, other IP, the same order
		/// the avFirewallReportItem placeholders {2} to {9} use.
		/// </summary>
		public const string avProtocolICMPOut = "IcmpOutBytes";
		public const string avProtocolUDPIn = "UdpInBytes";
		public const string avProtocolUDPOut = "UdpOutBytes";
		public const string avProtocolTCPIn = "TcpInBytes";
		public const string avProtocolTCPOut = "TcpOutBytes";
		public const string avProtocolOtherIn = "OtherIpInBytes";
		public const string avProtocolOtherOut = "OtherIpOutBytes";

		// this XML string is passed to the workstation to get the report.

		// arguments in the order of
		//  {0} - ReportItem name ( as it need to come in the grid of the report )
		//  {1} - ReportItem value

		public const string antiVirusReportItem = "<item><itemName>{0}</itemName>" +
											   "<itemDesc>{1}</itemDesc></item>";

		//agruments
		//  {0} - domain title (as it need to come in the report grid )
		//  {1} - work station name
		//  {2) - domain
		public const string avWksReportItemHeader = "<WksReportItem>" +
													"<domainTitle>{0}</domainTitle>" +
													"<wksName>{1}</wksName>" +
													"<domain>{2}</domain>" +
													"<items>";
		/// <summary>
		/// Closes the &lt;items&gt; and &lt;WksReportItem&gt; elements that avWksReportItemHeader
		/// leaves open. Each workstation block is that header, then any number of
		/// antiVirusReportItem rows, then this footer. avLastScanReportItemHeader and
		/// avScanHistoryReportItemHeadr also end by opening &lt;WksReportItem&gt; and
		/// &lt;items&gt;, so this footer closes their blocks too.
		/// </summary>
		public const string avWksReportItemFooter = "</items></WksReportItem>";

		// arguments in the order of
		// {0} - header1
		// {1} - header2
		// {2} - header3
		// {3} - header4
		// {4} - header5
		// {5} - work station name title Eg :"Workstation:"

		public const string avEmailHistoryHeader = "<WksEmailProReportInfo>" +
								"<WksReportItems>" +
									"<WksReportHeaderInfo>" +
									"<colHeader1>{0}</colHeader1>" +
									"<colHeader2>{1}</colHeader2>" +
									"<colHeader3>{2}</colHeader3>" +
									"<colHeader4>{3}</colHeader4>" +
									"<colHeader5>{4}</colHeader5>" +
									"<wksNameTitle>{5}</wksNameTitle>" +
									"</WksReportHeaderInfo>";

		/// <summary>
		/// Closes the WksReportItems and WksEmailProReportInfo elements left open by
		/// avEmailHistoryHeader. string.Format puts arguments in as given, so a value containing
		/// '&lt;' or '&amp;' must be escaped before formatting, or the report is not well-formed
		/// XML.
		/// </summary>
		public const string avEmailHistoryFooter = "</WksReportItems>" +
								"</WksEmailProReportInfo>";

		// arguments in the order of
		// {0} - eventDate
		// {1} - attachment name
		// {2} - action taken
		// {3} - risk name
		// {4} - risk category

		public const string antiVirusEmailHistoryItem = "<item><EventDate>{0}</EventDate>" +
							"<AttachmentName>{1}</AttachmentName>" +// atchmntDetails
							"<ActionTaken>{2}</ActionTaken>" + // action taken
							"<RiskName>{3}</RiskName>" +
							"<RiskCategory>{4}</RiskCategory></item>";

		// arguments in the order of
		// {0} - header1
		// {1} - header2
		// {2} - header3
		// {3} - header4 ( for system overview report header4 will be nill, as system overview will have only 3 fields)
		// {4} - work station name title Eg :"Workstation:"
		// Report - Activity log report headers
		public const string avActiveProtReportHeader = "<WksActiveProReportInfo>" +
										"<WksReportItems>" +
										"<WksReportHeaderInfo>" +
										"<colHeader1>{0}</colHeader1>" + //header1
										"<colHeader2>{1}</colHeader2>" + //header2
										"<colHeader3>{2}</colHeader3>" + //header3
										"<colHeader4>{3}</colHeader4>" + //header4
										"<wksNameTitle>{4}</wksNameTitle>" + // Workstation: or Computer:
										"</WksReportHeaderInfo>";


		/// <summary>
		/// Pairs with avActiveProtReportHeader, which has five placeholders {0} to {4}.
		/// string.Format throws FormatException when a placeholder index has no argument, so the
		/// fourth header must still be passed, as an empty value where it is not wanted.
		/// </summary>
		public const string avActiveProtReportFooter = "</WksReportItems>" +
										"</WksActiveProReportInfo>";

		// arguments in the order of
		// {0} - eventDate
		// {1} - event type
		// {2} - monitor type
		// {3} - application
		// Report - Activity log reports item
		public const string avActiveProtReportItem = "<item><EventDate>{0}</EventDate>" +
													   "<EventType>{1}</EventType>" +
													   "<MonitorType>{2}</MonitorType>" +
													   "<Application>{3}</Application></item>";

		// arguments in the order of
		// {0} - header1
		// {1} - header2
		// {2} - header3
		// {3} - header4
		// {4} - header5
		// {5} - header6
		// {6} - header7
		// {7} - work station name title Eg :"Workstation:"
		// quarantined items report (Threat details)
		public const string avQRReportHeader = "<WksQRReportInfo>" +
								"<WksReportItems>" +
								"<WksReportHeaderInfo>" +
								"<colHeader1>{0}</colHeader1>" + //header1
								"<colHeader2>{1}</colHeader2>" +//header2
								"<colHeader3>{2}</colHeader3>" +//header3
								"<colHeader4>{3}</colHeader4>" +//header4
								"<colHeader5>{4}</colHeader5>" +//header5
								"<colHeader6>{5}</colHeader6>" +//header6
								"<colHeader7>{6}</colHeader7>" +//header7
								"<wksNameTitle>{7}</wksNameTitle>" +// Workstation: or Computer:
								"</WksReportHeaderInfo>";

		/// <summary>
		/// Pairs with avQRReportHeader, whose eight placeholders take seven column headers and then
		/// the workstation title in {7}. Each quarantined row is formatted from avQRReportItem with
		/// seven values in the listed order.
		/// </summary>
		public const string avQRReportFooter = "</WksReportItems>" +
												 "</WksQRReportInfo>";
		// arguments in the order of
		// {0} - riskName
		// {1} - riskCategory
		// {2} - filename
		// {3} - OriginalLocation
		// {4} - dateAdded
		// {5} - agedays
		// {6} - QuarantinedBy
		public const string avQRReportItem = "<item><RiskName>{0}</RiskName>" +
											   "<RiskCategory>{1}</RiskCategory>" +
											   "<Filename>{2}</Filename>" +
											   "<OriginalLocation>{3}</OriginalLocation>" +
											   "<DateAdded>{4}</DateAdded>" +
											   "<Agedays>{5}</Agedays>" +
											   "<QuarantinedBy>{6}</QuarantinedBy></item>";
		// arguments in the order of
		// {0} - header1
		// {1} - header2
		// {2} - header3
		// {3} - work station name title Eg :"Workstation:"
		public const string avSystemEventReportHeader = "<WksReportSysMsgInfo>" +
								"<WksReportItems>" +
								"<WksReportHeaderInfo>" +
								"<colHeader1>{0}</colHeader1>" + //header1
								"<colHeader2>{1}</colHeader2>" +//header2
								"<colHeader3>{2}</colHeader3>" +//header3
								"<wksNameTitle>{3}</wksNameTitle>" +// Workstation: or Computer:
								"</WksReportHeaderInfo>";

		/// <summary>
		/// Pairs with avSystemEventReportHeader, which takes three column headers and the title in
		/// {3}. Rows come from avSystemEventReportItem with date, subsystem and description.
		/// </summary>
		public const string avSystemEventReportFooter = "</WksReportItems>" +
												 "</WksReportSysMsgInfo>";

		// arguments in the order of
		// {0} - eventDate
		// {1} - subSystem
		// {2} - description

		public const string avSystemEventReportItem = "<item><EventDate>{0}</EventDate>" +
													   "<Subsystem>{1}</Subsystem>" +
													   "<Description>{2}</Description></item>";
		// arguments in the order of
		// {0} - header1
		// {1} - header2
		// {2} - work station name title Eg :"Workstation:"
		// Workstation Details Report
		public const string avWksDetailsReportHeader = "<WksDetailReportInfo>" +
										"<WksReportItems>" +
										"<WksReportHeaderInfo>" +
										"<colHeader1>{0}</colHeader1>" +
										"<colHeader2>{1}</colHeader2>" +
										"<wksNameTitle>{2}</wksNameTitle>" +	// Workstation: or Computer:
										"</WksReportHeaderInfo>";

		/// <summary>
		/// Pairs with avWksDetailsReportHeader, which has three placeholders: two column headers
		/// and the title in {2}.
		/// </summary>
		public const string avWksDetailsReportFooter = "</WksReportItems>" +
										"</WksDetailReportInfo>";

		// header1      Domain Name
		// header2      Name of the Domain
		// wksNameTitle Domain:
		// header3      Last Scan
		//Last Scan Report
		public const string avLastScanReportHeader = "<WksLastScanReportInfo>" +
									"<WksReportItems>" +
									"<WksReportHeaderInfo>" +
									"<colHeader1>{0}</colHeader1>" + // Domain
									"<colHeader2>{1}</colHeader2>" + // Domain Name
									"<wksNameTitle>{2}</wksNameTitle>" + // Domain:
									"<LastScanTitle>{3}</LastScanTitle>" + // Last Scan
									"</WksReportHeaderInfo>";
		/// <summary>
		/// Pairs with avLastScanReportHeader, whose four placeholders put the title label in {2}
		/// before LastScanTitle in {3}, an order different from the other headers, where the title
		/// comes last.
		/// </summary>
		public const string avLastScanReportFooter = "</WksReportItems>" +
										"</WksLastScanReportInfo>";


		//                  {0} - domain title (as it need to come in the report grid )
		//                  {1} - work station name
		//                  {2) - domain
		//                  {3) - This will be last scan information for non admin from console
		public const string avLastScanReportItemHeader = "<WksReportItem>" +
												"<domainTitle>{0}</domainTitle>" +
												"<wksName>{1}</wksName>" +
												"<domain>{2}</domain>" +
												"<LastScanValue>{3}</LastScanValue>" +
												"<items>";

		// arguments in the order of
		// {0} - header
		public const string avWksReportItemHeaders = "\n<colHeaders>{0}</colHeaders>";

		/// <summary>
		/// Opens T25IMInfo and threatItems with four column headers and no workstation title. Rows
		/// from avInfectedMachineReportItem go directly inside threatItems, with no per-workstation
		/// block, then avInfectedMachineReportFooter closes both elements.
		/// </summary>
		public const string avInfectedMachineReportHeader = "<T25IMInfo>" +
										"<threatItems>" +
										"<WksReportHeaderInfo>" +
										"<colHeader1>{0}</colHeader1>" +
										"<colHeader2>{1}</colHeader2>" +
										"<colHeader3>{2}</colHeader3>" +
										"<colHeader4>{3}</colHeader4>" +
										"</WksReportHeaderInfo>";
		public const string avInfectedMachineReportFooter = "</threatItems>" +
										"</T25IMInfo>";

		// arguments in the order of
		// {0} - Work Station
		// {1} - Domain
		// {2} - Threat Count
		// {3} - LastScan
		public const string avInfectedMachineReportItem = "<item><Workstation>{0}</Workstation>" +
										"<Domain>{1}</Domain>" +
										"<ThreatCount>{2}</ThreatCount>" +
										"<LastScan>{3}</LastScan>" +
										"</item>";



		// arguments in the order of :
		// {0} - colHeader1
		// {1} - colHeader2
		public const string avThreatDetecReportHeader = "<ThrearByDetctInfo>" +
									"<threatItems>" +
									"<WksReportHeaderInfo>" +
									"<colHeader1>{0}</colHeader1>" +
									"<colHeader2>{1}</colHeader2>" +
									"</WksReportHeaderInfo>";
		/// <summary>
		/// Closes the elements opened by avThreatDetecReportHeader. Between them go
		/// avThreatDetecReportItem rows, each a name and value pair.
		/// </summary>
		public const string avThreatDetecReportFooter = "</threatItems>" +
										"</ThrearByDetctInfo>";
		// arguments in the order of
		// {0} - ItemName
		// {1} - Item Value
		public const string avThreatDetecReportItem = "<item><itemName>{0}</itemName><value>{1}</value></item>";

		// arguments in the order of :
		// {0} - colHeader1
		// {1} - colHeader2
		// {2} - colHeader3
		// {3} - column footer title
		public const string avTSSReportHeader = "<TSSINFO>" +
							"<threatItems>" +
							"<WksReportHeaderInfo>" +
							"<colHeader1>{0}</colHeader1>" +
							"<colHeader2>{1}</colHeader2>" +
							"<colHeader3>{2}</colHeader3>" +
							"<colFooterTotal>{3}</colFooterTotal>" +		// column footer title details (this report only)
							"</WksReportHeaderInfo>";
		/// <summary>
		/// Closes the elements opened by avTSSReportHeader, whose fourth placeholder carries the
		/// column footer title. Threat groups built from the three pieces below go between the
		/// header and this footer.
		/// </summary>
		public const string avTSSReportFooter = "</threatItems>" +
										"</TSSINFO>";
		// arguments in the order of
		// {0} - ItemName
		// {1} - Category
		// {2} - Occurrences
		public const string avTSSReportItem = "<item><ThreatName>{0}</ThreatName>" +
								"<Category>{1}</Category>" +
								"<Occurrences>{2}</Occurrences></item>";

		/// <summary>
		/// Opens one threat group. It has no placeholder, so it is appended as is. It is followed
		/// by avTSSReportItemHeadrPart2 formatted with the total, then avTSSReportItem rows, then
		/// avTSSReportItemFooter.
		/// </summary>
		public const string avTSSReportItemHeadrPart1 = "<threatItem>";

		// 0 - total occurances
		public const string avTSSReportItemHeadrPart2 = "<TotalOcc>{0}</TotalOcc>" +
										  "<items>";

		/// <summary>
		/// Closes the &lt;items&gt; from Part2 and the &lt;threatItem&gt; from Part1, so the three
		/// pieces must be used together in that order.
		/// </summary>
		public const string avTSSReportItemFooter = "</items></threatItem>";

		// arguments in the order of
		// {0} - header1
		// {1} - header2
		// {2} - Scan Engine Version
		// {3} - Defenition version
		// {4} - Last Date
		// {5} - work station name title Eg :"Workstation:"
		public const string avScanHistoryReportHeader = "<WksScanHistoryReportInfo>" +
										"<WksReportItems>" +
										"<WksReportHeaderInfo>" +
										"<colHeader1>{0}</colHeader1>" +//"TYPE"
										"<colHeader2>{1}</colHeader2>" + //"SCAN INFORMATION"
										"<scanEngVerHeader>{2}</scanEngVerHeader>" + //"Scan Engine Version"
										"<defVerHeader>{3}</defVerHeader>" + // "Defenition Version"
										"<lastDateHeader>{4}</lastDateHeader>" + // "Last Data"
										"<wksNameTitle>{5}</wksNameTitle>" + // Workstation: or Computer:
										"</WksReportHeaderInfo>";
		/// <summary>
		/// Pairs with avScanHistoryReportHeader, which has six placeholders. Each workstation block
		/// is opened by avScanHistoryReportItemHeadr, filled with avScanHistoryReportItem rows and
		/// closed by avWksReportItemFooter.
		/// </summary>
		public const string avScanHistoryReportFooter = "</WksReportItems>" +
												 "</WksScanHistoryReportInfo>";

		// arguments in the order of
		// {0} - header1
		// {1} - header1Vlaue
		public const string avScanHistoryReportItem = "<item><itemName>{0}</itemName><value>{1}</value></item>";
		// arguments in the order of
		// {0} - scanEngVersion
		// {1} - defVersion
		// {2} - lastDate
		// {3} - wksName
		// {4} - domain
		// {5} - domain title ( eg: domain )
		public const string avScanHistoryReportItemHeadr = "<WksReportItem>" +
															"<scanEngVersion>{0}</scanEngVersion>" +
															"<defVersion>{1}</defVersion>" +
															"<lastDate>{2}</lastDate>" +
															"<wksName>{3}</wksName>" +
															"<domain>{4}</domain>" +
															"<domainTitle>{5}</domainTitle>" +
															"<items>";

		// arguments in the order of
		// MS.R.25.0087
		// {0} - header1
		// {1} - header2
		// {2} - header3
		// {3} - header4
		// {4} - header5
		// {5} - header6
		// {6} - header7
		// {7} - header8
		// {8} - header9
		// {9} - header10
		// {10} - work station name title Eg :"Workstation:"
		public const string avFirewallReportHeader = "<WksFirewallReportInfo>" +
													 "<WksReportItems>" +
													 "<WksReportHeaderInfo>" +
													 "<colHeader1>{0}</colHeader1>" + //header1
													 "<colHeader2>{1}</colHeader2>" +//header2
													 "<colHeader3>{2}</colHeader3>" +//header3
													 "<colHeader4>{3}</colHeader4>" +//header4
													 "<colHeader5>{4}</colHeader5>" +//header5
													 "<colHeader6>{5}</colHeader6>" +//header6
													 "<colHeader7>{6}</colHeader7>" +//header7
													 "<colHeader8>{7}</colHeader8>" +//header8
													 "<colHeader9>{8}</colHeader9>" +//header9
													 "<colHeader10>{9}</colHeader10>" +//header10
													 "<wksNameTitle>{10}</wksNameTitle>" +// Workstation: or Computer:
													 "</WksReportHeaderInfo>";

		/// <summary>
		/// Pairs with avFirewallReportHeader, which has eleven placeholders {0} to {10}, ten column
		/// headers then the title. Each avFirewallReportItem row needs ten values: date, policy,
		/// then eight byte counters.
		/// </summary>
		public const string avFirewallReportFooter = "</WksReportItems>" +
													 "</WksFirewallReportInfo>";
		// arguments in the order of
		// MS.R.25.0087
		// {0} - Date
		// {1} - policy
		// {2} - icmpin
		// {3} - icmpout
		// {4} - UDPIn
		// {5} - UDPOut
		// {6} - TCPIn
		// {7} - TCPOut
		// {8} - OtherIn
		// {9} - OtherOut
		public const string avFirewallReportItem = "<item><Date>{0}</Date>" +
												   "<Policy>{1}</Policy>" +
												   "<ICMPIn>{2}</ICMPIn>" +
												   "<ICMPOut>{3}</ICMPOut>" +
												   "<UDPIn>{4}</UDPIn>" +
												   "<UDPOut>{5}</UDPOut>" +
												   "<TCPIn>{6}</TCPIn>" +
												   "<TCPOut>{7}</TCPOut>" +
												   "<OtherIn>{8}</OtherIn>" +
												   "<OtherOut>{9}</OtherOut></item>";

		#endregion //xml strings for the reports

		#endregion //Report resources

		#region Works Station Human Name Constants
		public const string AntiVirusWorkstationMsiProductName = "Obvilix Anti-Virus Enterprise Workstation";
		#endregion

		#region C&C Messages constants
		/// <summary>
		/// Only the scan type is a placeholder. SHUTDOWN, PROCESSES, REGISTRY and COOKIES are fixed
		/// at 0 and PATHNAME is empty, so a message built from this template names no file list.
		/// </summary>
		public const string antiVirusFormatScanSettingXml = "<SCANSETTING><SCANTYPE>{0}</SCANTYPE><SHUTDOWN>0</SHUTDOWN><SCANAREA><PROCESSES>0</PROCESSES><REGISTRY>0</REGISTRY><COOKIES>0</COOKIES><FILELIST><PATHNAME></PATHNAME></FILELIST></SCANAREA></SCANSETTING>";
		#endregion

		#region Relay Server Communication constants

		public const string RelayServerServiceName = "FDSSvc4";
		/// <summary>
		/// Every relay URL template takes the host in {0} and the port in {1}, often
		/// DefaultVirusDefServerPort. string.Format does not URL-encode, so a value containing
		/// spaces or '&amp;' must be encoded first.
		/// </summary>
		public const string relayServerGetRequestUrl = "http://{0}:{1}/UpdateDefs";
		public const string relayServerSetUpdateNowRequestUrl = "http://{0}:{1}/UpdateDefs?/UpNow={2}";
		/// <summary>
		/// Takes four arguments: {2} fills UpInt and {3} fills UpAuto, joined by '&amp;' in the
		/// query string.
		/// </summary>
		public const string relayServerSetAutoUpdateIntervalUrl = "http://{0}:{1}/UpdateDefs?/UpInt={2}&UpAuto={3}";
		public const string relayServerGetDownloadStatusUrl = "http://{0}:{1}/GetDownLoadStatus";
		public const string relayServerSetLicenseExpireUrl = "http://{0}:{1}/UpdateLicenceInfo?Expired={2}";

		public const string relayServerUseProxyUrl = "http://{0}:{1}/UseProxy?Enabled={2}";

		/// <summary>
		/// Recomputed on each read from the executing assembly's location. This one appends
		/// "\defs\manifest.xml" by plain concatenation, while RelayServerConfigFilePath uses
		/// Path.Combine, which adds a separator only when one is needed.
		/// </summary>
		public static string ManifestFilePath
		{
			get { return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\defs\\manifest.xml"; }
		}

		public static string RelayServerConfigFilePath
		{
			get { return Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "ServerConfig.xml"); }
		}

		/// <summary>
		/// Single-bit values matching the WinHTTP authentication scheme flags, so they combine with
		/// bitwise OR and are tested with AND. For example, BASIC | NTLM | NEGOTIATE is 1 + 2 + 16
		/// = 19, or 0x13.
		/// </summary>
		public const int WINHTTP_AUTH_SCHEME_BASIC = 0x00000001;
		public const int WINHTTP_AUTH_SCHEME_NTLM = 0x00000002;
		public const int WINHTTP_AUTH_SCHEME_PASSPORT = 0x00000004;
		public const int WINHTTP_AUTH_SCHEME_DIGEST = 0x00000008;
		public const int WINHTTP_AUTH_SCHEME_NEGOTIATE = 0x00000010;
		#endregion //Relay Server Communication constants

		#region AntiVirus install constants
		/// <summary>
		/// File name roots kept without an extension. Appending MsiInstallerExt or MsiTransformExt
		/// gives the full name, e.g. "AntiVirusWorkstation" + ".mst" gives
		/// "AntiVirusWorkstation.mst".
		/// </summary>
		public const string AntiVirus32BitInstallerFilenameRoot = "Anti-Virus_Ent_32-bit";
		public const string AntiVirus64BitInstallerFilenameRoot = "Anti-Virus_Ent_64-bit";
		public const string WksInstallerDirectory = "Workstation Installers";

		public const string AntiVirusMSTFilenameRoot = "AntiVirusWorkstation";
		public const string MsiInstallerExt = ".msi";
		public const string MsiTransformExt = ".mst";
		#endregion

		#region AntiVirusConstants
		public const int numberOfIcons = 200;
		public const int iWindowsXPSupportedSP = 3;
		public const string antiVirus_wksVersion = "Version";
		/// <summary>
		/// A port number inside the range 1 to antiVirusMaxPortNumber accepted elsewhere in this
		/// class.
		/// </summary>
		public const int DefaultVirusDefServerPort = 7724;
		public const int COREAGENT_SERVICE_START = 1300;
		/// <summary>
		/// Four distinct codes, -1 through 2. Code comparing results against these names relies on
		/// the values staying distinct.
		/// </summary>
		public const int WAIT_CONTINUE = -1;
		public const int WAIT_SUCCEDED = 0;
		public const int WAIT_FAILED = 1;
		public const int WAIT_TIMEOUT = 2;
		/// <summary>
		/// Returns a new VersionNumber on every read, so a caller that changes the returned object
		/// does not affect later callers. The object initializer runs after the constructor and
		/// sets Hotfix and Build to 0, whatever the constructor set them to from the string.
		/// </summary>
		public static Obvilix.Console.SDK.VersionNumber MinimumAVVersionForVirusDefUpdateTask
		{
			get
			{
				return new VersionNumber("3.50.0.0")
				{
					Hotfix = 0,
					Build = 0
				};
			}
		}

		#endregion //AntiVirusConstants

		#region Datetime

		/// <summary>
		/// Number of hours to add to comp last restart to calculate AP expiry time.
		/// </summary>
		public static TimeSpan ActionBehaviour_ActiveTime = new TimeSpan(24, 0, 0);

		#endregion // Datetime

		#region Validation

		/// <summary>
		/// Static ints rather than consts, so they are read at run time and any caller can change
		/// them. A change applies to every later reader in the process.
		/// </summary>
		public static int enabledMaxStringLen = 25;
		public static int enabledMaxStringLen50 = 50;
		public static int iMaxQuarantineItemsCount = 4;

		#endregion //Validation

		#region C&C Actions

		/// <summary>
		/// Each ActionId pairs a product ID with a string. All are built once at type
		/// initialization from the ProductId value at that moment, so reassigning ProductId later
		/// does not change them.
		/// </summary>
		public static ActionId antiVirusScan = new ActionId(ProductId, "antiVirusScan");
		public static ActionId antiVirusDefsUpdate = new ActionId(ProductId, "antiVirusDefsUpdate");
		public static ActionId antiVirusForceFullDefsUpdate = new ActionId(ProductId, "antiVirusForceFullDefsUpdate");
		public static ActionId antiVirusFullUpdate = new ActionId(ProductId, "antiVirusFullUpdate");
		public static ActionId antiVirusAutoFullUpdateOnly = new ActionId(ProductId, "antiVirusAutoFullUpdateOnly");
		public static ActionId antiVirusAutoFullUpdate = new ActionId(ProductId, "antiVirusAutoFullUpdate");
		public static ActionId antiVirusAssignNewPolicy = new ActionId(ProductId, "antiVirusAssignNewPolicy");
		public static ActionId antiVirusViewQuarantine = new ActionId(ProductId, "antiVirusViewQuarantine");
		public static ActionId antiVirusGetQuarantineItemDetails = new ActionId(ProductId, "antiVirusGetQuarantineItemDetails");
		public static ActionId antiVirusDeleteQuarantineItems = new ActionId(ProductId, "antiVirusDeleteQuarantineItems");
		public static ActionId antiVirusRestoreQuarantineItems = new ActionId(ProductId, "antiVirusRestoreQuarantineItems");
		public static ActionId antiVirusFixNow = new ActionId(ProductId, "antiVirusFixNow");
		public static ActionId antiVirusAdminister = new ActionId(ProductId, "antiVirusAdminister");
		public static ActionId antiVirusSetLicense = new ActionId(ProductId, "antiVirusSetLicense");
		public static ActionId antiVirusApplyAll = new ActionId(ProductId, "antiVirusApplyAll");
		public static ActionId installAntiVirusClient = new ActionId(ProductId, "installAntiVirusClient");
		public static ActionId uninstallAntiVirusClient = new ActionId(ProductId, "uninstallAntiVirusClient");
		public static ActionId antiVirusConfigure = new ActionId(ProductId, "antiVirusConfigure");
		public static ActionId antiVirusPolicyControlCenter = new ActionId(ProductId, "antiVirusPolicyControlCenter");
		public static ActionId antiVirusViewPolicyControlCenter = new ActionId(ProductId, "antiVirusViewPolicyControlCenter");
		public static ActionId antiVirusReassignPolicy = new ActionId(ProductId, "antiVirusReassignPolicy");
		public static ActionId antiVirusSyncWksPolicy = new ActionId(ProductId, "antiVirusSyncWksPolicy");

		#region Actions only required for core ported velmeto. Not present in Core Summit 2.0

		// but in 2.0 these action ids are required to just hide the actions in the velmeto
		// and will not be used for anything else

		public static ActionId installAntiVirusLegacyClient = new ActionId(OldAVProductId, "installAntiVirusClient");
		/// <summary>
		/// installAntiVirusLegacyClient, just above, uses OldAVProductId with the same string as
		/// installAntiVirusClient, so the two differ only in product ID. These policy actions use
		/// the current ProductId.
		/// </summary>
		public static ActionId antiVirusNewPolicy = new ActionId(ProductId, "antiVirusNewPolicy");
		public static ActionId antiVirusCopyPolicy = new ActionId(ProductId, "antiVirusCopyPolicy");
		public static ActionId antiVirusRenamePolicy = new ActionId(ProductId, "antiVirusRenamePolicy");
		public static ActionId antiVirusDeletePolicy = new ActionId(ProductId, "antiVirusDeletePolicy");
		public static ActionId antiVirusImportPolicy = new ActionId(ProductId, "antiVirusImportPolicy");
		public static ActionId antiVirusImportPolicyForPowerUser = new ActionId(ProductId, "antiVirusImportPolicyForPowerUser");
		public static ActionId antiVirusExportPolicy = new ActionId(ProductId, "antiVirusExportPolicy");

		#endregion // Actions only required for core ported velmeto. Not present in Core Summit 2.0

		public static ActionId antiVirusRefresh = new ActionId(ProductId, "antiVirusRefresh");

		/// <summary>
		/// The scan kinds are separate IDs. The kind is carried only in the string suffix, not in
		/// any parameter.
		/// </summary>
		public static ActionId antiVirusScan_Quick = new ActionId(ProductId, "antiVirusScan_Quick");
		public static ActionId antiVirusScan_Deep = new ActionId(ProductId, "antiVirusScan_Deep");
		public static ActionId antiVirusScan_Custom = new ActionId(ProductId, "antiVirusScan_Custom");
		public static ActionId antiVirusScan_Abort = new ActionId(ProductId, "antiVirusScan_Abort");

		public static ActionId antiVirusEnumRemoteFileSystem = new ActionId(ProductId, "antiVirusEnumRemoteFileSystem");

		// Reports
		public static ActionId antiVirusReport_ThreatDetections = new ActionId(ProductId, "antiVirusReport_ThreatDetections");
		public static ActionId antiVirusReport_QuarantinedItems = new ActionId(ProductId, "antiVirusReport_QuarantinedItems");
		public static ActionId antiVirusReport_InfectedMachines = new ActionId(ProductId, "antiVirusReport_InfectedMachines");
		public static ActionId antiVirusGlobalReports = new ActionId(ProductId, "antiVirusGlobalReports");
		/// <summary>
		/// The string here is "antiVirusReports", which differs from the field name.
		/// </summary>
		public static ActionId antiVirusGenrateReports = new ActionId(ProductId, "antiVirusReports");
		public static ActionId antiVirusReport_ExportReport		= new ActionId(ProductId, "antiVirusReport_ExportReport");

		/// <summary>
		/// These six strings drop the "antiVirus" prefix that the other action strings carry, and
		/// "LastScan" equals the status item name and report tag of the same text.
		/// </summary>
		public static ActionId antiVirus_wksDetatis = new ActionId(ProductId, "WorkstationDetails");
		public static ActionId antiVirus_lastScan = new ActionId(ProductId, "LastScan");
		public static ActionId antiVirus_scanHistory = new ActionId(ProductId, "ScanHistory");
		public static ActionId antiVirus_threatsHistory = new ActionId(ProductId, "ThreatsHistory");
		public static ActionId antiVirus_Quarantine = new ActionId(ProductId, "Quarantine");
		public static ActionId antiVirus_FirewallDailyNetworkActivity = new ActionId(ProductId, "FirewallDailyNetworkActivity");

		// Firewall and balloon actions
		public static ActionId antiVirusEnableFirewallProtection = new ActionId(ProductId, "antiVirusEnableFirewallProtection");
		public static ActionId antiVirusDisableFirewallProtection = new ActionId(ProductId, "antiVirusDisableFirewallProtection");
		/// <summary>
		/// The string is "antiVirusEnableActiveProtection", longer than the field name.
		/// </summary>
		public static ActionId antiVirusEnableAP = new ActionId(ProductId, "antiVirusEnableActiveProtection");
		/// <summary>
		/// Each disable duration is its own ID. The duration exists only in the string, so adding a
		/// duration means adding a new ID.
		/// </summary>
		public static ActionId antiVirusDisableAP5Minutes = new ActionId(ProductId, "antiVirusDisableAP5Minutes");
		public static ActionId antiVirusDisableAP15Minutes = new ActionId(ProductId, "antiVirusDisableAP15Minutes");
		public static ActionId antiVirusDisableAP30Minutes = new ActionId(ProductId, "antiVirusDisableAP30Minutes");
		public static ActionId antiVirusDisableAP1Hour = new ActionId(ProductId, "antiVirusDisableAP1Hour");
		public static ActionId antiVirusDisableAPUntilCompRestart = new ActionId(ProductId, "antiVirusDisableAPUntilCompRestart");
		public static ActionId antiVirusDisableAPPermanently = new ActionId(ProductId, "antiVirusDisableAPPermanently");
        public static ActionId antiVirusViewScanHistory = new ActionId(ProductId, "antiVirusViewScanHistory");
        public static ActionId antiVirusViewLogs = new ActionId(ProductId, "antiVirusViewLogs");

		#endregion //C&C Actions

		#region Status Items

		//T25.AV.03.430, T25.AV.03.420
		public static StatusItemId m_sidLastCoreEventStatus = new StatusItemId(CoreProductId, "LastCoreEvent");
		/// <summary>
		/// These status item IDs are built on CoreProductId, not ProductId, like
		/// m_sidLastCoreEventStatus above them.
		/// </summary>
		public static StatusItemId m_sidCoreEventDateTimeStatus = new StatusItemId(CoreProductId, "CoreEventDateTime");
		public static StatusItemId m_sidOnlineOfflineStatus = new StatusItemId(CoreProductId, "WorkstationStatus");
		public static StatusItemId m_sidCoreVersion = new StatusItemId(CoreProductId, "Version");

		#endregion

		#region Groups

		/// <summary>
		/// Built from ProductId.Guid, so the group carries the same GUID as the product ID. It
		/// depends on ProductId being assigned earlier in textual order.
		/// </summary>
		public static GroupId antiVirusGroupId = new GroupId(ProductId.Guid);
		static public string antiVirusInstalledGroupName = "FAVEI-" + AssemblyVersion;			//FAVEI = Obvilix Anti-Virus Enterprise Installed
		static public string antiVirusUnInstalledGroupName = "FAVEUI-" + AssemblyVersion;		//FAVEUI = Obvilix Anti-Virus Enterprise Uninstalled
		static public string antiVirusLicenseGroupName = "FAVEL-" + AssemblyVersion;			//FAVEL = Obvilix Anti-Virus Enterprise License
		/// <summary>
		/// Unlike the three names above, this one has no version suffix, so it stays the same
		/// across assembly versions.
		/// </summary>
		static public string antiVirusAutoInstalledGroupName = "FAVEAutoInstalled";

		//=======================================================================================
		// To check the Obvilix Anti-Virus Enterprise Policy Group Membership For 
		// Assigned Policy
		static public string antiVirusPolicyExistenceClauseGroupName = "FAVEPolicyExistenceClause";
		/// <summary>
		/// The name "Default" is a plain mutable static string, so a reassignment by any caller
		/// changes what every later reader sees.
		/// </summary>
		static public string defaultPolicyName = "Default";
		//=======================================================================================
		static public string antiVirusVersionNotEmptyGroupName = "AntiVirusVersionNotEmpty";
		static public string antiVirusVersionLessThan1Point2 = "AntiVirusVersionLess1Point2";
		static public string antiVirusVersionLessThan2Point0 = "AntiVirusVersionLess2Point0";
		static public string antiVirusVersionLessThan3Point0 = "AntiVirusVersionLess3Point0";
		static public string antiVirusDefVersionGroup = "AntiVirusDefVersionGroup";

		#endregion

		#region AntiVirus policy containers

		/// <summary>
		/// Mutable static strings, not consts, so they are read at run time and shared by every
		/// caller in the process.
		/// </summary>
		static public string constThreatDefinitions = "Threat Definitions";
		static public string constAdmin = "Admin";
		public static string SystemUser = "System";
		public static string UnknownUser = "Unknown";

		#endregion

		#region Registry

		//T25.AV.03.091

		public const string antiVirusConfigRegKeyPath = "Software\\Obvilix\\Obvilix Core 3 Console\\Loadins\\Anti-Virus 4";
		/// <summary>
		/// Both registry paths are relative and name no hive, so the caller picks the root key. One
		/// is written with escaped backslashes and this one as a verbatim string; both hold single
		/// backslashes.
		/// </summary>
		public const string antiVirusInstallDateKeyPath = @"SOFTWARE\Classes\{88DA2E32-3BA1-4879-A813-AEDC7D55CEEE}";
		#endregion

		#region HiddenPolicyGroupPrefix
		/// <summary>
		/// Ends in a hyphen, ready for a suffix to be appended to form a hidden policy group name.
		/// </summary>
		public const string antiVirusHiddenPolicyGroupPrefix = "FAVEHPG-";
		#endregion

		#region WMI
		/// <summary>
		/// avWmiServiceName embeds the same class name between pipe characters after a WMI
		/// namespace path. The two are separate literals, so changing one does not update the
		/// other.
		/// </summary>
		public const string avWmiClassName = "AntiVirusBD_v1";
		public const string avWmiServiceName = @"root\Obvilix|AntiVirusBD_v1|";

		#endregion

		#endregion

		#region Helper method
		/// <summary>
		/// Finds the enum field whose name is enumValue.ToString(), so enumValue must be non-null
		/// and equal to one named member, not a combination or an unnamed number.
		/// DescriptionAttribute is read from that field only, with inherit false.
		/// </summary>
		public static string GetEnumDisplayString(object enumValue)
		{
			DescriptionAttribute[] attribs = (DescriptionAttribute[])enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
			if (attribs.Length == 0)
			{
				// With no DescriptionAttribute, the member name itself is the display text, e.g. a
				// member Quick gives "Quick".
				return enumValue.ToString();
			}
			else
			{
				// Only the first attribute counts, and its Description is not shown directly but
				// passed as a key to AntiVirusResourceMgr.GetString; e.g. [Description("X")]
				// passes "X".
				return AntiVirusResourceMgr.GetString(attribs[0].Description);
			}
		}

		#endregion
	}

}
