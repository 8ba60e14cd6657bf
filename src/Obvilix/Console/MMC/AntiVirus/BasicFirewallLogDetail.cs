/*
 * Models firewall events as a chain of classes and writes them as an FWEvent XML document.
 * BasicFirewallLogDetail and NetworkEvent each expose ToXMLString(XmlWriter), which only adds
 * attributes to whatever element the writer has open. Callers must therefore start an element
 * first and call it before writing any child content. NetworkRule and ApplicationRule each build a
 * full document: base attributes on FWEvent, NetworkEvent attributes on a NetworkEvent child, then
 * NetworkRule, AppRule and FilterRule children. The two classes differ in which rule element
 * carries real property values; the other two get zeros and false.
 */
using System;
using System.Text;
using System.Xml;
namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Common fields of every firewall event; the constructor starts each enum at its Default
    /// member.
    /// </summary>
    [Serializable]
    public class BasicFirewallLogDetail
    {
        public String MessageID { get; set; }
        public DateTime EventDateTime { get; set; }
        public Publishing PublishingEnum { get; set; }
        public PromptAnswer PromptAnswerEnum { get; set; }
        public PromptSubject PromptSubjectEnum { get; set; }
        public EventType EventTypeEnum { get; set; }
        public Boolean RuleCreated { get; set; }
        public EventResult EventResultEnum { get; set; }
        public String ProductVersion { get; set; }
        public String SDKVersion { get; set; }
        public String ThreatDefVersion { get; set; }
        public int BasicClientRuleData { get; set; }

        public BasicFirewallLogDetail()
        {
            PublishingEnum = Publishing.Default;
            PromptAnswerEnum = PromptAnswer.Default;
            PromptSubjectEnum = PromptSubject.Default;
            EventTypeEnum = EventType.Default;
            EventResultEnum = EventResult.Default;
        }

        /// <summary>
        /// Writes the shared attributes onto the element currently open and leaves it open.
        /// BasicClientRuleData goes out under the name ClientRuleData on that element, separate
        /// from the ClientRuleData properties that the rule subclasses write on their own child
        /// elements.
        /// </summary>
        public void ToXMLString(XmlWriter writer)
        {
            writer.WriteAttributeString("SchemaVersion", "Default");
            writer.WriteAttributeString("MessageID", MessageID);
            // Formatted with the current culture, so the text depends on the machine's regional
            // settings.
            writer.WriteAttributeString("EventDateTime", EventDateTime.ToString());
            writer.WriteAttributeString("PublishingEnum", Convert.ToInt32(PublishingEnum).ToString());
            writer.WriteAttributeString("PromptAnswerEnum", Convert.ToInt32(PromptAnswerEnum).ToString());
            writer.WriteAttributeString("PromptSubjectEnum", Convert.ToInt32(PromptSubjectEnum).ToString());
            writer.WriteAttributeString("EventTypeEnum", Convert.ToInt32(EventTypeEnum).ToString());
            writer.WriteAttributeString("RuleCreated", RuleCreated.ToString().ToLower());
            writer.WriteAttributeString("EventResultEnum", Convert.ToInt32(EventResultEnum).ToString());
            writer.WriteAttributeString("ProductVersion", ProductVersion);
            writer.WriteAttributeString("SDKVersion", SDKVersion);
            writer.WriteAttributeString("ThreatDefVersion", ThreatDefVersion);
            writer.WriteAttributeString("ClientRuleData", BasicClientRuleData.ToString());
        }
    }

    /// <summary>
    /// Adds address, port, protocol and process data for a network event on top of the shared
    /// firewall fields.
    /// </summary>
    [Serializable]
    public class NetworkEvent : BasicFirewallLogDetail
    {
        public int NetworkEventRuleId { get; set; }
        public RuleScope RuleScopeEnum { get; set; }
        public AdvanceRuleDirection Direction { get; set; }
        public String AdapterId { get; set; }
        public string LocalAddress { get; set; }
        public string RemoteAddress { get; set; }
        public ProtocolValue Protocol { get; set; }
        public int LocalPort { get; set;}
        public int RemotePort { get; set; }
        public int ICMPType { get; set; }
        public int ICMPCode { get; set; }
        public String NetworkEventApplication { get; set; }
        public Boolean IsRuleDataSet { get; set; }
        public int ProcessId { get; set; }
        public NetworkEventRuleTypeEnum RuleTypeEnum { get; set; }

        public NetworkEvent()
        {
            RuleScopeEnum = RuleScope.Default;
            Direction = AdvanceRuleDirection.Default;
            Protocol = ProtocolValue.Default;
            RuleTypeEnum = NetworkEventRuleTypeEnum.Default;
        }

        /// <summary>
        /// Same signature as the base method but not an override, so it hides it, and the static
        /// type of the reference decides which one runs. Through a NetworkEvent reference only
        /// these attributes are written. The base attributes need a cast to BasicFirewallLogDetail,
        /// as the rule classes use.
        /// </summary>
        public void ToXMLString(XmlWriter writer)
        {
            // NetworkEventRuleId is written as RuleID, independent of the RuleId that the rule
            // subclasses declare.
            writer.WriteAttributeString("RuleID", NetworkEventRuleId.ToString());
            writer.WriteAttributeString("RuleScopeEnum", Convert.ToInt32(RuleScopeEnum).ToString());
            writer.WriteAttributeString("DirectionEnum", Convert.ToInt32(Direction).ToString());
            writer.WriteAttributeString("AdapterID", AdapterId);
            writer.WriteAttributeString("LocalAddress", LocalAddress);
            writer.WriteAttributeString("RemoteAddress", RemoteAddress);
            writer.WriteAttributeString("Protocol", Convert.ToInt32(Protocol).ToString());
            // The TCP/UDP ports and the ICMP type and code are all written regardless of the
            // Protocol value.
            writer.WriteAttributeString("Tcp_Udp_LocalPort", LocalPort.ToString());
            writer.WriteAttributeString("Tcp_Udp_RemotePort", RemotePort.ToString());
            writer.WriteAttributeString("Icmp_Type", ICMPType.ToString());
            writer.WriteAttributeString("Icmp_Code", ICMPCode.ToString());
            writer.WriteAttributeString("ProcessID", ProcessId.ToString());
            writer.WriteAttributeString("Application", NetworkEventApplication);
            writer.WriteAttributeString("IsRuleDataSet", IsRuleDataSet.ToString().ToLower());
            writer.WriteAttributeString("RuleTypeEnum", Convert.ToInt32(RuleTypeEnum).ToString());
        }
    }

    /// <summary>
    /// A network rule event. Its own fields fill the NetworkRule element, while AppRule and
    /// FilterRule reuse RuleId with constant settings.
    /// </summary>
    [Serializable]
    public class NetworkRule : NetworkEvent
    {
        /// <summary>
        /// RuleId is reused as NetworkRuleId, AppRuleId and FilterRuleId. For example, RuleId 7
        /// gives 7 in all three elements.
        /// </summary>
        public int RuleId { get; set; }
        public String Name { get; set; }
        public String Decs { get; set; }
        public int TrustedInboundAction { get; set; }
        public int TrustedOutboundAction { get; set; }
        public int NotTrustedInboundAction { get; set; }
        public int NotTrustedOutboundAction { get; set; }
        public String TrustedInboundCondition { get; set; }
        public String TrustedOutboundCondition { get; set; }
        public String NotTrustedInboundCondition { get; set; }
        public String NotTrustedOutboundCondition { get; set; }
        public Boolean CanDelete { get; set; }
        public int ClientRuleData { get; set; }

        /// <summary>
        /// Returns the full FWEvent document as text. Exceptions while writing are caught and
        /// discarded, and the writer is flushed and closed before the builder is read.
        /// </summary>
        public string ToXMLString()
        {
            // nr is this, typed as NetworkRule. The cast below selects the base writer, while the
            // plain call selects NetworkEvent's hiding method.
            NetworkRule nr = this;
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
                w.WriteStartDocument(true);
                // The base attributes must go onto FWEvent right after it opens, before the
                // NetworkEvent child starts, because attributes cannot follow child content.
                w.WriteStartElement("FWEvent");
               
                ((BasicFirewallLogDetail)nr).ToXMLString(w);
                w.WriteStartElement("NetworkEvent");
                // Resolves to NetworkEvent.ToXMLString(XmlWriter), since this class's
                // parameterless ToXMLString does not accept an argument.
                nr.ToXMLString(w);
                w.WriteEndElement();

                w.WriteStartElement("NetworkRule");
                w.WriteAttributeString("NetworkRuleId", RuleId.ToString());
                w.WriteAttributeString("Name", Name);
                // Decs is written under the attribute name Description.
                w.WriteAttributeString("Description", Decs);
                w.WriteAttributeString("TrustedInboundAction", TrustedInboundAction.ToString());
                w.WriteAttributeString("TrustedOutboundAction", TrustedOutboundAction.ToString());
                w.WriteAttributeString("NotTrustedInboundAction", NotTrustedInboundAction.ToString());
                w.WriteAttributeString("NotTrustedOutboundAction", NotTrustedOutboundAction.ToString());
                w.WriteAttributeString("TrustedInboundCondition", TrustedInboundCondition);
                w.WriteAttributeString("TrustedOutboundCondition", TrustedOutboundCondition);
                w.WriteAttributeString("NotTrustedInboundCondition", NotTrustedInboundCondition);
                w.WriteAttributeString("NotTrustedOutboundCondition", NotTrustedOutboundCondition);
                w.WriteAttributeString("CanDelete", CanDelete.ToString().ToLower());
                w.WriteAttributeString("ClientRuleData", ClientRuleData.ToString());
                w.WriteEndElement();

                // AppRule reuses RuleId, but its actions are zero and its flags false whatever the
                // properties hold.
                w.WriteStartElement("AppRule");
                w.WriteAttributeString("AppRuleId", RuleId.ToString());
                w.WriteAttributeString("TrustedInboundAction", "0");
                w.WriteAttributeString("TrustedOutboundAction", "0");
                w.WriteAttributeString("NotTrustedInboundAction", "0");
                w.WriteAttributeString("NotTrustedOutboundAction", "0");
                w.WriteAttributeString("CanDelete", "false");
                w.WriteAttributeString("IsDefaultRule", "false");
                w.WriteAttributeString("ClientRuleData", "0");
                w.WriteEndElement();

                w.WriteStartElement("FilterRule");
                w.WriteAttributeString("FilterRuleId", RuleId.ToString());
                w.WriteAttributeString("Enabled", "false");
                w.WriteAttributeString("Order", "0");
                w.WriteAttributeString("ActionEnum", "0");
                // Direction is the only NetworkEvent property repeated in FilterRule, written as
                // its enum number just like DirectionEnum on NetworkEvent.
                w.WriteAttributeString("DirectionEnum", Convert.ToInt32(Direction).ToString());
                w.WriteAttributeString("ClientRuleData", "0");
                w.WriteEndElement();

                w.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (w != null)
                {
                    w.Flush();
                    w.Close();
                }
            }
            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Mirror of NetworkRule: here AppRule carries the real fields, while NetworkRule and
    /// FilterRule get id 0 and constant values. An ApplicationRule with RuleId 7 gives
    /// NetworkRuleId 0, AppRuleId 7 and FilterRuleId 0.
    /// </summary>
    [Serializable]
    public class ApplicationRule : NetworkEvent
    {
        public int RuleId { get; set; }
        public String Name { get; set; }
        public int TrustedInboundAction { get; set; }
        public int TrustedOutboundAction { get; set; }
        public int NotTrustedInboundAction { get; set; }
        public int NotTrustedOutboundAction { get; set; }
        public Boolean CanDelete { get; set; }
        public Boolean IsDefaultRule { get; set; }
        public int ClientRuleData { get; set; }

        /// <summary>
        /// Builds the same FWEvent layout as NetworkRule.ToXMLString; only the element filled from
        /// properties differs. Exceptions are discarded in the same way.
        /// </summary>
        public string ToXMLString()
        {
            ApplicationRule ar = this;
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
                w.WriteStartDocument(true);
                w.WriteStartElement("FWEvent");

                ((BasicFirewallLogDetail)ar).ToXMLString(w);
                w.WriteStartElement("NetworkEvent");
                // Picks NetworkEvent.ToXMLString(XmlWriter) by overload resolution, as in
                // NetworkRule.
                ar.ToXMLString(w);
                w.WriteEndElement();

                // This NetworkRule element has no Name, Description or condition attributes, and
                // every number in it is zero.
                w.WriteStartElement("NetworkRule");
                w.WriteAttributeString("NetworkRuleId", "0");
                w.WriteAttributeString("TrustedInboundAction", "0");
                w.WriteAttributeString("TrustedOutboundAction", "0");
                w.WriteAttributeString("NotTrustedInboundAction", "0");
                w.WriteAttributeString("NotTrustedOutboundAction", "0");
                w.WriteAttributeString("CanDelete", "false");
                w.WriteAttributeString("ClientRuleData", "0");
                w.WriteEndElement();

                w.WriteStartElement("AppRule");
                w.WriteAttributeString("AppRuleId", RuleId.ToString());
                w.WriteAttributeString("Name", Name);
                w.WriteAttributeString("TrustedInboundAction", TrustedInboundAction.ToString());
                w.WriteAttributeString("TrustedOutboundAction", TrustedOutboundAction.ToString());
                w.WriteAttributeString("NotTrustedInboundAction", NotTrustedInboundAction.ToString());
                w.WriteAttributeString("NotTrustedOutboundAction", NotTrustedOutboundAction.ToString());
                w.WriteAttributeString("CanDelete", CanDelete.ToString().ToLower());
                // Both flags are lowercased, matching the constant false written in the other
                // elements.
                w.WriteAttributeString("IsDefaultRule", IsDefaultRule.ToString().ToLower());
                w.WriteAttributeString("ClientRuleData", ClientRuleData.ToString());
                w.WriteEndElement();

                w.WriteStartElement("FilterRule");
                w.WriteAttributeString("FilterRuleId", "0");
                w.WriteAttributeString("Enabled", "false");
                w.WriteAttributeString("Order", "0");
                w.WriteAttributeString("ActionEnum", "0");
                w.WriteAttributeString("DirectionEnum", Convert.ToInt32(Direction).ToString());
                w.WriteAttributeString("ClientRuleData", "0");
                w.WriteEndElement();

                w.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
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
