using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// An item excluded from scans.
    /// </summary>
    [Serializable]
    public class ScanExceptionsSettings : XmlSerializerComparable
    {
        private string m_strItemName;
        private AllowItemType m_iType;
        private string m_strAddedDate;
        private string m_strUser;

        public string ItemName
        {
            get { return m_strItemName; }
            set { m_strItemName = value; }
        }

        public AllowItemType Type
        {
            get { return m_iType; }
            set { m_iType = value; }
        }

        public string AddedDate
        {
            get { return m_strAddedDate; }
            set { m_strAddedDate = value; }
        }

        public string User
        {
            get { return m_strUser; }
            set { m_strUser = value; }
        }
    }
}
