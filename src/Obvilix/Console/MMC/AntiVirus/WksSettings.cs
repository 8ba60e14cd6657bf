using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Workstation settings of a policy: user actions, logging, Windows Security Center and updates.
    /// </summary>
    [Serializable]
    public class WksSettings : XmlSerializerComparable
    {
        private UserActions m_objUserActions;
        private LogActions m_objLogActions;
        private WindowsSecurityCenter m_objWSC;
        private Updates m_objUpdates;

        public WksSettings()
        {
            m_objUserActions = new UserActions();
            m_objLogActions = new LogActions();
            m_objWSC = new WindowsSecurityCenter();
            m_objUpdates = new Updates();
        }

        public UserActions UserActions
        {
            get { return m_objUserActions; }
            set { m_objUserActions = value; }
        }

        public LogActions LogActions
        {
            get { return m_objLogActions; }
            set { m_objLogActions = value; }
        }

        public WindowsSecurityCenter WSC
        {
            get { return m_objWSC; }
            set { m_objWSC = value; }
        }

        public Updates Updates
        {
            get { return m_objUpdates; }
            set { m_objUpdates = value; }
        }
    }
}
