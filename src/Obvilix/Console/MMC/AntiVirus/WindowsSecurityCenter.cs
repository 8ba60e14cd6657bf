using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Windows Security Center integration settings.
    /// </summary>
    [Serializable]
    public class WindowsSecurityCenter : XmlSerializerComparable
    {
        private bool m_bIntegrate;
        private bool m_bDisableDefender;

        public bool Integrate
        {
            get { return m_bIntegrate; }
            set { m_bIntegrate = value; }
        }

        public bool DisableDefender
        {
            get { return m_bDisableDefender; }
            set { m_bDisableDefender = value; }
        }
    }
}
