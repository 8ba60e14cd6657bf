/*
 * Holds scan timing and counts. ScanLogDetails writes the two times under DateTimeStampUTC,
 * TotalFound under NumThreats, and the six counters under NumTracesScanned and NumTracesFound.
 */
using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class ScanerResult
    {
        public DateTime ScanStart { get; set; }
        public DateTime ScanEnd { get; set; }
        public int TotalFound { get; set; }
        public int Registry { get; set; }
        public int Files { get; set; }
        public int Processes { get; set; }
        public int RegistryTraces { get; set; }
        public int FilesTraces { get; set; }
        public int ProcessesTraces { get; set; }
    }
}
