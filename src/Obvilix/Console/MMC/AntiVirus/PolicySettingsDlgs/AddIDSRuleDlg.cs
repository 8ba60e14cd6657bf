/*
 * A modal dialog that adds a Snort rule to the IDS rule grid passed in, or edits the grid's
 * current row. The constructor fills two fixed lookups: one maps category names to a priority
 * rank, the other maps them to a description. It then lists the categories whose rank matches the
 * selected priority. The priority combo drives the category combo, and the category combo drives
 * the description label. On OK, the rule text gets a classtype for the chosen category and is
 * checked against the other rows for duplicates. It is then written back into the grid in place,
 * or appended as a new row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using GenericDataGridView;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class AddIDSRuleDlg : Form
    {
        /// <summary>
        /// The grid whose rows this dialog reads when editing and writes on OK; its rows must
        /// already have cells at the IDSRuleIndex positions.
        /// </summary>
        private GenericDataGridView.GenericDataGridView m_dgvIDSRule = null;
        /// <summary>
        /// Set to true only by a successful OK, so the caller can tell whether the grid changed.
        /// </summary>
        private bool m_bApplyEnabled = false;
        private string m_strTitle = null;
        /// <summary>
        /// Rule id stored in the IdsTagData tag of rows this dialog appends; edited rows keep their
        /// existing tag instead.
        /// </summary>
        private int m_iRuleId = 0;
        /// <summary>
        /// Category name to rank 2, 1 or 0, compared against the int values of
        /// IntrusionDetSysPriority. All keys are lowercase.
        /// </summary>
        private Dictionary<string, int> m_DictCategorylexicon = null;
        /// <summary>
        /// Holds the same keys as the rank lookup, so any category the combo can show has a
        /// description to display.
        /// </summary>
        private Dictionary<string, string> m_DictCategoryDescriptionlexicon = null;

        public AddIDSRuleDlg(GenericDataGridView.GenericDataGridView dgvIDSRule, string strTitle, int iRuleId, Dictionary<string, int> i_CategoryLexicon)
        {
            InitializeComponent();
            // Both lookups must exist before SetLocalizedStrings, because filling the priority
            // combo raises its change event and FeedCategory then enumerates the rank lookup.
            m_DictCategorylexicon = new Dictionary<string, int>();
            m_DictCategoryDescriptionlexicon = new Dictionary<string, string>();
            m_strTitle = strTitle;
            // At this point the rank lookup is still empty, so the event-driven FeedCategory
            // leaves the category combo empty and selects nothing.
            SetLocalizedStrings();
            m_dgvIDSRule = dgvIDSRule;
            m_bApplyEnabled = false;
            m_iRuleId = iRuleId;
            // The explicit FeedCategory below must come after both fills: it selects the first
            // category, and that selection's handler reads the description lookup.
            InitializeCategory();
            InitializeCategoryDescription();            
            FeedCategory();
        }

        private void SetLocalizedStrings()
        {
            this.Text = m_strTitle;
            lblEnabled.Text = AntiVirusResourceMgr.GetString("tag_wlv_Enabled") + ":";
            lblPriority.Text = AntiVirusResourceMgr.GetString("tag_ids_lvPriority") + ":";
            lblCategory.Text = AntiVirusResourceMgr.GetString("tag_ids_lvCategory") + ":";
            lblRule.Text = AntiVirusResourceMgr.GetString("tag_ids_lvSnortRule") + ":";
            btnOK.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnOk");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
            lnkIDSDecs.Text = AntiVirusResourceMgr.GetString("tag_aidsr_lblIDSExplaination");
            // The link covers 30 characters starting just after the first "(" in the localized
            // text; if there is no "(", IndexOf gives -1 and the link starts at 0.
            lnkIDSDecs.LinkArea = new LinkArea(lnkIDSDecs.Text.IndexOf("(") + 1, 30);            
            InitializeComboBoxControl();

        }

        /// <summary>
        /// ApplyEnabled 
        /// </summary>
        public bool ApplyEnabled
        {
            get
            {
                return m_bApplyEnabled;
            }
            set
            {
                m_bApplyEnabled = value;
            }
        }

        private void InitializeComboBoxControl()
        {            
            cmbPriority.Items.Add(AntiVirusResourceMgr.GetString("tag_Service_Level_High"));
            cmbPriority.Items.Add(AntiVirusResourceMgr.GetString("tag_aidsr_cmbMedium"));
            cmbPriority.Items.Add(AntiVirusResourceMgr.GetString("tag_Service_Level_Low"));
            // This raises SelectedIndexChanged, so FeedCategory runs from here with whatever the
            // rank lookup holds at the time.
            cmbPriority.SelectedIndex = 0;
        }

        /// <summary>
        /// Splits on ";" and takes the first piece matching "classtype...:". If found, that piece
        /// is replaced everywhere in the rule, e.g. "(msg:\"x\"; classtype:misc-activity; sid:1;)"
        /// with "attempted-admin" becomes "... classtype:attempted-admin; ...". If not found, "
        /// classtype: X;" goes before the last ")". With no ")", or with a null or empty rule, the
        /// input is returned as it is.
        /// </summary>
        private string UpdateClassType(string strRule, string strClassTypeValue)
        {            
            if (String.IsNullOrEmpty(strRule))
            {
                return strRule;
            }

            var pattern = new System.Text.RegularExpressions.Regex("[;]");
            String strClassType = "";
            String [] strRuleComponent = pattern.Split(strRule);
            var ClassTypePattern = new System.Text.RegularExpressions.Regex("classtype.*:.*",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match myMatch;
            foreach (String strRuleComp in strRuleComponent)
            {
                myMatch = ClassTypePattern.Match(strRuleComp);
                if (myMatch.Success)
                {
                    // The match runs from "classtype" to the end of this piece, since the ";" was
                    // removed by the split.
                    strClassType = myMatch.Value;
                    break;
                }
            }

            if (strClassType.Equals(""))
            {
                if (strRule.Contains(")"))
                {
                    return strRule.Insert(strRule.LastIndexOf(")"), " classtype: " + strClassTypeValue + ";");
                }
                else
                {
                    return strRule;
                }                 
            }
            else
            {
                return strRule.Replace(strClassType, "classtype:" + strClassTypeValue);
            }                       
        }

        /// <summary>
        /// Reads txtRule.Text, not strRule. It greedily matches from "classtype" to the last ";" on
        /// that line, splits on ":" and ";", and returns the second piece trimmed. For example,
        /// "classtype:misc-activity; sid:1;" gives "misc-activity". With no match, Value is "", the
        /// split has one piece, and "" is returned.
        /// </summary>
        private string GetClassType(string strRule)
        {
            String strClassType = "";
            if (!string.IsNullOrEmpty(txtRule.Text))
            {
                var ClassTypePattern = new System.Text.RegularExpressions.Regex("classtype.*;",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match myMatch = ClassTypePattern.Match(txtRule.Text);
                var pattern = new System.Text.RegularExpressions.Regex("[:;]");
                String strClassTypeRegExp = myMatch.Value;
                String[] strRuleComponent = pattern.Split(strClassTypeRegExp);
                if (strRuleComponent.Length > 1)
                {
                    if (!String.IsNullOrEmpty(strRuleComponent[1]))
                    {
                        strClassType = strRuleComponent[1].Trim();
                    }
                }
            }

            return strClassType;
        }

        /// <summary>
        /// The indexer throws if strValue is not a key, so callers check the lookup first.
        /// </summary>
        private void SetPriority(string strValue)
        {
            int iPriorityRank = 0;
            iPriorityRank = m_DictCategorylexicon[strValue];
            // Selecting a different priority item raises the priority change event, which refills
            // the category list and resets its selection to the first entry. Reselecting the
            // current item raises nothing.
            switch(iPriorityRank)
            {
                case (int) IntrusionDetSysPriority.Low :
                    cmbPriority.SelectedItem = AntiVirusResourceMgr.GetString("tag_Service_Level_Low");
                    break;
                case (int)IntrusionDetSysPriority.Medium:
                    cmbPriority.SelectedItem = AntiVirusResourceMgr.GetString("tag_aidsr_cmbMedium");
                    break;
                case (int)IntrusionDetSysPriority.High:
                    cmbPriority.SelectedItem = AntiVirusResourceMgr.GetString("tag_Service_Level_High");
                    break;
            }
        }

        /// <summary>
        /// Requires a selected category; btnOK_Click checks that the category text is not empty
        /// before calling this.
        /// </summary>
        private void AugmentSnortRule()
        {
            String strCategory = comboCategory.SelectedItem.ToString();
            // ContainsKey uses the text as shown, while SetPriority receives it lowercased. The
            // keys are lowercase, so both find the same entry.
            if (m_DictCategorylexicon.ContainsKey(strCategory))
            {
                txtRule.Text = UpdateClassType(txtRule.Text.Trim(), strCategory);
                SetPriority(strCategory.ToLower());
            }
            else
            {
                txtRule.Text = UpdateClassType(txtRule.Text.Trim(), "unknown");
            }

        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so this must run only once per instance, as the
        /// constructor does.
        /// </summary>
        private void InitializeCategory()
        {
            m_DictCategorylexicon.Add("attempted-admin", 2);
            m_DictCategorylexicon.Add("attempted-user", 2);
            m_DictCategorylexicon.Add("kickass-porn", 2);
            m_DictCategorylexicon.Add("policy-violation", 2);
            m_DictCategorylexicon.Add("shellcode-detect", 2);
            m_DictCategorylexicon.Add("successful-admin", 2);
            m_DictCategorylexicon.Add("successful-user", 2);
            m_DictCategorylexicon.Add("trojan-activity", 2);
            m_DictCategorylexicon.Add("unsuccessful-user", 2);
            m_DictCategorylexicon.Add("web-application-attack", 2);
              

            m_DictCategorylexicon.Add("attempted-dos", 1);
            m_DictCategorylexicon.Add("attempted-recon", 1);
            m_DictCategorylexicon.Add("bad-unknown", 1);
            m_DictCategorylexicon.Add("default-login-attempt", 1);
            m_DictCategorylexicon.Add("denial-of-service", 1);
            m_DictCategorylexicon.Add("misc-attack", 1);
            m_DictCategorylexicon.Add("non-standard-protocol", 1);
            m_DictCategorylexicon.Add("rpc-portmap-decode", 1);
            m_DictCategorylexicon.Add("successful-dos", 1);
            m_DictCategorylexicon.Add("successful-recon-largescale", 1);
            m_DictCategorylexicon.Add("successful-recon-limited", 1);
            m_DictCategorylexicon.Add("suspicious-filename-detect", 1);
            m_DictCategorylexicon.Add("suspicious-login", 1);
            m_DictCategorylexicon.Add("system-call-detect", 1);
            m_DictCategorylexicon.Add("unusual-client-portconnection", 1);
            m_DictCategorylexicon.Add("web-application-activity", 1);
            
            m_DictCategorylexicon.Add("icmp-event", 0);
            m_DictCategorylexicon.Add("misc-activity", 0);
            m_DictCategorylexicon.Add("network-scan", 0);
            m_DictCategorylexicon.Add("not-suspicious", 0);
            m_DictCategorylexicon.Add("protocol-command-decode", 0);
            m_DictCategorylexicon.Add("string-detect", 0);
            m_DictCategorylexicon.Add("unknown", 0);

        }

        /// <summary>
        /// Clears and refills the category combo with every category whose rank equals the selected
        /// priority. It requires cmbPriority to have a selected item.
        /// </summary>
        private void FeedCategory()
        {
            comboCategory.Items.Clear();
            int iPriorityValue;

            if (cmbPriority.SelectedItem.ToString().CompareTo(AntiVirusResourceMgr.GetString("tag_Service_Level_High")) == 0)
            {
                iPriorityValue = (int)IntrusionDetSysPriority.High;
            }
            else if (cmbPriority.SelectedItem.ToString().CompareTo(AntiVirusResourceMgr.GetString("tag_aidsr_cmbMedium")) == 0  )
            {
                iPriorityValue = (int)IntrusionDetSysPriority.Medium;
            }
            else
            {
                iPriorityValue = (int)IntrusionDetSysPriority.Low;
            }

            foreach (var item in m_DictCategorylexicon)
            {
                if (m_DictCategorylexicon[item.Key] == iPriorityValue)
                {
                    comboCategory.Items.Add(item.Key);
                }
            }

            // An empty list leaves nothing selected, which is what happens during the
            // constructor's first, event-driven call.
            if (comboCategory.Items.Count != 0)
            {
                comboCategory.SelectedIndex = 0;
            }           
        }

        /// <summary>
        /// Add throws on a repeated key; the keys must stay in step with InitializeCategory, or the
        /// category handler's lookup will throw.
        /// </summary>
        private void InitializeCategoryDescription()
        {
            m_DictCategoryDescriptionlexicon.Add("attempted-admin",       "Attempted administrator privilege gain");
            m_DictCategoryDescriptionlexicon.Add("attempted-user",        "Attempted user privilege gain");
            m_DictCategoryDescriptionlexicon.Add("kickass-porn",          "Internet pornography");
            m_DictCategoryDescriptionlexicon.Add("policy-violation",      "Potential corporate privacy violation");
            m_DictCategoryDescriptionlexicon.Add("shellcode-detect",      "Executable code was detected");
            m_DictCategoryDescriptionlexicon.Add("successful-admin",      "Successful administrator privilege gain");
            m_DictCategoryDescriptionlexicon.Add("successful-user",       "Successful user privilege gain");
            m_DictCategoryDescriptionlexicon.Add("trojan-activity",       "A network Trojan was detected");
            m_DictCategoryDescriptionlexicon.Add("unsuccessful-user",     "Unsuccessful user privilege gain");
            m_DictCategoryDescriptionlexicon.Add("web-application-attack","Web application attack");


            m_DictCategoryDescriptionlexicon.Add("attempted-dos",                 "Attempted denial of service");
            m_DictCategoryDescriptionlexicon.Add("attempted-recon",               "Attempted information leak");
            m_DictCategoryDescriptionlexicon.Add("bad-unknown",                   "Potentially bad traffic");
            m_DictCategoryDescriptionlexicon.Add("default-login-attempt",         "Attempt to login by a default username and password");
            m_DictCategoryDescriptionlexicon.Add("denial-of-service",             "Detection of a denial of service attack");
            m_DictCategoryDescriptionlexicon.Add("misc-attack",                   "Misc attack");
            m_DictCategoryDescriptionlexicon.Add("non-standard-protocol",         "Detection of a non-standard protocol or event");
            m_DictCategoryDescriptionlexicon.Add("rpc-portmap-decode",            "Decode of an RPC query");
            m_DictCategoryDescriptionlexicon.Add("successful-dos",                "Denial of service");
            m_DictCategoryDescriptionlexicon.Add("successful-recon-largescale",          "Large scale information leak");
            m_DictCategoryDescriptionlexicon.Add("successful-recon-limited",      "Information leak");
            m_DictCategoryDescriptionlexicon.Add("suspicious-filename-detect",    "A suspicious filename was detected");
            m_DictCategoryDescriptionlexicon.Add("suspicious-login",              "An attempted login using a suspicious username was detected");
            m_DictCategoryDescriptionlexicon.Add("system-call-detect",            "A system call was detected");
            m_DictCategoryDescriptionlexicon.Add("unusual-client-portconnection", "A client was using an unusual port");
            m_DictCategoryDescriptionlexicon.Add("web-application-activity",      "Access to a potentially vulnerable web application");

            m_DictCategoryDescriptionlexicon.Add("icmp-event",           "Generic ICMP event");
            m_DictCategoryDescriptionlexicon.Add("misc-activity",        "Misc activity");
            m_DictCategoryDescriptionlexicon.Add("network-scan",         "Detection of a network scan");
            m_DictCategoryDescriptionlexicon.Add("not-suspicious",       "Not suspicious traffic");
            m_DictCategoryDescriptionlexicon.Add("protocol-command-decode","Generic protocol command decode");
            m_DictCategoryDescriptionlexicon.Add("string-detect",        "A suspicious string was detected");
            m_DictCategoryDescriptionlexicon.Add("unknown",              "Unknown traffic");
        }

        /// <summary>
        /// Returns true if any row other than index already has the current rule text, comparing
        /// the trimmed text with case ignored. Passing -1 skips no row. On a match it shows a
        /// message and moves focus back to the rule box.
        /// </summary>
        private bool IsDuplicateItem(int index)
        {
            for (int iRow = 0; iRow < m_dgvIDSRule.Rows.Count; iRow++)
            {
                if (iRow == index)
                {
                    continue;
                }
                // Runs after AugmentSnortRule, so the comparison uses the text with the classtype
                // already added.
                if (m_dgvIDSRule.Rows[iRow].Cells[(int)IDSRuleIndex.RULE_INDEX].Value.ToString().Equals(txtRule.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Rule_already_present"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    txtRule.Focus();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// controls click event of OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has no DialogResult of its own, so returning early here, or on a duplicate,
            // keeps the dialog open.
            if (comboCategory.Text.Trim().Equals("") || txtRule.Text.Trim().Equals(""))
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Incomplete_Info"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                return;                
            }            

            // This rewrites txtRule before the duplicate check, so a rejected rule stays in the
            // box with its classtype already added.
            AugmentSnortRule();          

            // Values follow the grid's column order: the enabled flag as "True"/"False"
            // (AddIDSRuleDlg_Load parses this back), the priority text, the category text, then
            // the rule.
            Object[] rowItems = {  chkbxEnabled.Checked ? (Boolean.TrueString): Boolean.FalseString,
                                   cmbPriority.Text,
                                   comboCategory.Text,                                       
                                   txtRule.Text
                                };
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(m_dgvIDSRule, rowItems);
            int iInsertIdx = -1;

            // Edit versus add is chosen the same way as in AddIDSRuleDlg_Load: any selected row
            // means the dialog is editing the current row.
            if (m_dgvIDSRule.SelectedRows.Count > 0)
            {
                int selectedRowIndex = m_dgvIDSRule.CurrentRow.Index;
                // The row being edited is excluded, so saving it unchanged is not treated as a
                // duplicate.
                if (IsDuplicateItem(selectedRowIndex))
                {
                    return;
                }
                // Replacing the row with remove-then-insert at the same index keeps its position
                // and carries over its tag.
                row.Tag = m_dgvIDSRule.CurrentRow.Tag;
                row.Cells[(int)IDSRuleIndex.RULE_INDEX].ToolTipText = txtRule.Text.Trim();
                m_dgvIDSRule.Rows.RemoveAt(selectedRowIndex);
                m_dgvIDSRule.Rows.Insert(selectedRowIndex, row);
            }
            else
            {
                if (IsDuplicateItem(-1))
                {
                    return;
                }
                // A new row is tagged with the id given to the constructor, and the current cell
                // moves to it.
                row.Tag = new IdsTagData(true, m_iRuleId);
                row.Cells[(int)IDSRuleIndex.RULE_INDEX].ToolTipText = txtRule.Text.Trim();
                iInsertIdx = m_dgvIDSRule.Rows.Add(row);
                m_dgvIDSRule.CurrentCell = m_dgvIDSRule.Rows[iInsertIdx].Cells[(int)IDSRuleIndex.TAG_INDEX];
            }
            m_bApplyEnabled = true;
            // Setting DialogResult on a modal form closes it, which returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void AddIDSRuleDlg_Load(object sender, EventArgs e)
        {
            // Fills the controls from the grid's current row when a row is selected. Otherwise it
            // starts from the first priority and an empty rule.
            if (m_dgvIDSRule.SelectedRows.Count > 0)
            {
                chkbxEnabled.Checked= Boolean.Parse(m_dgvIDSRule.CurrentRow.Cells[(int) IDSRuleIndex.TAG_INDEX].Value.ToString());
                // Priority must be set before category, because changing it refills the category
                // list.
                cmbPriority.SelectedItem = m_dgvIDSRule.CurrentRow.Cells[(int) IDSRuleIndex.PRIORITY_INDEX].Value.ToString();
                // FindString matches the first item that starts with the cell text, ignoring case,
                // and returns -1 if none does.
                int index = comboCategory.FindString(m_dgvIDSRule.CurrentRow.Cells[(int) IDSRuleIndex.CATEGORY_INDEX].Value.ToString()); 
                comboCategory.SelectedIndex = index;
                txtRule.Text = m_dgvIDSRule.CurrentRow.Cells[(int) IDSRuleIndex.RULE_INDEX].Value.ToString();
            }
            else
            {
                cmbPriority.SelectedIndex = 0;
                txtRule.Text = null;
            }
        }

        private void lnkSnort_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from opening the link is ignored, so a failed launch leaves the dialog
            // as it is.
            try
            {
                Process.Start("http://www.snort.org/snort/faq");
            }
            catch (Exception)
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        
        /// <summary>
        /// Keeps the category list limited to the selected priority's rank; this also runs when
        /// code sets the priority selection.
        /// </summary>
        private void cmbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            FeedCategory();
        }

        /// <summary>
        /// Looks up the description for the selected category and shows it under the category
        /// combo.
        /// </summary>
        private void comboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblDiscription.Text = m_DictCategoryDescriptionlexicon[comboCategory.SelectedItem.ToString()]; 
        }        
    }
}
