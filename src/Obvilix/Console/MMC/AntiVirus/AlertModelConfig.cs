/*
 * Holds alert scheduling settings with defaults: a daily check at 10:00, a seven-day schedule
 * span, and a last license alert time equal to the default DateTime value.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{    
    [Serializable]
    public class AlertModelConfig : XmlSerializerBase
    {
        public TimeSpan CheckTime { get; set; }
        public TimeSpan ScheduleTime { get; set; }
        public DateTime LicenseAlertLastFireTime { get; set; }

        public AlertModelConfig()
        {
            this.CheckTime = new TimeSpan(10, 0, 0); //10:00 Am
            this.ScheduleTime = new TimeSpan(7, 0, 0, 0);
            this.LicenseAlertLastFireTime = new DateTime();
        }
    }
}
