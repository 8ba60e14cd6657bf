using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// What the workstation user is allowed to do.
    /// </summary>
    [Serializable]
    public class UserActions : XmlSerializerComparable
    {
        private bool m_bShowTaskbarIcon;
        private bool m_bAllowManualScan;
        private bool m_bAllowActions;
        private bool m_bAllowAbortScan;
        private bool m_bDisableAutoUpdateBeforeScan;

        public bool ShowTaskbarIcon
        {
            get { return m_bShowTaskbarIcon; }
            set { m_bShowTaskbarIcon = value; }
        }

        public bool AllowManualScan
        {
            get { return m_bAllowManualScan; }
            set { m_bAllowManualScan = value; }
        }

        public bool AllowActions
        {
            get { return m_bAllowActions; }
            set { m_bAllowActions = value; }
        }

        public bool AllowAbortScan
        {
            get { return m_bAllowAbortScan; }
            set { m_bAllowAbortScan = value; }
        }

        public bool DisableAutoUpdateBeforeScan
        {
            get { return m_bDisableAutoUpdateBeforeScan; }
            set { m_bDisableAutoUpdateBeforeScan = value; }
        }
    }
}
