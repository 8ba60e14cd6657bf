using System;

namespace Obvilix.Console.MMC.AntiVirus
{
    public struct WksOsInfo
    {
        /// <summary>
        /// Operating System Type
        /// </summary>
        public OsType OsType;
        /// <summary>
        /// Operating System Bit  32 - bit / 64 - bit
        /// </summary>
        public OsBit OsBit;
        /// <summary>
        /// Service Pack Number
        /// </summary>
        public Int32 iServicePack;

        internal WksOsInfo(OsType i_OsType, OsBit i_OsBit)
        {
            OsType = i_OsType;
            OsBit = i_OsBit;
            iServicePack = 0;
        }
    }
}
