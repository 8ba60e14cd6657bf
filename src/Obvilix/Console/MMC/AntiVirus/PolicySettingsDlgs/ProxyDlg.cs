using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Policy page of the proxy the workstations use (ProxySettings and its AuthData).
    /// </summary>
    public class ProxyDlg : Form, IAVConfigFormBase
    {
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;

        private Label lblProxy;
        private Label lblConfigureProxy;
        private CheckBox chkbxEnableProxy;
        private Label lblProxyAddress;
        private TextBox txtbxProxyAddress;
        private Label lblPort;
        private NumericUpDown nudPort;
        private CheckBox chkbxAuthRequired;
        private Label lblAuthType;
        private TextBox txtbxAuthType;
        private Label lblUserName;
        private TextBox txtbxUserName;
        private Label lblPassword;
        private TextBox txtbxPassword;
        private Label lblDomain;
        private TextBox txtbxDomain;

        public ProxyDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            lblProxy.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_Proxy");
            lblConfigureProxy.Text = AntiVirusResourceMgr.GetString("tag_TabProxy_lblConfigureProxy");
            chkbxEnableProxy.Text = AntiVirusResourceMgr.GetString("tag_TabProxy_chkbxEnableProxy");
            lblProxyAddress.Text = AntiVirusResourceMgr.GetString("tag_TabProxy_lblProxyAddress");
            lblPort.Text = AntiVirusResourceMgr.GetString("tag_TabProxy_lblPort");
            chkbxAuthRequired.Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_UseAuthentication");
            lblAuthType.Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_AuthType");
            lblUserName.Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_UserName");
            lblPassword.Text = AntiVirusResourceMgr.GetString("tag_lblPassword");
            lblDomain.Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_Domain");
        }

        private void AdjustDependentControlState()
        {
            txtbxProxyAddress.Enabled = nudPort.Enabled = chkbxAuthRequired.Enabled = chkbxEnableProxy.Checked;
            txtbxAuthType.Enabled = txtbxUserName.Enabled = txtbxPassword.Enabled = txtbxDomain.Enabled = chkbxEnableProxy.Checked && chkbxAuthRequired.Checked;
        }

        private void control_Changed(object sender, EventArgs e)
        {
            AdjustDependentControlState();
            this.ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            ProxySettings proxy = m_avPolicyConfig.ProxySettings;
            chkbxEnableProxy.Checked = proxy.Enabled;
            txtbxProxyAddress.Text = proxy.Address;
            nudPort.Value = Math.Max(nudPort.Minimum, Math.Min(nudPort.Maximum, proxy.Port));
            chkbxAuthRequired.Checked = proxy.AuthRequired;
            txtbxAuthType.Text = proxy.AuthData.Type;
            txtbxUserName.Text = proxy.AuthData.User;
            txtbxPassword.Text = proxy.AuthData.Password;
            txtbxDomain.Text = proxy.AuthData.Domain;
            AdjustDependentControlState();
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            ProxySettings proxy = m_avPolicyConfig.ProxySettings;
            proxy.Enabled = chkbxEnableProxy.Checked;
            proxy.Address = txtbxProxyAddress.Text.Trim();
            proxy.Port = (int)nudPort.Value;
            proxy.AuthRequired = chkbxAuthRequired.Checked;
            proxy.AuthData.Type = txtbxAuthType.Text.Trim();
            proxy.AuthData.User = txtbxUserName.Text.Trim();
            proxy.AuthData.Password = txtbxPassword.Text;
            proxy.AuthData.Domain = txtbxDomain.Text.Trim();
            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            if (!i_bIsCancel && chkbxEnableProxy.Checked && txtbxProxyAddress.Text.Trim().Length == 0)
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_blankServerName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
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
                string name = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_Proxy");
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        private void AddRow(Control i_label, Control i_control, int i_iTop)
        {
            i_label.Location = new System.Drawing.Point(51, i_iTop + 3);
            i_label.Size = new System.Drawing.Size(120, 17);
            i_control.Location = new System.Drawing.Point(175, i_iTop);
            i_control.Size = new System.Drawing.Size(200, 20);
            Controls.Add(i_label);
            Controls.Add(i_control);
        }

        private void InitializeComponent()
        {
            lblProxy = new Label();
            lblConfigureProxy = new Label();
            chkbxEnableProxy = new CheckBox();
            lblProxyAddress = new Label();
            txtbxProxyAddress = new TextBox();
            lblPort = new Label();
            nudPort = new NumericUpDown();
            chkbxAuthRequired = new CheckBox();
            lblAuthType = new Label();
            txtbxAuthType = new TextBox();
            lblUserName = new Label();
            txtbxUserName = new TextBox();
            lblPassword = new Label();
            txtbxPassword = new TextBox();
            lblDomain = new Label();
            txtbxDomain = new TextBox();
            SuspendLayout();
            lblProxy.AutoSize = true;
            lblProxy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            lblProxy.Location = new System.Drawing.Point(10, 18);
            lblConfigureProxy.Location = new System.Drawing.Point(15, 54);
            lblConfigureProxy.Size = new System.Drawing.Size(400, 17);
            chkbxEnableProxy.Name = "chkbxEnableProxy";
            chkbxEnableProxy.AutoSize = true;
            chkbxEnableProxy.Location = new System.Drawing.Point(33, 77);
            txtbxProxyAddress.Name = "txtbxProxyAddress";
            nudPort.Name = "nudPort";
            nudPort.Minimum = 0;
            nudPort.Maximum = 65535;
            chkbxAuthRequired.Name = "chkbxAuthRequired";
            chkbxAuthRequired.AutoSize = true;
            chkbxAuthRequired.Location = new System.Drawing.Point(51, 155);
            txtbxPassword.UseSystemPasswordChar = true;
            Controls.Add(lblProxy);
            Controls.Add(lblConfigureProxy);
            Controls.Add(chkbxEnableProxy);
            AddRow(lblProxyAddress, txtbxProxyAddress, 100);
            AddRow(lblPort, nudPort, 126);
            Controls.Add(chkbxAuthRequired);
            AddRow(lblAuthType, txtbxAuthType, 180);
            AddRow(lblUserName, txtbxUserName, 206);
            AddRow(lblPassword, txtbxPassword, 232);
            AddRow(lblDomain, txtbxDomain, 258);
            chkbxEnableProxy.CheckedChanged += new EventHandler(control_Changed);
            txtbxProxyAddress.TextChanged += new EventHandler(control_Changed);
            nudPort.ValueChanged += new EventHandler(control_Changed);
            chkbxAuthRequired.CheckedChanged += new EventHandler(control_Changed);
            txtbxAuthType.TextChanged += new EventHandler(control_Changed);
            txtbxUserName.TextChanged += new EventHandler(control_Changed);
            txtbxPassword.TextChanged += new EventHandler(control_Changed);
            txtbxDomain.TextChanged += new EventHandler(control_Changed);
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(545, 413);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProxyDlg";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
