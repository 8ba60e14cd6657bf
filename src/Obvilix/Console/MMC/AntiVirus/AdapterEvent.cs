/*
 * Holds the details of one network-adapter firewall event and renders them as an XML document
 * string. ToXMLString opens an FWEvent root and lets BasicFirewallLogDetail write its shared
 * fields through the same writer. It then adds one AdapterEvent element whose attributes carry
 * this class's properties. The constructor sets the three enum properties to Default, while the
 * string properties start as null.
 */
using System;
using System.Text;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable()]
    public class AdapterEvent : BasicFirewallLogDetail
    {
        public AdapterMedium Medium { get; set; }

        public AdapterStatus Status { get; set; }

        public string AdapterId { get; set; }

        public string Name { get; set; }

        public string MACAddress { get; set; }

        public string IPAddress { get; set; }

        public string NetworkMask { get; set; }

        public string AdditionalInfo { get; set; }

        public string NetworkId { get; set; }

        public AdapterReason AdapterReason { get; set; }

        public AdapterEvent()
            : base()
        {
            Medium = AdapterMedium.Default;
            Status = AdapterStatus.Default;
            AdapterReason = AdapterReason.Default;
        }

        public string ToXMLString()
        {
            XmlWriter writer = null;
            StringBuilder stBuilder = null;
            try
            {
                stBuilder = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                // The target is a StringBuilder, so the output stays a .NET string and the XML
                // declaration names UTF-16.
                settings.Encoding = Encoding.Unicode;
                settings.Indent = true;
                settings.IndentChars = "\t";

                writer = XmlWriter.Create(stBuilder, settings);
               
                // Passing true writes standalone="yes" in the declaration.
                writer.WriteStartDocument(true);
                writer.WriteStartElement("FWEvent");
                // This call must run while FWEvent is open and before AdapterEvent starts, so the
                // base fields land directly under the root.
                base.ToXMLString(writer);
                writer.WriteStartElement("AdapterEvent");
                // Convert.ToInt32 writes the enum's numeric value rather than its name, and so do
                // StatusEnum and AdapterReason; a null string property becomes an empty attribute.
                writer.WriteAttributeString("MediumEnum", Convert.ToInt32(Medium).ToString());
                writer.WriteAttributeString("StatusEnum", Convert.ToInt32(Status).ToString());
                writer.WriteAttributeString("ID", AdapterId);
                writer.WriteAttributeString("AdapterName", Name);
                writer.WriteAttributeString("MACAddress", MACAddress);
                writer.WriteAttributeString("IPAddress", IPAddress);
                writer.WriteAttributeString("NetworkMask", NetworkMask);
                writer.WriteAttributeString("AdditionalInfo", AdditionalInfo);
                writer.WriteAttributeString("NetworkId", NetworkId);
                writer.WriteAttributeString("AdapterReason", Convert.ToInt32(AdapterReason).ToString());
                // This closes AdapterEvent, and the next call closes the FWEvent root.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exceptions in the try are swallowed. Flushing and closing move buffered text
                // into the builder, so the returned string holds whatever was written before any
                // failure, or the full document otherwise.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
            return stBuilder.ToString();
        }
    }
}
