using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Authentication data of the proxy.
    /// </summary>
    [Serializable]
    public class Authdata : XmlSerializerComparable
    {
        private string m_strType;
        private string m_strUser;
        private string m_strPassword;
        private string m_strDomain;

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        public string User
        {
            get { return m_strUser; }
            set { m_strUser = value; }
        }

        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        public string Domain
        {
            get { return m_strDomain; }
            set { m_strDomain = value; }
        }
    }
}
