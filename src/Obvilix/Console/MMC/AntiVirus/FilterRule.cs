/*
 * Models a firewall filter rule, with its protocol, port and remote-address lists, and renders it
 * as an FWEvent XML document string. ToXMLString writes the firewall-log fields through the
 * BasicFirewallLogDetail type of the object, then the NetworkEvent fields from the base class. It
 * then adds NetworkRule and AppRule elements built from constants, and finally a FilterRule
 * element whose child lists come from Protocols, LocalPorts, RemoteAddresses and RemotePorts.
 * Address, Protocol and Port are the list item types, and each of their constructors sets its enum
 * to Default.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable()]
    public class FilterRule : NetworkEvent
    {
        public int RuleId { get; set; }

        public string Name { get; set; }

        public bool Enabled { get; set; }

        public int Order { get; set; }

        public string Decs { get; set; }

        public string Application { get; set; }

        public RuleAction ActionEnum { get; set; }

        public AdvanceRuleDirection DirectionEnum { get; set; }

        public string RuleData { get; set; }

        public NetworkEventRuleTypeEnum RuleType { get; set; }

        public string ClientRuleData { get; set; }

        public List<Protocol> Protocols { get; set; }

        public List<Port> LocalPorts { get; set; }

        public List<Port> RemotePorts { get; set; }

        public List<Address> RemoteAddresses { get; set; }

        /// <summary>
        /// All four lists start empty rather than null because ToXMLString enumerates each one. An
        /// empty list yields an empty element such as &lt;Protocols /&gt;, while a null list would
        /// throw and cut the output short.
        /// </summary>
        public FilterRule()
            : base()
        {
            this.Protocols = new List<Protocol>();
            LocalPorts = new List<Port>();
            RemotePorts = new List<Port>();
            RemoteAddresses = new List<Address>();
            ActionEnum = RuleAction.Default;
            DirectionEnum = AdvanceRuleDirection.Default;
            RuleType = NetworkEventRuleTypeEnum.Default;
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
                // Inside FWEvent, the next call writes the shared log fields through the
                // BasicFirewallLogDetail type of this object, before any child element opens.
                writer.WriteStartElement("FWEvent");
                ((BasicFirewallLogDetail)this).ToXMLString(writer);
                writer.WriteStartElement("NetworkEvent");

                // Here base is NetworkEvent, so its fields go inside the NetworkEvent element
                // opened just above.
                base.ToXMLString(writer);
                writer.WriteEndElement();
                // NetworkRule and AppRule are written from constant values only, and no property
                // of this object feeds them. Their ClientRuleData is "0" whatever the
                // ClientRuleData property holds.
                writer.WriteStartElement("NetworkRule");
                writer.WriteAttributeString("NetworkRuleId", "0");
                writer.WriteAttributeString("TrustedInboundAction", "0");
                writer.WriteAttributeString("TrustedOutboundAction", "0");
                writer.WriteAttributeString("NotTrustedInboundAction", "0");
                writer.WriteAttributeString("NotTrustedOutboundAction", "0");
                writer.WriteAttributeString("CanDelete", "false");
                writer.WriteAttributeString("ClientRuleData", "0");
                writer.WriteEndElement();
                writer.WriteStartElement("AppRule");
                writer.WriteAttributeString("AppRuleId", "0");
                writer.WriteAttributeString("TrustedInboundAction", "0");
                writer.WriteAttributeString("TrustedOutboundAction", "0");
                writer.WriteAttributeString("NotTrustedInboundAction", "0");
                writer.WriteAttributeString("NotTrustedOutboundAction", "0");
                writer.WriteAttributeString("CanDelete", "false");
                writer.WriteAttributeString("IsDefaultRule", "false");
                writer.WriteAttributeString("ClientRuleData", "0");
                writer.WriteEndElement();
                // FilterRule stays open until the end so that the four list elements below become
                // its children.
                writer.WriteStartElement("FilterRule");
                writer.WriteAttributeString("FilterRuleId", RuleId.ToString());
                writer.WriteAttributeString("Name", Name);
                // bool.ToString gives "True" or "False", and ToLower turns these into "true" or
                // "false", the same form used for Address.AddressEnabled below.
                writer.WriteAttributeString("Enabled", Enabled.ToString().ToLower());
                writer.WriteAttributeString("Order", Order.ToString());
                writer.WriteAttributeString("Description", Decs);
                writer.WriteAttributeString("Application", Application);
                writer.WriteAttributeString("ActionEnum", Convert.ToInt32(ActionEnum).ToString());
                writer.WriteAttributeString("DirectionEnum", Convert.ToInt32(DirectionEnum).ToString());
                writer.WriteAttributeString("RuleData", RuleData);
                writer.WriteAttributeString("RuleTypeEnum", Convert.ToInt32(RuleType).ToString());
                writer.WriteAttributeString("ClientRuleData", ClientRuleData);
                writer.WriteStartElement("Protocols");

                // Each protocol becomes a Protocol element holding a Codes element with one Code
                // per int in protocol.Codes. An empty Codes list still yields an empty Codes
                // element.
                foreach (Protocol protocol in this.Protocols)
                {
                    writer.WriteStartElement("Protocol");
                    writer.WriteAttributeString("ValueEnum", Convert.ToInt32(protocol.ValueEnum).ToString());
                    writer.WriteStartElement("Codes");
                    foreach (int i in protocol.Codes)
                    {
                        writer.WriteStartElement("Code");
                        writer.WriteAttributeString("ValueEnum", i.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteStartElement("LocalPorts");
                foreach (Port port in LocalPorts)
                {
                    writer.WriteStartElement("Port");
                    // PortStart and PortEnd must not be null, because ToString is called on them.
                    // The resulting exception would be caught below and end the output at this
                    // port.
                    writer.WriteAttributeString("PortType", Convert.ToInt32(port.PortType).ToString());
                    writer.WriteAttributeString("PortStart", port.PortStart.ToString());
                    writer.WriteAttributeString("PortEnd", port.PortEnd.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                // RemoteAddresses is written before RemotePorts, so the child order is Protocols,
                // LocalPorts, RemoteAddresses, RemotePorts.
                writer.WriteStartElement("RemoteAddresses");
                foreach (Address address in RemoteAddresses)
                {
                    writer.WriteStartElement("Address");
                    writer.WriteAttributeString("AddressEnabled", address.AddressEnabled.ToString().ToLower());
                    writer.WriteAttributeString("AddressTypeEnum", Convert.ToInt32(address.AddressTypeEnum).ToString());
                    writer.WriteAttributeString("AddressName", address.AddressName);
                    // The address strings go out as given, with null becoming an empty attribute;
                    // no parsing or range check happens here.
                    writer.WriteAttributeString("IPStart", address.IPStart);
                    writer.WriteAttributeString("IPEnd", address.IPEnd);
                    writer.WriteAttributeString("SubnetMask", address.SubnetMask);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("RemotePorts");
                foreach (Port port in RemotePorts)
                {
                    writer.WriteStartElement("Port");
                    writer.WriteAttributeString("PortType", Convert.ToInt32(port.PortType).ToString());
                    writer.WriteAttributeString("PortStart", port.PortStart.ToString());
                    writer.WriteAttributeString("PortEnd", port.PortEnd.ToString());
                    writer.WriteEndElement();
                }
                // These three calls close RemotePorts, FilterRule and the FWEvent root, in that
                // order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Flushing and closing must come before stBuilder.ToString, since the writer
                // buffers output. After a swallowed exception, the result is only the part written
                // before it.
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
    /// Holds one remote-address entry of a rule. IPStart, IPEnd and SubnetMask are kept as text and
    /// written verbatim by FilterRule.ToXMLString.
    /// </summary>
    [Serializable()]
    public class Address
    {
        public bool AddressEnabled { get; set; }
        public AddressTypeEnum AddressTypeEnum { get; set; }
        public string AddressName { get; set; }
        public string IPStart { get; set; }
        public string IPEnd { get; set; }
        public string SubnetMask { get; set; }

        public Address()
        {
            this.AddressTypeEnum = AddressTypeEnum.Default;
        }
    }

    /// <summary>
    /// Holds a protocol entry and its list of integer codes. Codes starts empty so serialization
    /// can enumerate it without a null check.
    /// </summary>
    [Serializable()]
    public class Protocol
    {
        public ProtocolEnum ValueEnum { get; set; }
        public List<int> Codes { get; set; }
        public Protocol()
        {
            Codes = new List<int>();
            ValueEnum = ProtocolEnum.Default;
        }
    }

    /// <summary>
    /// Holds a port range as strings. Only PortType gets a default, so PortStart and PortEnd stay
    /// null until set.
    /// </summary>
    [Serializable()]
    public class Port
    {
        public PortType PortType { get; set; }
        public string PortStart { get; set; }
        public string PortEnd { get; set; }

        public Port()
        {
            this.PortType = PortType.Default;
        }
    }
}
