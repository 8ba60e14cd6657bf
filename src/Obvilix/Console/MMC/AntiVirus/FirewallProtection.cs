using System;
using System.Collections.Generic;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Firewall settings of a policy.
    /// </summary>
    [Serializable]
    public class FirewallProtection : XmlSerializerComparable
    {
        private GeneralSettings m_objGeneralSettings;
        private List<NetworkException> m_lstNetworkException;
        private List<ApplicationExceptions> m_lstApplicationExceptions;
        private List<AdvanceExceptions> m_lstAdvanceExceptions;
        private List<TrustedZones> m_lstTrustedZones;
        private List<Rules> m_lstRules;

        public FirewallProtection()
        {
            m_objGeneralSettings = new GeneralSettings();
            m_lstNetworkException = new List<NetworkException>();
            m_lstApplicationExceptions = new List<ApplicationExceptions>();
            m_lstAdvanceExceptions = new List<AdvanceExceptions>();
            m_lstTrustedZones = new List<TrustedZones>();
            m_lstRules = new List<Rules>();
        }

        public GeneralSettings GeneralSettings
        {
            get { return m_objGeneralSettings; }
            set { m_objGeneralSettings = value; }
        }

        public List<NetworkException> NetworkException
        {
            get { return m_lstNetworkException; }
            set { m_lstNetworkException = value; }
        }

        public List<ApplicationExceptions> ApplicationExceptions
        {
            get { return m_lstApplicationExceptions; }
            set { m_lstApplicationExceptions = value; }
        }

        public List<AdvanceExceptions> AdvanceExceptions
        {
            get { return m_lstAdvanceExceptions; }
            set { m_lstAdvanceExceptions = value; }
        }

        public List<TrustedZones> TrustedZones
        {
            get { return m_lstTrustedZones; }
            set { m_lstTrustedZones = value; }
        }

        public List<Rules> Rules
        {
            get { return m_lstRules; }
            set { m_lstRules = value; }
        }
    }
}
