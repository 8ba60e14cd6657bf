/*
 * Builds antivirus report payloads as XML fragments for a console action. ProcessActionThreadProc
 * reads the requested report type and date window from the thread info, routes to one
 * Handle…Report method, and passes a GetReportActionResult back through threadProcInfo.Done. The
 * handlers read product event logs and workstation status items through the datastore helper. A
 * Get…Info parser turns each event's XmlData into a small info object, and the handler appends
 * preformatted XML strings to ReportData items framed by header and footer strings. Text read from
 * status items and event elements passes through EscapeXmlText before it is embedded. Column
 * titles come from AntiVirusResourceMgr, and integer codes in event XML become display text
 * through the Description attributes of matching enums.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.Common;
using System.Xml;
using System.ComponentModel;
using System.Globalization;
using System.Security;


namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Keeps the ActionId given at construction and reports it back through the ActionId override.
    /// All report work runs in ProcessActionThreadProc, on the ActionThreadProcInfo it is handed.
    /// </summary>
    internal class ReportActionProcessor : ActionProcessor
    {
        /// <summary>
        /// Set once by the constructor and afterwards only read, through the ActionId property.
        /// </summary>
        private ActionId m_thisActionId;
        /// <summary>
        /// The network communication object goes straight to the base ActionProcessor; this class
        /// stores only the action id.
        /// </summary>
        public ReportActionProcessor(ActionId actionId, INetworkCommunication netComm) : base(netComm)
        {
            // Nothing else is initialised here; the tracer is set by its field initializer.
            m_thisActionId = actionId;
        }

        /// <summary>
        /// Used here only for the parameter assertion in ProcessActionThreadProc.
        /// </summary>
        private Tracing m_tracer = new Tracing("AntiVirusVelmeto", "ReportActionProcessor");

        /// <summary>
        /// Returns the id fixed at construction, so one class can serve whichever report action id
        /// it was created for.
        /// </summary>
        public override ActionId ActionId
        {
            get { return m_thisActionId; }
        }

        /// <summary>
        /// Entry point that receives an ActionThreadProcInfo boxed as object. The result starts as
        /// a no_failure AntiVirusActionResult, and Done receives that default when the workstation
        /// reports no Version or the parameters are null. Otherwise a GetReportActionResult
        /// carrying one or more ReportDataInfo objects replaces it.
        /// </summary>
        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            // A different argument type makes this cast throw InvalidCastException before any
            // result is produced.
            ActionThreadProcInfo threadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;
            // This default is what the caller receives on both the early exit and the
            // null-parameter path.
            TaskActionResult result = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
            RetrieveReportActionParams retrieveReportActionParams = (RetrieveReportActionParams)threadProcInfo.TaskActionParams;
            // Whatever the assertion does, a null parameter object is also handled by the if
            // below, which then leaves the default result in place.
            m_tracer.Assert(retrieveReportActionParams != null);

            // We expect version to be non-empty string for clients connected to core module
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);
            // The workstation needs a non-empty status item named Version under the antivirus
            // ProductId. With no such item, or no status at all, the method finishes with the
            // default result and builds no report.
            if (String.IsNullOrEmpty(GetSpecifiedItemValue(wksStatus, "Version")))
            {
                // Done is called before returning so the caller still gets a result on this early
                // exit.
                threadProcInfo.Done(result);
                return;
            }
            
            if (retrieveReportActionParams != null)
            {
                // The report result replaces the default only inside this branch.
                GetReportActionResult returnresult = new GetReportActionResult(AntiVirusActionFailureCode.no_failure);
                returnresult = new GetReportActionResult(AntiVirusActionFailureCode.no_failure);
                // Filled only by the scan-history handler, which produces one ReportDataInfo per
                // scan event instead of using the single report below.
                List<ReportDataInfo> lstScanHistoryReports = new List<ReportDataInfo>();
                // The shared report that the handlers fill through ref. It carries the workstation
                // guid and the requested date window that the handlers pass to GetLogHistory.
                ReportDataInfo report = new ReportDataInfo();
                report.WksGuid = threadProcInfo.WorkstationId.ToString();
                // DateFrom and DateTo become the window for GetLogHistory; several handlers also
                // re-check each event's LogTime against it.
                report.timeWindowStart = retrieveReportActionParams.DateFrom;
                report.timeWindowEnd = retrieveReportActionParams.DateTo;
                
                // Report types are compared with Equals against AntiVirusConstants values, and the
                // first match in the else-if chain wins. An unmatched type leaves the report with
                // only its guid and window set, and that report is still returned.
                if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirusReport_InfectedMachines))
                {
                    HandleTopInfectedMachinesReport(threadProcInfo, ref report);
                }
                else if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirusReport_ThreatDetections))
                {
                    HandleThreatDetectionsReport(threadProcInfo, ref report);
                }
                else if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirus_lastScan))
                {
                    HandleLastScanReport(threadProcInfo, ref report);
                }
                else if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirus_wksDetatis))
                {
                    HandleWksDetailsReport(threadProcInfo, ref report);
                }
                else if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirus_scanHistory))
                {
                    // Scan history also receives the report by ref but only reads its window. Its
                    // output goes into lstScanHistoryReports.
                    HandleScanHistoryReport(threadProcInfo, ref report, lstScanHistoryReports);
                }
                else if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirus_Quarantine))
                {
                    HandleQuarantineReport(threadProcInfo, ref report);
                }
                else if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirus_threatsHistory))
                {
                    HandleThreatsHistoryReport(threadProcInfo, ref report);
                }
                else if (retrieveReportActionParams.ReportType.Equals(AntiVirusConstants.antiVirus_FirewallDailyNetworkActivity))
                {
                    HandleFirewallDailyNetworkActivityReport(threadProcInfo, ref report);
                }

                // An empty scan-history list means either another report type was chosen or scan
                // history found no event with XmlData; in both cases the single report is returned
                // alone. Example: a scan-history request with three scan events returns three
                // ReportDataInfo objects and drops the shared report.
                if (lstScanHistoryReports.Count == 0)
                {
                    returnresult.ReportDataInfo = new List<ReportDataInfo>();
                    returnresult.ReportDataInfo.Add(report);
                }
                else
                {
                    // The result gets its own list holding the same ReportDataInfo entries.
                    returnresult.ReportDataInfo = new List<ReportDataInfo>(lstScanHistoryReports);
                }

                result = returnresult;
            }
            // On the null-parameter path this still sends the no_failure default.
            threadProcInfo.Done(result);
        }

        /// <summary>
        /// Gets the value of an item.
        /// </summary>
        /// <param name="wksStatus">The workstation status.</param>
        /// <param name="i_strInput">The selected item name.</param>
        /// <returns>Return the value of the selected item.</returns>
        private string GetSpecifiedItemValue(WorkstationStatus wksStatus, string i_strInput)
        {
            // Looks the name up under the antivirus ProductId. Machine and domain names use the
            // three-argument overload with CoreProductId instead.
            return GetSpecifiedItemValue(wksStatus, i_strInput, AntiVirusConstants.ProductId);
        }

        /// <summary>
        /// Returns the value of the first status item whose id text equals the requested name and
        /// whose ProductId matches, escaped through EscapeXmlText. It returns an empty string for
        /// an empty name, a null status, no match, or matches that all have a null Value, so
        /// callers can test the result with String.IsNullOrEmpty.
        /// </summary>
        private string GetSpecifiedItemValue(WorkstationStatus wksStatus, string i_strInput, ProductId productId)
        {
            string strItemValue = "";
            if (String.IsNullOrEmpty(i_strInput))
            {
                return strItemValue;
            }
            if (wksStatus != null)
            {
                // Items with a null Value are passed over, so a later item with the same name and
                // product can still match.
                foreach (StatusItem item in wksStatus.StatusItems)
                {
                    if (item.StatusItemId.ToString().Equals(i_strInput) &&
                        item.StatusItemId.ProductId.Equals(productId) &&
                        item.Value != null)
                    {
                        // Escaped because callers place this text directly inside XML elements;
                        // for example, a value A&B becomes A&amp;B.
                        strItemValue = EscapeXmlText(item.Value.ToString());
                        break;
                    }
                }
            }
            return strItemValue;
        }

        /// <summary>
        /// Reads the MachineName item under CoreProductId; the result is empty when the status is
        /// null or lacks that item.
        /// </summary>
        private string GetWksMachineName(WorkstationStatus wksStatus)
        {
            return GetSpecifiedItemValue(wksStatus, "MachineName", AntiVirusConstants.CoreProductId);
        }

        /// <summary>
        /// Reads the WorkgroupNetBios item under CoreProductId, which the report headers show in
        /// the domain element.
        /// </summary>
        private string GetWksDomainName(WorkstationStatus wksStatus)
        {
            return GetSpecifiedItemValue(wksStatus, "WorkgroupNetBios", AntiVirusConstants.CoreProductId);
        }

        /// <summary>
        /// Get the xml string for the report item.
        /// </summary>        
        /// <param name="i_strItemDesc">The item detail.</param>
        /// <returns>Return the xml string for the report item.</returns>
        private string GetReportItemXml(string i_strItemName, string i_strItemDesc)
        {
            // Arguments are inserted as given, with no escaping here, so any markup characters
            // must already be escaped by the caller.
            return String.Format("<item><itemName>{0}</itemName><itemDesc>{1}</itemDesc></item>", i_strItemName, i_strItemDesc);
        }

        /// <summary>
        /// Get the xml string for the report item.
        /// </summary>        
        /// <param name="i_iItemDesc">The item detail.</param>
        /// <returns>Return the xml string for the report item.</returns>
        private string GetReportItemXml(string i_strItemName, int i_iItemDesc)
        {
            // The integer is formatted by String.Format with the current culture.
            return String.Format("<item><itemName>{0}</itemName><itemDesc>{1}</itemDesc></item>", i_strItemName, i_iItemDesc);
        }

        /// <summary>
        /// Get the xml string for the report item.
        /// </summary>        
        /// <param name="i_dtItemDesc">The item detail.</param>
        /// <returns>Return the xml string for the report item.</returns>
        private string GetReportItemXml(string i_strItemName, DateTime i_dtItemDesc)
        {
            // The DateTime is rendered in the current culture's default format, so its text
            // depends on the machine's culture settings.
            return String.Format("<item><itemName>{0}</itemName><itemDesc>{1}</itemDesc></item>", i_strItemName, i_dtItemDesc);
        }


        /// <summary>
        /// Fills one ReportData from a scan-history event. Each TRACE under SCANHISTORY/TRACES
        /// becomes an itemName/itemDesc row. The header carries scan engine version, definitions
        /// version and last scan date from the event, plus machine and domain names from the
        /// status. threadProcInfo is not read here, and because the path is evaluated from the
        /// document, rows appear only when the root element is SCANHISTORY.
        /// </summary>
        private void GetScanHistoryInfo(WorkstationStatus wksStatus, ActionThreadProcInfo threadProcInfo, ref ReportData reportDataItem, XmlDocument xmlData)
        {
            XmlElement docEle = xmlData.DocumentElement;
            foreach (XmlNode node in xmlData.SelectNodes("SCANHISTORY/TRACES/TRACE"))
            {
                string traceType = "";
                // node["TYPE"] is the first child element named TYPE. Its text must be an integer,
                // or Int32.Parse throws FormatException and the whole report fails.
                int iTraceType = Int32.Parse(node["TYPE"].InnerText);

                // Only codes defined in ThreatDefinitionsTraceEnum get a label. An undefined code
                // leaves traceType empty, but the row is still added with its INFO text.
                if (Enum.IsDefined(typeof(ThreatDefinitionsTraceEnum), iTraceType))
                {
                    ThreatDefinitionsTraceEnum type = (ThreatDefinitionsTraceEnum)iTraceType;
                    // Reflection fetches the enum member's field to read its DescriptionAttribute.
                    // The description is a resource key resolved through AntiVirusResourceMgr, and
                    // a member without the attribute falls back to its own name. The other
                    // Get…Info parsers repeat this pattern for their codes.
                    DescriptionAttribute[] attributes = (DescriptionAttribute[])
                        type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                    traceType = attributes.Length > 0 ? AntiVirusResourceMgr.GetString(attributes[0].Description) : type.ToString();
                }
                
                // INFO text is escaped before embedding, while traceType, a resource string or
                // enum name, is inserted as is.
                string traceData = EscapeXmlText(node["INFO"].InnerText);
                
                // Rows are added in the order the TRACE nodes appear in the document.
                reportDataItem.listReportItem.Add(String.Format("<item><itemName>{0}</itemName><itemDesc>{1}</itemDesc></item>", traceType, traceData));
            }
            
            // The header leaves <items> open and the footer closes it, so rows belong between
            // them. GetInnerText reads SCANENGINEVERSION, DEFVER and LSCAN as direct children of
            // the root and yields empty strings when they are absent.
            reportDataItem.ReportItemHeader = string.Format("<WksReportItem><scanEngVersion>{0}</scanEngVersion><defVersion>{1}</defVersion><lastDate>{2}</lastDate><wksName>{3}</wksName><domain>{4}</domain><domainTitle>{5}</domainTitle><items>", GetInnerText(docEle, "SCANENGINEVERSION"), GetInnerText(docEle, "DEFVER"), GetInnerText(docEle, "LSCAN"), GetWksMachineName(wksStatus), GetWksDomainName(wksStatus), AntiVirusResourceMgr.GetString("tag_lblDomain"));
            reportDataItem.ReportItemFooter = "</items></WksReportItem>";
        }

        /// <summary>
        /// Parses a quarantine event. Date, file path, risk name and category are copied from child
        /// elements, and the SOURCE code becomes a display label. The path may hold several entries
        /// joined by '*', which HandleQuarantineReport splits.
        /// </summary>
        private ReportDetailInfo GetQuarantineInfo(XmlDocument xmlData)
        {
            ReportDetailInfo reportdetailInfoObj = new ReportDetailInfo();
            XmlElement docEle = xmlData.DocumentElement;

            reportdetailInfoObj.m_EventDate = GetInnerText(docEle, "DT");
            reportdetailInfoObj.m_ApplicationPath = GetInnerText(docEle, "FPATH");
            reportdetailInfoObj.m_RiskName = GetInnerText(docEle, "TNAME");
            reportdetailInfoObj.m_RiskCategory = GetInnerText(docEle, "CATEGORY");

            // SOURCE must be present and numeric: a missing element yields an empty string, which
            // Int32.Parse rejects with FormatException.
            int source = Int32.Parse(GetInnerText(docEle, "SOURCE"));
            // An undefined source code leaves m_QuantineBy with the value ReportDetailInfo gives
            // it on construction.
            if (Enum.IsDefined(typeof(ScanRunTypeEnum), source))
            {
                ScanRunTypeEnum type = (ScanRunTypeEnum)source;
                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                reportdetailInfoObj.m_QuantineBy = attributes.Length > 0 ? AntiVirusResourceMgr.GetString(attributes[0].Description) : type.ToString();
            }

            return reportdetailInfoObj;
        }

        /// <summary>
        /// Parses an email protection event into date, attachment name, action label, risk name and
        /// category.
        /// </summary>
        private ReportDetailInfo GetEmailProtectionInfo(XmlDocument xmlData)
        {
            ReportDetailInfo reportdetailInfoObj = new ReportDetailInfo();
            XmlElement docEle = xmlData.DocumentElement;

            reportdetailInfoObj.m_EventDate = GetInnerText(docEle, "DT");
            reportdetailInfoObj.m_AttachmentName = GetInnerText(docEle, "ATCHMT");
            // EMAILAVACTION is turned into a label only when the code is defined in
            // EmailAV_ActionEnum. A missing or non-numeric value throws from Int32.Parse.
            int actionTaken = Int32.Parse(GetInnerText(docEle, "EMAILAVACTION"));
                if (Enum.IsDefined(typeof(EmailAV_ActionEnum), actionTaken))
                {
                    EmailAV_ActionEnum type = (EmailAV_ActionEnum)actionTaken;
                    DescriptionAttribute[] attributes = (DescriptionAttribute[])
                        type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                    reportdetailInfoObj.m_ActionTaken = attributes.Length > 0 ? AntiVirusResourceMgr.GetString(attributes[0].Description) : type.ToString();
                }
            
            reportdetailInfoObj.m_RiskName = GetInnerText(docEle, "TNAME");
            reportdetailInfoObj.m_RiskCategory = GetInnerText(docEle, "CATEGORY");

            return reportdetailInfoObj;
        }

        /// <summary>
        /// Parses an active protection event. APEVENTTYPE and MONITORTYPE must both be numeric, and
        /// each gets a resource label when its code is defined in the matching enum.
        /// </summary>
        private ReportDetailInfo GetActiveProtectionInfo(XmlDocument xmlData)
        {
            ReportDetailInfo reportdetailInfoObj = new ReportDetailInfo();
            XmlElement docEle = xmlData.DocumentElement;

            reportdetailInfoObj.m_EventDate = GetInnerText(docEle, "DT");

            int eventType = Int32.Parse(GetInnerText(docEle, "APEVENTTYPE"));
            if (Enum.IsDefined(typeof(ActiveProtection_EventTypeEnum), eventType))
            {
                ActiveProtection_EventTypeEnum type = (ActiveProtection_EventTypeEnum)eventType;
                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                reportdetailInfoObj.m_EventType = attributes.Length > 0 ? AntiVirusResourceMgr.GetString(attributes[0].Description) : type.ToString();
            }

            // Independent of the event type lookup: an undefined monitor code leaves only
            // m_MonitorType unset.
            int monitorType = Int32.Parse(GetInnerText(docEle, "MONITORTYPE"));
            if (Enum.IsDefined(typeof(SBActiveProtection_MonitorTypeEnum), monitorType))
            {
                SBActiveProtection_MonitorTypeEnum type = (SBActiveProtection_MonitorTypeEnum)monitorType;
                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                reportdetailInfoObj.m_MonitorType = attributes.Length > 0 ? AntiVirusResourceMgr.GetString(attributes[0].Description) : type.ToString();
            }

            reportdetailInfoObj.m_ApplicationPath = GetInnerText(docEle, "FPATH");

            return reportdetailInfoObj;
        }

        /// <summary>
        /// Parses a last-scan event. The six counters are read with Int32.Parse, so any missing or
        /// non-numeric counter element throws FormatException rather than yielding zero.
        /// </summary>
        private LastScanInfo GetLastScanInfo(XmlDocument xmlData)
        {
            LastScanInfo lastScanInfoObj = new LastScanInfo();
            XmlElement docEle = xmlData.DocumentElement;

            lastScanInfoObj.m_ScanEngineVersion = GetInnerText(docEle, "SCANENGINEVERSION");
            lastScanInfoObj.m_ThreatCount   = Int32.Parse(GetInnerText(docEle, "THREATCOUNT"));
            lastScanInfoObj.m_ProcessRisks  = Int32.Parse(GetInnerText(docEle, "PROCESSRISKS"));
            lastScanInfoObj.m_RegistryRisks = Int32.Parse(GetInnerText(docEle, "REGISTRYRISKS"));
            lastScanInfoObj.m_FileRisks     = Int32.Parse(GetInnerText(docEle, "FILERISKS"));
            lastScanInfoObj.m_DeletedThreatCount    = Int32.Parse(GetInnerText(docEle, "DELETEDTHREATCOUNT"));
            lastScanInfoObj.m_QrnthratCount = Int32.Parse(GetInnerText(docEle, "QRNTHREATCOUNT"));

            return lastScanInfoObj;
        }

        /// <summary>
        /// Parses a system event into its date plus subsystem and description labels, both looked
        /// up from integer codes through Description attributes.
        /// </summary>
        private SystemEventInfo GetSystemEventInfo(XmlDocument xmlData)
        {
            SystemEventInfo sysEventInfoObj = new SystemEventInfo();
            XmlElement docEle = xmlData.DocumentElement;

            sysEventInfoObj.m_EventDate = GetInnerText(docEle, "DT");
            
            int subSystem = Int32.Parse(GetInnerText(docEle, "SUBSYSTEM"));
            if (Enum.IsDefined(typeof(Service_SubsystemEnum), subSystem))
            {
                Service_SubsystemEnum type = (Service_SubsystemEnum)subSystem;
                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                sysEventInfoObj.m_SubSystem = attributes.Length > 0 ? AntiVirusResourceMgr.GetString(attributes[0].Description) : type.ToString();
            }

            // DESCRIPTION holds an integer code rather than text; its label comes from
            // SystemEventDescriptionEnum.
            int description = Int32.Parse(GetInnerText(docEle, "DESCRIPTION"));
            if (Enum.IsDefined(typeof(SystemEventDescriptionEnum), description))
            {
                SystemEventDescriptionEnum type = (SystemEventDescriptionEnum)description;
                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    type.GetType().GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                sysEventInfoObj.m_Description = attributes.Length > 0 ? AntiVirusResourceMgr.GetString(attributes[0].Description) : type.ToString();
            }

            return sysEventInfoObj;
        }

        /// <summary>
        /// Parses a threat detection event into name, category, location, file name and last-scan
        /// text. The detections and severity reports use it and group by m_ThreatName.
        /// </summary>
        private ThreatInfo GetThreatInfo(XmlDocument xmlData)
        {
            ThreatInfo threatInfoObj = new ThreatInfo();
            XmlElement docEle = xmlData.DocumentElement;

            threatInfoObj.m_ThreatName = GetInnerText(docEle, "TNAME");
            threatInfoObj.m_ThreatCatagory = GetInnerText(docEle, "CATEGORY");
            threatInfoObj.m_OriginalLocation = GetInnerText(docEle, "FPATH");
            // Takes the text after the last '/'. Example: C:/tmp/bad.exe gives bad.exe. With no
            // '/', LastIndexOf returns -1, the start index becomes 0, and the whole path is kept.
            threatInfoObj.m_FileName = threatInfoObj.m_OriginalLocation.Substring(threatInfoObj.m_OriginalLocation.LastIndexOf('/') + 1); 
            threatInfoObj.m_PolicyName = GetInnerText(docEle, "FPATH");
            threatInfoObj.m_LastScan = GetInnerText(docEle, "LSCAN");

            return threatInfoObj;
        }

        /// <summary>
        /// Evaluates NodeName as XPath relative to the given element and returns the first match's
        /// inner text, escaped. It returns an empty string when nothing matches, so callers never
        /// see null from here.
        /// </summary>
        private string GetInnerText(XmlElement doc, string NodeName)
        {
            XmlNode node = doc.SelectSingleNode(NodeName);

            if (node == null)
            {
                return "";
            }
            else
            {
                return EscapeXmlText(node.InnerText);
            }
        }

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with XML entities; a null
        /// value passes through as null.
        /// </summary>
        private static string EscapeXmlText(string value)
        {
            return value == null ? null : SecurityElement.Escape(value);
        }

        /// <summary>
        /// XmlElement.GetAttribute returns an empty string for an absent attribute, so absent and
        /// empty attributes both come back as an empty string.
        /// </summary>
        private string GetAttributeValue(XmlElement doc, string attributeName)
        {
            string attribute  = doc.GetAttribute(attributeName);
            if (String.IsNullOrEmpty(attribute))
            {
                return "";
            }
            else
            {
                return attribute;
            }            
        }

        /// <summary>
        /// Folds firewall activity events into per-day totals. A new entry starts whenever an
        /// event's LogTime date differs from the date of the entry being filled. Events that arrive
        /// grouped by date therefore give one entry per day, while interleaved dates produce
        /// repeated entries for the same day. iLastEvent matters only when no event had XmlData.
        /// </summary>
        private List<FirewallDailyNetworkActivityInfo> GetFirewallDailyNetworkActivityInfo(
                                                                                                List<ProductEvent> wksEvents, 
                                                                                                string policyName,
                                                                                                int iLastEvent)
        {
            // Starting value for the date comparison; an event dated any other day opens the first
            // entry.
            DateTime lastDate = new DateTime(1970, 01, 01);
            
            List<FirewallDailyNetworkActivityInfo> firewallNetActivityInfos = new List<FirewallDailyNetworkActivityInfo>();
            FirewallDailyNetworkActivityInfo netActivityItem=null;
            // Events with null XmlData are skipped entirely and neither open nor close entries.
            foreach (ProductEvent firewallNetActivityEvent in wksEvents)
            {
                if (firewallNetActivityEvent.XmlData != null)
                {
                    XmlElement docEle = firewallNetActivityEvent.XmlData.DocumentElement;
                
                    // Example: events on 3 May, 3 May and 4 May give two entries, the first
                    // summing two events. The 3 May entry joins the list when the 4 May event
                    // arrives.
                    if(!lastDate.Date.Equals(firewallNetActivityEvent.LogTime.Date))
                    {
                        if(netActivityItem != null)
                        {
                            firewallNetActivityInfos.Add(netActivityItem);
                        }
                        netActivityItem = new FirewallDailyNetworkActivityInfo();
                        // Stores the event's full time, but only its Date part is compared.
                        lastDate = firewallNetActivityEvent.LogTime;
                    }
                
                    // Rewritten on each event of the entry with the same date text;
                    // ToShortDateString uses the current culture.
                    netActivityItem.m_EventDate = firewallNetActivityEvent.LogTime.ToShortDateString();
                    netActivityItem.m_Policy = EscapeXmlText(policyName);

                    // Each attribute must parse as an unsigned 64-bit integer; an absent attribute
                    // becomes an empty string, which UInt64.Parse rejects with FormatException.
                    netActivityItem.m_ICMPIn  += UInt64.Parse(GetAttributeValue(docEle, "IcmpInBytes"));
                    netActivityItem.m_ICMPOut += UInt64.Parse(GetAttributeValue(docEle, "IcmpOutBytes"));
                    netActivityItem.m_UDPIn   += UInt64.Parse(GetAttributeValue(docEle, "UdpInBytes"));
                    netActivityItem.m_UDPOut  += UInt64.Parse(GetAttributeValue(docEle, "UdpOutBytes"));
                    netActivityItem.m_TCPIn   += UInt64.Parse(GetAttributeValue(docEle, "TcpInBytes"));
                    netActivityItem.m_TCPOut  += UInt64.Parse(GetAttributeValue(docEle, "TcpOutBytes"));
                    netActivityItem.m_OtherIn += UInt64.Parse(GetAttributeValue(docEle, "OtherIpInBytes"));
                    netActivityItem.m_OtherOut += UInt64.Parse(GetAttributeValue(docEle, "OtherIpOutBytes"));
                }
            }

            // The last open entry is added only here, because the loop adds an entry only when the
            // next date begins.
            if (netActivityItem != null)
            {
                firewallNetActivityInfos.Add(netActivityItem);
            }
            else if(iLastEvent!=7013 &&
                iLastEvent!=7019 &&
                iLastEvent!=7020 
                )
            {
                // When no event produced an entry and the last event code is none of 7013, 7019 or
                // 7020, a single entry with today's date and the policy name and no added byte
                // counts is returned. Otherwise the list stays empty and the caller adds nothing.
                netActivityItem = new FirewallDailyNetworkActivityInfo();
                netActivityItem.m_EventDate = DateTime.Now.ToShortDateString();
                netActivityItem.m_Policy = EscapeXmlText(policyName);
                firewallNetActivityInfos.Add(netActivityItem);
            }
                                        

            return firewallNetActivityInfos;
        }

        /// <summary>
        /// Ranks workstations by how many event 7001 entries each has in the window, across all
        /// workstations, and keeps at most 25, with the highest count first.
        /// </summary>
        private void HandleTopInfectedMachinesReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            List<WorkstationId> wksList = threadProcInfo.DataStoreAccessHelper.GetAllWorkstations();
            if (wksList != null && wksList.Count > 0)
            {
                // Keyed by event count, so workstations with equal counts share one list, and the
                // keys iterate in ascending order.
                SortedDictionary<int, List<ReportData>> infectWksReportItems = new SortedDictionary<int, List<ReportData>>();
                // Get product events
                List<ProductEventId> productEventIdList = new List<ProductEventId>();                
                productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7001));
                // One query covers every workstation; the window comes from the shared report.
                LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);
                StatusDataResult wksStatusesResult = threadProcInfo.DataStoreAccessHelper.GetStatusData(wksList);
                // Only workstations present in the log result are visited. A workstation without
                // status gets null, and then its name, domain and last scan come out empty or N/A.
                foreach (WorkstationId wksId in productEvents.DataMap.Keys)
                {
                    WorkstationStatus wks = null;
                    if (wksStatusesResult.Data.ContainsKey(wksId))
                    {
                        wks = wksStatusesResult.Data[wksId];
                    }
                    List<ProductEvent> wksEvents = productEvents.DataMap[wksId];
                    // Workstations with no events are left out of the ranking.
                    if (wksEvents != null && wksEvents.Count > 0)
                    {
                        ReportData item = new ReportData();
                        string lastScan = GetSpecifiedItemValue(wks, "LastScan");
                        // The threat count column is the number of events, not a value parsed from
                        // the events. A last-scan value that is empty or contains 1970 is shown as
                        // N/A.
                        item.listReportItem.Add(String.Format("<item><Workstation>{0}</Workstation><Domain>{1}</Domain><ThreatCount>{2}</ThreatCount><LastScan>{3}</LastScan></item>",
                                                                GetWksMachineName(wks),
                                                                GetWksDomainName(wks),
                                                                wksEvents.Count,
                                                                (lastScan.Contains("1970") || String.IsNullOrEmpty(lastScan)) ? "N/A" : lastScan)
                                                    );
                        if (infectWksReportItems.ContainsKey(wksEvents.Count))
                        {
                            infectWksReportItems[wksEvents.Count].Add(item);
                        }
                        else
                        {
                            List<ReportData> lstReportData = new List<ReportData>();
                            lstReportData.Add(item);
                            infectWksReportItems.Add(wksEvents.Count, lstReportData);
                        }                        
                    }
                }
                // Flattening the sorted values gives rows in ascending count order.
                wksReport.ListReportDataItem = new List<ReportData>();
                foreach (List<ReportData> lstInfectWksReportItems in infectWksReportItems.Values)
                {
                    wksReport.ListReportDataItem.AddRange(lstInfectWksReportItems);
                }
                // Get top 25 infected workstations
                int iNumItems = wksReport.ListReportDataItem.Count;
                // Example: with 30 rows in ascending order, the first 5, which hold the lowest
                // counts, are removed, leaving 25. The reverse below then puts the highest count
                // first. With 25 rows or fewer nothing is removed.
                if(iNumItems>25)
                {
                    int iBeginRemove = iNumItems-25;
                    wksReport.ListReportDataItem.RemoveRange(0,iBeginRemove);
                }
                // After this, rows with the same count appear in the reverse of the order they
                // were inserted.
                wksReport.ListReportDataItem.Reverse();

                // Header and footer are set only when workstations exist; with none, the report
                // gets neither rows nor framing.
                wksReport.WksReportHeader = string.Format("<T25IMInfo><threatItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><colHeader3>{2}</colHeader3><colHeader4>{3}</colHeader4></WksReportHeaderInfo>",
                                                                AntiVirusResourceMgr.GetString("tag_Report_Workstation"), 
                                                                AntiVirusResourceMgr.GetString("tag_Report_Domain"),
                                                                AntiVirusResourceMgr.GetString("tag_Report_ThreatCount"),
                                                                AntiVirusResourceMgr.GetString("tag_Report_LastScan"));
                wksReport.WksReportFooter = "</threatItems></T25IMInfo>";
            }
        }

        /// <summary>
        /// Counts event 7001 entries per threat name across all workstations in the window and
        /// lists the names by descending occurrence, with one ReportData per name.
        /// </summary>
        private void HandleThreatDetectionsReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            List<WorkstationId> wksList = threadProcInfo.DataStoreAccessHelper.GetAllWorkstations();
            if (wksList != null && wksList.Count > 0)
            {
                // Get product events
                List<ProductEventId> productEventIdList = new List<ProductEventId>();
                productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7001));
                LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);

                Dictionary<string, int> threatEventOccrenceMap = new Dictionary<string, int>();
                foreach (WorkstationId wksId in productEvents.DataMap.Keys)
                {
                    foreach (ProductEvent wksEvent in productEvents.DataMap[wksId])
                    {
                        // Events with null XmlData are not counted.
                        if (wksEvent.XmlData != null)
                        {
                            // A missing TNAME yields an empty string, so such events are counted
                            // together under an empty name.
                            ThreatInfo threatinfo = GetThreatInfo(wksEvent.XmlData);
                            if (threatEventOccrenceMap.ContainsKey(threatinfo.m_ThreatName))
                            {
                                threatEventOccrenceMap[threatinfo.m_ThreatName] += 1;
                            }
                            else
                            {
                                threatEventOccrenceMap.Add(threatinfo.m_ThreatName, 1);
                            }
                        }
                    }
                }
                // Sort occurences in descending order
                List<KeyValuePair<string, int>> pairs = new List<KeyValuePair<string, int>>(threatEventOccrenceMap);
                // The comparison is reversed to sort in descending order. Example: {A:2, B:5, C:2}
                // puts B first, then A and C in an unspecified order, because List.Sort is not
                // stable.
                pairs.Sort(delegate(KeyValuePair<string, int> first, KeyValuePair<string, int> second)
                {
                    return second.Value.CompareTo(first.Value);
                });
                foreach (KeyValuePair<string, int> pair in pairs)
                {
                    ReportData item = new ReportData();
                    // Threat names were escaped by GetInnerText before reaching this string.
                    item.listReportItem.Add(String.Format("<item><itemName>{0}</itemName><value>{1}</value></item>", pair.Key, pair.Value));
                    wksReport.ListReportDataItem.Add(item);
                }

                wksReport.WksReportHeader = String.Format("<ThrearByDetctInfo><threatItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2></WksReportHeaderInfo>", 
                                                                        AntiVirusResourceMgr.GetString("tag_Report_ThreatName"),
                                                                        AntiVirusResourceMgr.GetString("tag_Report_Occurrence"));
                wksReport.WksReportFooter = "</threatItems></ThrearByDetctInfo>";
            }
        }

        /// <summary>
        /// Builds a single ReportData listing each threat name with its category and occurrence
        /// count, sorted by count, with the total of all occurrences in its header.
        /// </summary>
        private void HandleThreatSeverityReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            List<WorkstationId> wksList = threadProcInfo.DataStoreAccessHelper.GetAllWorkstations();
            if (wksList != null && wksList.Count > 0)
            {
                // Get product events
                List<ProductEventId> productEventIdList = new List<ProductEventId>();
                productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7001));
                LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);

                List<ThreatInfo> threatinfoList = new List<ThreatInfo>();
                foreach (WorkstationId wksId in productEvents.DataMap.Keys)
                {
                    foreach (ProductEvent wksEvent in productEvents.DataMap[wksId])
                    {
                        if (wksEvent.XmlData != null)
                        {
                            ThreatInfo newThreatInfo = GetThreatInfo(wksEvent.XmlData);
                            bool isNewThreat = false;
                            // A linear search merges repeated names into the first ThreatInfo
                            // seen, so the category kept is the one from the first event with that
                            // name. isNewThreat becomes true when a match is found and counted,
                            // and the newly parsed object is then discarded.
                            for(int i=0; i<threatinfoList.Count; i++)
                            {
                                if(threatinfoList[i].m_ThreatName.Equals(newThreatInfo.m_ThreatName))
                                {
                                    threatinfoList[i].m_NumOccurrence++;
                                    isNewThreat=true;
                                    break;
                                }
                            }
                            // Add new threat into list
                            if(!isNewThreat)
                            {
                                // The first occurrence of a name starts its count at one.
                                newThreatInfo.m_NumOccurrence = 1;
                                threatinfoList.Add(newThreatInfo);
                            }
                        }
                    }
                }

                ReportData item = new ReportData();
                item.ReportItemHeader = "<threatItem>";
                int totalEventOccurrence = 0;
                List<KeyValuePair<string, int>> pairs = new List<KeyValuePair<string, int>>();
                // Names are unique after the merge above, so SortedList.Add meets no duplicate
                // key. The map serves only to look up the category for each sorted pair.
                SortedList<string, string> ThreatCategoryMap = new SortedList<string, string>();
                foreach (ThreatInfo newThreatinfo in threatinfoList)
                {
                    pairs.Add(new KeyValuePair<string, int>(newThreatinfo.m_ThreatName, newThreatinfo.m_NumOccurrence));
                    // Store record for category sorting
                    ThreatCategoryMap.Add(newThreatinfo.m_ThreatName, newThreatinfo.m_ThreatCatagory);
                    // Example: events A, B, A give the pairs A:2 and B:1 and a total of 3.
                    totalEventOccurrence += newThreatinfo.m_NumOccurrence;
                }

                pairs.Sort(delegate(KeyValuePair<string, int> first, KeyValuePair<string, int> second)
                {
                    return second.Value.CompareTo(first.Value);
                });

                foreach (KeyValuePair<string, int> pair in pairs)
                {
                    item.listReportItem.Add(String.Format("<item><ThreatName>{0}</ThreatName><Category>{1}</Category><Occurrences>{2}</Occurrences></item>", pair.Key, ThreatCategoryMap[pair.Key], pair.Value));
                }
                // The header is completed after the loop because the total is known only then. It
                // opens <items>, which the footer closes.
                item.ReportItemHeader += String.Format("<TotalOcc>{0}</TotalOcc><items>", totalEventOccurrence);

                item.ReportItemFooter = "</items></threatItem>";
                wksReport.ListReportDataItem.Add(item);
            }

            // Unlike the other all-workstation handlers, this one sets header and footer even when
            // there are no workstations.
            wksReport.WksReportHeader = String.Format("<TSSINFO><threatItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><colHeader3>{2}</colHeader3><colFooterTotal>{3}</colFooterTotal></WksReportHeaderInfo>",
                                                                                            AntiVirusResourceMgr.GetString("tag_Report_ThreatName"),
                                                                                            AntiVirusResourceMgr.GetString("tag_TSSReport_Category"),  
                                                                                            AntiVirusResourceMgr.GetString("tag_Report_Occurrence"),
                                                                                            AntiVirusResourceMgr.GetString("tag_Report_TotalOccurrence"));
            wksReport.WksReportFooter = "</threatItems></TSSINFO>";
        }

        /// <summary>
        /// Lists event 7009 system messages for the requesting workstation, with date, subsystem
        /// and description.
        /// </summary>
        private void HandleSystemMessagesReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);
                        
            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            // Get product events
            List<ProductEventId> productEventIdList = new List<ProductEventId>();           
            productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7009));
            // The query covers only the requesting workstation, so DataMap is indexed by that id
            // below.
            LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);
            // This should be ok since we only get events for 1 workstation.
            List<ProductEvent> actualProductEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            // One ReportData holds every row for the workstation, framed by its machine and domain
            // names.
            ReportData item = new ReportData();

            item.ReportItemHeader = String.Format("<WksReportItem><domainTitle>{0}</domainTitle><wksName>{1}</wksName><domain>{2}</domain><items>",
                AntiVirusResourceMgr.GetString("tag_lblDomain"),
                GetWksMachineName(wksStatus),
                GetWksDomainName(wksStatus));

            item.ReportItemFooter = "</items></WksReportItem>";

            // The same lookup as actualProductEvents: this copy is null-checked while the other
            // one is iterated.
            List<ProductEvent> wksEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            SystemEventInfo systemEventInfo = null;
            if (wksEvents != null)
            {
                foreach (ProductEvent wksEvent in actualProductEvents)
                {
                    // Events are filtered against the window here as well as by the window passed
                    // to GetLogHistory.
                    if (wksEvent.LogTime >= wksReport.timeWindowStart && wksEvent.LogTime <= wksReport.timeWindowEnd)
                    {
                        if (wksEvent.XmlData != null)
                        {
                            systemEventInfo = GetSystemEventInfo(wksEvent.XmlData);

                            item.listReportItem.Add(String.Format("<item><EventDate>{0}</EventDate><Subsystem>{1}</Subsystem><Description>{2}</Description></item>",
                                                    systemEventInfo.m_EventDate,
                                                    systemEventInfo.m_SubSystem,
                                                    systemEventInfo.m_Description));
                        }
                    }
                }
                // Item, header and footer are added only when the event list is non-null; a null
                // list leaves the report empty.
                wksReport.ListReportDataItem.Add(item);

                wksReport.WksReportHeader = String.Format("<WksReportSysMsgInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><colHeader3>{2}</colHeader3><wksNameTitle>{3}</wksNameTitle></WksReportHeaderInfo>",
                                                           AntiVirusResourceMgr.GetString("tag_Report_EventDate"),
                                                           AntiVirusResourceMgr.GetString("tag_Report_Subsystem"),
                                                           AntiVirusResourceMgr.GetString("tag_Report_Description"),
                                                           AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"));
                wksReport.WksReportFooter = "</WksReportItems></WksReportSysMsgInfo>";
            }
        }

        /// <summary>
        /// Shows the workstation's last-scan date in the header and eight rows of scan statistics
        /// taken from the last event 7008 entry returned.
        /// </summary>
        private void HandleLastScanReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);

            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            // Get product events
            List<ProductEventId> productEventIdList = new List<ProductEventId>();
            productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7008));
            LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);

            ReportData item = new ReportData();

            // LastScan, and DefinitionsVersion further down, come from status items, not from the
            // event.
            string lastScan = GetSpecifiedItemValue(wksStatus, "LastScan");
            item.ReportItemHeader = String.Format("<WksReportItem><domainTitle>{0}</domainTitle><wksName>{1}</wksName><domain>{2}</domain><LastScanValue>{3}</LastScanValue><items>",
                AntiVirusResourceMgr.GetString("tag_lblDomain"),
                GetWksMachineName(wksStatus),
                GetWksDomainName(wksStatus),
                (lastScan.Contains("1970") || String.IsNullOrEmpty(lastScan)) ? "N/A" : lastScan);

            item.ReportItemFooter = "</items></WksReportItem>";

            List<ProductEvent> wksEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            LastScanInfo lastScanInfo = null;
            
            // Retrieve the last scan info event
            if (wksEvents != null && wksEvents.Count>0)
            {
                // The entry at the end of the returned list is used; no dates are compared.
                ProductEvent productEvent = wksEvents[wksEvents.Count-1];
                if (productEvent.XmlData != null)
                {
                    // A non-numeric counter in this event makes GetLastScanInfo throw.
                    lastScanInfo = GetLastScanInfo(productEvent.XmlData);
                    string defVersion = GetSpecifiedItemValue(wksStatus, "DefinitionsVersion");

                    // Rows follow a fixed order: engine version, definitions version, total,
                    // registry, files, processes, deleted, quarantined. Versions use the string
                    // overload and counters the int overload.
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_ScanEngineVersion"), 
                                                                lastScanInfo.m_ScanEngineVersion));
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_DefVersion"),
                                                                (defVersion.Contains("1970") || String.IsNullOrEmpty(defVersion)) ? "N/A" : defVersion));
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_TotalFound"),
                                                                lastScanInfo.m_ThreatCount));
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_Registry"),
                                                                lastScanInfo.m_RegistryRisks));
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_Files"),
                                                                lastScanInfo.m_FileRisks));
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_Processes"),
                                                                lastScanInfo.m_ProcessRisks));
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_Deleted"),
                                                                lastScanInfo.m_DeletedThreatCount));
                    item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_Quarantined"),
                                                                lastScanInfo.m_QrnthratCount));
                }
            }

            // The item is added even when there are no events, giving a header with no rows.
            wksReport.ListReportDataItem.Add(item);

            wksReport.WksReportHeader = string.Format("<WksLastScanReportInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><wksNameTitle>{2}</wksNameTitle><LastScanTitle>{3}</LastScanTitle></WksReportHeaderInfo>",
                                                        AntiVirusResourceMgr.GetString("tag_Report_Item"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_Detail"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_LastScanTitle"));
            wksReport.WksReportFooter = "</WksReportItems></WksLastScanReportInfo>";
        }

        /// <summary>
        /// Describes the requesting workstation from status items only, with six rows: last update,
        /// last scan, last threat detected, engine version, definitions version and client version.
        /// </summary>
        private void HandleWksDetailsReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
		{
			WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);

			ReportData item = new ReportData();
			item.ReportItemHeader = string.Format("<WksReportItem><domainTitle>{0}</domainTitle><wksName>{1}</wksName><domain>{2}</domain><items>",
												  AntiVirusResourceMgr.GetString("tag_lblDomain"), GetWksMachineName(wksStatus),
												  GetWksDomainName(wksStatus));
            item.ReportItemFooter = "</items></WksReportItem>";
            
            string LastUpdate = "";
            string LastScan = "";
            string LastThreatDetected = "";
            string DefinitionsVersion = "";
            string ScanEngineVersion = "";
            string AVClientVersion = "";
            int iLastEvent = 0;
            
            // TryParse leaves iLastEvent at 0 when the item is empty or non-numeric, and 0 passes
            // the check below.
            Int32.TryParse(GetSpecifiedItemValue(wksStatus, "LastEvent"), out iLastEvent);
            // When the last event is 7013, 7019 or 7020, all six values stay empty and each row
            // shows N/A. The same three codes decide whether GetFirewallDailyNetworkActivityInfo
            // adds its entry for today.
            if(iLastEvent!=7013 &&
                iLastEvent!=7019 &&
                iLastEvent!=7020 
                )
            {
                LastUpdate      = GetSpecifiedItemValue(wksStatus, "LastUpdate");
                LastScan        = GetSpecifiedItemValue(wksStatus, "LastScan");
                LastThreatDetected = GetSpecifiedItemValue(wksStatus, "LastThreatDetected");
                DefinitionsVersion = GetSpecifiedItemValue(wksStatus, "DefinitionsVersion");
                ScanEngineVersion = GetSpecifiedItemValue(wksStatus, "ScanEngineVersion");
                AVClientVersion = GetSpecifiedItemValue(wksStatus, "Version");
            }

            // The three date rows also turn values containing 1970 into N/A; the three version
            // rows test only for empty.
            item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_DateOf_LastUpdate"), 
                (LastUpdate.Contains("1970") || String.IsNullOrEmpty(LastUpdate)) ? "N/A" : LastUpdate));
            item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_DateOf_LastScanned"),
                (LastScan.Contains("1970") || String.IsNullOrEmpty(LastScan)) ? "N/A" : LastScan));
            item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_DateOf_LastTDetected"),
                (LastThreatDetected.Contains("1970") || String.IsNullOrEmpty(LastThreatDetected)) ? "N/A" : LastThreatDetected));
            item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_ScanEngineVersion"), 
                String.IsNullOrEmpty(ScanEngineVersion) ? "N/A" : ScanEngineVersion));
            item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_DefVersion"), 
                String.IsNullOrEmpty(DefinitionsVersion) ? "N/A" : DefinitionsVersion));
            item.listReportItem.Add(GetReportItemXml(AntiVirusResourceMgr.GetString("tag_Report_AV_Version"), 
                String.IsNullOrEmpty(AVClientVersion) ? "N/A" : AVClientVersion));

            wksReport.ListReportDataItem.Add(item);

            wksReport.WksReportHeader = string.Format("<WksDetailReportInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><wksNameTitle>{2}</wksNameTitle></WksReportHeaderInfo>",
                                                        AntiVirusResourceMgr.GetString("tag_Report_Item"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_Detail"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"));
            wksReport.WksReportFooter = "</WksReportItems></WksDetailReportInfo>";
        }

        /// <summary>
        /// Produces one ReportDataInfo for each event 7006 entry with XmlData for the requesting
        /// workstation, adding them to wksReports from the last list entry to the first. wksReport
        /// itself is read only for its window. Example: events E1, E2, E3 yield reports for E3, E2
        /// and E1, in that order.
        /// </summary>
        private void HandleScanHistoryReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport, List<ReportDataInfo> wksReports)
        {
            
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);
            
            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            // Get product events
            List<ProductEventId> productEventIdList = new List<ProductEventId>();
            productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7006));
            LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);
            // This should be ok since we only get events for 1 workstation
            List<ProductEvent> wksEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            if (wksEvents != null && wksEvents.Count > 0)
            {
                // The reverse loop puts the entry at the end of the returned list first in the
                // output.
                for(int i=wksEvents.Count-1; i>=0; i--)
                {
                    ProductEvent wksEvent = wksEvents[i];
                    if (wksEvent.XmlData != null)
                    {
                        // Each report copies the workstation guid and the requested window so it
                        // stands alone in the result list.
                        ReportDataInfo wksReportInfo = new ReportDataInfo();
                        wksReportInfo.WksGuid = threadProcInfo.WorkstationId.ToString();
                        wksReportInfo.timeWindowStart = wksReport.timeWindowStart;
                        wksReportInfo.timeWindowEnd = wksReport.timeWindowEnd;
                        ReportData item = new ReportData();
                        // GetScanHistoryInfo fills the item's rows, header and footer from the
                        // event XML and the workstation status.
                        GetScanHistoryInfo(wksStatus, threadProcInfo, ref item, wksEvent.XmlData);
                        wksReportInfo.ListReportDataItem.Add(item);
                        // The header text is the same for every event but is built again for each
                        // report.
                        wksReportInfo.WksReportHeader = string.Format("<WksScanHistoryReportInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><scanEngVerHeader>{2}</scanEngVerHeader><defVerHeader>{3}</defVerHeader><lastDateHeader>{4}</lastDateHeader><wksNameTitle>{5}</wksNameTitle></WksReportHeaderInfo>",
                                                                AntiVirusResourceMgr.GetString("tag_Report_TraceType"),
                                                                AntiVirusResourceMgr.GetString("tag_Report_Data"),
                                                                AntiVirusResourceMgr.GetString("tag_Report_ScanEngineVersionTitle"),
                                                                AntiVirusResourceMgr.GetString("tag_Report_DefVersionTitle"),
                                                                AntiVirusResourceMgr.GetString("tag_Report_ScanHistoryTitle"),
                                                                AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"),
                                                                AntiVirusResourceMgr.GetString("tag_lblDomain"));
                        wksReportInfo.WksReportFooter = "</WksReportItems></WksScanHistoryReportInfo>";
                        // Appended to the caller's list; ProcessActionThreadProc then returns this
                        // list in place of the shared report.
                        wksReports.Add(wksReportInfo);
                    }
                }
            }
        }
        
        /// <summary>
        /// Lists quarantine events 7002 for the requesting workstation, with one row per file path
        /// in each event and the age of the event in days.
        /// </summary>
        private void HandleQuarantineReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);

            // Event dates are parsed with en-US rules, so DT has to be in a format that culture
            // accepts; the date text is output unchanged.
            IFormatProvider formatProvider = new CultureInfo("en-US",true);

            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            // Get product events
            List<ProductEventId> productEventIdList = new List<ProductEventId>();
            productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7002));                        
            LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);
            List<ProductEvent> actualProductEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            
            ReportData item = new ReportData();

            item.ReportItemHeader = String.Format("<WksReportItem><domainTitle>{0}</domainTitle><wksName>{1}</wksName><domain>{2}</domain><items>",
                AntiVirusResourceMgr.GetString("tag_lblDomain"),
                GetWksMachineName(wksStatus),
                GetWksDomainName(wksStatus));

            item.ReportItemFooter = "</items></WksReportItem>";

            List<ProductEvent> wksEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            ReportDetailInfo reportdetailInfo = null;
            if (wksEvents != null)
            {
                foreach (ProductEvent wksEvent in actualProductEvents)
                {
                    if (wksEvent.LogTime >= wksReport.timeWindowStart && wksEvent.LogTime <= wksReport.timeWindowEnd)
                    {
                        if (wksEvent.XmlData != null)
                        {
                            reportdetailInfo = GetQuarantineInfo(wksEvent.XmlData);

                            // An event can hold several paths joined by '*'. Each becomes its own
                            // row with the same risk name, category, date and source. Example:
                            // C:\a\x.exe*D:\y.dll gives two rows, x.exe under C:\a\ and y.dll
                            // under D:\.
                            foreach (string strApplicationPath in reportdetailInfo.m_ApplicationPath.Split('*'))
                            {
                                // String.Split returns at least one element, so the last segment
                                // is the file name, or the whole string when it holds no
                                // backslash.
                                string[] splitPath = strApplicationPath.Split('\\');
                                string fileName = null;
                                if (splitPath.Length > 0)
                                    fileName = splitPath[splitPath.Length - 1];
                                // Removing the file name's length from the end leaves the folder
                                // with its trailing backslash; for a path with no backslash the
                                // result is an empty string.
                                string strOriginalLocation = strApplicationPath.Remove(strApplicationPath.Length - fileName.Length);

                                // Parsed again for each path even though the date is the same
                                // across the event; a date that en-US rules reject throws
                                // FormatException.
                                DateTime eventDate = DateTime.Parse(reportdetailInfo.m_EventDate, formatProvider);
                                DateTime now = DateTime.Now;
                                // Age.Days counts whole days and drops the remainder, so an event
                                // 36 hours old shows 1; a date later than now gives zero or a
                                // negative number.
                                TimeSpan Age = now.Subtract(eventDate);

                                item.listReportItem.Add(String.Format("<item><RiskName>{0}</RiskName><RiskCategory>{1}</RiskCategory><Filename>{2}</Filename><OriginalLocation>{3}</OriginalLocation><DateAdded>{4}</DateAdded><Agedays>{5}</Agedays><QuarantinedBy>{6}</QuarantinedBy></item>",
                                                        reportdetailInfo.m_RiskName,
                                                        reportdetailInfo.m_RiskCategory,
                                                        fileName,
                                                        strOriginalLocation,
                                                        reportdetailInfo.m_EventDate,
                                                        Age.Days,
                                                        reportdetailInfo.m_QuantineBy));
                            }

                        }
                    }
                }
            }
            // The item is added even when no event matched, so the report then has a header and no
            // rows.
            wksReport.ListReportDataItem.Add(item);

            wksReport.WksReportHeader = string.Format("<WksQRReportInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><colHeader3>{2}</colHeader3><colHeader4>{3}</colHeader4><colHeader5>{4}</colHeader5><colHeader6>{5}</colHeader6><colHeader7>{6}</colHeader7><wksNameTitle>{7}</wksNameTitle></WksReportHeaderInfo>",
                                                   AntiVirusResourceMgr.GetString("tag_Report_RiskName"),
                                                   AntiVirusResourceMgr.GetString("tag_Report_RiskCategory"),
                                                   AntiVirusResourceMgr.GetString("tag_Report_Filename"),
                                                   AntiVirusResourceMgr.GetString("tag_Report_OriginalLocation"),
                                                   AntiVirusResourceMgr.GetString("tag_Report_DateAdded"),
                                                   AntiVirusResourceMgr.GetString("tag_Report_Age"),
                                                   AntiVirusResourceMgr.GetString("tag_Report_QuarantinedBy"),
                                                   AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"));
            wksReport.WksReportFooter = "</WksReportItems></WksQRReportInfo>";

        }

        /// <summary>
        /// Lists event 7011 active protection entries for the requesting workstation: date, event
        /// type label, monitor type label and application path.
        /// </summary>
        private void HandleThreatsHistoryReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);
            
            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            // Get product events
            List<ProductEventId> productEventIdList = new List<ProductEventId>();
            productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7011));
            LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);
            // This should be ok since we only get events for 1 workstation.
            List<ProductEvent> actualProductEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            ReportData item = new ReportData();

            item.ReportItemHeader = String.Format("<WksReportItem><domainTitle>{0}</domainTitle><wksName>{1}</wksName><domain>{2}</domain><items>",
                AntiVirusResourceMgr.GetString("tag_lblDomain"),
                GetWksMachineName(wksStatus),
                GetWksDomainName(wksStatus));

            item.ReportItemFooter = "</items></WksReportItem>";

            List<ProductEvent> wksEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            ReportDetailInfo reportdetailInfo = null;
            if (wksEvents != null)
            {
                foreach (ProductEvent wksEvent in actualProductEvents)
                {
                    // The window is checked again for each event, as in the other
                    // single-workstation list reports.
                    if (wksEvent.LogTime >= wksReport.timeWindowStart && wksEvent.LogTime <= wksReport.timeWindowEnd)
                    {
                        if (wksEvent.XmlData != null)
                        {
                            reportdetailInfo = GetActiveProtectionInfo(wksEvent.XmlData);

                            item.listReportItem.Add(String.Format("<item><EventDate>{0}</EventDate><EventType>{1}</EventType><MonitorType>{2}</MonitorType><Application>{3}</Application></item>",
                                                    reportdetailInfo.m_EventDate,
                                                    reportdetailInfo.m_EventType,
                                                    reportdetailInfo.m_MonitorType,
                                                    reportdetailInfo.m_ApplicationPath));
                        }
                    }
                }
            }
            // As in the other single-workstation lists, the item goes in even when it has no rows.
            wksReport.ListReportDataItem.Add(item);

            wksReport.WksReportHeader = string.Format("<WksActiveProReportInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><colHeader3>{2}</colHeader3><colHeader4>{3}</colHeader4><wksNameTitle>{4}</wksNameTitle></WksReportHeaderInfo>",
                                                        AntiVirusResourceMgr.GetString("tag_Report_EventDate"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_EventType"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_MonitorType"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_Application"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"));
            wksReport.WksReportFooter = "</WksReportItems></WksActiveProReportInfo>";
        }

        /// <summary>
        /// Lists event 7012 email protection entries for the requesting workstation, with date,
        /// attachment name, action label, risk name and category.
        /// </summary>
        private void HandleEmailAVHistoryReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);
            
            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            // Get product events
            List<ProductEventId> productEventIdList = new List<ProductEventId>();
            productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7012));
            LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);
            // This should be ok since we only get events for 1 workstation.
            List<ProductEvent> actualProductEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            ReportData item = new ReportData();

            item.ReportItemHeader = String.Format("<WksReportItem><domainTitle>{0}</domainTitle><wksName>{1}</wksName><domain>{2}</domain><items>",
                AntiVirusResourceMgr.GetString("tag_lblDomain"),
                GetWksMachineName(wksStatus),
                GetWksDomainName(wksStatus));

            item.ReportItemFooter = "</items></WksReportItem>";

            List<ProductEvent> wksEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            ReportDetailInfo reportdetailInfo = null;
            if (wksEvents != null)
            {
                foreach (ProductEvent wksEvent in actualProductEvents)
                {
                    // Events outside the requested window, or without XmlData, add no row.
                    if (wksEvent.LogTime >= wksReport.timeWindowStart && wksEvent.LogTime <= wksReport.timeWindowEnd)
                    {
                        if (wksEvent.XmlData != null)
                        {
                            reportdetailInfo = GetEmailProtectionInfo(wksEvent.XmlData);

                            item.listReportItem.Add(String.Format("<item><EventDate>{0}</EventDate><AttachmentName>{1}</AttachmentName><ActionTaken>{2}</ActionTaken><RiskName>{3}</RiskName><RiskCategory>{4}</RiskCategory></item>",
                                                    reportdetailInfo.m_EventDate,
                                                    reportdetailInfo.m_AttachmentName,
                                                    reportdetailInfo.m_ActionTaken,
                                                    reportdetailInfo.m_RiskName,
                                                    reportdetailInfo.m_RiskCategory));
                        }
                    }
                }
            }
            // The item is added even when no event matched.
            wksReport.ListReportDataItem.Add(item);

            wksReport.WksReportHeader = string.Format("<WksEmailProReportInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><colHeader3>{2}</colHeader3><colHeader4>{3}</colHeader4><colHeader5>{4}</colHeader5><wksNameTitle>{5}</wksNameTitle></WksReportHeaderInfo>",
                                                        AntiVirusResourceMgr.GetString("tag_Report_EventDate"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_AttachmentName"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_ActionTaken"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_RiskName"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_RiskCategory"),
                                                        AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"));
            wksReport.WksReportFooter = "</WksReportItems></WksEmailProReportInfo>";
        }

        /// <summary>
        /// Builds the daily firewall traffic table for the requesting workstation from event 7017
        /// entries, and only when the workstation has a non-empty policy name. Otherwise, or when
        /// no rows come back, the report is left without items or header.
        /// </summary>
        private void HandleFirewallDailyNetworkActivityReport(ActionThreadProcInfo threadProcInfo, ref ReportDataInfo wksReport)
        {
            WorkstationStatus wksStatus = GetWorkstationStatus(threadProcInfo);
            
            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            // Get product events
            List<ProductEventId> productEventIdList = new List<ProductEventId>();
            productEventIdList.Add(new ProductEventId(AntiVirusConstants.ProductId, 7017));
            LogHistoryResult productEvents = threadProcInfo.DataStoreAccessHelper.GetLogHistory(wksList, productEventIdList, wksReport.timeWindowStart, wksReport.timeWindowEnd);
            // This should be ok since we only get events for 1 workstation
            List<ProductEvent> wksEvents = productEvents.DataMap[threadProcInfo.WorkstationId];
            
            ReportData item = new ReportData();

            item.ReportItemHeader = String.Format("<WksReportItem><domainTitle>{0}</domainTitle><wksName>{1}</wksName><domain>{2}</domain><items>",
                AntiVirusResourceMgr.GetString("tag_lblDomain"),
                GetWksMachineName(wksStatus),
                GetWksDomainName(wksStatus));

            item.ReportItemFooter = "</items></WksReportItem>";

            List<FirewallDailyNetworkActivityInfo> netActivityInfo = null;
            
            if (wksEvents != null)
            {
                // Policy name and last event come from WorkstationStatusItemHelper, not from the
                // status fetched above, which supplies only the machine and domain names.
                WorkstationStatusItemHelper helper = new WorkstationStatusItemHelper(threadProcInfo.DataStoreAccessHelper);
                string policyName = helper.GetWorksationPolicyName(threadProcInfo.WorkstationId);
                if (!String.IsNullOrEmpty(policyName))
                {
                    // Passed on to GetFirewallDailyNetworkActivityInfo, where it decides whether
                    // an empty event list still yields a row for today.
                    int iLastEvent = helper.GetWorksationLastEvent(threadProcInfo.WorkstationId);
                
                    netActivityInfo = GetFirewallDailyNetworkActivityInfo(wksEvents, policyName, iLastEvent);
                    // Returns before adding the item or setting the header, so the shared report
                    // goes back with no rows.
                    if(netActivityInfo.Count==0)
                        return;
                    foreach (FirewallDailyNetworkActivityInfo netActitiyItem in netActivityInfo)
                    {
                        // One row per daily entry; the counters are written as summed byte totals
                        // without conversion.
                        item.listReportItem.Add(String.Format("<item><Date>{0}</Date><Policy>{1}</Policy><ICMPIn>{2}</ICMPIn><ICMPOut>{3}</ICMPOut><UDPIn>{4}</UDPIn><UDPOut>{5}</UDPOut><TCPIn>{6}</TCPIn><TCPOut>{7}</TCPOut><OtherIn>{8}</OtherIn><OtherOut>{9}</OtherOut></item>",
                            netActitiyItem.m_EventDate,
                            netActitiyItem.m_Policy,
                            netActitiyItem.m_ICMPIn,
                            netActitiyItem.m_ICMPOut,
                            netActitiyItem.m_UDPIn,
                            netActitiyItem.m_UDPOut,
                            netActitiyItem.m_TCPIn,
                            netActitiyItem.m_TCPOut,
                            netActitiyItem.m_OtherIn,
                            netActitiyItem.m_OtherOut));
                    }
                    wksReport.ListReportDataItem.Add(item);

                    wksReport.WksReportHeader = string.Format("<WksFirewallReportInfo><WksReportItems><WksReportHeaderInfo><colHeader1>{0}</colHeader1><colHeader2>{1}</colHeader2><colHeader3>{2}</colHeader3><colHeader4>{3}</colHeader4><colHeader5>{4}</colHeader5><colHeader6>{5}</colHeader6><colHeader7>{6}</colHeader7><colHeader8>{7}</colHeader8><colHeader9>{8}</colHeader9><colHeader10>{9}</colHeader10><wksNameTitle>{10}</wksNameTitle></WksReportHeaderInfo>",
                                    AntiVirusResourceMgr.GetString("tag_Report_Date"),
                                    AntiVirusResourceMgr.GetString("tag_Report_Policy"),
                                    AntiVirusResourceMgr.GetString("tag_Report_ICMPIn"),
                                    AntiVirusResourceMgr.GetString("tag_Report_ICMPOut"),
                                    AntiVirusResourceMgr.GetString("tag_Report_UDPIn"),
                                    AntiVirusResourceMgr.GetString("tag_Report_UDPOut"),
                                    AntiVirusResourceMgr.GetString("tag_Report_TCPIn"),
                                    AntiVirusResourceMgr.GetString("tag_Report_TCPOut"),
                                    AntiVirusResourceMgr.GetString("tag_Report_OtherIn"),
                                    AntiVirusResourceMgr.GetString("tag_Report_OtherOut"),
                                    AntiVirusResourceMgr.GetString("tag_Report_WorkstationName"));
                    wksReport.WksReportFooter = "</WksReportItems></WksFirewallReportInfo>";
                }
            }
        }

        /// <summary>
        /// Converts bytes to whole mebibytes by integer division, dropping the remainder. Example:
        /// 3,145,727 gives 2 and 3,145,728 gives 3.
        /// </summary>
        private UInt64 GetMBValue(UInt64 value)
        {
            return value / (1024 * 1024);
        }

        /// <summary>
        /// Gets a work station status.
        /// </summary>
        private WorkstationStatus GetWorkstationStatus(ActionThreadProcInfo threadProcInfo)
        {
            // Requests status for the thread's workstation alone and returns null when the result
            // object is null.
            WorkstationStatus wksStatus = null;
            List<WorkstationId> wksList = new List<WorkstationId>();
            wksList.Add(threadProcInfo.WorkstationId);
            StatusDataResult wksStatusesResult = threadProcInfo.DataStoreAccessHelper.GetStatusData(wksList);
            if(wksStatusesResult!=null)
            {
                // Data is indexed directly, while HandleTopInfectedMachinesReport checks
                // ContainsKey first.
                wksStatus = wksStatusesResult.Data[threadProcInfo.WorkstationId];                
            }            
            return wksStatus;
        }
    }
}
