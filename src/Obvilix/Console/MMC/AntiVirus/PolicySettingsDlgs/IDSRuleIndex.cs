namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Column indices of the intrusion detection rule grid: enabled, priority, category, rule.
    /// </summary>
    public enum IDSRuleIndex
    {
        TAG_INDEX = 0,
        PRIORITY_INDEX = 1,
        CATEGORY_INDEX = 2,
        RULE_INDEX = 3
    }
}
