/*
 * Builds a list of quarantined item records from an XML string using a forward-only reader. Each
 * QRNITEM start tag opens a new record. The text of its QID, TNAME, DT and FPATH children fills
 * that record, and its end tag appends the record to the list the property exposes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class QuarantineItems
    {
        /// <summary>
        /// The constructor creates this list empty and it is only ever appended to, so calling
        /// FromXML twice keeps the items from both calls.
        /// </summary>
        private List<QuarantineItemInfo> m_lstQuarItems;

        public QuarantineItems()
        {
            m_lstQuarItems = new List<QuarantineItemInfo>();
        }

        public List<QuarantineItemInfo> QuarItemsList
        {
            get
            {
                return m_lstQuarItems;
            }
        }

        /// <summary>
        /// Expects month/day/year hour:minute:second AM|PM; splitting on '/', ':' and space puts
        /// the AM/PM mark at index 6. For "03/05/2021 01:30:00 PM", hour 1 becomes 13, "12:10 AM"
        /// gives hour 0, and "12:10 PM" stays 12. Seconds are dropped, and any parse failure or
        /// too-short input returns DateTime.Now instead.
        /// </summary>
        private DateTime GetDateTimeFromString(string str)
        {
            DateTime dt;
            try
            {
                string[] strArray = str.Split(new char[] { '/', ':', ' ' });
                int month = int.Parse(strArray[0]);
                int day = int.Parse(strArray[1]);
                int year = int.Parse(strArray[2]);

                //strArray[6] --- AM/PM
                int hour = 0;
                if (!string.IsNullOrEmpty(strArray[6]) && strArray[6].ToUpper().Equals("PM"))
                    hour = 12;
                
                int hour2 = int.Parse(strArray[3]);
                if (hour2 < 12)
                    hour2 += hour;
                else if (hour2 == 12 && strArray[6].ToUpper().Equals("AM"))
                    hour2 = 0;

                int min = int.Parse(strArray[4]);

                dt = new DateTime(year, month, day, hour2, min, 0);
                
            }
            catch (Exception)
            {
                dt = DateTime.Now;
            }

            return dt;
        } // GetDateTimeFromString()

        public bool FromXML(string qItemsInfoXml)
        {
            try
            {
                XmlReader reader = XmlReader.Create(new MemoryStream((Encoding.Unicode.GetBytes(qItemsInfoXml))));
                QuarantineItemInfo qItemInfo = null;
                string strCurrElement = "";
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            if (reader.Name.Equals("QRNITEM"))
                                qItemInfo = new QuarantineItemInfo();
                            else if (reader.Name.Equals("QID") || reader.Name.Equals("TNAME") ||
                                reader.Name.Equals("DT") || reader.Name.Equals("FPATH"))
                                strCurrElement = reader.Name;

                            break;

                        case XmlNodeType.Text: //Display the text in each element.
                            if (strCurrElement.Equals("QID"))
                                qItemInfo.QID = reader.Value;

                            else if (strCurrElement.Equals("TNAME"))
                                qItemInfo.TName = reader.Value;

                            else if (strCurrElement.Equals("DT"))
                                qItemInfo.DT = GetDateTimeFromString(reader.Value);

                            else if (strCurrElement.Equals("FPATH"))
                            {
                                qItemInfo.FilePath = reader.Value;
                                // Strips the \\?\ extended-length path prefix. Replace removes
                                // every occurrence of it, not only the leading one.
                                if (!string.IsNullOrEmpty(qItemInfo.FilePath) && qItemInfo.FilePath.StartsWith("\\\\?\\"))
                                    qItemInfo.FilePath = qItemInfo.FilePath.Replace("\\\\?\\", "");
                            }

                            // Cleared after every text node so that text under a later, unlisted
                            // element is not written into a field.
                            strCurrElement = "";
                            break;

                        case XmlNodeType.EndElement: //Display the the end of the element.
                            // A record is added only at its end tag, so one interrupted by a read
                            // error is never added.
                            if (reader.Name.Equals("QRNITEM"))
                                m_lstQuarItems.Add(qItemInfo);

                            break;

                        default:
                            break;
                    }

                }
            }
            catch
            {
                // Any exception, including child text that appears before any QRNITEM, returns
                // false, but records added before the error stay in the list.
                return false;
            }
            return true;
        }


        public void ToXML()
        {
            return;
        }

    } // class QuarantineItems
}
