/*
 * Records packets that arrived at a port with no listener and renders them as an FWEvent XML
 * document string. ToXMLString writes the shared BasicFirewallLogDetail fields under the root. It
 * then writes one PacketToUnopenedPortEvent element carrying the count, adapter, addresses,
 * protocol, ports and ICMP fields as attributes. Only Protocol gets an explicit default in the
 * constructor; the integers start at zero and the strings at null.
 */
using System;
using System.Text;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable()]
    public class PacketsToUnopenedPortEvent : BasicFirewallLogDetail
    {
        public int Count { get; set; }

        public string AdapterId { get; set; }

        public string LocalAddress { get; set; }

        public string RemoteAddress { get; set; }

        public ProtocolValue Protocol { get; set; }

        public int LocalPort { get; set; }

        public int RemotePort { get; set; }

        public int ICMPType { get; set; }

        public int ICMPCode { get; set; }

        public PacketsToUnopenedPortEvent()
        {
            Protocol = ProtocolValue.Default;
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
                writer.WriteStartElement("FWEvent");
                base.ToXMLString(writer);
                // The element name is PacketToUnopenedPortEvent, without the s in the class name.
                writer.WriteStartElement("PacketToUnopenedPortEvent");
                writer.WriteAttributeString("Count", Count.ToString());
                writer.WriteAttributeString("AdapterID", AdapterId);
                writer.WriteAttributeString("LocalAddress", LocalAddress);
                writer.WriteAttributeString("RemoteAddress", RemoteAddress);
                // The TCP/UDP ports and the ICMP type and code are always written whatever the
                // protocol, so unused ones appear with their stored values, zero by default.
                writer.WriteAttributeString("Protocol", Convert.ToInt32(Protocol).ToString());
                writer.WriteAttributeString("Tcp_Udp_LocalPort", LocalPort.ToString());
                writer.WriteAttributeString("Tcp_Udp_RemotePort", RemotePort.ToString());
                writer.WriteAttributeString("Icmp_Type", ICMPType.ToString());
                writer.WriteAttributeString("Icmp_Code", ICMPCode.ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Flushing before the return moves buffered text into the builder; after a
                // swallowed exception only the part written before it is returned.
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
