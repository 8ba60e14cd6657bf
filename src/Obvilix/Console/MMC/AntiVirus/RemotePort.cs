using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// A remote port range of a firewall rule.
    /// </summary>
    [Serializable]
    public class RemotePort : XmlSerializerComparable
    {
        private int m_iMinValue;
        private int m_iMaxValue;

        public int MinValue
        {
            get { return m_iMinValue; }
            set { m_iMinValue = value; }
        }

        public int MaxValue
        {
            get { return m_iMaxValue; }
            set { m_iMaxValue = value; }
        }
    }
}
