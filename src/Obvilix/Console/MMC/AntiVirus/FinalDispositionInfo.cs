/*
 * Carries the disposition, authority and user name for APLogDetails' FinalDispositionInfo element;
 * only AuthorityEnum gets an explicit starting value.
 */
using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class FinalDispositionInfo
    {
        public APDispositionEnum DispositionEnum { get; set; }
        public AuthorityEnum AuthorityEnum { get; set; }
        public String UserName { get; set; }

        public FinalDispositionInfo()
        {
            AuthorityEnum = AuthorityEnum.Default;
        }
    }
}
