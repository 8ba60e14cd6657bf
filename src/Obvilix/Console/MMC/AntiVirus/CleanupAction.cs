using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Action taken on a threat: 1 = quarantine, 0 = delete.
    /// </summary>
    [Serializable]
    public class CleanupAction : XmlSerializerComparable
    {
        private int m_iActionCode;

        public int ActionCode
        {
            get { return m_iActionCode; }
            set { m_iActionCode = value; }
        }
    }
}
