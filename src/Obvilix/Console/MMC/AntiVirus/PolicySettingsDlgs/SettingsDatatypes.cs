/*
 * Scan options as single-bit values that combine with | and test with &; for example, ScanArchives
 * | ScanCookies is 0x12.
 */
using System;
using Obvilix.Console.MMC.AntiVirus;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public enum EScanSettings : int
    {
        EnableRootKitDetection      = 0x0001,
        ScanArchives                = 0x0002,
        ScanAtLowerPriority         = 0x0004,
        ExcludeRemovableDrives      = 0x0008,
        ScanCookies                 = 0x0010,
        ScanRegistry                = 0x0020,
        ScanRunningProcesses        = 0x0040,
    };
}
