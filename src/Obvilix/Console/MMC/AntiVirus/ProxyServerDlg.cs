using System;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Proxy Server tab of the Configure dialog: edits the proxy settings of AVConfigSettings and tests them.
    /// </summary>
    public class ProxyServerDlg : Form, IAVConfigFormBase
    {
        private const int PortMin = 1;
        private const int PortMax = 65535;
        private static readonly string[] m_strAuthTypes = new string[] { "Basic", "Digest", "NTLM", "Negotiate" };

        private AntiVirusServerConfiguration m_avServerConfig;
        private ICoreConsole m_console;
        private bool m_bIsPageDirty;
        private bool m_bLoading;

        private Label lblProxyServerInfo;
        private CheckBox chkbxUseProxy;
        private Label lblAddress;
        private TextBox txtbxAddress;
        private Label lblPort;
        private TextBox txtbxPort;
        private CheckBox chkbxUserAuthentication;
        private Label lblAuthenticationType;
        private ComboBox cmbAuthType;
        private Label lblUserName;
        private TextBox txtbxUserName;
        private Label lblPassword;
        private TextBox txtbxPassword;
        private Label lblDomain;
        private TextBox txtbxDomain;
        private Button btnTest;

        public ProxyServerDlg(AntiVirusServerConfiguration i_avServerConfig, ICoreConsole i_console)
        {
            m_avServerConfig = i_avServerConfig;
            m_console = i_console;
            InitializeComponent();
            SetLocalizedStrings();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = new Size(550, 284);

            lblProxyServerInfo = NewLabel(10, 10, 520);
            chkbxUseProxy = new CheckBox();
            chkbxUseProxy.Location = new Point(20, 35);
            chkbxUseProxy.Size = new Size(500, 20);
            lblAddress = NewLabel(40, 65, 120);
            txtbxAddress = NewTextBox(170, 62, 250);
            lblPort = NewLabel(40, 95, 120);
            txtbxPort = NewTextBox(170, 92, 70);
            txtbxPort.MaxLength = 5;
            chkbxUserAuthentication = new CheckBox();
            chkbxUserAuthentication.Location = new Point(40, 122);
            chkbxUserAuthentication.Size = new Size(480, 20);
            lblAuthenticationType = NewLabel(60, 152, 110);
            cmbAuthType = new ComboBox();
            cmbAuthType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAuthType.Location = new Point(170, 149);
            cmbAuthType.Size = new Size(150, 21);
            cmbAuthType.Items.AddRange(m_strAuthTypes);
            lblUserName = NewLabel(60, 180, 110);
            txtbxUserName = NewTextBox(170, 177, 200);
            lblPassword = NewLabel(60, 208, 110);
            txtbxPassword = NewTextBox(170, 205, 200);
            txtbxPassword.UseSystemPasswordChar = true;
            lblDomain = NewLabel(60, 236, 110);
            txtbxDomain = NewTextBox(170, 233, 200);
            btnTest = new Button();
            btnTest.Location = new Point(430, 250);
            btnTest.Size = new Size(100, 25);

            chkbxUseProxy.Name = "chkbxUseProxy";
            txtbxAddress.Name = "txtbxAddress";
            txtbxPort.Name = "txtbxPort";
            chkbxUserAuthentication.Name = "chkbxUserAuthentication";
            cmbAuthType.Name = "cmbAuthType";
            txtbxUserName.Name = "txtbxUserName";
            txtbxPassword.Name = "txtbxPassword";
            txtbxDomain.Name = "txtbxDomain";
            btnTest.Name = "btnTest";
            this.Controls.AddRange(new Control[] { lblProxyServerInfo, chkbxUseProxy, lblAddress, txtbxAddress, lblPort, txtbxPort,
                                                   chkbxUserAuthentication, lblAuthenticationType, cmbAuthType, lblUserName, txtbxUserName,
                                                   lblPassword, txtbxPassword, lblDomain, txtbxDomain, btnTest });

            chkbxUseProxy.CheckedChanged += new EventHandler(Control_Changed);
            chkbxUserAuthentication.CheckedChanged += new EventHandler(Control_Changed);
            txtbxAddress.TextChanged += new EventHandler(Control_Changed);
            txtbxPort.TextChanged += new EventHandler(Control_Changed);
            txtbxPort.KeyPress += new KeyPressEventHandler(txtbxPort_KeyPress);
            cmbAuthType.SelectedIndexChanged += new EventHandler(Control_Changed);
            txtbxUserName.TextChanged += new EventHandler(Control_Changed);
            txtbxPassword.TextChanged += new EventHandler(Control_Changed);
            txtbxDomain.TextChanged += new EventHandler(Control_Changed);
            btnTest.Click += new EventHandler(btnTest_Click);
            this.ResumeLayout(false);
        }

        private static Label NewLabel(int x, int y, int width)
        {
            Label label = new Label();
            label.Location = new Point(x, y);
            label.Size = new Size(width, 20);
            return label;
        }

        private static TextBox NewTextBox(int x, int y, int width)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(x, y);
            textBox.Size = new Size(width, 20);
            return textBox;
        }

        private void SetLocalizedStrings()
        {
            lblProxyServerInfo.Text = AntiVirusResourceMgr.GetString("tag_lblProxyServerInfo");
            chkbxUseProxy.Text = AntiVirusResourceMgr.GetString("tag_ProxyServer_chkbxUpdateWebServer");
            lblAddress.Text = AntiVirusResourceMgr.GetString("tag_lblAddress");
            lblPort.Text = AntiVirusResourceMgr.GetString("tag_lblPort");
            chkbxUserAuthentication.Text = AntiVirusResourceMgr.GetString("tag_lblUserAuthentication");
            lblAuthenticationType.Text = AntiVirusResourceMgr.GetString("tag_lblAuthenticationType");
            lblUserName.Text = AntiVirusResourceMgr.GetString("tag_lblUserName");
            lblPassword.Text = AntiVirusResourceMgr.GetString("tag_lblPassword");
            lblDomain.Text = AntiVirusResourceMgr.GetString("tag_lblDomain");
            btnTest.Text = AntiVirusResourceMgr.GetString("tag_ProxyServer_btnTest");
        }

        private void SetControlsStatus()
        {
            bool bUseProxy = chkbxUseProxy.Checked;
            bool bUseCread = bUseProxy && chkbxUserAuthentication.Checked;
            txtbxAddress.Enabled = bUseProxy;
            txtbxPort.Enabled = bUseProxy;
            chkbxUserAuthentication.Enabled = bUseProxy;
            cmbAuthType.Enabled = bUseCread;
            txtbxUserName.Enabled = bUseCread;
            txtbxPassword.Enabled = bUseCread;
            txtbxDomain.Enabled = bUseCread;
            btnTest.Enabled = bUseProxy;
        }

        private void Control_Changed(object sender, EventArgs e)
        {
            SetControlsStatus();
            if (!m_bLoading)
            {
                m_bIsPageDirty = true;
            }
        }

        private void txtbxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void ShowError(string i_strResourceKey, Control i_control)
        {
            m_console.ShowMessageBox(AntiVirusResourceMgr.GetString(i_strResourceKey), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"),
                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
            i_control.Focus();
        }

        public bool ValidateControls()
        {
            if (!UseProxy)
            {
                return true;
            }

            if (Address.Length == 0 || Uri.CheckHostName(Address) == UriHostNameType.Unknown)
            {
                ShowError("tag_avTxtBoxAddressx_InvalidAddr", txtbxAddress);
                return false;
            }

            if (Port < PortMin || Port > PortMax)
            {
                ShowError("tag_avPortTxtBox_InvalidPort", txtbxPort);
                return false;
            }

            return true;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (!ValidateControls())
            {
                return;
            }

            AVConfigSettings testSettings = new AVConfigSettings();
            CopyToSettings(testSettings);
            using (TestProxySettingsResultsDlg dlg = new TestProxySettingsResultsDlg(m_console, testSettings))
            {
                m_console.ShowDialog(dlg);
            }
        }

        private void CopyToSettings(AVConfigSettings o_settings)
        {
            o_settings.UseProxy = UseProxy;
            o_settings.Address = Address;
            o_settings.Port = Port;
            o_settings.UseCread = UseCread;
            o_settings.AuthType = AuthType;
            o_settings.UserName = UserName;
            o_settings.Password = Password;
            o_settings.Domain = Domain;
        }

        #region Proxy values on the screen

        public bool UseProxy
        {
            get { return chkbxUseProxy.Checked; }
        }

        public string Address
        {
            get { return txtbxAddress.Text.Trim(); }
        }

        public int Port
        {
            get
            {
                int iPort = 0;
                int.TryParse(txtbxPort.Text.Trim(), out iPort);
                return iPort;
            }
        }

        public string AuthType
        {
            get { return cmbAuthType.SelectedIndex >= 0 ? cmbAuthType.SelectedItem.ToString() : m_strAuthTypes[0]; }
        }

        public bool UseCread
        {
            get { return chkbxUserAuthentication.Checked; }
        }

        public string UserName
        {
            get { return txtbxUserName.Text.Trim(); }
        }

        public string Password
        {
            get { return txtbxPassword.Text; }
        }

        public string Domain
        {
            get { return txtbxDomain.Text.Trim(); }
        }

        #endregion

        #region IAVConfigFormBase Members

        public bool SaveConfigSettings()
        {
            CopyToSettings(m_avServerConfig.AVConfigSettings);
            return true;
        }

        public bool LoadConfigSettings()
        {
            AVConfigSettings settings = m_avServerConfig.AVConfigSettings;
            m_bLoading = true;
            chkbxUseProxy.Checked = settings.UseProxy;
            txtbxAddress.Text = settings.Address;
            txtbxPort.Text = settings.Port > 0 ? settings.Port.ToString() : string.Empty;
            chkbxUserAuthentication.Checked = settings.UseCread;
            int iAuthIndex = Array.FindIndex(m_strAuthTypes, s => string.Equals(s, settings.AuthType, StringComparison.OrdinalIgnoreCase));
            cmbAuthType.SelectedIndex = iAuthIndex >= 0 ? iAuthIndex : 0;
            txtbxUserName.Text = settings.UserName;
            txtbxPassword.Text = settings.Password;
            txtbxDomain.Text = settings.Domain;
            m_bLoading = false;
            SetControlsStatus();
            return true;
        }

        public bool ValidatePage(bool i_bIsCancel)
        {
            return i_bIsCancel || ValidateControls();
        }

        public bool IsPageDirty
        {
            get { return m_bIsPageDirty; }
            set { m_bIsPageDirty = value; }
        }

        #endregion
    }
}
