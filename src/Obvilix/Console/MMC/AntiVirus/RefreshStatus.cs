namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Results of the TaskSynchronisationHelper waits
    /// </summary>
    public static class RefreshStatus
    {
        public const int WAITING = AntiVirusConstants.WAIT_CONTINUE;
        public const int RECIEVED = AntiVirusConstants.WAIT_SUCCEDED;
        public const int TIMEDOUT = AntiVirusConstants.WAIT_TIMEOUT;
    }
}
