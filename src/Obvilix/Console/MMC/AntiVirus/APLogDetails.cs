/*
 * Holds the details of one active-protection event and renders them as an indented XML document
 * rooted at APEvent. The constructor creates the nested ParentProcess and FinalDispositionInfo
 * objects. ToXMLString reads their properties without null checks, so a null assigned there throws
 * inside the writer block and cuts the document short. Scalar properties become attributes of
 * APEvent, with enums written as integers. ParentProcess and FinalDispositionInfo feed child
 * elements, while FileMonitor, SSD and several disposition attributes come from constant text.
 */
using System;
using System.Text;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class APLogDetails
    {
        public Boolean DefaultConfig { get; set; }
        public ActiveProtection_EventTypeEnum EventType { get; set; }
        public int TimeOut { get; set; }
        public int MonitorId { get; set; }
        public String MsgId { get; set; }
        public APMonitorTypeEnum MonitorType { get; set; }
        public bool RecommendScan { get; set; }
        public String SDKVersion { get; set; }
        public String ThreatDefVersion { get; set; }
        public String APEventID { get; set; }
        public Boolean IsAllowOk { get; set; }
        public Boolean IsAllowAlwaysOk { get; set; }
        public Boolean IsBlockOk { get; set; }
        public Boolean IsBlockAlwaysOk { get; set; }
        public Boolean IsQuarantineOk { get; set; }
        public ActiveProtection_EventActorEnum EventActorEnum { get; set; }
        public DateTime Date { get; set; }
        public String ApplicationPath { get; set; }
        public ParentProcess ParentProcess { get; set; }
        public FinalDispositionInfo FinalDispositionInfo { get; set; }
        public String FilePath { get; set; }

        /// <summary>
        /// Starts the three enums at their Default members and creates the nested objects that
        /// ToXMLString dereferences.
        /// </summary>
        public APLogDetails() 
        {
            ParentProcess = new ParentProcess();
            FinalDispositionInfo = new FinalDispositionInfo();
            FilePath = " ";

            EventType = ActiveProtection_EventTypeEnum.Default;
            MonitorType = APMonitorTypeEnum.Default;
            EventActorEnum = ActiveProtection_EventActorEnum.Default;
        }

        /// <summary>
        /// Builds the document in a StringBuilder and returns its text. The writer is flushed and
        /// closed in finally before the builder is read, because XmlWriter buffers its output. An
        /// exception thrown while writing is caught and discarded, so the caller gets whatever text
        /// reached the builder rather than an error.
        /// </summary>
        public string ToXMLString()
        {
            XmlWriter w = null;
            StringBuilder stringBuilder = null;

            try
            {
                stringBuilder = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.Unicode;
                settings.Indent = true;
                settings.IndentChars = "\t";

                w = XmlWriter.Create(stringBuilder, settings);
                // Passing true makes the XML declaration carry standalone="yes".
                w.WriteStartDocument(true);

                w.WriteStartElement("APEvent");
                w.WriteAttributeString("SchemaVersion", "Default");
                w.WriteAttributeString("DefaultConfig", DefaultConfig.ToString());
                // Convert.ToInt32 on an enum yields its underlying number, so this attribute holds
                // digits, not the member name. MonitorTypeEnum and EventActorEnum are written the
                // same way.
                w.WriteAttributeString("EventTypeEnum", Convert.ToInt32(EventType).ToString());
                w.WriteAttributeString("TimeoutInSeconds", TimeOut.ToString());
                w.WriteAttributeString("MonitorID",MonitorId.ToString());
                // A string property left null is written as an empty attribute, not omitted.
                w.WriteAttributeString("MsgID",MsgId);
                w.WriteAttributeString("MonitorTypeEnum", Convert.ToInt32(MonitorType).ToString());
                // RecommendScan is lowercased to true or false. DefaultConfig and the Is...Ok
                // flags keep the capitalised True or False from Boolean.ToString().
                w.WriteAttributeString("RecommendScan", RecommendScan.ToString().ToLower());
                w.WriteAttributeString("SDKVersion", SDKVersion);
                w.WriteAttributeString("ThreatDefVersion", ThreatDefVersion);
                w.WriteAttributeString("APEventID",APEventID);
                w.WriteAttributeString("IsAllowOk",IsAllowOk.ToString());
                w.WriteAttributeString("IsAllowAlwaysOk",IsAllowAlwaysOk.ToString());
                w.WriteAttributeString("IsBlockOk",IsBlockOk.ToString());
                w.WriteAttributeString("IsBlockAlwaysOk",IsBlockAlwaysOk.ToString());
                w.WriteAttributeString("IsQuarantineOk",IsQuarantineOk.ToString());
                w.WriteAttributeString("EventActorEnum", Convert.ToInt32(EventActorEnum).ToString());
                // DateTime.ToString() with no format uses the current culture, so the same Date
                // gives different text on machines with different regional settings.
                w.WriteAttributeString("EventDateTime", Date.ToString());

                // Each child element is closed before the next one opens, which keeps
                // ParentProcess, FileMonitor and FinalDispositionInfo as siblings inside APEvent.
                w.WriteStartElement("ParentProcess");
                w.WriteAttributeString("FilePath", ParentProcess.FilePath);
                w.WriteAttributeString("PID", ParentProcess.PID.ToString());
                w.WriteAttributeString("FileSize", ParentProcess.FileSize.ToString());
                w.WriteAttributeString("MD5", ParentProcess.MD5);
                w.WriteAttributeString("CRC8", ParentProcess.CRC8);
                w.WriteAttributeString("KnownAsEnum", Convert.ToInt32(ParentProcess.KnownAsEnum).ToString());
                w.WriteAttributeString("ThreatID", ParentProcess.ThreatID.ToString());
                w.WriteAttributeString("AddedToUserKnown", ParentProcess.AddedToUserKnown.ToString().ToLower());
                w.WriteAttributeString("Company", ParentProcess.Company);
                w.WriteAttributeString("FileVersion", ParentProcess.FileVersion);
                w.WriteAttributeString("ProductName", ParentProcess.ProductName);
                w.WriteAttributeString("ProductVersion", ParentProcess.ProductVersion);
                w.WriteAttributeString("Description", ParentProcess.Description);
                w.WriteAttributeString("Copyright", ParentProcess.Copyright);
                w.WriteEndElement();

                // Every FileMonitor attribute is the literal Default; no property of this object
                // feeds this element.
                w.WriteStartElement("FileMonitor");
                w.WriteAttributeString("FilePath", "Default");
                w.WriteAttributeString("MD5", "Default");
                w.WriteAttributeString("CRC8", "Default");
                w.WriteAttributeString("KnownAsEnum", "Default");
                w.WriteAttributeString("ThreatID", "Default");
                w.WriteAttributeString("Company", "Default");
                w.WriteAttributeString("FileVersion", "Default");
                w.WriteAttributeString("ProductName", "Default");
                w.WriteAttributeString("ProductVersion", "Default");
                w.WriteAttributeString("Description", "Default");
                w.WriteAttributeString("Copyright", "Default");
                w.WriteEndElement();

                w.WriteStartElement("FinalDispositionInfo");
                w.WriteAttributeString("DispositionEnum", Convert.ToInt32(FinalDispositionInfo.DispositionEnum).ToString());
                w.WriteAttributeString("AuthorityEnum", Convert.ToInt32(FinalDispositionInfo.AuthorityEnum).ToString());
                // Only DispositionEnum, AuthorityEnum and UserName come from FinalDispositionInfo;
                // the other three attributes are constant.
                w.WriteAttributeString("QuarantineStatusCode", "Default");
                w.WriteAttributeString("QID", "Default");
                w.WriteAttributeString("UserName", FinalDispositionInfo.UserName);
                w.WriteAttributeString("ErrorEnum", "Default");
                w.WriteEndElement();

                // SSD is a text element rather than an attribute, and its content is the same
                // constant on every call.
                w.WriteElementString("SSD", "JAv8Cbj5IWSW0CNufiW7MFUa+i8=");

                w.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                // w is still null if XmlWriter.Create threw, so this guard keeps finally from
                // raising a second exception.
                if (w != null)
                {
                    w.Flush();
                    w.Close();
                }
            }
            return stringBuilder.ToString();
        }

    }
}
