using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// A remote network address of a firewall rule.
    /// </summary>
    [Serializable]
    public class RemoteNetwork : XmlSerializerComparable
    {
        private string m_strAddress;

        public string Address
        {
            get { return m_strAddress; }
            set { m_strAddress = value; }
        }
    }
}
