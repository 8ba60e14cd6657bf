/*
 * Holds one system event and writes it as a single SystemEvent element, schema version 4.0.0, with
 * each enum as its integer value. ToXMLString builds the text through an XmlWriter over a
 * StringBuilder. Exceptions during writing are discarded, and the writer is flushed and closed
 * before the text is returned.
 */
using System;
using System.Text;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class SystemEventLogDetails
    {
        public SystemEventTypeEnum EventType { get; set; }
        public DateTime EventDate { get; set; }
        public SystemEventDescriptionEnum EventDescription { get; set; }
        public Service_SubsystemEnum SubSystem { get; set; }
        public String EventInfo { get; set; }

        public SystemEventLogDetails() 
        {
            // All three enums start at their LowerBound members, so an unset instance writes those
            // members' numbers.
            EventType = SystemEventTypeEnum.LowerBound;
            EventDescription = SystemEventDescriptionEnum.LowerBound;
            SubSystem = Service_SubsystemEnum.LowerBound;
        }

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
                w.WriteStartDocument(true);
                
                w.WriteStartElement("SystemEvent");
                w.WriteAttributeString("SchemaVersion", "4.0.0");
                // The date text follows the current culture.
                w.WriteAttributeString("EventDateTime", EventDate.ToString());
                // EventInfo is written under the attribute name ErrorMessage; a null value gives
                // an empty attribute.
                w.WriteAttributeString("ErrorMessage", EventInfo);
                w.WriteAttributeString("TypeEnum", Convert.ToInt32(EventType).ToString());
                w.WriteAttributeString("SubsystemEnum", Convert.ToInt32(SubSystem).ToString());
                w.WriteAttributeString("DescriptionEnum", Convert.ToInt32(EventDescription).ToString());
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
