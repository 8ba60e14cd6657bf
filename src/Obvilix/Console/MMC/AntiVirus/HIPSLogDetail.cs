/*
 * Captures one HIPS access event, with the requesting process and the target object, and renders
 * it as a standalone HIPSEvent XML document string. ToXMLString writes the event's own fields as
 * root attributes. It then writes a Requestor element and a Target element from the Requester and
 * Target objects, followed by an SSD element with constant content. The constructor creates both
 * objects and sets the enum properties to defaults, so serialization can read Requester and Target
 * without null checks.
 */
using System;
using System.Text;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable()]
    public class HIPSLogDetail
    {
        public DateTime Date { get; set; }

        public ObjectTypeEnum TargetType { get; set; }

        public int BlockedAccessMask { get; set; }

        public RuleAction EventResultEnum { get; set; }

        public Requester Requester { get; set; }

        public Target Target { get; set; }

        public HIPSLogDetail()
        {
            Requester = new Requester();
            Target = new Target();
            TargetType = ObjectTypeEnum.Unspecified;
            EventResultEnum = RuleAction.Default;
        }

        public string ToXMLString()
        {
            XmlWriter writer = null;
            StringBuilder stBuilder = null;
            try
            {
                stBuilder = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.Unicode;
                settings.Indent = true;
                settings.IndentChars = "\t";

                writer = XmlWriter.Create(stBuilder, settings);
                writer.WriteStartDocument(true);
                writer.WriteStartElement("HIPSEvent");
                // SchemaVersion is fixed at "4.0.0" for every event. EventDateTime uses
                // DateTime.ToString, so its format follows the current culture, and an unset Date
                // writes DateTime.MinValue.
                writer.WriteAttributeString("SchemaVersion", "4.0.0");
                writer.WriteAttributeString("EventDateTime", Date.ToString());
                writer.WriteAttributeString("TargetTypeEnum", Convert.ToInt32(TargetType).ToString());
                // BlockedAccessMask is written as a plain decimal number.
                writer.WriteAttributeString("BlockedAccessMask", BlockedAccessMask.ToString());
                writer.WriteAttributeString("EventResultEnum", Convert.ToInt32(EventResultEnum).ToString());
                // The element is spelled Requestor while the property is Requester, and Path is
                // written as the FilePath attribute.
                writer.WriteStartElement("Requestor");
                writer.WriteAttributeString("FilePath", Requester.Path);
                writer.WriteAttributeString("ProcessId", Requester.ProcessId.ToString());
                writer.WriteAttributeString("ThreadId", Requester.ThreadId.ToString());
                writer.WriteAttributeString("AuthorityLevel", Convert.ToInt32(Requester.AuthorityLevel).ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("Target");
                // If Requester or Target was set to null, reading its Path throws. The exception
                // is swallowed below, and the output ends early.
                writer.WriteAttributeString("FilePath", Target.Path);
                writer.WriteAttributeString("ProcessId", Target.ProcessId.ToString());
                writer.WriteAttributeString("ThreadId", Target.ThreadId.ToString());
                writer.WriteAttributeString("ProtectionLevel", Convert.ToInt32(Target.ProtectionLevel).ToString());
                writer.WriteEndElement();
                // This is constant text, the same for every event; nothing here derives it from
                // the event's fields.
                writer.WriteElementString("SSD", "1Iz/HE1XCIQ52GrZksRdvPcjK9o=");
                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                // The flush must precede the return so buffered text reaches the builder.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
            return stBuilder.ToString();
        }
    }

    /// <summary>
    /// Written as the Requestor element by HIPSLogDetail.ToXMLString, with AuthorityLevel emitted
    /// as its numeric value.
    /// </summary>
    [Serializable()]
    public class Requester
    {
        public String Path { get; set; }

        public int ProcessId { get; set; }

        public int ThreadId { get; set; }

        public HipsAuthorityEnum AuthorityLevel { get; set; }

        public Requester()
        {
            AuthorityLevel = HipsAuthorityEnum.Default;
        }
    }

    /// <summary>
    /// Written as the Target element by HIPSLogDetail.ToXMLString, with ProtectionLevel emitted as
    /// its numeric value.
    /// </summary>
    [Serializable()]
    public class Target
    {
        public String Path { get; set; }

        public int ProcessId { get; set; }

        public int ThreadId { get; set; }

        public Protection_Level ProtectionLevel { get; set; }

        public Target()
        {
            ProtectionLevel = Protection_Level.Default;
        }
    }
}
