using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Policy page of the firewall's advanced exception rules (FirewallProtection.AdvanceExceptions), added and edited through AdvanceRuleDlg.
    /// </summary>
    public class AdvanceExceptionsDlg : Form, IAVConfigFormBase
    {
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;

        private Label lblAdvanceExceptions;
        private Label lblAdvExceptionRule;
        private GenericDataGridView.GenericDataGridView dgvAdvException;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnUp;
        private Button btnDown;

        public AdvanceExceptionsDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            lblAdvanceExceptions.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeAdvanceException");
            lblAdvExceptionRule.Text = AntiVirusResourceMgr.GetString("tag_aded_lblAdvExceptionRule");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnAdd");
            btnEdit.Text = AntiVirusResourceMgr.GetString("tag_LicenseKey_btnEdit");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_aed_btnDelete");
            btnUp.Text = AntiVirusResourceMgr.GetString("tag_aded_btnUp");
            btnDown.Text = AntiVirusResourceMgr.GetString("tag_aded_btnDown");
            dgvAdvException.Columns.Add("Name", AntiVirusResourceMgr.GetString("tag_ScanExceptions_lvScanExceptionsHeaderName"));
            dgvAdvException.Columns.Add("Program", AntiVirusResourceMgr.GetString("tag_adrd_lblProgramPath"));
            dgvAdvException.Columns.Add("Action", AntiVirusResourceMgr.GetString("tag_ActionTaking_lblAction"));
            dgvAdvException.Columns.Add("Direction", AntiVirusResourceMgr.GetString("tag_adrd_lblDirection"));
            dgvAdvException.Columns.Add("Protocol", AntiVirusResourceMgr.GetString("tag_aded_lvHeaderProtocol"));
            dgvAdvException.Columns.Add("LocalPort", AntiVirusResourceMgr.GetString("tag_adrd_lblLocalPort"));
            dgvAdvException.Columns.Add("RemotePort", AntiVirusResourceMgr.GetString("tag_adrd_lblRemotePort"));
        }

        private static string GetPortsText(List<Ports> i_lstPorts)
        {
            List<string> lstText = new List<string>();
            foreach (Ports port in i_lstPorts)
            {
                lstText.Add(port.PortType == PortType.Range ? port.PortStart + "-" + port.PortEnd : port.PortStart.ToString());
            }
            return lstText.Count == 0 ? AntiVirusResourceMgr.GetString("tag_adrd_PortValue") : string.Join(",", lstText.ToArray());
        }

        private static List<Ports> GetPorts(string i_strText)
        {
            List<Ports> lstPorts = new List<Ports>();
            if (i_strText == AntiVirusResourceMgr.GetString("tag_adrd_PortValue"))
            {
                return lstPorts;
            }
            foreach (string strPort in i_strText.Split(','))
            {
                string[] arrRange = strPort.Split('-');
                Ports port = new Ports();
                port.PortType = arrRange.Length > 1 ? PortType.Range : PortType.Single;
                port.PortStart = int.Parse(arrRange[0].Trim());
                port.PortEnd = int.Parse(arrRange[arrRange.Length - 1].Trim());
                lstPorts.Add(port);
            }
            return lstPorts;
        }

        private static object GetEnumValue(Type i_type, object i_objDisplay)
        {
            foreach (object value in Enum.GetValues(i_type))
            {
                if (AntiVirusConstants.GetEnumDisplayString(value).Equals(i_objDisplay))
                {
                    return value;
                }
            }
            return Enum.ToObject(i_type, -1);
        }

        private void ShowRuleDialog(string i_strTitleKey)
        {
            AdvanceRuleDlg dlg = new AdvanceRuleDlg(dgvAdvException, AntiVirusResourceMgr.GetString(i_strTitleKey));
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(this) == DialogResult.OK && dlg.ApplyEnabled)
            {
                this.ApplyEnabled = true;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            dgvAdvException.ClearSelection();
            ShowRuleDialog("tag_ard_AddRuleDlgTitle");
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvAdvException.SelectedRows.Count > 0)
            {
                ShowRuleDialog("tag_ard_EditRuleDlgTitle");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvAdvException.SelectedRows.Count > 0 &&
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_ae_RuleDeleteConfirmationMsg"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dgvAdvException.Rows.Remove(dgvAdvException.SelectedRows[0]);
                this.ApplyEnabled = true;
            }
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            if (dgvAdvException.SelectedRows.Count == 0)
            {
                return;
            }
            DataGridViewRow row = dgvAdvException.SelectedRows[0];
            int iNewIndex = row.Index + (sender == btnUp ? -1 : 1);
            if (iNewIndex >= 0 && iNewIndex < dgvAdvException.Rows.Count)
            {
                dgvAdvException.Rows.Remove(row);
                dgvAdvException.Rows.Insert(iNewIndex, row);
                row.Selected = true;
                this.ApplyEnabled = true;
            }
        }

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            dgvAdvException.Rows.Clear();
            foreach (AdvanceExceptions advException in m_avPolicyConfig.FirewallProtection.AdvanceExceptions)
            {
                List<string> lstProtocols = new List<string>();
                foreach (Protocols protocol in advException.Protocols)
                {
                    lstProtocols.Add(protocol.ValueEnum.ToString());
                }
                dgvAdvException.Rows.Add(advException.AppName, advException.ApplicationPath,
                    AntiVirusConstants.GetEnumDisplayString(advException.ActionEnum), AntiVirusConstants.GetEnumDisplayString(advException.DirectionEnum),
                    string.Join(",", lstProtocols.ToArray()), GetPortsText(advException.LocalPorts), GetPortsText(advException.RemotePorts));
            }
            dgvAdvException.ClearSelection();
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            List<AdvanceExceptions> lstAdvExceptions = new List<AdvanceExceptions>();
            foreach (DataGridViewRow row in dgvAdvException.Rows)
            {
                AdvanceExceptions advException = new AdvanceExceptions();
                advException.AppName = row.Cells[0].Value.ToString();
                advException.ApplicationPath = row.Cells[1].Value.ToString();
                advException.ActionEnum = (RuleAction)GetEnumValue(typeof(RuleAction), row.Cells[2].Value);
                advException.DirectionEnum = (AdvanceRuleDirection)GetEnumValue(typeof(AdvanceRuleDirection), row.Cells[3].Value);
                foreach (string strProtocol in row.Cells[4].Value.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Protocols protocol = new Protocols();
                    protocol.ValueEnum = (ProtocolValue)Enum.Parse(typeof(ProtocolValue), strProtocol.Trim());
                    advException.Protocols.Add(protocol);
                }
                advException.LocalPorts = GetPorts(row.Cells[5].Value.ToString());
                advException.RemotePorts = GetPorts(row.Cells[6].Value.ToString());
                lstAdvExceptions.Add(advException);
            }
            m_avPolicyConfig.FirewallProtection.AdvanceExceptions = lstAdvExceptions;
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
                string name = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeAdvanceException");
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        private void AddButton(Button i_btn, int i_iLeft, EventHandler i_handler)
        {
            i_btn.Location = new System.Drawing.Point(i_iLeft, 375);
            i_btn.Size = new System.Drawing.Size(75, 23);
            i_btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            i_btn.Click += i_handler;
            Controls.Add(i_btn);
        }

        private void InitializeComponent()
        {
            lblAdvanceExceptions = new Label();
            lblAdvExceptionRule = new Label();
            dgvAdvException = new GenericDataGridView.GenericDataGridView();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            btnUp = new Button();
            btnDown = new Button();
            ((System.ComponentModel.ISupportInitialize)(dgvAdvException)).BeginInit();
            SuspendLayout();
            lblAdvanceExceptions.AutoSize = true;
            lblAdvanceExceptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            lblAdvanceExceptions.Location = new System.Drawing.Point(10, 18);
            lblAdvExceptionRule.Location = new System.Drawing.Point(15, 54);
            lblAdvExceptionRule.Size = new System.Drawing.Size(500, 17);
            dgvAdvException.Name = "dgvAdvException";
            dgvAdvException.Location = new System.Drawing.Point(15, 77);
            dgvAdvException.Size = new System.Drawing.Size(515, 290);
            dgvAdvException.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvAdvException.AllowUserToAddRows = false;
            dgvAdvException.AllowUserToDeleteRows = false;
            dgvAdvException.ReadOnly = true;
            dgvAdvException.MultiSelect = false;
            dgvAdvException.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAdvException.RowHeadersVisible = false;
            dgvAdvException.BackgroundColor = System.Drawing.SystemColors.Window;
            Controls.Add(lblAdvanceExceptions);
            Controls.Add(lblAdvExceptionRule);
            Controls.Add(dgvAdvException);
            AddButton(btnAdd, 15, new EventHandler(btnAdd_Click));
            AddButton(btnEdit, 96, new EventHandler(btnEdit_Click));
            AddButton(btnDelete, 177, new EventHandler(btnDelete_Click));
            AddButton(btnUp, 293, new EventHandler(btnMove_Click));
            AddButton(btnDown, 374, new EventHandler(btnMove_Click));
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(545, 413);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AdvanceExceptionsDlg";
            ((System.ComponentModel.ISupportInitialize)(dgvAdvException)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
