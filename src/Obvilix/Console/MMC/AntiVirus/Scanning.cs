using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Scan settings of a policy: scan types, USB scans, schedules and clean-up action.
    /// </summary>
    [Serializable]
    public class Scanning : XmlSerializerComparable
    {
        private int m_iQuickScanSettings;
        private int m_iDeepScanSettings;
        private int m_iCustomScanSettings;
        private byte m_byMaxArchiveFileSize;
        private USBScanSettings m_objUSBScanSettings;
        private QuickScanSchedule m_objQuickScanSchedule;
        private DeepScanSchedule m_objDeepScanSchedule;
        private ScheduleOption m_objScheduleOption;
        private CleanupAction m_objCleanupAction;

        public Scanning()
        {
            m_objUSBScanSettings = new USBScanSettings();
            m_objQuickScanSchedule = new QuickScanSchedule();
            m_objDeepScanSchedule = new DeepScanSchedule();
            m_objScheduleOption = new ScheduleOption();
            m_objCleanupAction = new CleanupAction();
        }

        public int QuickScanSettings
        {
            get { return m_iQuickScanSettings; }
            set { m_iQuickScanSettings = value; }
        }

        public int DeepScanSettings
        {
            get { return m_iDeepScanSettings; }
            set { m_iDeepScanSettings = value; }
        }

        public int CustomScanSettings
        {
            get { return m_iCustomScanSettings; }
            set { m_iCustomScanSettings = value; }
        }

        public byte MaxArchiveFileSize
        {
            get { return m_byMaxArchiveFileSize; }
            set { m_byMaxArchiveFileSize = value; }
        }

        public USBScanSettings USBScanSettings
        {
            get { return m_objUSBScanSettings; }
            set { m_objUSBScanSettings = value; }
        }

        public QuickScanSchedule QuickScanSchedule
        {
            get { return m_objQuickScanSchedule; }
            set { m_objQuickScanSchedule = value; }
        }

        public DeepScanSchedule DeepScanSchedule
        {
            get { return m_objDeepScanSchedule; }
            set { m_objDeepScanSchedule = value; }
        }

        public ScheduleOption ScheduleOption
        {
            get { return m_objScheduleOption; }
            set { m_objScheduleOption = value; }
        }

        public CleanupAction CleanupAction
        {
            get { return m_objCleanupAction; }
            set { m_objCleanupAction = value; }
        }
    }
}
