/*
 * Describes the parent process of an active-protection event. APLogDetails copies each property
 * into an attribute of its ParentProcess element, with KnownAsEnum as an integer and
 * AddedToUserKnown in lowercase.
 */
using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class ParentProcess
    {
        public String FilePath { get; set; }
        public int PID { get; set; }
        public long FileSize { get; set; }
        public String MD5 { get; set; }
        public String CRC8 { get; set; }
        public APKnownTypeEnum KnownAsEnum { get; set; }
        public int ThreatID { get; set; }
        public Boolean AddedToUserKnown { get; set; }
        public String Company { get; set; }
        public String FileVersion { get; set; }
        public String ProductName { get; set; }
        public String ProductVersion { get; set; }
        public String Description { get; set; }
        public String Copyright { get; set; }

        public ParentProcess()
        {
            KnownAsEnum = APKnownTypeEnum.KnownTypeUnspecified;
        }
    }
}
