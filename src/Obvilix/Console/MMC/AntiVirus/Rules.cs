using System;
using System.Collections.Generic;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// A firewall rule.
    /// </summary>
    [Serializable]
    public class Rules : XmlSerializerComparable
    {
        private int m_iCategory;
        private int m_iIpVersion;
        private bool m_bAllow;
        private int m_iDirection;
        private int m_iRuleFlags;
        private int m_iProtocol;
        private string m_strPath;
        private List<RemoteNetwork> m_lstRemoteNetwork;
        private LocalPort m_objLocalPort;
        private List<RemotePort> m_lstRemotePort;

        public Rules()
        {
            m_strPath = string.Empty;
            m_lstRemoteNetwork = new List<RemoteNetwork>();
            m_objLocalPort = new LocalPort();
            m_lstRemotePort = new List<RemotePort>();
        }

        public int Category
        {
            get { return m_iCategory; }
            set { m_iCategory = value; }
        }

        public int IpVersion
        {
            get { return m_iIpVersion; }
            set { m_iIpVersion = value; }
        }

        public bool Allow
        {
            get { return m_bAllow; }
            set { m_bAllow = value; }
        }

        public int Direction
        {
            get { return m_iDirection; }
            set { m_iDirection = value; }
        }

        public int RuleFlags
        {
            get { return m_iRuleFlags; }
            set { m_iRuleFlags = value; }
        }

        public int Protocol
        {
            get { return m_iProtocol; }
            set { m_iProtocol = value; }
        }

        public string Path
        {
            get { return m_strPath; }
            set { m_strPath = value; }
        }

        public List<RemoteNetwork> RemoteNetwork
        {
            get { return m_lstRemoteNetwork; }
            set { m_lstRemoteNetwork = value; }
        }

        public LocalPort LocalPort
        {
            get { return m_objLocalPort; }
            set { m_objLocalPort = value; }
        }

        public List<RemotePort> RemotePort
        {
            get { return m_lstRemotePort; }
            set { m_lstRemotePort = value; }
        }
    }
}
