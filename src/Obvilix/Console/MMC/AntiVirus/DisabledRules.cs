/*
 * Holds a single rule ID for a disabled-rules entry. The constructor sets it to -1, so an entry
 * whose ID was never assigned can be told apart from rule 0.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class DisabledRules : XmlSerializerComparable
    {
        private int m_iRuleID;

        public DisabledRules()
        {
            m_iRuleID = -1;
        }

        public int RuleID
        {
            get { return m_iRuleID; }
            set { m_iRuleID = value; }
        }
    }
}
