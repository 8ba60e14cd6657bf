using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Logging and quarantine clean-up settings of the workstation.
    /// </summary>
    [Serializable]
    public class LogActions : XmlSerializerComparable
    {
        private int m_iLoggingLevel;
        private int m_iRollingLogFileCount;
        private int m_iLogFileSize;
        private bool m_bDeleteOlderQuarantineItem;
        private int m_iDeleteOlderQuarantineItemDays;

        public int LoggingLevel
        {
            get { return m_iLoggingLevel; }
            set { m_iLoggingLevel = value; }
        }

        public int RollingLogFileCount
        {
            get { return m_iRollingLogFileCount; }
            set { m_iRollingLogFileCount = value; }
        }

        public int LogFileSize
        {
            get { return m_iLogFileSize; }
            set { m_iLogFileSize = value; }
        }

        public bool DeleteOlderQuarantineItem
        {
            get { return m_bDeleteOlderQuarantineItem; }
            set { m_bDeleteOlderQuarantineItem = value; }
        }

        public int DeleteOlderQuarantineItemDays
        {
            get { return m_iDeleteOlderQuarantineItemDays; }
            set { m_iDeleteOlderQuarantineItemDays = value; }
        }
    }
}
