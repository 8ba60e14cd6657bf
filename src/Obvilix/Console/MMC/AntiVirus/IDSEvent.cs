/*
 * Holds one intrusion-detection firewall event and the IDS rule that matched it, and renders them
 * as an FWEvent XML document string. ToXMLString lets BasicFirewallLogDetail write its shared
 * fields into the open root. It then writes an IDSEvent element from this object's properties and
 * a sibling FWIDSRule element from the nested FWIDSRule. The constructor creates that nested rule,
 * so serialization finds it non-null unless it is replaced.
 */
using System;
using System.Text;
using System.Xml;
using System.ComponentModel;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable()]
    public class IDSEvent : BasicFirewallLogDetail
    {
        #region Public Variables

        public long RuleId { get; set; }
        public RuleAction RuleLevelEnum { get; set; }
        public AdvanceRuleDirection Direction { get; set; }
        public string RemoteAddress { get; set; }
        public string Category { get; set; }
        public string Message { get; set; }
        public string URL { get; set; }
        public FWIDSRule FWIDSRule { get; set; }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public IDSEvent()
        {
            FWIDSRule = new FWIDSRule();
            RuleLevelEnum = RuleAction.Default;
            Direction = AdvanceRuleDirection.Default;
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
                writer.WriteStartElement("IDSEvent");
                // RuleId is a long and is written in full. Message goes out as the Msg attribute
                // and URL as the Url attribute.
                writer.WriteAttributeString("RuleID", RuleId.ToString());
                writer.WriteAttributeString("RuleLevelEnum", Convert.ToInt32(RuleLevelEnum).ToString());
                writer.WriteAttributeString("DirectionEnum", Convert.ToInt32(Direction).ToString());
                writer.WriteAttributeString("RemoteAddress", RemoteAddress);
                writer.WriteAttributeString("Category", Category);
                writer.WriteAttributeString("Msg", Message);
                writer.WriteAttributeString("Url", URL);
                writer.WriteEndElement();
                writer.WriteStartElement("FWIDSRule");
                // No ToLower is applied here, so bool.ToString writes "True" or "False".
                writer.WriteAttributeString("IsDefsRule", this.FWIDSRule.IsDefsRule.ToString());
                writer.WriteAttributeString("RuleLevelEnum", Convert.ToInt32(this.FWIDSRule.RuleLevelEnum).ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Flushing moves buffered text into the builder, so after a swallowed exception
                // the caller still gets the part written so far.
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
    /// Describes the IDS rule behind an event. RuleLevelEnum starts at Default, and the other
    /// properties start at their type defaults.
    /// </summary>
    [Serializable()]
    public class FWIDSRule
    {
        public long RuleID { get; set; }

        public bool IsDefsRule { get; set; }

        public RuleAction RuleLevelEnum { get; set; }

        public string Category { get; set; }

        public string Message { get; set; }

        public string URL { get; set; }

        public string RuleData { get; set; }

        public FWIDSRule()
        {
            RuleLevelEnum = RuleAction.Default;
        }
    }
}
