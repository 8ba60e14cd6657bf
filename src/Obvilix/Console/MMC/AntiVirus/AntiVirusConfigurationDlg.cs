using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusConfigurationDlg : CoreForm
    {
        ProxyServerDlg      ProxyServerDlg;
        UpdateDlg           UpdateDlg;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serverConfig"></param>
        /// <param name="i_console"></param>
        public AntiVirusConfigurationDlg(AntiVirusServerConfiguration serverConfig, ICoreConsole i_console)
        {
            InitializeComponent();
            SetLocalizedStrings();
            this.m_console = i_console;
            this.m_ServerConfig = serverConfig;
            m_AVConfigFormBaseList = new List<IAVConfigFormBase>();

            TabPage_ProxyServer();
            TabPage_Update();

            //Initial values
            foreach (IAVConfigFormBase avCfgPage in m_AVConfigFormBaseList)
            {
                avCfgPage.LoadConfigSettings();
                avCfgPage.IsPageDirty = false;
            }

            this.IsPageDirty = false;
            this.Icon = AntiVirusResourceMgr.GetIcon("AntiVirus_16");
        }

        /// <summary>
        /// Set localized strings on the controls
        /// </summary>
        private void SetLocalizedStrings()
        {
            tsslConfigureAV.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_ToolStripStatusLabel_Updates");
            btnOk.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnOk");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
            tcConfigureAntiVirus.TabPages[0].Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_Tab_Updates");
            tcConfigureAntiVirus.TabPages[1].Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_Tab_ProxyServer");

            this.Shown += AntiVirusConfigurationDlg_Shown;
            this.Text = AntiVirusResourceMgr.GetString("tag_avConfigure_Titletxt");
        }

        /// <summary>
        /// This function sets focus on the first tab and enables validation on the tabs
        /// </summary>
        private void AntiVirusConfigurationDlg_Shown(object sender, EventArgs e)
        {
            tcConfigureAntiVirus.TabPages[0].Focus();
            tcConfigureAntiVirus.TabPages[0].CausesValidation = true;
            tcConfigureAntiVirus.TabPages[1].CausesValidation = true;            
        }

        /// <summary>
        /// This function adds Proxy Server tab and its configuration dlg
        /// </summary>
        private void TabPage_ProxyServer()
        {
            ProxyServerDlg = new ProxyServerDlg(this.m_ServerConfig, this.m_console);
            ProxyServerDlg.TopLevel = false;
            ProxyServerDlg.Parent = panel2;
            ProxyServerDlg.Location = new System.Drawing.Point(0, 0);
            ProxyServerDlg.Size = new System.Drawing.Size(550, 284);
            ProxyServerDlg.ForeColor = System.Drawing.Color.Black;
            ProxyServerDlg.Show();
            m_AVConfigFormBaseList.Add(ProxyServerDlg);
            
        }
        
        /// <summary>
        /// This function adds updates tab and its confguration dlg
        /// </summary>
        private void TabPage_Update()
        {
            UpdateDlg = new UpdateDlg(this.m_ServerConfig, this.m_console);
            UpdateDlg.TopLevel = false;
            UpdateDlg.Parent = panel1;
            UpdateDlg.Location = new System.Drawing.Point(0, 0);
            UpdateDlg.Size = new System.Drawing.Size(550, 284);
            UpdateDlg.ForeColor = System.Drawing.Color.Black;
            UpdateDlg.Show();
            m_AVConfigFormBaseList.Add(UpdateDlg);  
        }

        /// <summary>
        /// This function validates the proxy settings before switching from the proxy tab to the updates tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcConfigureAntiVirus_Selecting(object sender, TabControlCancelEventArgs e)
        {
            switch(e.TabPageIndex)
            {
                case 0:
                        if(!ProxyServerDlg.ValidateControls())
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            tsslConfigureAV.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_ToolStripStatusLabel_Updates");
                        }
                    break;
                case 1:
                        tsslConfigureAV.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_ToolStripStatusLabel_ProxyServer");
                    break;
            }
        }
        
        /// <summary>
        /// This function checks all pages are valid before applying any changes
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool returnVal = true;

            if (IsAnyPageDirty())
            {
                if (ValidateAllPages())
                {
                    foreach (IAVConfigFormBase newFormPage in m_AVConfigFormBaseList)
                    {
                        if (newFormPage.IsPageDirty)
                        {
                            returnVal = newFormPage.SaveConfigSettings();
                        }
                        if (!returnVal)
                        {
                            break;
                        }
                    }
                    if (returnVal)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

           
        }

        /// <summary>
        /// This function is used to get server configuration
        /// </summary>
        public AntiVirusServerConfiguration ServerConfig
        {
            get
            {
                return this.m_ServerConfig;
            }
        }

        /// <summary>
        /// This function is called when user clicks cancel button
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// This function returns true if any page is marked dirty
        /// </summary>
        /// <returns>bool</returns>
        private bool IsAnyPageDirty()
        {
            bool dirty = false;
            foreach (IAVConfigFormBase newFormPage in m_AVConfigFormBaseList)
            {
                if (newFormPage.IsPageDirty)
                {
                    dirty = true;
                    IsPageDirty = true;
                    break;
                }
            }
            return dirty;
        }

        /// <summary>
        /// This funcion is used to validate all pages
        /// </summary>
        /// <returns></returns>
        public bool ValidateAllPages()
        {
            bool isValid = true;
            
            foreach (IAVConfigFormBase newFormPage in m_AVConfigFormBaseList)
            {
                isValid = newFormPage.ValidatePage(false);
                if (!isValid)
                    break;
            }
            return isValid;
        }

        /// <summary>
        /// Restore proxy settings as per the top level tab's proxy settings
        /// </summary>
        /// <param name="bIsRestoreProxySettings"></param>
        internal void RestoreProxySettings(bool bIsRestoreProxySettings)
        {
            if (bIsRestoreProxySettings)
            {
                //Load original
                m_AVConfigFormBaseList[0].LoadConfigSettings();
            }
            else
            {
                //Save dialog's proxy setting to top level settings
                m_AVConfigFormBaseList[0].SaveConfigSettings();
            }
        }

        /// <summary>
        /// Checks if proxy settings is changed
        /// </summary>
        /// <returns>Value whether proxy setting is changed</returns>
        internal bool IsProxySettingsChanged()
        {
            bool isProxySettingsChanged = false;
                         
            int nToCompareUseProxy = m_ServerConfig.AVConfigSettings.UseProxy ? 1:0;
            int nUseProxy = ProxyServerDlg.UseProxy ? 1:0;
            
            int nToCompareUseCread = m_ServerConfig.AVConfigSettings.UseCread ? 1:0;
            int nUseCread = ProxyServerDlg.UseCread ? 1:0;

            if ((nToCompareUseProxy != nUseProxy) ||
                (m_ServerConfig.AVConfigSettings.Address != ProxyServerDlg.Address) ||
                (m_ServerConfig.AVConfigSettings.Port != ProxyServerDlg.Port) ||
                (m_ServerConfig.AVConfigSettings.AuthType != ProxyServerDlg.AuthType) ||
                (nToCompareUseCread != nUseCread) ||
                (m_ServerConfig.AVConfigSettings.UserName != ProxyServerDlg.UserName) ||
                (m_ServerConfig.AVConfigSettings.Password != ProxyServerDlg.Password) ||
                (m_ServerConfig.AVConfigSettings.Domain != ProxyServerDlg.Domain))
            {
                isProxySettingsChanged = true;
            }
            
            return isProxySettingsChanged;
        }

        //Private member data
        private AntiVirusServerConfiguration m_ServerConfig;
        //Forms which will be added as tab. 
        private List<IAVConfigFormBase> m_AVConfigFormBaseList;
        public bool IsPageDirty { get; set; }   //Other parts of the code can use it to determine whether any page is changed in the application
        private ICoreConsole m_console;
    }
}
