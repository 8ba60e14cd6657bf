using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Definition update settings of the workstation.
    /// </summary>
    [Serializable]
    public class Updates : XmlSerializerComparable
    {
        private bool m_bEnable;
        private int m_iAutoCheckFrequency;
        private bool m_bDirectDownloadIfFCSDown;
        private VirusDefServerInfo m_objLocalDefServer;

        public Updates()
        {
            m_objLocalDefServer = new VirusDefServerInfo();
        }

        public bool Enable
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }
        }

        public int AutoCheckFrequency
        {
            get { return m_iAutoCheckFrequency; }
            set { m_iAutoCheckFrequency = value; }
        }

        public bool DirectDownloadIfFCSDown
        {
            get { return m_bDirectDownloadIfFCSDown; }
            set { m_bDirectDownloadIfFCSDown = value; }
        }

        public VirusDefServerInfo LocalDefServer
        {
            get { return m_objLocalDefServer; }
            set { m_objLocalDefServer = value; }
        }
    }
}
