/*
 * Wraps one allowed domain or URL string as a serializable entry. DomainURL stays null until set
 * and is stored unchecked.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class AllowedDomainURL : XmlSerializerComparable
    {
        private string m_strDomainURL;

        public string DomainURL
        {
            get { return m_strDomainURL; }
            set { m_strDomainURL = value; }
        }
    }
}
