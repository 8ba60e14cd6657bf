using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Policy page of the firewall's network exception rules (FirewallProtection.NetworkException): the action per zone and direction.
    /// </summary>
    public class NetworkExceptionsDlg : Form, IAVConfigFormBase
    {
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;

        private Label lblNetworkExceptions;
        private Label lblNetExceptionRule;
        private GenericDataGridView.GenericDataGridView dgvNetworkException;

        public NetworkExceptionsDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            lblNetworkExceptions.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeNetworkException");
            lblNetExceptionRule.Text = AntiVirusResourceMgr.GetString("tag_ned_lblNetExceptionRule");
            List<string> lstActions = new List<string>();
            foreach (RuleAction action in Enum.GetValues(typeof(RuleAction)))
            {
                if (action != RuleAction.Default)
                {
                    lstActions.Add(AntiVirusConstants.GetEnumDisplayString(action));
                }
            }
            dgvNetworkException.Columns.Add("NetworkName", AntiVirusResourceMgr.GetString("tag_ScanExceptions_lvScanExceptionsHeaderName"));
            dgvNetworkException.Columns.Add("NetworkDescription", AntiVirusResourceMgr.GetString("tag_mtz_colFCSDescription"));
            dgvNetworkException.AddCombo("TrustedZoneInbound", AntiVirusResourceMgr.GetString("tag_aed_lvTrustedZoneInbound"), lstActions.ToArray());
            dgvNetworkException.AddCombo("TrustedZoneOutbound", AntiVirusResourceMgr.GetString("tag_aed_lvTrustedZoneOutbound"), lstActions.ToArray());
            dgvNetworkException.AddCombo("UntrustedZoneInbound", AntiVirusResourceMgr.GetString("tag_aed_lvUntrustedZoneInbound"), lstActions.ToArray());
            dgvNetworkException.AddCombo("UntrustedZoneOutbound", AntiVirusResourceMgr.GetString("tag_aed_lvUntrustedZoneOutbound"), lstActions.ToArray());
            dgvNetworkException.Columns[0].ReadOnly = true;
            dgvNetworkException.Columns[1].ReadOnly = true;
        }

        private static RuleAction GetRuleAction(object i_objValue)
        {
            foreach (RuleAction action in Enum.GetValues(typeof(RuleAction)))
            {
                if (AntiVirusConstants.GetEnumDisplayString(action).Equals(i_objValue))
                {
                    return action;
                }
            }
            return RuleAction.Default;
        }

        private void dgvNetworkException_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            dgvNetworkException.Rows.Clear();
            foreach (NetworkException netException in m_avPolicyConfig.FirewallProtection.NetworkException)
            {
                int iRow = dgvNetworkException.Rows.Add(netException.NetworkName, netException.NetworkDescription,
                    AntiVirusConstants.GetEnumDisplayString(netException.TrustedIn), AntiVirusConstants.GetEnumDisplayString(netException.TrustedOut),
                    AntiVirusConstants.GetEnumDisplayString(netException.NotTrustedIn), AntiVirusConstants.GetEnumDisplayString(netException.NotTrustedOut));
                dgvNetworkException.Rows[iRow].Tag = netException;
            }
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            foreach (DataGridViewRow row in dgvNetworkException.Rows)
            {
                NetworkException netException = (NetworkException)row.Tag;
                netException.TrustedIn = GetRuleAction(row.Cells[2].Value);
                netException.TrustedOut = GetRuleAction(row.Cells[3].Value);
                netException.NotTrustedIn = GetRuleAction(row.Cells[4].Value);
                netException.NotTrustedOut = GetRuleAction(row.Cells[5].Value);
            }
            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        bool IAVConfigFormBase.IsPageDirty
        {
            get { return this.m_bIsPageDirty; }
            set { this.m_bIsPageDirty = value; }
        }
        #endregion

        private bool ApplyEnabled
        {
            get
            {
                return ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled;
            }
            set
            {
                string name = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeNetworkException");
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        private void InitializeComponent()
        {
            lblNetworkExceptions = new Label();
            lblNetExceptionRule = new Label();
            dgvNetworkException = new GenericDataGridView.GenericDataGridView();
            ((System.ComponentModel.ISupportInitialize)(dgvNetworkException)).BeginInit();
            SuspendLayout();
            lblNetworkExceptions.AutoSize = true;
            lblNetworkExceptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            lblNetworkExceptions.Location = new System.Drawing.Point(10, 18);
            lblNetExceptionRule.Location = new System.Drawing.Point(15, 54);
            lblNetExceptionRule.Size = new System.Drawing.Size(500, 17);
            dgvNetworkException.Name = "dgvNetworkException";
            dgvNetworkException.Location = new System.Drawing.Point(15, 77);
            dgvNetworkException.Size = new System.Drawing.Size(515, 320);
            dgvNetworkException.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvNetworkException.AllowUserToAddRows = false;
            dgvNetworkException.AllowUserToDeleteRows = false;
            dgvNetworkException.RowHeadersVisible = false;
            dgvNetworkException.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvNetworkException.CellValueChanged += new DataGridViewCellEventHandler(dgvNetworkException_CellValueChanged);
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(545, 413);
            ControlBox = false;
            Controls.Add(lblNetworkExceptions);
            Controls.Add(lblNetExceptionRule);
            Controls.Add(dgvNetworkException);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NetworkExceptionsDlg";
            ((System.ComponentModel.ISupportInitialize)(dgvNetworkException)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
