/*
 * Holds the four cleanup counts that ScanLogDetails writes under CleanerResults as NumThreats
 * attributes.
 */
using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class CleanerResult
    {
        public int Deleted { get; set; }
        public int ReportOnly { get; set; }
        public int Quarantined { get; set; }
        public int Total { get; set; }
    }
}
