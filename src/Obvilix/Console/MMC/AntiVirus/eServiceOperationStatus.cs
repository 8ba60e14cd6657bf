namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Result codes of the workstation service's quarantine operations (as the scan's ResultCode)
    /// </summary>
    public enum eServiceOperationStatus
    {
        ospsNoError = 1,
        ospsScanInProgress = 5,
        ospsThreatDefsUpdateInProgress = 12,
        ospsFixNowInProgress = 14,
        ospsQuarantineFailed = 16
    }
}
