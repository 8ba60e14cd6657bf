/*
 * Converts one workstation's security event logs between XML text and in-memory log objects.
 * ToXMLString writes the collected system, antivirus, firewall and web-filter entries in that
 * order and joins each entry's own XML under an AllEvent root. FeedXmlToData parses one XML
 * document, and ReadXml chooses a reader from the root element's name. That reader builds at most
 * one record from required attributes and optional child elements, then appends it to one of the
 * collections the constructor creates. Repeated calls therefore add up records, and any parse
 * error is caught and returned as false instead of being thrown.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Obvilix.Console.Common;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
   //class for xml to data conversion, and data to xml string conversion
   [Serializable]
    public class WorkstationAntiVirusLogInfo
    {
       /// <summary>
       /// System event entries added by ReadSystemLogs; ToXMLString writes them first.
       /// </summary>
       public List<SystemEventLogDetails> SystemEventLogs
       {
           get;
           set;
       }
       /// <summary>
       /// Holds the scan, active-protection and email-protection collections that ReadScanLogs,
       /// ReadAPLogs and ReadEmailLogs append to; ToXMLString writes it as one block after the
       /// system events.
       /// </summary>
       public AntiVirusLogs AntiVirusLogs
       {
           get;
           set;
       }
       /// <summary>
       /// Holds the firewall collections filled by the firewall readers and by ReadHIPSLog;
       /// ToXMLString writes it straight after AntiVirusLogs.
       /// </summary>
       public FirewallLogs FirewallLogs
       {
           get;
           set;
       }

       /// <summary>
       /// Web filter entries added by ReadWebfilterLog. They are kept at this level rather than
       /// inside either container object, and ToXMLString writes them last.
       /// </summary>
       public List<WebFilterLogDetail> WebFilteringLogs
       {
           get;
           set;
       }

       /// <summary>
       /// The constructor does not set this, so it stays null until a caller assigns it.
       /// ReadScanLogs copies the current value into each scan record, so it must be set before
       /// FeedXmlToData for scan records to carry it.
       /// </summary>
       public WorkstationId WksId
       {
           get;
           set;
       }

       /// <summary>
       /// Fixed culture used by every DateTime.Parse in the readers, so timestamps follow en-US
       /// rules (month before day in slash-separated dates) whatever the machine's culture. The
       /// true argument lets the user's own overrides apply when the current user culture is also
       /// en-US.
       /// </summary>
       IFormatProvider format = new CultureInfo("en-US", true);

       /// <summary>
       /// Creates every collection up front, because the readers call Add on them and ToXMLString
       /// loops over them without null checks.
       /// </summary>
       public WorkstationAntiVirusLogInfo()
        {
            SystemEventLogs = new List<SystemEventLogDetails>();
            AntiVirusLogs = new AntiVirusLogs();
            FirewallLogs = new FirewallLogs();
            this.WebFilteringLogs = new List<WebFilterLogDetail>();
        }

        #region "convert log data to xml string"

        public string ToXMLString()
        {
            // Builds the document by plain string concatenation. The declaration is written once
            // here, and the AllEvent element wraps everything appended after it.
            string strXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + "<AllEvent>";
            
            // Each entry serialises itself as a full document, so its own XML declaration is
            // removed before appending; otherwise declarations would sit inside AllEvent and the
            // result would not parse. Replace only matches this exact text, so a declaration with
            // other quoting or attributes would stay in place.
            foreach (SystemEventLogDetails SysEvent in SystemEventLogs)
            {
                strXml += SysEvent.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
            }

            // These two objects are appended as they are returned, with no declaration stripping,
            // between the system events and the web filter entries.
            strXml += AntiVirusLogs.ToXMLString();
            strXml += FirewallLogs.ToXMLString();

            foreach (WebFilterLogDetail WebFilterLog in WebFilteringLogs)
            {
                strXml += WebFilterLog.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
            }

            // An instance with no entries still yields the declaration, the AllEvent element and
            // whatever the two container objects write.
            strXml += "</AllEvent>";
            return strXml;
        }

        #endregion

        #region "convert xml string to log data"
        /// <summary>
        /// To import logs from an xml and put into the Anti-Virus log object.
        /// </summary>
        /// <param name="strXmlPath">The XML path\string.</param>
        public bool FeedXmlToData(string strXmlPath)
        {
            // Despite the parameter name, the argument is XML text: LoadXml parses a string and
            // does not open a file.
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities named in the input are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.LoadXml(strXmlPath);

                XmlNode rootNode = doc.DocumentElement;
                // Only the document element is examined, and it stands for a single event such as
                // SystemEvent or FWEvent. Each call therefore imports at most one record and adds
                // it to what the collections already hold.
                if (ReadXml(rootNode) == false)
                    return false;
            }
            catch
            {
                // Malformed XML, or anything else thrown while loading, becomes false. ReadXml has
                // already turned reader errors into false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dispatches on the root element's name and reports whether the chosen reader finished
        /// without throwing.
        /// </summary>
        private bool ReadXml(XmlNode rootNode)
        {
            try
            {
                // Names are compared exactly and case-sensitively. A root with any other name,
                // including the AllEvent root written by ToXMLString, matches no branch; nothing
                // is added and the method still returns true.
                if (rootNode.Name.Equals("SystemEvent"))
                {
                    ReadSystemLogs(rootNode);
                }
                else if (rootNode.Name.Equals("ScanEvent"))
                {
                    ReadScanLogs(rootNode);
                }
                else if (rootNode.Name.Equals("APEvent"))
                {
                    ReadAPLogs(rootNode);
                }
                else if (rootNode.Name.Equals("EmailAVEvent"))
                {
                    ReadEmailLogs(rootNode);
                }
                else if (rootNode.Name.Equals("FWEvent"))
                {
                    ReadFirewallEvent(rootNode);
                }
                else if (rootNode.Name.Equals("WebFilterEvent"))
                {
                    ReadWebfilterLog(rootNode);
                }
                else if (rootNode.Name.Equals("HIPSEvent"))
                {
                    ReadHIPSLog(rootNode);
                }
            }
            catch
            {
                // Missing required attributes show up here: GetNamedItem returns null, reading
                // Value throws NullReferenceException, and the call reports false. Every reader
                // adds its record only as its last step, so a record that fails part way is never
                // stored.
                return false;
            }

            return true;
        }

        private void ReadScanLogs(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            // Reads one scan event from the ScanEvent element and stores it in
            // AntiVirusLogs.ScanLogs.
            ScanLogDetails Lg = new ScanLogDetails();

            // Version, ScanType, RunType and ThreatDefinitionVersion are required. Enum.Parse
            // accepts either a member name, matched case-sensitively, or a numeric string.
            Lg.Version = xmlNode.Attributes.GetNamedItem("Version").Value;
            Lg.ScanType = (LogScanType)Enum.Parse(typeof(LogScanType), xmlNode.Attributes.GetNamedItem("ScanType").Value);
            Lg.RunType = (RunType)Enum.Parse(typeof(RunType), xmlNode.Attributes.GetNamedItem("RunType").Value);
            Lg.ThreatDB = xmlNode.Attributes.GetNamedItem("ThreatDefinitionVersion").Value;
            // ScanAborted is optional. GetBoolAttribute returns false when it is absent and true
            // only for the exact text "1" or "true", so "True" reads as false.
            Lg.IsScanAborted = GetBoolAttribute(xmlNode, "ScanAborted");
            Lg.WksId = WksId;

            // Each results section, and each element inside it, is optional. Once an element is
            // present, all of the attributes read from it must be there.
            XmlNode ScannerResultsNode = xmlNode.SelectSingleNode("ScannerResults");
            if (ScannerResultsNode != null)
            {
                XmlNode DateTimeStamp = ScannerResultsNode.SelectSingleNode("DateTimeStamp");
                if (DateTimeStamp != null)
                {
                    // Both timestamps use the en-US format field. A value the parser cannot read
                    // throws, and the scan is not recorded.
                    Lg.ScannerResult.ScanStart = DateTime.Parse(DateTimeStamp.Attributes.GetNamedItem("ScanStart").Value.ToString(), format);
                    Lg.ScannerResult.ScanEnd = DateTime.Parse(DateTimeStamp.Attributes.GetNamedItem("ScanEnd").Value, format);
                }

                XmlNode NumThreats = ScannerResultsNode.SelectSingleNode("NumThreats");
                if (NumThreats != null)
                {
                    // Int32.Parse accepts only an optionally signed decimal integer with
                    // surrounding whitespace. Text such as "12.0", or a value above 2147483647,
                    // throws.
                    Lg.ScannerResult.TotalFound = Int32.Parse(NumThreats.Attributes.GetNamedItem("Found").Value);
                }

                XmlNode NumTraces = ScannerResultsNode.SelectSingleNode("NumTracesScanned");
                if (NumTraces != null)
                {
                    Lg.ScannerResult.Registry = Int32.Parse(NumTraces.Attributes.GetNamedItem("Registry").Value);
                    Lg.ScannerResult.Files = Int32.Parse(NumTraces.Attributes.GetNamedItem("Files").Value);
                    Lg.ScannerResult.Processes = Int32.Parse(NumTraces.Attributes.GetNamedItem("Processes").Value);
                }

                // Uses the same three attribute names as NumTracesScanned but stores them in the
                // fields ending in Traces.
                XmlNode NumTraces2 = ScannerResultsNode.SelectSingleNode("NumTracesFound");
                if (NumTraces2 != null)
                {
                    Lg.ScannerResult.RegistryTraces = Int32.Parse(NumTraces2.Attributes.GetNamedItem("Registry").Value);
                    Lg.ScannerResult.FilesTraces = Int32.Parse(NumTraces2.Attributes.GetNamedItem("Files").Value);
                    Lg.ScannerResult.ProcessesTraces = Int32.Parse(NumTraces2.Attributes.GetNamedItem("Processes").Value);
                }
            }

            XmlNode CleanerResultsNode = xmlNode.SelectSingleNode("CleanerResults");
            if (CleanerResultsNode != null)
            {
                XmlNode NumThreats = CleanerResultsNode.SelectSingleNode("NumThreats");
                if (NumThreats != null)
                {
                    Lg.CleanerResult.Deleted = Int32.Parse(NumThreats.Attributes.GetNamedItem("Deleted").Value);
                    // The attribute name is matched exactly as spelled here, with a lower-case o,
                    // because XML names are case-sensitive.
                    Lg.CleanerResult.ReportOnly = Int32.Parse(NumThreats.Attributes.GetNamedItem("Reportonly").Value);
                    Lg.CleanerResult.Quarantined = Int32.Parse(NumThreats.Attributes.GetNamedItem("Quarantined").Value);
                    Lg.CleanerResult.Total = Int32.Parse(NumThreats.Attributes.GetNamedItem("Total").Value);
                }
            }

            XmlNode ThreatsNode = xmlNode.SelectSingleNode("Threats");

            if (ThreatsNode != null)
            {
                // Every child of Threats is treated as a threat element. A child without
                // attributes, such as a comment node whose Attributes is null, throws, and the
                // whole scan event is dropped.
                foreach (XmlNode ThreatNode in ThreatsNode.ChildNodes)
                {
                    Threat Th = new Threat();
                    Th.Name = ThreatNode.Attributes.GetNamedItem("Name").Value;
                    Th.CleanAction = (CleanActionEnum)Enum.Parse(typeof(CleanActionEnum), ThreatNode.Attributes.GetNamedItem("CleanerResult").Value);
                    Th.RiskCategory = ThreatNode.Attributes.GetNamedItem("Category").Value;
                    // NumTraces must be a decimal integer, and CleanerResult must name a
                    // CleanActionEnum member or value.
                    Th.RiskTraces = Int32.Parse(ThreatNode.Attributes.GetNamedItem("NumTraces").Value);
                    Lg.Threats.Add(Th);
                }
            }

            AntiVirusLogs.ScanLogs.Add(Lg);
        }

        private void ReadSystemLogs(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            // Reads one SystemEvent element into SystemEventLogs.
            SystemEventLogDetails Lg = new SystemEventLogDetails();

            // The timestamp and all three enum attributes are required.
            Lg.EventDate = DateTime.Parse(xmlNode.Attributes.GetNamedItem("EventDateTime").Value, format);
            Lg.EventType = (SystemEventTypeEnum)Enum.Parse(typeof(SystemEventTypeEnum), xmlNode.Attributes.GetNamedItem("TypeEnum").Value);
            Lg.SubSystem = (Service_SubsystemEnum)Enum.Parse(typeof(Service_SubsystemEnum), xmlNode.Attributes.GetNamedItem("SubsystemEnum").Value);
            Lg.EventDescription = (SystemEventDescriptionEnum)Enum.Parse(typeof(SystemEventDescriptionEnum), xmlNode.Attributes.GetNamedItem("DescriptionEnum").Value);

            // ErrorMessage is the only optional attribute. When it is absent, EventInfo becomes an
            // empty string, never null.
            if (xmlNode.Attributes.GetNamedItem("ErrorMessage") != null)
            {
                Lg.EventInfo = xmlNode.Attributes.GetNamedItem("ErrorMessage").Value;
            }
            else
            {
                Lg.EventInfo = "";
            }

            SystemEventLogs.Add(Lg);
            
        }

        private void ReadAPLogs(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            // Reads one APEvent element into AntiVirusLogs.ActiveProtectionLogs. All eighteen
            // top-level attributes are required.
            APLogDetails APLog = new APLogDetails();

            // bool.Parse accepts "true" or "false" in any letter case, with surrounding
            // whitespace, but not "1". This differs from GetBoolAttribute, which ReadScanLogs
            // uses.
            APLog.DefaultConfig = bool.Parse(xmlNode.Attributes.GetNamedItem("DefaultConfig").Value);
            APLog.EventType = (ActiveProtection_EventTypeEnum)Enum.Parse(typeof(ActiveProtection_EventTypeEnum), xmlNode.Attributes.GetNamedItem("EventTypeEnum").Value);
            // The timeout is read as a whole number of seconds in decimal.
            APLog.TimeOut = Int32.Parse(xmlNode.Attributes.GetNamedItem("TimeoutInSeconds").Value);
            APLog.MonitorId = Int32.Parse(xmlNode.Attributes.GetNamedItem("MonitorID").Value);
            APLog.MsgId = xmlNode.Attributes.GetNamedItem("MsgID").Value;
            APLog.MonitorType = (APMonitorTypeEnum)Enum.Parse(typeof(APMonitorTypeEnum), xmlNode.Attributes.GetNamedItem("MonitorTypeEnum").Value);
            APLog.RecommendScan = bool.Parse(xmlNode.Attributes.GetNamedItem("RecommendScan").Value);
            APLog.SDKVersion = xmlNode.Attributes.GetNamedItem("SDKVersion").Value;
            APLog.ThreatDefVersion = xmlNode.Attributes.GetNamedItem("ThreatDefVersion").Value;
            APLog.APEventID = xmlNode.Attributes.GetNamedItem("APEventID").Value;
            APLog.IsAllowOk = bool.Parse(xmlNode.Attributes.GetNamedItem("IsAllowOk").Value);
            APLog.IsAllowAlwaysOk = bool.Parse(xmlNode.Attributes.GetNamedItem("IsAllowAlwaysOk").Value);
            APLog.IsBlockOk = bool.Parse(xmlNode.Attributes.GetNamedItem("IsBlockOk").Value);
            APLog.IsBlockAlwaysOk = bool.Parse(xmlNode.Attributes.GetNamedItem("IsBlockAlwaysOk").Value);
            APLog.IsQuarantineOk = bool.Parse(xmlNode.Attributes.GetNamedItem("IsQuarantineOk").Value);
            APLog.EventActorEnum = (ActiveProtection_EventActorEnum)Enum.Parse(typeof(ActiveProtection_EventActorEnum), xmlNode.Attributes.GetNamedItem("EventActorEnum").Value);
            APLog.Date = DateTime.Parse(xmlNode.Attributes.GetNamedItem("EventDateTime").Value, format);
            
            XmlNode ParentProcessNode = xmlNode.SelectSingleNode("ParentProcess");
            if (ParentProcessNode != null)
            {
                APLog.ParentProcess.FilePath = ParentProcessNode.Attributes.GetNamedItem("FilePath").Value;
                APLog.ParentProcess.PID = Int32.Parse(ParentProcessNode.Attributes.GetNamedItem("PID").Value);
                // FileSize is read as Int64, so sizes beyond the Int32 range are accepted, while
                // PID and ThreatID must fit in Int32.
                APLog.ParentProcess.FileSize = Int64.Parse(ParentProcessNode.Attributes.GetNamedItem("FileSize").Value);
                APLog.ParentProcess.MD5 = ParentProcessNode.Attributes.GetNamedItem("MD5").Value;
                APLog.ParentProcess.CRC8 = ParentProcessNode.Attributes.GetNamedItem("CRC8").Value;
                APLog.ParentProcess.KnownAsEnum = (APKnownTypeEnum)Enum.Parse(typeof(APKnownTypeEnum), ParentProcessNode.Attributes.GetNamedItem("KnownAsEnum").Value);
                APLog.ParentProcess.ThreatID = Int32.Parse(ParentProcessNode.Attributes.GetNamedItem("ThreatID").Value);
                APLog.ParentProcess.AddedToUserKnown = bool.Parse(ParentProcessNode.Attributes.GetNamedItem("AddedToUserKnown").Value);
                APLog.ParentProcess.Company = ParentProcessNode.Attributes.GetNamedItem("Company").Value;
                APLog.ParentProcess.FileVersion = ParentProcessNode.Attributes.GetNamedItem("FileVersion").Value;
                APLog.ParentProcess.ProductName = ParentProcessNode.Attributes.GetNamedItem("ProductName").Value;
                APLog.ParentProcess.ProductVersion = ParentProcessNode.Attributes.GetNamedItem("ProductVersion").Value;
                APLog.ParentProcess.Description = ParentProcessNode.Attributes.GetNamedItem("Description").Value;
                APLog.ParentProcess.Copyright = ParentProcessNode.Attributes.GetNamedItem("Copyright").Value;
            }

            // Only FilePath is taken from FileMonitor; it is stored as ApplicationPath.
            XmlNode FileMonitor = xmlNode.SelectSingleNode("FileMonitor");
            if (FileMonitor != null)
            {
                APLog.ApplicationPath = FileMonitor.Attributes.GetNamedItem("FilePath").Value;
            }

            // FinalDispositionInfo is optional, but all three of its attributes are required when
            // it is present.
            XmlNode FinalDispositionInfo = xmlNode.SelectSingleNode("FinalDispositionInfo");

            if (FinalDispositionInfo != null)
            {
                APLog.FinalDispositionInfo.DispositionEnum = (APDispositionEnum)Enum.Parse(typeof(APDispositionEnum), FinalDispositionInfo.Attributes.GetNamedItem("DispositionEnum").Value);
                APLog.FinalDispositionInfo.AuthorityEnum = (AuthorityEnum)Enum.Parse(typeof(AuthorityEnum), FinalDispositionInfo.Attributes.GetNamedItem("AuthorityEnum").Value);
                APLog.FinalDispositionInfo.UserName = FinalDispositionInfo.Attributes.GetNamedItem("UserName").Value;
            }

            AntiVirusLogs.ActiveProtectionLogs.Add(APLog);
        }

        private void ReadWebfilterLog(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            // Reads one WebFilterEvent element. This is the only reader that writes to
            // WebFilteringLogs.
            WebFilterLogDetail WFLog = new WebFilterLogDetail();

            // Url and EventDateTime are required.
            WFLog.URL = xmlNode.Attributes.GetNamedItem("Url").Value;
            WFLog.Date = DateTime.Parse(xmlNode.Attributes.GetNamedItem("EventDateTime").Value.ToString(), format);
            
            // The BadUrl child is optional. When it is missing, BadUrlRule keeps the value a new
            // WebFilterLogDetail starts with.
            if (xmlNode.SelectSingleNode("BadUrl") != null)
            {
                WFLog.BadUrlRule = xmlNode.SelectSingleNode("BadUrl").Attributes.GetNamedItem("BadUrlRule").Value;
            }

           
            WebFilteringLogs.Add(WFLog);
        }

        private void ReadEmailLogs(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            // Reads one EmailAVEvent element into AntiVirusLogs.EmailProtectionLogs. All four
            // attributes are required.
            EPLogDetails EPLog = new EPLogDetails();
            EPLog.Date = DateTime.Parse(xmlNode.Attributes.GetNamedItem("EventDateTime").Value, format);
            EPLog.Attachment = xmlNode.Attributes.GetNamedItem("AttachmentName").Value;
            EPLog.ActionEnum  = (EmailAV_ActionEnum)Enum.Parse(typeof(EmailAV_ActionEnum), xmlNode.Attributes.GetNamedItem("ActionEnum").Value);
            EPLog.ThreatId = Int32.Parse(xmlNode.Attributes.GetNamedItem("ThreatId").Value);
            // Description is not read from the input: every email event gets this same fixed text.
            EPLog.Description = "Miscellaneous threats include applications that do not fit into other categories or that fall into multiple categories. Miscellaneous threats typically include some form of potentially objectionable functionality that may pose privacy or security risks to users and their PCs.";           
            AntiVirusLogs.EmailProtectionLogs.Add(EPLog);
        }

        private void ReadHIPSLog(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            // HIPS events are stored in FirewallLogs.ProcessProtection, not with the antivirus
            // logs.
            HIPSLogDetail HIPSLog = new HIPSLogDetail();

            HIPSLog.Date = DateTime.Parse(xmlNode.Attributes.GetNamedItem("EventDateTime").Value, format);
            HIPSLog.TargetType = (ObjectTypeEnum)Enum.Parse(typeof(ObjectTypeEnum), xmlNode.Attributes.GetNamedItem("TargetTypeEnum").Value);
            // The mask must be decimal and within Int32 range. "0x10" is rejected because
            // Int32.Parse does not accept hex here, and 4294967295 (all 32 bits set) overflows and
            // fails the import.
            HIPSLog.BlockedAccessMask = Int32.Parse(xmlNode.Attributes.GetNamedItem("BlockedAccessMask").Value);
            HIPSLog.EventResultEnum = (RuleAction)Enum.Parse(typeof(RuleAction), xmlNode.Attributes.GetNamedItem("EventResultEnum").Value);

            // Requestor and Target are each optional, and all four of their attributes are
            // required when present. Requestor carries AuthorityLevel, while Target carries
            // ProtectionLevel.
            XmlNode RequestorNode = xmlNode.SelectSingleNode("Requestor");
            if (RequestorNode != null)
            {
                HIPSLog.Requester.Path = RequestorNode.Attributes.GetNamedItem("FilePath").Value;
                HIPSLog.Requester.ProcessId = Int32.Parse(RequestorNode.Attributes.GetNamedItem("ProcessId").Value);
                HIPSLog.Requester.ThreadId = Int32.Parse(RequestorNode.Attributes.GetNamedItem("ThreadId").Value);
                HIPSLog.Requester.AuthorityLevel = (HipsAuthorityEnum)Enum.Parse(typeof(HipsAuthorityEnum), RequestorNode.Attributes.GetNamedItem("AuthorityLevel").Value);
                
            }

            XmlNode TargetNode = xmlNode.SelectSingleNode("Target");
            if (TargetNode != null)
            {
                HIPSLog.Target.Path = TargetNode.Attributes.GetNamedItem("FilePath").Value;
                HIPSLog.Target.ProcessId = Int32.Parse(TargetNode.Attributes.GetNamedItem("ProcessId").Value);
                HIPSLog.Target.ThreadId = Int32.Parse(TargetNode.Attributes.GetNamedItem("ThreadId").Value);
                HIPSLog.Target.ProtectionLevel = (Protection_Level)Enum.Parse(typeof(Protection_Level), TargetNode.Attributes.GetNamedItem("ProtectionLevel").Value);
                
            }
            FirewallLogs.ProcessProtection.Add(HIPSLog);
        }

        private void ReadFirewallEvent(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            // The child elements are tested in this order, and only the first one present is read.
            // An FWEvent with none of the four adds nothing and still counts as success.
            if (xmlNode.SelectSingleNode("NetworkEvent") != null)
            {
                XmlNode NetworkEventNode = xmlNode.SelectSingleNode("NetworkEvent");
                // RuleTypeEnum must be a plain integer here, not an enum name. 0 reads a network
                // rule, 1 a program rule and 2 an advanced rule; any other number is skipped with
                // no record and no error.
                switch (Int32.Parse(NetworkEventNode.Attributes.GetNamedItem("RuleTypeEnum").Value))
                {
                    // These readers receive the NetworkEvent element, and ReadNetworkEventDetails
                    // reaches back to its parent FWEvent for the shared firewall fields.
                    case 0: ReadNetworkRuleLogs(NetworkEventNode);
                        break;
                    case 1: ReadProgramRuleLog(NetworkEventNode);
                        break;
                    case 2: ReadAdvancedRuleLog(NetworkEventNode);
                        break;
                    default: break;
                }
            }
            else if (xmlNode.SelectSingleNode("PacketToUnopenedPortEvent") != null)
            {
                // The packet, adapter and IDS readers get the FWEvent element itself. They read
                // the shared fields from it and then select their own child.
                ReadPacketLog(xmlNode);
            }
            else if (xmlNode.SelectSingleNode("AdapterEvent") != null)
            {
                ReadAdapterLog(xmlNode);
            }
            else if (xmlNode.SelectSingleNode("IDSEvent") != null)
            {
                ReadIDSLog(xmlNode);
            }
        }

        private void ReadPacketLog(XmlNode xmlNode)
        {
            //Convert data to firewall log data
            if (xmlNode == null)
            {
                return;
            }

            PacketsToUnopenedPortEvent packetEvent = new PacketsToUnopenedPortEvent();
            // The shared attributes come from the FWEvent element and are read before the
            // event-specific ones.
            ReadBasicFirewallDetail(xmlNode, packetEvent);
            XmlNode NetworkEventNode = xmlNode.SelectSingleNode("PacketToUnopenedPortEvent");
            if (NetworkEventNode != null)
            {
                // All nine attributes are required. The count, ports, ICMP type and ICMP code must
                // be decimal Int32 values.
                packetEvent.Count = Int32.Parse(NetworkEventNode.Attributes.GetNamedItem("Count").Value);
                packetEvent.AdapterId = NetworkEventNode.Attributes.GetNamedItem("AdapterID").Value;
                packetEvent.LocalAddress = NetworkEventNode.Attributes.GetNamedItem("LocalAddress").Value;
                packetEvent.RemoteAddress = NetworkEventNode.Attributes.GetNamedItem("RemoteAddress").Value;
                packetEvent.Protocol = (ProtocolValue)Enum.Parse(typeof(ProtocolValue), NetworkEventNode.Attributes.GetNamedItem("Protocol").Value);
                packetEvent.LocalPort = Int32.Parse(NetworkEventNode.Attributes.GetNamedItem("Tcp_Udp_LocalPort").Value);
                packetEvent.RemotePort = Int32.Parse(NetworkEventNode.Attributes.GetNamedItem("Tcp_Udp_RemotePort").Value);
                packetEvent.ICMPType = Int32.Parse(NetworkEventNode.Attributes.GetNamedItem("Icmp_Type").Value);
                packetEvent.ICMPCode = Int32.Parse(NetworkEventNode.Attributes.GetNamedItem("Icmp_Code").Value);
            }

            // Unlike the rule readers, this reader adds its record even when the child element is
            // missing, in which case only the shared fields are filled.
            FirewallLogs.PacketsToUnopenPorts.Add(packetEvent);
        }

        private void ReadAdapterLog(XmlNode xmlNode)
        {
            //Convert data to firewall log data
            if (xmlNode == null)
            {
                return;
            }

            AdapterEvent adapterEvent = new AdapterEvent();
            ReadBasicFirewallDetail(xmlNode, adapterEvent);
            XmlNode NetworkEventNode = xmlNode.SelectSingleNode("AdapterEvent");
            if (NetworkEventNode != null)
            {
                // All ten attributes are required. MediumEnum, StatusEnum and AdapterReason go
                // through Enum.Parse.
                adapterEvent.Medium = (AdapterMedium)Enum.Parse(typeof(AdapterMedium), NetworkEventNode.Attributes.GetNamedItem("MediumEnum").Value);
                adapterEvent.Status = (AdapterStatus)Enum.Parse(typeof(AdapterStatus), NetworkEventNode.Attributes.GetNamedItem("StatusEnum").Value);
                adapterEvent.AdapterId = NetworkEventNode.Attributes.GetNamedItem("ID").Value;
                adapterEvent.Name = NetworkEventNode.Attributes.GetNamedItem("AdapterName").Value;
                adapterEvent.MACAddress = NetworkEventNode.Attributes.GetNamedItem("MACAddress").Value;
                adapterEvent.IPAddress = NetworkEventNode.Attributes.GetNamedItem("IPAddress").Value;
                adapterEvent.NetworkMask = NetworkEventNode.Attributes.GetNamedItem("NetworkMask").Value;
                adapterEvent.AdditionalInfo = NetworkEventNode.Attributes.GetNamedItem("AdditionalInfo").Value;
                adapterEvent.NetworkId = NetworkEventNode.Attributes.GetNamedItem("NetworkId").Value;
                adapterEvent.AdapterReason = (AdapterReason)Enum.Parse(typeof(AdapterReason), NetworkEventNode.Attributes.GetNamedItem("AdapterReason").Value);
            }

            FirewallLogs.AdapterEvent.Add(adapterEvent);
        }

        private void ReadIDSLog(XmlNode xmlNode)
        {
            //Convert data to firewall log data
            if (xmlNode == null)
            {
                return;
            }

            // Reads an IDS event into FirewallLogs.IntrusionDetectionSystem.
            IDSEvent IdsEvent = new IDSEvent();
            ReadBasicFirewallDetail(xmlNode, IdsEvent);
            XmlNode NetworkEventNode = xmlNode.SelectSingleNode("IDSEvent");
            if (NetworkEventNode != null)
            {
                // RuleID is read as Int64, and the seven IDSEvent attributes here are all
                // required.
                IdsEvent.RuleId = Int64.Parse(NetworkEventNode.Attributes.GetNamedItem("RuleID").Value);
                IdsEvent.RuleLevelEnum = (RuleAction)Enum.Parse(typeof(RuleAction), NetworkEventNode.Attributes.GetNamedItem("RuleLevelEnum").Value);
                IdsEvent.Direction = (AdvanceRuleDirection)Enum.Parse(typeof(AdvanceRuleDirection), NetworkEventNode.Attributes.GetNamedItem("DirectionEnum").Value);
                IdsEvent.RemoteAddress = NetworkEventNode.Attributes.GetNamedItem("RemoteAddress").Value;
                IdsEvent.Category = NetworkEventNode.Attributes.GetNamedItem("Category").Value;
                IdsEvent.Message = NetworkEventNode.Attributes.GetNamedItem("Msg").Value;
                IdsEvent.URL = NetworkEventNode.Attributes.GetNamedItem("Url").Value;

                // FWIDSRule is optional. Unlike the IDSEvent attributes above, each of its
                // attributes is checked before use, so any subset may appear; missing ones leave
                // the field at its initial value.
                XmlNode FWIDSRuleNode = NetworkEventNode.SelectSingleNode("FWIDSRule");

                if (FWIDSRuleNode != null)
                {
                    if (FWIDSRuleNode.Attributes.GetNamedItem("RuleID") != null)
                    {
                        IdsEvent.FWIDSRule.RuleID = Int64.Parse(FWIDSRuleNode.Attributes.GetNamedItem("RuleID").Value);
                    }
                    if (FWIDSRuleNode.Attributes.GetNamedItem("IsDefsRule") != null)
                    {
                        IdsEvent.FWIDSRule.IsDefsRule = bool.Parse(FWIDSRuleNode.Attributes.GetNamedItem("IsDefsRule").Value);
                    }
                    if (FWIDSRuleNode.Attributes.GetNamedItem("RuleLevelEnum") != null)
                    {
                        IdsEvent.FWIDSRule.RuleLevelEnum = (RuleAction)Enum.Parse(typeof(RuleAction), FWIDSRuleNode.Attributes.GetNamedItem("RuleLevelEnum").Value);
                    }
                    if (FWIDSRuleNode.Attributes.GetNamedItem("Category") != null)
                    {
                        IdsEvent.FWIDSRule.Category = FWIDSRuleNode.Attributes.GetNamedItem("Category").Value;
                    }
                    if (FWIDSRuleNode.Attributes.GetNamedItem("Msg") != null)
                    {
                        IdsEvent.FWIDSRule.Message = FWIDSRuleNode.Attributes.GetNamedItem("Msg").Value;
                    }
                    if (FWIDSRuleNode.Attributes.GetNamedItem("Url") != null)
                    {
                        IdsEvent.FWIDSRule.URL = FWIDSRuleNode.Attributes.GetNamedItem("Url").Value;
                    }
                    if (FWIDSRuleNode.Attributes.GetNamedItem("RuleData") != null)
                    {
                        IdsEvent.FWIDSRule.RuleData = FWIDSRuleNode.Attributes.GetNamedItem("RuleData").Value;
                    }
                }
                
                // The record is added only inside the IDSEvent branch, so nothing is stored when
                // that child is absent.
                FirewallLogs.IntrusionDetectionSystem.Add(IdsEvent);
            }
        }

        private void ReadAdvancedRuleLog(XmlNode xmlNode)
        {
            //Convert data to firewall log data
            if (xmlNode == null)
            {
                return;
            }

            // Reads an advanced-rule network event and its FilterRule into
            // FirewallLogs.AdvancedRules.
            FilterRule advancedRule = new FilterRule();
            // The network event fields are filled before FilterRule is checked. If FilterRule is
            // missing, that work is discarded and nothing is added.
            ReadNetworkEventDetails(xmlNode, advancedRule);
            XmlNode FilterRuleNode = xmlNode.SelectSingleNode("FilterRule"); 
            
            if (FilterRuleNode != null)
            {
                // Every attribute except RuleData is required, and Description is stored in Decs.
                advancedRule.RuleId = Int32.Parse(FilterRuleNode.Attributes.GetNamedItem("FilterRuleId").Value);
                advancedRule.Name = FilterRuleNode.Attributes.GetNamedItem("Name").Value;
                advancedRule.Enabled = bool.Parse(FilterRuleNode.Attributes.GetNamedItem("Enabled").Value);
                advancedRule.Order = Int32.Parse(FilterRuleNode.Attributes.GetNamedItem("Order").Value);
                advancedRule.Decs = FilterRuleNode.Attributes.GetNamedItem("Description").Value;
                advancedRule.Application = FilterRuleNode.Attributes.GetNamedItem("Application").Value;
                advancedRule.ActionEnum = (RuleAction)Enum.Parse(typeof(RuleAction), FilterRuleNode.Attributes.GetNamedItem("ActionEnum").Value);
                advancedRule.DirectionEnum = (AdvanceRuleDirection)Enum.Parse(typeof(AdvanceRuleDirection), FilterRuleNode.Attributes.GetNamedItem("DirectionEnum").Value);
                advancedRule.RuleType = (NetworkEventRuleTypeEnum)Enum.Parse(typeof(NetworkEventRuleTypeEnum), FilterRuleNode.Attributes.GetNamedItem("RuleTypeEnum").Value);
                advancedRule.ClientRuleData = FilterRuleNode.Attributes.GetNamedItem("ClientRuleData").Value;

                if (FilterRuleNode.Attributes.GetNamedItem("RuleData") != null)
                {
                    advancedRule.RuleData = FilterRuleNode.Attributes.GetNamedItem("RuleData").Value;
                }

                XmlNode ProtocolsNode = FilterRuleNode.SelectSingleNode("Protocols");
                if (ProtocolsNode != null)
                {
                    // Protocols are appended to the list the rule object already holds, not to a
                    // new list.
                    List<Protocol> List = advancedRule.Protocols;
                    //Protocol is List<protocol(object), List<int>>
                    foreach (XmlNode Node in ProtocolsNode.ChildNodes)
                    {
                        //prtocol object
                        Protocol ProtocolNode = new Protocol();
                        // ValueEnum is required on every protocol child. Each child must also
                        // contain a Codes element; otherwise SelectSingleNode returns null, the
                        // ChildNodes access throws, and the import fails.
                        ProtocolNode.ValueEnum = (ProtocolEnum)Enum.Parse(typeof(ProtocolEnum), Node.Attributes.GetNamedItem("ValueEnum").Value.ToString());

                        //List<int> for codes
                        foreach (XmlNode CodeNode in Node.SelectSingleNode("Codes").ChildNodes)
                        {
                            // Each code's ValueEnum is parsed as a decimal int, not through
                            // Enum.Parse.
                            ProtocolNode.Codes.Add(Int32.Parse(CodeNode.Attributes.GetNamedItem("ValueEnum").Value));
                        }
                        List.Add(ProtocolNode);
                    }
                }

                XmlNode LocalPortsNode = FilterRuleNode.SelectSingleNode("LocalPorts");
                if (LocalPortsNode != null)
                {
                    List<Port> List = advancedRule.LocalPorts;
                    foreach (XmlNode Node in LocalPortsNode.ChildNodes)
                    {
                        // Adding values to List of port
                        Port port = new Port();
                        // PortType is required on each port. PortStart and PortEnd go through
                        // GetStringAttribute and are null when missing.
                        port.PortType = (PortType)Enum.Parse(typeof(PortType), Node.Attributes.GetNamedItem("PortType").Value.ToString());
                        port.PortStart = GetStringAttribute(Node, "PortStart");
                        port.PortEnd = GetStringAttribute(Node, "PortEnd");

                        List.Add(port);
                    }
                }

                XmlNode RemotePortsNode = FilterRuleNode.SelectSingleNode("RemotePorts");
                if (RemotePortsNode != null)
                {
                    List<Port> List = advancedRule.RemotePorts;
                    foreach (XmlNode Node in RemotePortsNode.ChildNodes)
                    {
                        // Adding values to List of port
                        Port port = new Port();
                        // Remote ports follow the same rules as local ports.
                        port.PortType = (PortType)Enum.Parse(typeof(PortType), Node.Attributes.GetNamedItem("PortType").Value.ToString());
                        port.PortStart = GetStringAttribute(Node, "PortStart");
                        port.PortEnd = GetStringAttribute(Node, "PortEnd");
                        List.Add(port);
                    }
                }

                XmlNode RemoteAddressesNode = FilterRuleNode.SelectSingleNode("RemoteAddresses");
                if (RemoteAddressesNode != null)
                {
                    List<Address> List = advancedRule.RemoteAddresses;
                    foreach (XmlNode Node in RemoteAddressesNode.ChildNodes)
                    {
                        // Adding values to List of Addresses
                        Address address = new Address();
                        // AddressEnabled is in effect required even though it is read through
                        // GetStringAttribute: a missing attribute gives null, and bool.Parse(null)
                        // throws ArgumentNullException. AddressTypeEnum behaves the same way
                        // through Enum.Parse, while the other four fields are simply null when
                        // absent.
                        address.AddressEnabled = bool.Parse(GetStringAttribute(Node, "AddressEnabled"));
                        address.AddressTypeEnum = (AddressTypeEnum)Enum.Parse(typeof(AddressTypeEnum), GetStringAttribute(Node, "AddressTypeEnum"));
                        address.AddressName = GetStringAttribute(Node, "AddressName");
                        address.IPStart = GetStringAttribute(Node, "IPStart");
                        address.IPEnd = GetStringAttribute(Node, "IPEnd");
                        address.SubnetMask = GetStringAttribute(Node, "SubnetMask");
                        List.Add(address);
                    }
                }

                // The rule is stored only when FilterRule exists.
                FirewallLogs.AdvancedRules.Add(advancedRule);
            }
        }

        private void ReadProgramRuleLog(XmlNode xmlNode)
        {
            //Convert data to firewall log data
            if (xmlNode == null)
            {
                return;
            }

            // Reads a program-rule network event and its AppRule into FirewallLogs.ProgramRules.
            ApplicationRule applicationRuleEvent = new ApplicationRule();
            // As with advanced rules, the event fields are read first, and the record is dropped
            // if AppRule is missing.
            ReadNetworkEventDetails(xmlNode, applicationRuleEvent);
            XmlNode AppRuleNode = xmlNode.SelectSingleNode("AppRule");

            if (AppRuleNode != null)
            {
                // All nine attributes are required. The four action fields are plain integers, not
                // enums. ClientRuleData here belongs to the rule itself and is separate from
                // BasicClientRuleData, which is read from FWEvent.
                applicationRuleEvent.RuleId = Int32.Parse(AppRuleNode.Attributes.GetNamedItem("AppRuleId").Value);
                applicationRuleEvent.Name = AppRuleNode.Attributes.GetNamedItem("Name").Value;
                applicationRuleEvent.TrustedInboundAction = Int32.Parse(AppRuleNode.Attributes.GetNamedItem("TrustedInboundAction").Value);
                applicationRuleEvent.TrustedOutboundAction = Int32.Parse(AppRuleNode.Attributes.GetNamedItem("TrustedOutboundAction").Value);
                applicationRuleEvent.NotTrustedInboundAction = Int32.Parse(AppRuleNode.Attributes.GetNamedItem("NotTrustedInboundAction").Value);
                applicationRuleEvent.NotTrustedOutboundAction = Int32.Parse(AppRuleNode.Attributes.GetNamedItem("NotTrustedOutboundAction").Value);
                applicationRuleEvent.CanDelete = bool.Parse(AppRuleNode.Attributes.GetNamedItem("CanDelete").Value);
                applicationRuleEvent.IsDefaultRule = bool.Parse(AppRuleNode.Attributes.GetNamedItem("IsDefaultRule").Value);
                applicationRuleEvent.ClientRuleData = Int32.Parse(AppRuleNode.Attributes.GetNamedItem("ClientRuleData").Value);

                FirewallLogs.ProgramRules.Add(applicationRuleEvent);
            }
        }

        private void ReadNetworkRuleLogs(XmlNode xmlNode)
        {
            //Convert data to firewall log data
            if (xmlNode == null)
            {
                return;
            }

            // Reads a network-rule event and its NetworkRule into FirewallLogs.NetworkRules. The
            // record is dropped if NetworkRule is missing.
            NetworkRule networkRuleEvent = new NetworkRule();
            ReadNetworkEventDetails(xmlNode, networkRuleEvent);
            XmlNode NetworkRuleNode = xmlNode.SelectSingleNode("NetworkRule");

            if (NetworkRuleNode != null)
            {
                // All thirteen attributes are required. The four condition fields are kept as raw
                // strings, while the four actions are integers.
                networkRuleEvent.RuleId = Int32.Parse(NetworkRuleNode.Attributes.GetNamedItem("NetworkRuleId").Value);
                networkRuleEvent.Name = NetworkRuleNode.Attributes.GetNamedItem("Name").Value;
                networkRuleEvent.Decs = NetworkRuleNode.Attributes.GetNamedItem("Description").Value;
                networkRuleEvent.TrustedInboundAction = Int32.Parse(NetworkRuleNode.Attributes.GetNamedItem("TrustedInboundAction").Value);
                networkRuleEvent.TrustedOutboundAction = Int32.Parse(NetworkRuleNode.Attributes.GetNamedItem("TrustedOutboundAction").Value);
                networkRuleEvent.NotTrustedInboundAction = Int32.Parse(NetworkRuleNode.Attributes.GetNamedItem("NotTrustedInboundAction").Value);
                networkRuleEvent.NotTrustedOutboundAction = Int32.Parse(NetworkRuleNode.Attributes.GetNamedItem("NotTrustedOutboundAction").Value);
                networkRuleEvent.TrustedInboundCondition = NetworkRuleNode.Attributes.GetNamedItem("TrustedInboundCondition").Value;
                networkRuleEvent.TrustedOutboundCondition = NetworkRuleNode.Attributes.GetNamedItem("TrustedOutboundCondition").Value;
                networkRuleEvent.NotTrustedInboundCondition = NetworkRuleNode.Attributes.GetNamedItem("NotTrustedInboundCondition").Value;
                networkRuleEvent.NotTrustedOutboundCondition = NetworkRuleNode.Attributes.GetNamedItem("NotTrustedOutboundCondition").Value;
                networkRuleEvent.CanDelete = bool.Parse(NetworkRuleNode.Attributes.GetNamedItem("CanDelete").Value);
                networkRuleEvent.ClientRuleData = Int32.Parse(NetworkRuleNode.Attributes.GetNamedItem("ClientRuleData").Value);
                FirewallLogs.NetworkRules.Add(networkRuleEvent);
            }
        }

        /// <summary>
        /// Fills the fields shared by every rule-based firewall event. It is called before the
        /// rule-specific child is read.
        /// </summary>
        private void ReadNetworkEventDetails(XmlNode xmlNode, NetworkEvent networkEvent)
        {
            //Convert data to network event
            if (xmlNode == null)
            {
                return;
            }

            // The shared firewall attributes live on the parent FWEvent element, so ParentNode is
            // passed instead of the NetworkEvent element. Every attribute read below must sit on
            // NetworkEvent itself.
            ReadBasicFirewallDetail(xmlNode.ParentNode, networkEvent);
            // All fifteen attributes are required.
            networkEvent.NetworkEventRuleId = Int32.Parse(xmlNode.Attributes.GetNamedItem("RuleID").Value);
            networkEvent.RuleScopeEnum = (RuleScope)Enum.Parse(typeof(RuleScope), xmlNode.Attributes.GetNamedItem("RuleScopeEnum").Value);
            networkEvent.Direction = (AdvanceRuleDirection)Enum.Parse(typeof(AdvanceRuleDirection), xmlNode.Attributes.GetNamedItem("DirectionEnum").Value);
            networkEvent.AdapterId = xmlNode.Attributes.GetNamedItem("AdapterID").Value;
            networkEvent.LocalAddress = xmlNode.Attributes.GetNamedItem("LocalAddress").Value;
            networkEvent.RemoteAddress = xmlNode.Attributes.GetNamedItem("RemoteAddress").Value;
            networkEvent.Protocol = (ProtocolValue)Enum.Parse(typeof(ProtocolValue), xmlNode.Attributes.GetNamedItem("Protocol").Value);
            networkEvent.LocalPort = Int32.Parse(xmlNode.Attributes.GetNamedItem("Tcp_Udp_LocalPort").Value);
            networkEvent.RemotePort = Int32.Parse(xmlNode.Attributes.GetNamedItem("Tcp_Udp_RemotePort").Value);
            networkEvent.ICMPType = Int32.Parse(xmlNode.Attributes.GetNamedItem("Icmp_Type").Value);
            networkEvent.ICMPCode = Int32.Parse(xmlNode.Attributes.GetNamedItem("Icmp_Code").Value);
            networkEvent.ProcessId = Int32.Parse(xmlNode.Attributes.GetNamedItem("ProcessID").Value);
            networkEvent.NetworkEventApplication = xmlNode.Attributes.GetNamedItem("Application").Value;
            networkEvent.IsRuleDataSet = bool.Parse(xmlNode.Attributes.GetNamedItem("IsRuleDataSet").Value);
            // This parses the same RuleTypeEnum the dispatcher read as an integer. Because
            // Enum.Parse accepts numeric strings, a value of 0, 1 or 2 stores the member with that
            // underlying value.
            networkEvent.RuleTypeEnum = (NetworkEventRuleTypeEnum)Enum.Parse(typeof(NetworkEventRuleTypeEnum), xmlNode.Attributes.GetNamedItem("RuleTypeEnum").Value);
        }

        /// <summary>
        /// Fills the fields common to every firewall event from the FWEvent element. All twelve
        /// attributes are required.
        /// </summary>
        private void ReadBasicFirewallDetail(XmlNode xmlNode, BasicFirewallLogDetail basicFirewallLogDetail)
        {
            if (xmlNode == null)
            {
                return;
            }
            
            basicFirewallLogDetail.MessageID = xmlNode.Attributes.GetNamedItem("MessageID").Value;
            // EventDateTime is parsed with the en-US format field.
            basicFirewallLogDetail.EventDateTime = DateTime.Parse(xmlNode.Attributes.GetNamedItem("EventDateTime").Value, format);
            basicFirewallLogDetail.PublishingEnum = (Publishing)Enum.Parse(typeof(Publishing), xmlNode.Attributes.GetNamedItem("PublishingEnum").Value);
            basicFirewallLogDetail.PromptAnswerEnum = (PromptAnswer)Enum.Parse(typeof(PromptAnswer), xmlNode.Attributes.GetNamedItem("PromptAnswerEnum").Value);
            basicFirewallLogDetail.PromptSubjectEnum = (PromptSubject)Enum.Parse(typeof(PromptSubject), xmlNode.Attributes.GetNamedItem("PromptSubjectEnum").Value);
            basicFirewallLogDetail.EventTypeEnum = (EventType)Enum.Parse(typeof(EventType), xmlNode.Attributes.GetNamedItem("EventTypeEnum").Value);
            basicFirewallLogDetail.RuleCreated = bool.Parse(xmlNode.Attributes.GetNamedItem("RuleCreated").Value);
            basicFirewallLogDetail.EventResultEnum = (EventResult)Enum.Parse(typeof(EventResult), xmlNode.Attributes.GetNamedItem("EventResultEnum").Value);
            basicFirewallLogDetail.ProductVersion = xmlNode.Attributes.GetNamedItem("ProductVersion").Value;
            basicFirewallLogDetail.SDKVersion = xmlNode.Attributes.GetNamedItem("SDKVersion").Value;
            basicFirewallLogDetail.ThreatDefVersion = xmlNode.Attributes.GetNamedItem("ThreatDefVersion").Value;
            // ClientRuleData on FWEvent goes into BasicClientRuleData, which is separate from the
            // rule-level ClientRuleData.
            basicFirewallLogDetail.BasicClientRuleData = Int32.Parse(xmlNode.Attributes.GetNamedItem("ClientRuleData").Value);
        }

        #region private methods

        /// <summary>
        /// Selects the first node matching NodeName, which SelectSingleNode treats as an XPath
        /// expression, and reads one of its attributes. It returns false when either is missing.
        /// </summary>
        private bool GetBoolAttribute(XmlNode ParentNode, string NodeName, string AttributeName)
        {
            bool retValue = false;
            XmlNode newParentNode = ParentNode.SelectSingleNode(NodeName);
            if (newParentNode == null)
                return retValue;
            XmlAttribute attribute = (XmlAttribute)newParentNode.Attributes.GetNamedItem(AttributeName);
            if (attribute == null)
                return retValue;
            // Equals here is ordinal and case-sensitive, so "TRUE" or "yes" give false instead of
            // throwing, unlike bool.Parse.
            retValue = (attribute.Value.Equals("1") == true || attribute.Value.Equals("true") == true);
            return retValue;
        }

        /// <summary>
        /// Applies the same "1" or "true" test to an attribute of the node itself. ReadScanLogs
        /// uses it for ScanAborted.
        /// </summary>
        private bool GetBoolAttribute(XmlNode CurrentNode, string AttributeName)
        {
            bool retValue = false;
            XmlAttribute attribute = (XmlAttribute)CurrentNode.Attributes.GetNamedItem(AttributeName);
            if (attribute == null)
                return retValue;
            retValue = (attribute.Value.Equals("1") == true || attribute.Value.Equals("true") == true);
            return retValue;
        }

        /// <summary>
        /// Returns null instead of throwing when the child node or its attribute is missing.
        /// </summary>
        private string GetStringAttribute(XmlNode ParentNode, string NodeName, string AttributeName)
        {
            string retValue = null;
            XmlNode newParentNode = ParentNode.SelectSingleNode(NodeName);
            if (newParentNode == null)
                return retValue;
            XmlAttribute attribute = (XmlAttribute)newParentNode.Attributes.GetNamedItem(AttributeName);
            if (attribute == null)
                return retValue;
            retValue = attribute.Value;
            return retValue;
        }

        /// <summary>
        /// Returns the node's own attribute value, or null when the attribute is missing. The
        /// advanced-rule reader uses it for port and address fields.
        /// </summary>
        private string GetStringAttribute(XmlNode CurrentNode, string AttributeName)
        {
            string retValue = null;
            XmlAttribute attribute = (XmlAttribute)CurrentNode.Attributes.GetNamedItem(AttributeName);
            if (attribute == null)
                return retValue;
            retValue = attribute.Value;
            return retValue;
        }

        /// <summary>
        /// Returns the joined text content of the first matching child, or an empty string when
        /// there is none.
        /// </summary>
        private string GetInnerText(XmlNode ParentNode, string NodeName)
        {
            XmlNode newParentNode = ParentNode.SelectSingleNode(NodeName);
            if (newParentNode == null)
                return "";
            return newParentNode.InnerText;
        }

        #endregion
        #endregion

    }
}
