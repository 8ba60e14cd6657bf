using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Days of the week on which a scheduled scan runs; 0 means no day.
    /// </summary>
    [Flags]
    public enum DaysOfTheWeek
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}
