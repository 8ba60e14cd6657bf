/*
 * Holds one blocked-URL web filter event and renders it as a standalone WebFilterEvent XML
 * document string, with the URL and time as root attributes and the matching rule text in a BadUrl
 * child element.
 */
using System;
using System.Text;
using System.Xml;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable()]
    public class WebFilterLogDetail
    {
        public String URL { get; set; }

        public DateTime Date { get; set; }

        public String BadUrlRule { get; set; }

        public WebFilterLogDetail()
        {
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
                writer.WriteStartElement("WebFilterEvent");
                // SchemaVersion is fixed at "4.0.0". Date is formatted by DateTime.ToString under
                // the current culture, so the text varies with machine settings.
                writer.WriteAttributeString("SchemaVersion", "4.0.0");
                writer.WriteAttributeString("Url", URL);
                writer.WriteAttributeString("EventDateTime", Date.ToString());
                writer.WriteStartElement("BadUrl");
                // A null URL or BadUrlRule is written as an empty attribute.
                writer.WriteAttributeString("BadUrlRule", BadUrlRule);
                writer.WriteEndElement();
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
}
