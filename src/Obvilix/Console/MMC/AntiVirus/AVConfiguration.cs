/*
 * Holds one policy's anti-virus and firewall configuration and converts it to and from an XML
 * document whose root is AVConfig. FromXmlString or FromXmlPath loads the document with no
 * resolver and passes its root to ReadXml. ReadXml sets the scalar fields, then calls one Read
 * helper per section; a helper replaces its settings object only when its node is present.
 * ToXmlString or ToXmlFile builds an indented XmlWriter and hands it to ToXml, which writes each
 * section in a fixed order and then closes the writer. Booleans are written as "1"/"0" (two
 * attributes use "true"/"false") and enums as integers, while the Get helpers return empty, null
 * or false for missing nodes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using System.Xml;


namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Every settings object is created in the constructor, so an instance can be written out
    /// before any read, and ReadXml then replaces sections one by one.
    /// </summary>
    [Serializable()]
    public class AVConfiguration :
       XmlSerializerComparable
    {
        /// <summary>
        /// Filled from the ProductVersion element on read, but ToXml writes
        /// AntiVirusConstants.AssemblyVersion instead, so this value only reflects the last
        /// document read.
        /// </summary>
        private string m_strConfigVersion;
        /// <summary>
        /// Written as the Enabled attribute of the AP element and read back as true only for the
        /// exact text "1" or "true".
        /// </summary>
        private bool m_bAPEnabled;
        /// <summary>
        /// CanBeDisabled attribute of AP; becomes false when either the AP element or the attribute
        /// is missing from the document.
        /// </summary>
        private bool m_bAPCanBeDisabled;
        /// <summary>
        /// Replaced by a fresh instance whenever ReadXml finds a WksSettings node; without that
        /// node the current instance is kept as it is.
        /// </summary>
        private WksSettings m_objWksSettings;
        /// <summary>
        /// Exposed as ScanSettings but stored under the Scanning element; replaced only when that
        /// element is present.
        /// </summary>
        private Scanning m_objScanning;
        /// <summary>
        /// Holds the Proxy element's values, including the AuthData children User, Password and
        /// Domain, which are written and read as element text.
        /// </summary>
        private ProxySettings m_objProxySettings;
        /// <summary>
        /// One entry per Item under Exceptions/AllowedItems. A new list replaces this one whenever
        /// Exceptions is present, even when AllowedItems is not, so a bare Exceptions element
        /// empties it.
        /// </summary>
        private List<ScanExceptionsSettings> m_objScanExceptionsSettings;
        /// <summary>
        /// The only section field that can become null: ReadFirewallProtectionSettings sets it to
        /// null when FirewallSettings is absent, while every firewall writer dereferences it.
        /// </summary>
        private FirewallProtection m_objFirewallProtection;
        /// <summary>
        /// Starts null; when read from a document without PolicyName it becomes an empty string,
        /// because GetInnerText returns "" for a missing element.
        /// </summary>
        private string m_policyName;
        /// <summary>
        /// Kept as opaque text and never parsed, so whatever PolicyTimeStamp holds survives a read
        /// and write unchanged.
        /// </summary>
        private string m_timeStamp;
        /// <summary>
        /// Read with int.Parse, so a missing or non-numeric PolicyId makes ReadXml return false.
        /// </summary>
        private int m_policyId;
        /// <summary>
        /// Defaults to true here, but ReadXml overwrites it with false when the ShowAPAlert
        /// attribute is absent from the document.
        /// </summary>
        private bool m_bShowAPAlert;
        /// <summary>
        /// Used only by the write path to record exception messages; the read methods report
        /// failure only through their return values or not at all.
        /// </summary>
        private Tracing m_Tracer = new Tracing("Anti-Virus", "AVPolicyConfiguration");

        /// <summary>
        /// Sets the values that remain when a document lacks a section. The defaults are the AP
        /// flags off, an empty exception list, new settings objects, policy id 0 and the alert
        /// shown.
        /// </summary>
        public AVConfiguration()
        {
            m_strConfigVersion = null;
            m_bAPEnabled = false;  
            m_bAPCanBeDisabled = false;
            m_objWksSettings = new WksSettings();
            m_objScanning = new Scanning();
            m_objProxySettings = new ProxySettings();
            m_objScanExceptionsSettings = new List<ScanExceptionsSettings>();
            m_objFirewallProtection = new FirewallProtection(); 
            // The stamp is the decimal text of DateTime.Now.Ticks, a long count of 100-nanosecond
            // intervals, not a formatted date; ReadXml replaces it with the PolicyTimeStamp text.
            m_timeStamp = DateTime.Now.Ticks.ToString();
            m_policyId = 0;
            m_bShowAPAlert = true;

        }

        public string PolicyName
        {
            get { return m_policyName; }
            set { m_policyName = value; }
        }

        /// <summary>
        /// No format is enforced here; any string assigned is written verbatim into
        /// PolicyTimeStamp.
        /// </summary>
        public string TimeStamp
        {
            get { return m_timeStamp; }
            set { m_timeStamp = value; }
        }

        public int PolicyId
        {
            get { return m_policyId; }
            set { m_policyId = value; }
        }

        /// <summary>
        /// Setting this does not change the written output, because ToXml always emits the assembly
        /// version constant under ProductVersion.
        /// </summary>
        public string ConfigVersion
        {
            get { return m_strConfigVersion; }
            set { m_strConfigVersion = value; }
        }

        public bool APEnabled
        {
            get { return m_bAPEnabled; }
            set { m_bAPEnabled = value; }
        }

        public bool APCanBeDisabled
        {
            get { return m_bAPCanBeDisabled; }
            set { m_bAPCanBeDisabled = value; }
        }

        public WksSettings WksSettings
        {
            get { return m_objWksSettings; }
            set { m_objWksSettings = value; }
        }

        public Scanning ScanSettings
        {
            get { return m_objScanning; }
            set { m_objScanning = value; }
        }

        public ProxySettings ProxySettings
        {
            get { return m_objProxySettings; }
            set { m_objProxySettings = value; }
        }

        /// <summary>
        /// The setter stores the caller's list reference, and WriteScanExceptionsSettings
        /// enumerates whatever list is held at write time.
        /// </summary>
        public List<ScanExceptionsSettings> ScanExceptionsSettings
        {
            get { return m_objScanExceptionsSettings; }
            set { m_objScanExceptionsSettings = value; }
        }

        /// <summary>
        /// Can be null after reading a document without FirewallSettings; assign an instance before
        /// calling ToXmlString or ToXmlFile, since the firewall writers read from it directly.
        /// </summary>
        public FirewallProtection FirewallProtection
        {
            get { return m_objFirewallProtection; }
            set { m_objFirewallProtection = value; }
        }

        public bool ShowAPAlert
        {
            get { return m_bShowAPAlert; }
            set { m_bShowAPAlert = value; }
        }


        /// <summary>
        /// Parse the string as Xml and populate params
        /// </summary> 
        public void FromXmlString(string i_strXML)
        {
			// Every load or read exception is swallowed and nothing is returned, so callers cannot
			// tell success from failure. If ReadXml fails partway, the fields it had already
			// assigned keep their new values.
			try
			{				
				XmlDocument document = new XmlDocument();
				// With no resolver, external DTDs or entities referenced by the input are not
				// fetched while the string is loaded.
				document.XmlResolver = null;
				document.LoadXml(i_strXML);
				// DocumentElement is the root element whatever its name; the name is never checked
				// against the AVConfig that ToXml writes.
				XmlNode rootNode = document.DocumentElement;
				// The bool result of ReadXml is discarded here, unlike in FromXmlPath.
				ReadXml(rootNode);
			}
            catch
			{
			}
        }

		/// <summary>
		/// Parse the passed in Xml file and populate (all values)
        /// </summary> 
        public bool FromXmlPath(string i_strXML)
        {
			// Returns false when loading throws and also when ReadXml reports failure; in the
			// second case the object may already hold part of the document.
			try
			{				
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				// Here the argument is a file path or URI to load, not XML text as in
				// FromXmlString.
				document.Load(i_strXML);
				XmlNode rootNode = document.DocumentElement;
                if (!ReadXml(rootNode))
                {
                    return false;
                }
			}
			catch
			{
				return false;
			}
            return true;
        }



        /// <summary>
        /// Converts XML from the given document into the object
        /// </summary>
        /// <param name="rootNode">the root node to read the object from</param>
        public bool ReadXml(XmlNode rootNode)
        {
            // Assigns fields in document order, and any exception returns false. Fields set before
            // the failure keep their new values and later ones stay untouched. For example, with
            // PolicyId "abc", ConfigVersion and PolicyName are replaced, then int.Parse throws, so
            // the timestamp, the AP flags and every section keep their previous values.
            try
            {
                // Get Version and then ignore
                m_strConfigVersion = GetInnerText(rootNode, "ProductVersion");

                // Get Name and ID
                m_policyName = GetInnerText(rootNode, "PolicyName");
                // A missing PolicyId element yields "" from GetInnerText, and int.Parse("") throws
                // FormatException, so this element is effectively required.
                m_policyId = int.Parse(GetInnerText(rootNode, "PolicyId"));
                m_timeStamp = GetInnerText(rootNode, "PolicyTimeStamp");

                // Each call looks up the first AP child and reads one attribute. A missing element
                // or attribute gives false, including for ShowAPAlert, whose constructor default
                // is true.
                m_bAPEnabled = GetBoolAttribute(rootNode, "AP", "Enabled");
                m_bAPCanBeDisabled = GetBoolAttribute(rootNode, "AP", "CanBeDisabled");
                m_bShowAPAlert = GetBoolAttribute(rootNode, "AP", "ShowAPAlert");

                // SelectSingleNode with a bare name returns the first child element of that name
                // or null. Each reader treats null as "keep the current settings", except the
                // firewall reader.
                XmlNode wksSettingsNode = rootNode.SelectSingleNode("WksSettings");
                ReadWksSettings(wksSettingsNode);

                XmlNode scanningNode = rootNode.SelectSingleNode("Scanning");
                ReadScanSettings(scanningNode);

                XmlNode proxySettingsNode = rootNode.SelectSingleNode("Proxy");
                ReadProxySettings(proxySettingsNode);

                // The element name is Exceptions here, matching what WriteScanExceptionsSettings
                // produces.
                XmlNode scanExceptionsNode = rootNode.SelectSingleNode("Exceptions");
                ReadScanExceptionsSettings(scanExceptionsNode);

                // An absent FirewallSettings element sets FirewallProtection to null instead of
                // keeping the current object.
                XmlNode firewallSettingsNode = rootNode.SelectSingleNode("FirewallSettings");
                ReadFirewallProtectionSettings(firewallSettingsNode);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts object into Xml string
        /// </summary>
        public string ToXmlString()
        {
            // Always right out the string using Unicode
            StringBuilder sb = new StringBuilder();
            // Encoding.Unicode is UTF-16, the same encoding a .NET string holds, so the text in sb
            // matches the declared encoding.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.Unicode;
            settings.Indent = true;
            settings.IndentChars = "\t";
            XmlWriter writer = XmlWriter.Create(sb, settings);
            // ToXml closes the writer in its finally, which flushes buffered output into sb before
            // it is read. Write errors inside ToXml are only traced, so a failure returns a
            // truncated string rather than throwing.
            ToXml(writer);

            return sb.ToString();
        }


        ///<summary>
        ///Convert the configuration into an xml file
        ///</summary>
        public void ToXmlFile(string fileName)
        {
            // Declared outside the try so the finally can see it; if XmlWriter.Create throws, for
            // example on an invalid path, it stays null and only the trace runs.
            XmlWriter writer = null;

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.Unicode;
                settings.Indent = true;
                settings.IndentChars = "\t";
                // XmlWriter.Create opens fileName for writing, creating the file or replacing an
                // existing one.
                writer = XmlWriter.Create(fileName, settings);
                ToXml(writer);
            }
            catch (Exception exception)
            {
                // Failures are traced, not rethrown, so callers get no error from a bad path or an
                // I/O failure.
                m_Tracer.Trace("ToXmlFile failed. Exception: " + exception.Message);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Write all the configuration information to the xml writer using an esconfig format
        /// </summary>
        /// <param name="writer">an xml writer that all the configuration will be written to</param>
        private void ToXml(XmlWriter writer)
        {
            try
            {
                // Passing true writes standalone="yes" in the XML declaration.
                writer.WriteStartDocument(true);
                // Root element name; ReadXml accepts any root and does not check this name.
                writer.WriteStartElement("AVConfig");

                // Always the running assembly's version constant, whatever ConfigVersion holds.
                writer.WriteElementString("ProductVersion", AntiVirusConstants.AssemblyVersion);
                writer.WriteElementString("PolicyName", m_policyName);
                writer.WriteElementString("PolicyId", m_policyId.ToString());
                writer.WriteElementString("PolicyTimeStamp", m_timeStamp);
                
                // AP Settings
                writer.WriteStartElement("AP");
                // Booleans go out as "1" or "0"; GetBoolAttribute reads either "1" or "true" back
                // as true.
                writer.WriteAttributeString("Enabled", m_bAPEnabled ? "1" : "0");
                writer.WriteAttributeString("CanBeDisabled", m_bAPCanBeDisabled ? "1" : "0");                
                writer.WriteAttributeString("ShowAPAlert", m_bShowAPAlert ? "1" : "0");
                writer.WriteEndElement();

                // Wks Settings				
                WriteWksSettings(writer);

                // Scan Settings				
                WriteScanSettings(writer);

                // Proxy Settings				
                WriteProxySettings(writer);

                // Scan Exceptions Settings 
                WriteScanExceptionsSettings(writer);

                // Firewall Protection Settings 
                WriteFirewallProtectionSettings(writer);

                // Closes AVConfig. The sections are written in the same order ReadXml reads them,
                // but the reader finds each one by name, so reading does not depend on this order.
                writer.WriteEndElement();

            }
            catch (Exception e)
            {
                // Any exception stops writing at that point, for example when FirewallProtection
                // is null. The message is traced and whatever was already written stays in the
                // target.
                m_Tracer.Trace("AVPolicyConfiguration::ToXml(), Exception : " + e.Message);
            }
            finally
            {
                // The writer is closed here for both callers, so neither ToXmlString nor ToXmlFile
                // may write through it after ToXml returns.
                writer.Close();
            }
        }
        /// <summary>
        /// Save the model details of this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteScanExceptionsSettings(XmlWriter writer)
        {
            // Produces the Exceptions/AllowedItems/Item shape that ReadScanExceptionsSettings
            // walks; an empty list still writes both wrapping elements.
            writer.WriteStartElement("Exceptions");
            writer.WriteStartElement("AllowedItems");
            foreach (ScanExceptionsSettings m in m_objScanExceptionsSettings)
            {
                writer.WriteStartElement("Item");
                // Convert.ToInt32 on the enum writes its underlying number, so a Type with value 2
                // becomes Type="2", which Enum.Parse accepts on the reading side.
                writer.WriteAttributeString("Type", Convert.ToInt32(m.Type).ToString());
                // AddedDate is written as stored; on read, a missing or empty value is replaced
                // with the current time.
                writer.WriteAttributeString("AddedDate", m.AddedDate);
                writer.WriteAttributeString("User", m.User);
                // The item name is the element's text content, read back through InnerText.
                writer.WriteString(m.ItemName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Save the model details of proxy settings  of this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteProxySettings(XmlWriter writer)
        {
            // All proxy values are child elements, not attributes, matching the GetInnerText calls
            // in ReadProxySettings.
            writer.WriteStartElement("Proxy");
            writer.WriteElementString("Enabled", m_objProxySettings.Enabled ? "1" : "0");
            writer.WriteElementString("Address", m_objProxySettings.Address);
            // For example, Port 8080 becomes <Port>8080</Port>; on read, an empty Port element
            // gives 0.
            writer.WriteElementString("Port", m_objProxySettings.Port.ToString());
            writer.WriteElementString("AuthRequired", m_objProxySettings.AuthRequired ? "1" : "0");
            writer.WriteStartElement("AuthData");
            // AuthData is used without a null check, so ProxySettings must hold one when writing.
            Authdata p = m_objProxySettings.AuthData;
            writer.WriteElementString("Type", p.Type);
            writer.WriteElementString("User", p.User);
            writer.WriteElementString("Password", p.Password);
            writer.WriteElementString("Domain", p.Domain);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Save the model details of scan settings  of this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteScanSettings(XmlWriter writer)
        {
            // Scan Settings	 
            writer.WriteStartElement("Scanning");
            // Scan Settings	 
            writer.WriteStartElement("ScanSettings");
            // The scan levels are plain integers. MaxArchiveFileSize is read back with byte.Parse,
            // so only values 0 to 255 can be read again.
            writer.WriteElementString("Quick", m_objScanning.QuickScanSettings.ToString());
            writer.WriteElementString("Deep", m_objScanning.DeepScanSettings.ToString());
            writer.WriteElementString("Custom", m_objScanning.CustomScanSettings.ToString());
            writer.WriteElementString("MaxArchiveFileSize", m_objScanning.MaxArchiveFileSize.ToString());
            writer.WriteEndElement();
            //USB Scan Settings
            writer.WriteStartElement("USBScanSettings");
            USBScanSettings q = m_objScanning.USBScanSettings;
            // Only this USB value is a flag written as "1"/"0"; the other two are integers written
            // as digits and parsed with int.Parse.
            writer.WriteElementString("ScanUSBUponInsertion", q.ScanUsbUponInsertion ? "1" : "0");
            writer.WriteElementString("InterruptActiveScan", q.InterruptActiveScan.ToString());
            writer.WriteElementString("HideScanProgressDlg", q.HideScanProgressDlg.ToString());
            writer.WriteEndElement();
            //Quick scan schedule
            writer.WriteStartElement("QuickScanSchedule");
            QuickScanSchedule r = m_objScanning.QuickScanSchedule;
            // The Enable property is written to an element named Enabled, which the reader maps
            // back to Enable.
            writer.WriteElementString("Enabled", r.Enable ? "1" : "0");
            writer.WriteElementString("Start", r.Start);
            writer.WriteStartElement("Stop");
            // OnComplete is an attribute on Stop, while the stop time is its text. The reader
            // therefore takes the text with GetInnerText and the flag with the three-argument
            // GetBoolAttribute.
            writer.WriteAttributeString("OnComplete", r.StopOnComplete ? "1" : "0");
            writer.WriteString(r.Stop);
            writer.WriteEndElement();
            // DaysOfWeeks is written as the enum's underlying integer; the reader turns it back
            // with Enum.ToObject.
            writer.WriteElementString("DaysOfWeeks", Convert.ToInt32(r.DaysOfWeeks).ToString());
            writer.WriteEndElement();
            //Deep scan schedule
            writer.WriteStartElement("DeepScanSchedule");
            // Same layout as the quick schedule, under DeepScanSchedule.
            DeepScanSchedule s = m_objScanning.DeepScanSchedule;
            writer.WriteElementString("Enabled", s.Enable ? "1" : "0");
            writer.WriteElementString("Start", s.Start);
            writer.WriteStartElement("Stop");
            writer.WriteAttributeString("OnComplete", s.StopOnComplete ? "1" : "0");
            writer.WriteString(s.Stop);
            writer.WriteEndElement();
            writer.WriteElementString("DaysOfWeeks", Convert.ToInt32(s.DaysOfWeeks).ToString());
            writer.WriteEndElement();
            //Schedule options
            writer.WriteStartElement("ScheduleOption");
            ScheduleOption p = m_objScanning.ScheduleOption;
            // Randomize is an integer here, not a "1"/"0" flag, and is parsed back with int.Parse.
            writer.WriteElementString("Randomize", (p.Randomize).ToString());
            writer.WriteElementString("MissedScanOption", p.MissedScanOption.ToString());
            writer.WriteElementString("PerformScanAfter", p.PerformScanAfter.ToString());
            writer.WriteEndElement();
            //Cleanup Action
            writer.WriteStartElement("CleanupAction");
            CleanupAction t = m_objScanning.CleanupAction;
            // ActionCode is a required integer; a non-numeric value makes the reader throw.
            writer.WriteElementString("ActionCode", t.ActionCode.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Save the model details of work settings  of this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteWksSettings(XmlWriter writer)
        {
            // Wks Settings				
            writer.WriteStartElement("WksSettings");
            //User Actions
            writer.WriteStartElement("UserActions");
            // Every user action is a "1"/"0" element that the reader compares with "1".
            UserActions u = m_objWksSettings.UserActions;
            writer.WriteElementString("ShowTaskbarIcon", u.ShowTaskbarIcon ? "1" : "0");
            writer.WriteElementString("AllowManualScan", u.AllowManualScan ? "1" : "0");
            writer.WriteElementString("AllowActions", u.AllowActions ? "1" : "0");
            writer.WriteElementString("AllowAbortScan", u.AllowAbortScan ? "1" : "0");
            // The CheckForUpdateBeforeScan element carries DisableAutoUpdateBeforeScan; the reader
            // maps the same pair, so the value round-trips under this name.
            writer.WriteElementString("CheckForUpdateBeforeScan", u.DisableAutoUpdateBeforeScan ? "1" : "0");
            writer.WriteEndElement();
            //Log actions
            writer.WriteStartElement("LogActions");
            LogActions v = m_objWksSettings.LogActions;
            // LoggingLevel is read back with int.Parse and must be numeric, whereas the two counts
            // after it fall back to 0 when unreadable.
            writer.WriteElementString("LoggingLevel", v.LoggingLevel.ToString());
            writer.WriteElementString("RollingLogFileCount", v.RollingLogFileCount.ToString());
            writer.WriteElementString("LogFileSize", v.LogFileSize.ToString());
            // Nested element with its own Enabled and Days children, closed before LogActions is
            // closed.
            writer.WriteStartElement("DeleteOlderQuarantineItem");
            writer.WriteElementString("Enabled", v.DeleteOlderQuarantineItem ? "1" : "0");
            writer.WriteElementString("Days", v.DeleteOlderQuarantineItemDays.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
            // WSC
            writer.WriteStartElement("WSC");
            // Two "1"/"0" flags under WSC, read back only when the WSC element exists.
            WindowsSecurityCenter w = m_objWksSettings.WSC;
            writer.WriteElementString("Integrate", w.Integrate ? "1" : "0");
            writer.WriteElementString("DisableDefender", w.DisableDefender ? "1" : "0");
            writer.WriteEndElement();
            //Updates
            writer.WriteStartElement("Updates");
            // LocalDefServer is nested inside Updates; the first end element closes LocalDefServer
            // and the second closes Updates.
            Updates x = m_objWksSettings.Updates;
            writer.WriteElementString("Enabled", x.Enable ? "1" : "0");
            writer.WriteElementString("AutoCheckFrequency", x.AutoCheckFrequency.ToString());
            writer.WriteElementString("DirectDownloadIfFCSDown", x.DirectDownloadIfFCSDown ? "1" : "0");
            //Local Server Settings
            writer.WriteStartElement("LocalDefServer");
            writer.WriteElementString("Enabled", x.LocalDefServer.Enabled ? "1" : "0");
            // The UseIP property is written to an element named IsServerIP.
            writer.WriteElementString("IsServerIP", x.LocalDefServer.UseIP ? "1" : "0");
            writer.WriteElementString("Server", x.LocalDefServer.Server);
            writer.WriteElementString("Port", x.LocalDefServer.Port.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();

            // Closes WksSettings after its four child groups.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Save the model details of firewall protection settings  of this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteFirewallProtectionSettings(XmlWriter writer)
        {
            // Firewall Protection Settings				
            writer.WriteStartElement("FirewallSettings");
            // The firewall flags are attributes on the Firewall element, so the reader uses the
            // two-argument GetBoolAttribute on that element.
            writer.WriteStartElement("Firewall");
            // Dereferences FirewallProtection directly; a null value throws here, and ToXml's
            // catch ends the write.
            GeneralSettings AppFirewall = m_objFirewallProtection.GeneralSettings;
            writer.WriteAttributeString("Enabled", AppFirewall.FWEnabled ? "1" : "0");
            writer.WriteAttributeString("CanBeDisabled", AppFirewall.FWCanBeDisabled ? "1" : "0");
            writer.WriteAttributeString("LogPortScans", AppFirewall.LogPortScans ? "1" : "0");
            writer.WriteEndElement();
            //Network Exceptions
            WriteNetworkExceptionsSettings(writer);
            //Application Exceptions
            WriteApplicationExceptionsSettings(writer);
            //Advance Exceptions       
            WriteAdvanceExceptionsSettings(writer);
            //Trusted Zones
            WriteTrustedZonesSettings(writer);
            //Application Rules
            WriteRulesSettings(writer);
            // Closes FirewallSettings after the five lists. The reader loads these lists only when
            // the Firewall element is present.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Save the model details of Rules Settings   of firewall protection settings  for this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteRulesSettings(XmlWriter writer)
        {
            // Element and attribute names in this section are lower case, unlike the rest of the
            // document, and ReadRulesSettings looks up the same names.
            writer.WriteStartElement("rules");
            foreach (Rules Rule in m_objFirewallProtection.Rules)
            {
                writer.WriteStartElement("rule");
                writer.WriteAttributeString("category", Rule.Category.ToString());
                writer.WriteAttributeString("ip_version", Rule.IpVersion.ToString());
                writer.WriteAttributeString("allow", Rule.Allow ? "1" : "0");
                writer.WriteAttributeString("direction", Rule.Direction.ToString());

                // ruleFlags and protocol are written only when positive, and the reader defaults
                // missing ones to 0. For example, Protocol -1 is omitted and read back as 0.
                if (Rule.RuleFlags > 0)
                    writer.WriteAttributeString("ruleFlags", Rule.RuleFlags.ToString());

                if (Rule.Protocol > 0)
                    writer.WriteAttributeString("protocol", Rule.Protocol.ToString());

                // remote_networks is written only for a non-null, non-empty list, so an empty list
                // and null both read back as no entries.
                if (Rule.RemoteNetwork != null && Rule.RemoteNetwork.Count > 0)
                {
                    writer.WriteStartElement("remote_networks");
                    foreach (RemoteNetwork network in Rule.RemoteNetwork)
                    {
                        writer.WriteStartElement("remote_network");
                        writer.WriteAttributeString("address", network.Address);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }

                // path is omitted when null or empty. The reader gets "" from GetInnerText, so a
                // null Path reads back as "".
                if (!string.IsNullOrEmpty(Rule.Path))
                    writer.WriteElementString("path", Rule.Path);

                LocalPort LclPort = Rule.LocalPort;
                // local_port is written only when min or max is positive. For example, min 0 and
                // max 0 are omitted, and the reader leaves LocalPort as a new Rules instance has
                // it.
                if (LclPort != null)
                    if (LclPort.MaxValue > 0 || LclPort.MinValue > 0)
                    {
                        writer.WriteStartElement("local_port");
                        writer.WriteAttributeString("min", LclPort.MinValue.ToString());
                        writer.WriteAttributeString("max", LclPort.MaxValue.ToString());
                        writer.WriteEndElement();
                    }

                // Each remote range goes out as min and max attributes; the reader parses both
                // with int.Parse.
                if (Rule.RemotePort != null && Rule.RemotePort.Count > 0)
                {
                    writer.WriteStartElement("remote_ports");
                    foreach (RemotePort remotePort in Rule.RemotePort)
                    {
                        writer.WriteStartElement("remote_port");
                        writer.WriteAttributeString("min", remotePort.MinValue.ToString());
                        writer.WriteAttributeString("max", remotePort.MaxValue.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// writes Network Exceptions Settings   of firewall protection settings  for this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteNetworkExceptionsSettings(XmlWriter writer)
        {
            // Network Exceptions
            writer.WriteStartElement("NetworkExceptions");
            // Each NetworkException carries its name, description and four actions, with the
            // actions written as underlying integers.
            foreach (NetworkException FWNetworkException in m_objFirewallProtection.NetworkException)
            {
                writer.WriteStartElement("NetworkException");
                writer.WriteAttributeString("Name", FWNetworkException.NetworkName);
                writer.WriteAttributeString("Desc", FWNetworkException.NetworkDescription);
                writer.WriteAttributeString("TrustedIn", Convert.ToInt32(FWNetworkException.TrustedIn).ToString());
                writer.WriteAttributeString("TrustedOut", Convert.ToInt32(FWNetworkException.TrustedOut).ToString());
                writer.WriteAttributeString("NotTrustedIn", Convert.ToInt32(FWNetworkException.NotTrustedIn).ToString());
                writer.WriteAttributeString("NotTrustedOut", Convert.ToInt32(FWNetworkException.NotTrustedOut).ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// writes Application Exceptions Settings   of firewall protection settings  for this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteApplicationExceptionsSettings(XmlWriter writer)
        {
            writer.WriteStartElement("ApplicationExceptions");
            foreach (ApplicationExceptions appExceptions in m_objFirewallProtection.ApplicationExceptions)
            {
                writer.WriteStartElement("ApplicationException");
                // The DisplayName attribute holds AppName and Name holds AppPath; the reader uses
                // the same crossed mapping.
                writer.WriteAttributeString("DisplayName", appExceptions.AppName);
                writer.WriteAttributeString("Name", appExceptions.AppPath);
                writer.WriteAttributeString("TrustedIn", Convert.ToInt32(appExceptions.TrustedIn).ToString());
                writer.WriteAttributeString("TrustedOut", Convert.ToInt32(appExceptions.TrustedOut).ToString());
                writer.WriteAttributeString("NotTrustedIn", Convert.ToInt32(appExceptions.NotTrustedIn).ToString());
                writer.WriteAttributeString("NotTrustedOut", Convert.ToInt32(appExceptions.NotTrustedOut).ToString());
                // CanDelete uses "true"/"false" rather than "1"/"0"; GetBoolAttribute accepts both
                // forms.
                writer.WriteAttributeString("CanDelete", appExceptions.UserCanDelete ? "true" : "false");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// writes Advance Exceptions Settings   of firewall protection settings  for this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteAdvanceExceptionsSettings(XmlWriter writer)
        {
            // The advance exceptions are stored as FilterRules/FilterRule and read back by
            // ReadFiltersRulesSettings.
            writer.WriteStartElement("FilterRules");
            foreach (AdvanceExceptions FWAdvancedException in m_objFirewallProtection.AdvanceExceptions)
            {
                writer.WriteStartElement("FilterRule");
                writer.WriteAttributeString("Name", FWAdvancedException.AppName);
                writer.WriteAttributeString("Application", FWAdvancedException.ApplicationPath);
                writer.WriteAttributeString("ActionEnum", Convert.ToInt32(FWAdvancedException.ActionEnum).ToString());
                writer.WriteAttributeString("DirectionEnum", Convert.ToInt32(FWAdvancedException.DirectionEnum).ToString());
                // Protocols, LocalPorts and RemotePorts are written even when empty, and the
                // reader walks whatever children they hold.
                writer.WriteStartElement("Protocols");
                foreach (Obvilix.Console.MMC.AntiVirus.Protocols EachProtocols in FWAdvancedException.Protocols)
                {
                    writer.WriteStartElement("Protocol");
                    writer.WriteAttributeString("ValueEnum", Convert.ToInt32(EachProtocols.ValueEnum).ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                // Each port range is written with its type as an integer and its start and end as
                // decimal numbers.
                writer.WriteStartElement("LocalPorts");
                foreach (Obvilix.Console.MMC.AntiVirus.Ports EachPorts in FWAdvancedException.LocalPorts)
                {
                    writer.WriteStartElement("Port");
                    writer.WriteAttributeString("PortType", Convert.ToInt32(EachPorts.PortType).ToString());
                    writer.WriteAttributeString("PortStart", (EachPorts.PortStart).ToString());
                    writer.WriteAttributeString("PortEnd", (EachPorts.PortEnd).ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("RemotePorts");
                foreach (Obvilix.Console.MMC.AntiVirus.Ports EachPorts in FWAdvancedException.RemotePorts)
                {
                    writer.WriteStartElement("Port");
                    writer.WriteAttributeString("PortType", Convert.ToInt32(EachPorts.PortType).ToString());
                    writer.WriteAttributeString("PortStart", (EachPorts.PortStart).ToString());
                    writer.WriteAttributeString("PortEnd", (EachPorts.PortEnd).ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();

            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// writes Trusted Zones Settings   of firewall protection settings  for this task into an xml format
        /// </summary>
        /// <param name="writer">Xml writer being used to save the object</param>
        private void WriteTrustedZonesSettings(XmlWriter writer)
        {

            // Trusted zones are written as TrustedNetworks/TrustedNetwork, with every value as an
            // attribute.
            writer.WriteStartElement("TrustedNetworks");
            foreach (TrustedZones FwTrustedZones in m_objFirewallProtection.TrustedZones)
            {
                writer.WriteStartElement("TrustedNetwork");
                writer.WriteAttributeString("AdapterId", FwTrustedZones.AdapterId);
                writer.WriteAttributeString("Desc", FwTrustedZones.AdapterDescription);
                writer.WriteAttributeString("Trusted", FwTrustedZones.Trusted ? "1" : "0");
                writer.WriteAttributeString("AddressName", FwTrustedZones.AddressName);
                // AddressType holds the integer value of AddressTypeEnum and is turned back with
                // Enum.Parse.
                writer.WriteAttributeString("AddressType", Convert.ToInt32(FwTrustedZones.AddressTypeEnum).ToString());
                writer.WriteAttributeString("IPStart", FwTrustedZones.IPStart);
                writer.WriteAttributeString("IPEnd", FwTrustedZones.IPEnd);
                writer.WriteAttributeString("SubnetMask", FwTrustedZones.SubnetMask);
                // Like ApplicationException, CanDelete here uses "true"/"false".
                writer.WriteAttributeString("CanDelete", FwTrustedZones.UserCanDelete ? "true" : "false");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Read the Wks Settings from the XML  
        /// </summary>
        /// <param name="i_wksNode">XML node with data</param>
        private void ReadWksSettings(XmlNode i_wksNode)
        {
            // A missing WksSettings keeps the current object. Otherwise a fresh instance replaces
            // it, so any group missing from the node takes the fresh instance's values, not the
            // previous ones.
            if (i_wksNode == null)
                return;

            m_objWksSettings = new WksSettings();

            XmlNode userActionsNode = i_wksNode.SelectSingleNode("UserActions");
            if (userActionsNode != null)
            {
                UserActions daUserActions = m_objWksSettings.UserActions;
                // Equals("1") makes only the exact text "1" true; "true", "0" or a missing element
                // gives false.
                daUserActions.ShowTaskbarIcon = GetInnerText(userActionsNode, "ShowTaskbarIcon").Equals("1");
                daUserActions.AllowManualScan = GetInnerText(userActionsNode, "AllowManualScan").Equals("1");
                daUserActions.AllowActions = GetInnerText(userActionsNode, "AllowActions").Equals("1");
                daUserActions.AllowAbortScan = GetInnerText(userActionsNode, "AllowAbortScan").Equals("1");
                daUserActions.DisableAutoUpdateBeforeScan = GetInnerText(userActionsNode, "CheckForUpdateBeforeScan").Equals("1");
            }

            XmlNode logActionsNode = i_wksNode.SelectSingleNode("LogActions");
            if (logActionsNode != null)
            {
                LogActions daLogActions = m_objWksSettings.LogActions;
                // Unlike the two counts below, LoggingLevel uses int.Parse, so a missing element
                // throws and ReadXml returns false.
                daLogActions.LoggingLevel = int.Parse(GetInnerText(logActionsNode, "LoggingLevel"));
                //used to be LogFileCount. Default AV25.1 (Was a maximum of 30). AV25.3+ supports unlimited log so rolling log file count= n-1. 
                //Default =0(maximum allowed)
                int rollingLogFileCount = 0;
                // TryParse sets the out value to 0 on failure, so missing or non-numeric text
                // gives 0 instead of throwing.
                int.TryParse(GetInnerText(logActionsNode, "RollingLogFileCount"), out rollingLogFileCount);
                daLogActions.RollingLogFileCount = rollingLogFileCount;
                int quaretineLogSize = 0;
                // Same fallback for LogFileSize: for example, "" or "abc" becomes 0 and "1024"
                // becomes 1024.
                int.TryParse(GetInnerText(logActionsNode, "LogFileSize"), out quaretineLogSize);
                daLogActions.LogFileSize = quaretineLogSize;
                XmlNode deleteOlderQuarantineItemNode = logActionsNode.SelectSingleNode("DeleteOlderQuarantineItem");
                if (deleteOlderQuarantineItemNode != null)
                {
                    daLogActions.DeleteOlderQuarantineItem = GetInnerText(deleteOlderQuarantineItemNode, "Enabled").Equals("1");
                    // Days is required once DeleteOlderQuarantineItem is present; an empty Days
                    // element throws in int.Parse.
                    daLogActions.DeleteOlderQuarantineItemDays = int.Parse(GetInnerText(deleteOlderQuarantineItemNode, "Days"));
                }
            }

            XmlNode wscNode = i_wksNode.SelectSingleNode("WSC");
            if (wscNode != null)
            {
                WindowsSecurityCenter daWSC = m_objWksSettings.WSC;
                daWSC.Integrate = GetInnerText(wscNode, "Integrate").Equals("1");
                daWSC.DisableDefender = GetInnerText(wscNode, "DisableDefender").Equals("1");
            }

            XmlNode updateSettingsNode = i_wksNode.SelectSingleNode("Updates");
            if (updateSettingsNode != null)
            {
                Updates daUpdates = m_objWksSettings.Updates;
                daUpdates.Enable  = GetInnerText(updateSettingsNode, "Enabled").Equals("1");
                // AutoCheckFrequency is required when Updates is present and must be an integer.
                daUpdates.AutoCheckFrequency = int.Parse(GetInnerText(updateSettingsNode, "AutoCheckFrequency"));
                daUpdates.DirectDownloadIfFCSDown = GetInnerText(updateSettingsNode, "DirectDownloadIfFCSDown").Equals("1");

                XmlNode localDefServerNode = updateSettingsNode.SelectSingleNode("LocalDefServer");
                if (localDefServerNode != null)
                {
                    daUpdates.LocalDefServer.Enabled = GetInnerText(localDefServerNode, "Enabled").Equals("1");
                    daUpdates.LocalDefServer.UseIP = GetInnerText(localDefServerNode, "IsServerIP").Equals("1");
                    daUpdates.LocalDefServer.Server = GetInnerText(localDefServerNode, "Server");
                    string portString =  GetInnerText(localDefServerNode, "Port");
                    // For example, a missing or empty Port gives 0 and "8080" gives 8080, while
                    // "abc" throws and aborts ReadXml.
                    daUpdates.LocalDefServer.Port= string.IsNullOrEmpty(portString)?  0: int.Parse(portString);
                }
            }           
        }


        /// <summary>
        /// Read the Scan Settings from the XML  
        /// </summary>
        /// <param name="i_sccaningNode">XML node with data</param>
        private void ReadScanSettings(XmlNode i_sccaningNode)
        {
            // As with the other sections, a null node keeps the current Scanning object, and a
            // present node replaces it with a fresh one.
            if (i_sccaningNode == null)
                return;

            // Scan Settings             
            m_objScanning = new Scanning();

            XmlNode scanSettingsNode = i_sccaningNode.SelectSingleNode("ScanSettings");
            if (scanSettingsNode != null)
            {
                m_objScanning.QuickScanSettings = int.Parse(GetInnerText(scanSettingsNode, "Quick"));
                m_objScanning.DeepScanSettings = int.Parse(GetInnerText(scanSettingsNode, "Deep"));
                m_objScanning.CustomScanSettings = int.Parse(GetInnerText(scanSettingsNode, "Custom"));
                // byte.Parse accepts only 0 to 255, so "300" throws OverflowException and ReadXml
                // returns false.
                m_objScanning.MaxArchiveFileSize = byte.Parse(GetInnerText(scanSettingsNode, "MaxArchiveFileSize"));
            }

            //USB Scan Settings
            XmlNode usbScanSettingsNode = i_sccaningNode.SelectSingleNode("USBScanSettings");
            if (usbScanSettingsNode != null)
            {
                USBScanSettings daUSBScanSettings = m_objScanning.USBScanSettings;
                daUSBScanSettings.ScanUsbUponInsertion = GetInnerText(usbScanSettingsNode, "ScanUSBUponInsertion").Equals("1");
                // Both values are required integers when USBScanSettings is present.
                daUSBScanSettings.InterruptActiveScan = int.Parse(GetInnerText(usbScanSettingsNode, "InterruptActiveScan"));
                daUSBScanSettings.HideScanProgressDlg = int.Parse(GetInnerText(usbScanSettingsNode, "HideScanProgressDlg"));
            }

            XmlNode quickScanSchedule = i_sccaningNode.SelectSingleNode("QuickScanSchedule");
            if (quickScanSchedule != null)
            {
                QuickScanSchedule daQuickScanSchedule = m_objScanning.QuickScanSchedule;
                daQuickScanSchedule.Enable = GetInnerText(quickScanSchedule, "Enabled").Equals("1");
                daQuickScanSchedule.Start = GetInnerText(quickScanSchedule, "Start");
                // GetInnerText returns only the Stop element's text; the OnComplete attribute is
                // read separately on the next lines.
                daQuickScanSchedule.Stop = GetInnerText(quickScanSchedule, "Stop");
                daQuickScanSchedule.StopOnComplete = GetBoolAttribute(quickScanSchedule, "Stop", "OnComplete");
                // For example, DaysOfWeeks "5" gives the enum value whose underlying number is 5,
                // whether or not it names a member.
                daQuickScanSchedule.DaysOfWeeks = (DaysOfTheWeek)Enum.ToObject(typeof(DaysOfTheWeek), int.Parse(GetInnerText(quickScanSchedule, "DaysOfWeeks")));
            }

            XmlNode deepScanSchedule = i_sccaningNode.SelectSingleNode("DeepScanSchedule");
            if (deepScanSchedule != null)
            {
                DeepScanSchedule daDeepScanSchedule = m_objScanning.DeepScanSchedule;
                daDeepScanSchedule.Enable = GetInnerText(deepScanSchedule, "Enabled").Equals("1");
                daDeepScanSchedule.Start = GetInnerText(deepScanSchedule, "Start");
                daDeepScanSchedule.Stop = GetInnerText(deepScanSchedule, "Stop");
                daDeepScanSchedule.StopOnComplete = GetBoolAttribute(deepScanSchedule, "Stop", "OnComplete");
                daDeepScanSchedule.DaysOfWeeks = (DaysOfTheWeek)Enum.ToObject(typeof(DaysOfTheWeek), int.Parse(GetInnerText(deepScanSchedule, "DaysOfWeeks")));
            }

            //Schedule Options           
            XmlNode scheduleOptionNode  = i_sccaningNode.SelectSingleNode("ScheduleOption");
            if (scheduleOptionNode != null)
            {
                ScheduleOption daScheduleOption = m_objScanning.ScheduleOption;
                // All three options are required integers once ScheduleOption is present.
                daScheduleOption.Randomize = int.Parse(GetInnerText(scheduleOptionNode, "Randomize"));
                daScheduleOption.MissedScanOption = int.Parse(GetInnerText(scheduleOptionNode, "MissedScanOption"));
                daScheduleOption.PerformScanAfter = int.Parse(GetInnerText(scheduleOptionNode, "PerformScanAfter"));
            }

            XmlNode cleanupActionNode = i_sccaningNode.SelectSingleNode("CleanupAction");
            if (cleanupActionNode != null)
            {
                CleanupAction daCleanupAction = m_objScanning.CleanupAction;
                // ActionCode must parse as an integer, or the whole read fails.
                daCleanupAction.ActionCode = int.Parse(GetInnerText(cleanupActionNode, "ActionCode"));
            }
        }

        /// <summary>
        /// Read the Proxy Settings from the XML  
        /// </summary>
        /// <param name="i_proxyNode">XML node with data</param>
        private void ReadProxySettings(XmlNode i_proxyNode)
        {
            // A missing Proxy node keeps the current proxy settings; otherwise a new object takes
            // every value from this node.
            if (i_proxyNode == null)
                return;

            m_objProxySettings = new ProxySettings();
            m_objProxySettings.Enabled = GetInnerText(i_proxyNode, "Enabled").Equals("1");
            m_objProxySettings.Address = GetInnerText(i_proxyNode, "Address");
            // An empty or missing Port becomes 0; any other text goes to int.Parse and throws if
            // non-numeric.
            m_objProxySettings.Port = string.IsNullOrEmpty(GetInnerText(i_proxyNode, "Port")) ? 0 : int.Parse(GetInnerText(i_proxyNode, "Port"));
            m_objProxySettings.AuthRequired = GetInnerText(i_proxyNode, "AuthRequired").Equals("1");

            XmlNode authDataNode = i_proxyNode.SelectSingleNode("AuthData");
            if (authDataNode != null)
            {
                // Without an AuthData node the four credential fields keep whatever the new
                // ProxySettings starts with.
                Authdata authData = m_objProxySettings.AuthData;
                authData.Type = GetInnerText(authDataNode, "Type");
                authData.User = GetInnerText(authDataNode, "User");
                authData.Password = GetInnerText(authDataNode, "Password");
                authData.Domain = GetInnerText(authDataNode, "Domain");
            }
        }

        /// <summary>
        /// Read the Scan Exceptions Settings from the XML  
        /// </summary>
        /// <param name="i_exceptionsNode">XML node with data</param>
        private void ReadScanExceptionsSettings(XmlNode i_exceptionsNode)
        {
            // A missing Exceptions node keeps the current list unchanged.
            if (i_exceptionsNode == null)
                return;            
            
            // The list is replaced before AllowedItems is checked, so Exceptions without
            // AllowedItems leaves an empty list.
            m_objScanExceptionsSettings = new List<ScanExceptionsSettings>();
            XmlNode allowedItemsNode = i_exceptionsNode.SelectSingleNode("AllowedItems");
            if (allowedItemsNode == null)
                return;

			// Every child node is treated as an Item; no element name is checked.
			foreach(XmlNode itemNode in allowedItemsNode.ChildNodes)
			{
                ScanExceptionsSettings item = new ScanExceptionsSettings();
                item.ItemName = itemNode.InnerText;
                // The Type attribute is required, because a missing one makes GetNamedItem return
                // null and reading Value throws. Enum.Parse accepts both the numeric form written
                // by the writer and a member name.
                item.Type = (AllowItemType)Enum.Parse(typeof(AllowItemType), itemNode.Attributes.GetNamedItem("Type").Value.ToString()); 

                string addedDate = GetStringAttribute(itemNode, "AddedDate");
                string sAddedDate = string.Empty;
                // A missing or empty AddedDate becomes the current local time in the "g" format,
                // the culture's short date plus short time.
                if(string.IsNullOrEmpty(addedDate))
                {
                    DateTime d = System.DateTime.Now;
                    sAddedDate = string.Format("{0:g}", d);
                }
                else
                {
                    sAddedDate = addedDate;
                }
                item.AddedDate = sAddedDate;
                string selectedBy = GetStringAttribute(itemNode, "User");                
                // A missing or empty User falls back to AntiVirusConstants.SystemUser.
                item.User = string.IsNullOrEmpty(selectedBy) ? AntiVirusConstants.SystemUser : selectedBy;             
                m_objScanExceptionsSettings.Add(item);
			}   
        }

        /// <summary>
        /// Read the FireWall Protection Settings from the XML  
        /// </summary>
        /// <param name="i_firewallSettings">XML node with data</param>
        private void ReadFirewallProtectionSettings(XmlNode i_firewallSettings)
        {
            // Unlike the other section readers, a missing node clears the field to null instead of
            // keeping the current object.
            if (i_firewallSettings == null)
            {
                m_objFirewallProtection = null;
                return;
            }

            // A fresh object means the list readers below append to new lists, not to entries from
            // an earlier read.
            m_objFirewallProtection = new FirewallProtection();
            XmlNode firewallSettingsNode = i_firewallSettings.SelectSingleNode("Firewall");
            // The five lists are read only when a Firewall element exists; without it
            // FirewallProtection keeps the lists it was constructed with.
            if (firewallSettingsNode != null)
            {  
                GeneralSettings daAppFirewall = m_objFirewallProtection.GeneralSettings;
                daAppFirewall.FWEnabled = GetBoolAttribute(firewallSettingsNode, "Enabled");
                daAppFirewall.FWCanBeDisabled = GetBoolAttribute(firewallSettingsNode, "CanBeDisabled");
                daAppFirewall.LogPortScans = GetBoolAttribute(firewallSettingsNode, "LogPortScans");
                // Each lookup passes null when its section is absent, and the called reader then
                // returns without changes.
                ReadNetworkExceptionsSettings(i_firewallSettings.SelectSingleNode("NetworkExceptions"));
                ReadApplicationExceptionsSettings(i_firewallSettings.SelectSingleNode("ApplicationExceptions"));
                ReadFiltersRulesSettings(i_firewallSettings.SelectSingleNode("FilterRules"));
                ReadTrustedNetworksSettings(i_firewallSettings.SelectSingleNode("TrustedNetworks"));
                ReadRulesSettings(i_firewallSettings.SelectSingleNode("rules"));
            }
        }

        /// <summary>
        /// Read the Rules Settings from the firewall protection settings in XML  
        /// </summary>
        /// <param name="i_rulesSettings">XML node with data</param>
        private void ReadRulesSettings(XmlNode i_rulesSettings)
        {
            // A missing rules element leaves the Rules list as the new FirewallProtection created
            // it.
            if (i_rulesSettings == null)
                return;

            List<Rules> applicationRules = m_objFirewallProtection.Rules;
            // The first rule child only gates the loop; the loop itself walks every child node.
            if (i_rulesSettings.SelectSingleNode("rule") == null)
                return;

            foreach (XmlNode rule in i_rulesSettings.ChildNodes)
            {
                // Comment nodes are skipped here, a step the other list readers do not take.
                if (rule is XmlComment)
                    continue;
                Rules applicationRule = new Rules();

                int category = 0;
                // TryParse leaves 0 for a missing or non-numeric category; the same holds for
                // ip_version, direction, ruleFlags and protocol below.
                int.TryParse(GetStringAttribute(rule, "category"), out category);
                applicationRule.Category = category;

                int ipVersion = 0;
                int.TryParse(GetStringAttribute(rule, "ip_version"), out ipVersion);
                applicationRule.IpVersion = ipVersion;

                // allow is true only for the exact text "1" or "true".
                applicationRule.Allow = GetBoolAttribute(rule, "allow");

                int direction = 0;
                int.TryParse(GetStringAttribute(rule, "direction"), out direction);
                applicationRule.Direction = direction;

                int ruleFlag = 0;
                int.TryParse(GetStringAttribute(rule, "ruleFlags"), out ruleFlag);
                applicationRule.RuleFlags = ruleFlag;

                int protocol = 0;
                int.TryParse(GetStringAttribute(rule, "protocol"), out protocol);
                applicationRule.Protocol = protocol;

                XmlNode remoteNetworks = rule.SelectSingleNode("remote_networks");
                if (remoteNetworks != null)
                {
                    // Entries are added only when at least one remote_network child exists, and
                    // then every child becomes an entry.
                    XmlNode remoteNetwork = remoteNetworks.SelectSingleNode("remote_network");
                    
                    if (remoteNetwork != null)
                    {
                        foreach (XmlNode nRemoteNetwork in remoteNetworks.ChildNodes)
                        {
                            RemoteNetwork daRemoteNetwork = new RemoteNetwork();
                            // A missing address attribute gives a null Address.
                            daRemoteNetwork.Address = GetStringAttribute(nRemoteNetwork, "address");
                            applicationRule.RemoteNetwork.Add(daRemoteNetwork);
                        }
                    }
                }

                
                // A rule without a path element gets "".
                applicationRule.Path = GetInnerText(rule, "path");

                XmlNode localport = rule.SelectSingleNode("local_port");
                if (localport != null)
                {
                    // Both min and max are required once local_port exists, because int.Parse
                    // throws on the null returned for a missing attribute.
                    applicationRule.LocalPort.MinValue = int.Parse (GetStringAttribute(localport, "min"));
                    applicationRule.LocalPort.MaxValue = int.Parse(GetStringAttribute(localport, "max"));
                }
                
                
                XmlNode remote_ports = rule.SelectSingleNode("remote_ports");

                // Remote ports are read only when at least one remote_port child exists; each
                // child must carry numeric min and max attributes.
                if (remote_ports != null && remote_ports.SelectSingleNode("remote_port")!=null )
                {
                    foreach (XmlNode remote_port in remote_ports.ChildNodes)
                    {
                        RemotePort remotePortSetings = new RemotePort();
                        remotePortSetings.MinValue  = int.Parse(GetStringAttribute(remote_port, "min"));
                        remotePortSetings.MaxValue = int.Parse(GetStringAttribute(remote_port, "max"));
                        applicationRule.RemotePort.Add(remotePortSetings);
                    }
                }

                // Appended to the Rules list of the FirewallProtection created at the start of
                // this read.
                applicationRules.Add(applicationRule);
            }
        }

        /// <summary>
        /// Read the Network Exceptions Settings from the firewall protection  settings in XML  
        /// </summary>
        /// <param name="i_networkExceptionsNode">XML node with data</param>
        private void ReadNetworkExceptionsSettings(XmlNode i_networkExceptionsNode)
        {
            // A missing NetworkExceptions element leaves the list as constructed.
            if (i_networkExceptionsNode == null)
                return;

            List<NetworkException> networkExceptions = m_objFirewallProtection.NetworkException;

            // Only checks that one NetworkException child exists, then treats every child as one.
            if(i_networkExceptionsNode.SelectSingleNode("NetworkException") == null)
                return;

            foreach (XmlNode networkException in i_networkExceptionsNode.ChildNodes)
            {
                NetworkException networkExcep = new NetworkException();
                networkExcep.NetworkName = GetStringAttribute(networkException, "Name");
                networkExcep.NetworkDescription = GetStringAttribute(networkException, "Desc");
                // Enum.Parse accepts the numeric text the writer produces, such as "1", or a
                // member name. A missing attribute throws, because GetNamedItem returns null.
                networkExcep.TrustedIn = (RuleAction)Enum.Parse(typeof(RuleAction), networkException.Attributes.GetNamedItem("TrustedIn").Value.ToString());
                networkExcep.TrustedOut = (RuleAction)Enum.Parse(typeof(RuleAction), networkException.Attributes.GetNamedItem("TrustedOut").Value.ToString());
                networkExcep.NotTrustedIn = (RuleAction)Enum.Parse(typeof(RuleAction), networkException.Attributes.GetNamedItem("NotTrustedIn").Value.ToString());
                networkExcep.NotTrustedOut = (RuleAction)Enum.Parse(typeof(RuleAction), networkException.Attributes.GetNamedItem("NotTrustedOut").Value.ToString());
                networkExceptions.Add(networkExcep);
            }
        }

        /// <summary>
        /// Read the Application Exceptions Settings from the firewall protection  settings in XML  
        /// </summary>
        /// <param name="i_applicationExceptionsNode">XML node with data</param>
        private void ReadApplicationExceptionsSettings(XmlNode i_applicationExceptionsNode)
        {
            if (i_applicationExceptionsNode == null)
                return;
            // Entries are appended to the list owned by the current FirewallProtection.
            List<ApplicationExceptions> appExceptions = m_objFirewallProtection.ApplicationExceptions;

            if(i_applicationExceptionsNode.SelectSingleNode("ApplicationException") == null)
                return;

            foreach (XmlNode appException in i_applicationExceptionsNode.ChildNodes)
            {
                ApplicationExceptions applicationException = new ApplicationExceptions();
                applicationException.AppName = GetStringAttribute(appException, "DisplayName");
                // The Name attribute holds the path and DisplayName holds the display name,
                // mirroring WriteApplicationExceptionsSettings.
                applicationException.AppPath = GetStringAttribute(appException, "Name");
                applicationException.TrustedIn = (RuleAction)Enum.Parse(typeof(RuleAction), appException.Attributes.GetNamedItem("TrustedIn").Value.ToString());
                applicationException.TrustedOut = (RuleAction)Enum.Parse(typeof(RuleAction), appException.Attributes.GetNamedItem("TrustedOut").Value.ToString());
                applicationException.NotTrustedIn = (RuleAction)Enum.Parse(typeof(RuleAction), appException.Attributes.GetNamedItem("NotTrustedIn").Value.ToString());
                applicationException.NotTrustedOut = (RuleAction)Enum.Parse(typeof(RuleAction), appException.Attributes.GetNamedItem("NotTrustedOut").Value.ToString());
                // CanDelete is true for "true" or "1", matching the "true"/"false" text the writer
                // uses.
                applicationException.UserCanDelete = GetBoolAttribute(appException, "CanDelete");
                appExceptions.Add(applicationException);
            }
        }

        /// <summary>
        /// Read the Advance Exceptions Settings from the firewall protection  settings in XML  
        /// </summary>
        /// <param name="i_filterRulesNode">XML node with data</param>
        private void ReadFiltersRulesSettings(XmlNode i_filterRulesNode)
        {
            if (i_filterRulesNode == null)
                return;

            List<AdvanceExceptions> filterRule = m_objFirewallProtection.AdvanceExceptions;

            // Only checks that one FilterRule child exists, then treats every child as a filter
            // rule.
            if(i_filterRulesNode.SelectSingleNode("FilterRule") == null)
                return;

            foreach (XmlNode filteString in i_filterRulesNode.ChildNodes)
            {
                AdvanceExceptions filterRules = new AdvanceExceptions();
                filterRules.AppName = GetStringAttribute(filteString, "Name");
                filterRules.ApplicationPath = GetStringAttribute(filteString, "Application");
                // ActionEnum and DirectionEnum are required attributes; a missing one throws and
                // aborts the read.
                filterRules.ActionEnum = (RuleAction)Enum.Parse(typeof(RuleAction), filteString.Attributes.GetNamedItem("ActionEnum").Value.ToString());
                filterRules.DirectionEnum = (AdvanceRuleDirection)Enum.Parse(typeof(AdvanceRuleDirection), filteString.Attributes.GetNamedItem("DirectionEnum").Value.ToString());

                XmlNode protocolNodes = filteString.SelectSingleNode("Protocols");
                if (protocolNodes != null)
                {
                    List<Protocols> protocolsArray = filterRules.Protocols;
                    // Each child of Protocols must carry a ValueEnum attribute holding a number or
                    // a member name.
                    foreach (XmlNode protocolNode in protocolNodes.ChildNodes)
                    {
                        Protocols protocol = new Protocols();
                        protocol.ValueEnum = (ProtocolValue)Enum.Parse(typeof(ProtocolValue), protocolNode.Attributes.GetNamedItem("ValueEnum").Value.ToString());
                        protocolsArray.Add(protocol);
                    }
                }

                XmlNode localPorts = filteString.SelectSingleNode("LocalPorts");
                if (localPorts != null)
                {
                    List<Ports> portsArray = filterRules.LocalPorts;
                    foreach (XmlNode localPort in localPorts.ChildNodes)
                    {
                        Ports port = new Ports();
                        port.PortType = (PortType)Enum.Parse(typeof(PortType), localPort.Attributes.GetNamedItem("PortType").Value.ToString());
                        // PortStart and PortEnd are required; int.Parse throws on the null
                        // returned for a missing attribute.
                        port.PortStart = int.Parse(GetStringAttribute(localPort, "PortStart"));
                        port.PortEnd = int.Parse(GetStringAttribute(localPort, "PortEnd"));
                        portsArray.Add(port);
                    }
                }
                XmlNode remotePorts = filteString.SelectSingleNode("RemotePorts");
                if (remotePorts != null)
                {
                    List<Ports> portsArray = filterRules.RemotePorts;
                    foreach (XmlNode remotePort in remotePorts.ChildNodes)
                    {
                        Ports port = new Ports();
                        // Remote ports follow the same rules as local ports but go into the
                        // RemotePorts list.
                        port.PortType = (PortType)Enum.Parse(typeof(PortType), remotePort.Attributes.GetNamedItem("PortType").Value.ToString());
                        port.PortStart = int.Parse(GetStringAttribute(remotePort, "PortStart"));
                        port.PortEnd = int.Parse(GetStringAttribute(remotePort, "PortEnd"));
                        portsArray.Add(port);
                    }
                }
                filterRule.Add(filterRules);
            }
        }

        /// <summary>
        /// Read the Trusted Zones Settings from the firewall protection  settings in XML  
        /// </summary>
        /// <param name="i_trustedNetworksNode">XML node with data</param>
        private void ReadTrustedNetworksSettings(XmlNode i_trustedNetworksNode)
        {
            if (i_trustedNetworksNode == null)
                return;
            
            List<TrustedZones> trustedZones = m_objFirewallProtection.TrustedZones;
            // Only checks that one TrustedNetwork child exists, then walks every child.
            if (i_trustedNetworksNode.SelectSingleNode("TrustedNetwork") == null)
                return;

			foreach(XmlNode trustedAdapter in i_trustedNetworksNode.ChildNodes)
			{
				TrustedZones trustedZone = new TrustedZones();
                trustedZone.AdapterId = GetStringAttribute(trustedAdapter, "AdapterId");
				trustedZone.AdapterDescription = GetStringAttribute(trustedAdapter, "Desc");
				trustedZone.Trusted = GetBoolAttribute(trustedAdapter, "Trusted");
				trustedZone.AddressName = GetStringAttribute(trustedAdapter, "AddressName");						
				// AddressType is required and goes through Enum.Parse; the other string attributes
				// become null when missing.
				trustedZone.AddressTypeEnum = (TrustedAddressType ) Enum.Parse(typeof(TrustedAddressType), trustedAdapter.Attributes.GetNamedItem("AddressType").Value.ToString());						
				trustedZone.IPStart = GetStringAttribute(trustedAdapter, "IPStart");			
				trustedZone.IPEnd = GetStringAttribute(trustedAdapter, "IPEnd");					
				trustedZone.SubnetMask = GetStringAttribute(trustedAdapter, "SubnetMask");		
				// CanDelete is true only for "1" or "true"; a missing attribute gives false.
				trustedZone.UserCanDelete = GetBoolAttribute(trustedAdapter, "CanDelete");
				trustedZones.Add(trustedZone);
			}
        }

        /// <summary>
        /// Returns boolean value from node based on the default value or "1" within XML
        /// </summary>
        /// <param name="ParentNode">Parent XML node with the attribute</param>
        /// <param name="NodeName">XML child node within parent node with the attribute</param>
        /// <param name="AttributeName">attribute name in the child node</param>
        private Boolean GetBoolAttribute(XmlNode ParentNode, String NodeName, String AttributeName)
        {
            // Returns false when the named child or its attribute is missing, so absence and an
            // explicit "0" look the same to callers.
            Boolean bValue = false;
            XmlNode node = ParentNode.SelectSingleNode(NodeName);
            if (node == null)
                return bValue;

            XmlAttribute atr = (XmlAttribute)node.Attributes.GetNamedItem(AttributeName);
            if (atr == null)
                return bValue;

            // The comparison is exact and case-sensitive. For example, "1" and "true" give true,
            // while "True", "yes" and "0" give false.
            bValue = atr.Value.Equals("1") || atr.Value.Equals("true");
            return bValue;
        }

        /// <summary>
        /// Returns boolean value from node based on the default value or true within XML
        /// </summary>
        /// <param name="CurrentNode">Current XML node with the attribute</param>
        /// <param name="AttributeName">attribute name in the current node node</param>
        private Boolean GetBoolAttribute(XmlNode CurrentNode, String AttributeName)
        {
            Boolean bValue = false;
            // CurrentNode must be an element, since other node kinds have no attribute collection.
            XmlAttribute atr = (XmlAttribute)CurrentNode.Attributes.GetNamedItem(AttributeName);
            if (atr == null)
                return bValue;

            bValue = atr.Value.Equals("1") || atr.Value.Equals("true");
            return bValue;
        }

        /// <summary>
        /// Returns String value from attribute node, or null if it is not within XML
        /// </summary>
        /// <param name="ParentNode">Parent XML node with the attribute</param>
        /// <param name="NodeName">XML child node within parent node with the attribute</param>
        /// <param name="AttributeName">attribute name in the child node</param>
        private String GetStringAttribute(XmlNode ParentNode, String NodeName, String AttributeName)
        {
            // Returns null when the child or the attribute is missing, unlike GetInnerText, which
            // returns "".
            String strReturnString = null;
            XmlNode node = ParentNode.SelectSingleNode(NodeName);
            if (node == null)
                return strReturnString;

            XmlAttribute atr = (XmlAttribute)node.Attributes.GetNamedItem(AttributeName);
            if (atr == null)
                return strReturnString;

            strReturnString = atr.Value;
            return strReturnString;
        }

        /// <summary>
        /// Returns String value from attribute node, or null if it is not within XML
        /// </summary>
        /// <param name="CurrentNode">Current XML node with the attribute</param>
        /// <param name="AttributeName">attribute name in the current node node</param>
        private String GetStringAttribute(XmlNode CurrentNode, String AttributeName)
        {
            String strReturnString = null;
            // A missing attribute returns null; callers that pass the result to int.Parse then
            // throw ArgumentNullException.
            XmlAttribute atr = (XmlAttribute)CurrentNode.Attributes.GetNamedItem(AttributeName);
            if (atr == null)
                return strReturnString;

            strReturnString = atr.Value;
            return strReturnString;
        }

        /// <summary>
        ///	Helper function (See KB article Q308333 How to read an XML file with the XMLDOMDocument object in Visual C# .NET)
        /// </summary>
        /// <param name="ParentNode">Parent XML node</param>
        /// <param name="NodeName">child node whose inner text has be read</param>
        private String GetInnerText(XmlNode ParentNode, String NodeName)
        {
            // Returns "" for a missing child, so callers can call Equals or IsNullOrEmpty on the
            // result without a null check. InnerText joins all text under the element and excludes
            // attribute values.
            XmlNode n = ParentNode.SelectSingleNode(NodeName);
            if (n == null)
                return "";
            else
                return n.InnerText;
        }

    }

}
