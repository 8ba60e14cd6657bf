/*
 * Holds one email attachment scan event and renders it as a single EmailAVEvent element with
 * schema version 4.0.0 and no children. ToXMLString writes through an XmlWriter over a
 * StringBuilder, closes the writer in finally before reading the text, and discards any exception
 * raised while writing.
 */
using System;
using System.Text;
using System.Xml;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class EPLogDetails
    {
        public DateTime Date { get; set; }
        public String Attachment { get; set; }
        public EmailAV_ActionEnum ActionEnum { get; set; }
        public int ThreatId { get; set; }
        public String Description { get; set; }

        /// <summary>
        /// ActionEnum starts at EmailAV_Action_None, and its integer value is what gets written.
        /// </summary>
        public EPLogDetails()
        {
            ActionEnum = EmailAV_ActionEnum.EmailAV_Action_None;
            Description = " ";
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

                w.WriteStartElement("EmailAVEvent");
                w.WriteAttributeString("SchemaVersion", "4.0.0");
                // Formatted with the current culture's default date pattern.
                w.WriteAttributeString("EventDateTime", Date.ToString());
                w.WriteAttributeString("AttachmentName", Attachment);
                w.WriteAttributeString("ActionEnum", Convert.ToInt32(ActionEnum).ToString());
                // ThreatId is already an int, so Convert.ToInt32 returns it unchanged.
                w.WriteAttributeString("ThreatId", Convert.ToInt32(ThreatId).ToString());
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
