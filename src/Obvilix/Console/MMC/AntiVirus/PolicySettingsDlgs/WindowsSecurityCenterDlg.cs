/*
 * A settings page that shows and edits the Windows Security Center options of an AVConfiguration.
 * LoadConfigSettings copies DisableDefender and Integrate from WksSettings.WSC into the two
 * checkboxes, and SaveConfigSettings copies the check states back. Any checkbox change goes
 * through ApplyEnabled to the hosting PolicyControlCenterDlg.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class WindowsSecurityCenterDlg : Form, IAVConfigFormBase
    {
        #region PrivateMembers
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;
        #endregion

        #region constructor
        public WindowsSecurityCenterDlg(AVConfiguration i_avPolicyConfig)
        {
            // The configuration is stored before the controls exist and is first read when the
            // host calls LoadConfigSettings.
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
        }

        #endregion

        #region methods
        private void SetComponentState()
        {
            WindowsSecurityCenter wsc = m_avPolicyConfig.WksSettings.WSC;
            // Setting Checked to a different value raises chkbx_CheckedChanged, so loading can
            // enable Apply and mark the page dirty when this page's tree node is current.
            chkbxDisableWindDefender.Checked = wsc.DisableDefender;
            chkbxIntegrate.Checked = wsc.Integrate;

        }

        private void SetLocalizedStrings()
        {
            chkbxDisableWindDefender.Text =  AntiVirusResourceMgr.GetString("tag_WndSecCtr_chkbxDisableWindDefender");
            chkbxIntegrate.Text = AntiVirusResourceMgr.GetString("tag_WndSecCtr_chkbxIntegrate");
            lblWinSecurityCenter.Text = AntiVirusResourceMgr.GetString("tag_WndSecCtr_btnWndSecCtr");
        }

        #endregion

        #region Interface methods
        bool IAVConfigFormBase.LoadConfigSettings()
        {
            SetComponentState();
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            WindowsSecurityCenter wsc = m_avPolicyConfig.WksSettings.WSC;
            
            // The Defender checkbox is hidden by the designer but its state is still written, so
            // the value read at load time is saved back as it was.
            wsc.DisableDefender = chkbxDisableWindDefender.Checked;
            wsc.Integrate = chkbxIntegrate.Checked;
            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        bool IAVConfigFormBase.IsPageDirty
        {
            get
            {
                return m_bIsPageDirty;
            }
            set
            {
                m_bIsPageDirty = value;
            }
        }

        private bool ApplyEnabled
        {
            get
            {
                return (((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled);
            }
            set
            {
                // Apply is forwarded only when the host's current tree node name equals the
                // localized Windows Security Center title, the same string used for the page
                // heading.
                string strTabName = AntiVirusResourceMgr.GetString("tag_WndSecCtr_btnWndSecCtr");
                if (((PolicyControlCenterDlg)this.Parent.Parent.Parent).CurrentTreeNodeName == strTabName)
                {
                    ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }
        #endregion

        #region events
        private void chkbx_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }
        #endregion
    }
}
