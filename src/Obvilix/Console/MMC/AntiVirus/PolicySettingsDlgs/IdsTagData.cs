namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Tag of an intrusion detection rule row: whether the rule is new and its rule id.
    /// </summary>
    public class IdsTagData
    {
        private bool m_bIsNew;
        private int m_iRuleId;

        public IdsTagData(bool i_bIsNew, int i_iRuleId)
        {
            m_bIsNew = i_bIsNew;
            m_iRuleId = i_iRuleId;
        }
    }
}
