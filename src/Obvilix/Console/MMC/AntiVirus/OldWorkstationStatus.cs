namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// LastEvent codes of a workstation whose old Anti-Virus client is not installed or reports no status.
    /// </summary>
    public enum OldWorkstationStatus
    {
        OldAVNotInstalled = 7013,
        OldAVServerUninstalled = 7019,
        OldAVNoStatus = 7020
    }
}
