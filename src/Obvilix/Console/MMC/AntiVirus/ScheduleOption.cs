using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Options common to the scheduled scans.
    /// </summary>
    [Serializable]
    public class ScheduleOption : XmlSerializerComparable
    {
        private int m_iRandomize;
        private int m_iMissedScanOption;
        private int m_iPerformScanAfter;

        public int Randomize
        {
            get { return m_iRandomize; }
            set { m_iRandomize = value; }
        }

        public int MissedScanOption
        {
            get { return m_iMissedScanOption; }
            set { m_iMissedScanOption = value; }
        }

        public int PerformScanAfter
        {
            get { return m_iPerformScanAfter; }
            set { m_iPerformScanAfter = value; }
        }
    }
}
