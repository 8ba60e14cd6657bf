/*
 * One threat found by a scan, written by ScanLogDetails as a Threat element, where RiskCategory is
 * parsed as an integer.
 */
using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class Threat
    {
        public String Name { get; set; }
        public CleanActionEnum CleanAction { get; set; }
        public String RiskCategory { get; set; }
        public int RiskTraces { get; set; }

        public Threat() 
        {
            CleanAction = CleanActionEnum.Default;
        }
    }
}
