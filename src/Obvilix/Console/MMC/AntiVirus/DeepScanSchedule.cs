using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Schedule of the deep scan; Start and Stop are 24-hour "H:mm" times.
    /// </summary>
    [Serializable]
    public class DeepScanSchedule : XmlSerializerComparable
    {
        private bool m_bEnable;
        private string m_strStart;
        private string m_strStop;
        private bool m_bStopOnComplete;
        private DaysOfTheWeek m_iDaysOfWeeks;

        public DeepScanSchedule()
        {
            m_strStop = "0:00";
        }

        public bool Enable
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }
        }

        public string Start
        {
            get { return m_strStart; }
            set { m_strStart = value; }
        }

        public string Stop
        {
            get { return m_strStop; }
            set { m_strStop = value; }
        }

        public bool StopOnComplete
        {
            get { return m_bStopOnComplete; }
            set { m_bStopOnComplete = value; }
        }

        public DaysOfTheWeek DaysOfWeeks
        {
            get { return m_iDaysOfWeeks; }
            set { m_iDaysOfWeeks = value; }
        }
    }
}
