/*
 * Holds one user-defined rule: an ID, an enabled flag, a priority level, a category and the rule's
 * data as free text.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class UserDefinedRules : XmlSerializerComparable
    {
        private int m_iRuleId;
        private bool m_bEnabled;
        private IntrusionDetSysPriority m_iRuleLevelEnum;
        private string m_strCategory;
        private string m_strRuleData;

        /// <summary>
        /// New rules start with no assigned ID (-1), at High priority, and enabled. Category and
        /// RuleData stay null until set.
        /// </summary>
        public UserDefinedRules()
        {
            m_iRuleId = -1;
            m_iRuleLevelEnum = IntrusionDetSysPriority.High;
            m_bEnabled = true;
        }

        public int RuleId
        {
            get { return m_iRuleId; }
            set { m_iRuleId = value; }
        }

        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; }
        }

        public IntrusionDetSysPriority RuleLevelEnum
        {
            get { return m_iRuleLevelEnum; }
            set { m_iRuleLevelEnum = value; }
        }

        public string Category
        {
            get { return m_strCategory; }
            set { m_strCategory = value; }
        }

        /// <summary>
        /// Stored as given, with no parsing or length check.
        /// </summary>
        public string RuleData
        {
            get { return m_strRuleData; }
            set { m_strRuleData = value; }
        }
    }
}
