/*
 * Gives ProxySettings value equality, comparing the proxy flags, port and auth type directly, then
 * address, user name and domain with null and empty treated as equal; it also declares a
 * serializable one-flag holder and a delegate taking console configuration.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
    {
        private partial class ProxySettings
        {
            public override bool Equals(object obj)
            {
                // A null argument or an object of another type both give null here, so either
                // returns false.
                ProxySettings setting = obj as ProxySettings;

                if (setting == null)
                {
                    return false;
                }

                // The non-string fields are checked first, and any mismatch returns at once.
                if (UseProxy != setting.UseProxy || Port != setting.Port ||
                    UseCread != setting.UseCread || AuthType != setting.AuthType)
                {
                    return false;
                }

                // Two strings differ only if both are non-empty and unequal (ordinal,
                // case-sensitive), or exactly one is empty; for example null against "" passes.
                if ((!string.IsNullOrEmpty(Address) && !string.IsNullOrEmpty(setting.Address) && !Address.Equals(setting.Address)) ||
                    (string.IsNullOrEmpty(Address) && !string.IsNullOrEmpty(setting.Address)) ||
                    (!string.IsNullOrEmpty(Address) && string.IsNullOrEmpty(setting.Address)))
                {
                    return false;
                }

                // The same null-equals-empty rule is applied to the user name.
                if ((!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(setting.UserName) && !UserName.Equals(setting.UserName)) ||
                    (string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(setting.UserName)) ||
                    (!string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(setting.UserName)))
                {
                    return false;
                }

                if ((!string.IsNullOrEmpty(Domain) && !string.IsNullOrEmpty(setting.Domain) && !Domain.Equals(setting.Domain)) ||
                    (string.IsNullOrEmpty(Domain) && !string.IsNullOrEmpty(setting.Domain)) ||
                    (!string.IsNullOrEmpty(Domain) && string.IsNullOrEmpty(setting.Domain)))
                {
                    return false;
                }

                // Reached only when every field checked above matches.
                return true;
            }
        }

        [Serializable]
        private class OldVelmetoInfo
        {
            public bool VelmetoInstalled { get; set; }
        }

        delegate void ShowAVNoticeDlgProcDelegate(AntiVirusConsoleConfiguration antiVirusConsoleConfiguration);
    }
}
