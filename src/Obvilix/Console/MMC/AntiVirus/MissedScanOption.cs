namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Values of ScheduleOption.MissedScanOption: what the workstation does about a scan missed while it was off.
    /// </summary>
    public static class MissedScanOption
    {
        public const int DoNotPerformQuickScan = 0;
        public const int PerformQuickScanAtSpecifiedTime = 1;
        public const int PromptUser = 2;
    }
}
