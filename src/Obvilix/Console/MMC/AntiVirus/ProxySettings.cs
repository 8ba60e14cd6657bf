using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Proxy the workstations use to reach the internet.
    /// </summary>
    [Serializable]
    public class ProxySettings : XmlSerializerComparable
    {
        private bool m_bEnabled;
        private string m_strAddress;
        private int m_iPort;
        private bool m_bAuthRequired;
        private Authdata m_objAuthData;

        public ProxySettings()
        {
            m_objAuthData = new Authdata();
        }

        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; }
        }

        public string Address
        {
            get { return m_strAddress; }
            set { m_strAddress = value; }
        }

        public int Port
        {
            get { return m_iPort; }
            set { m_iPort = value; }
        }

        public bool AuthRequired
        {
            get { return m_bAuthRequired; }
            set { m_bAuthRequired = value; }
        }

        public Authdata AuthData
        {
            get { return m_objAuthData; }
            set { m_objAuthData = value; }
        }
    }
}
