using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Arguments of the IP field control's FieldChangedHandler
    /// </summary>
    public class FieldChangedEventArgs : EventArgs
    {
    }
}
