/*
 * A borderless web filtering settings page, shown inside the policy control center, with an enable
 * checkbox and a log-blocked checkbox. The constructor builds the controls, replaces their text
 * with localized strings, then stretches the two divider lines to fit beside their headings. A
 * change to either checkbox goes through ApplyEnabled, which turns on the host's Apply state and
 * marks the page dirty only while the matching tree node is selected. The IAVConfigFormBase
 * members are explicit implementations, so callers must go through the interface.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class WebFilterSettingsDlg : Form, IAVConfigFormBase
    {
        #region PrivateMembers
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;
        #endregion

        #region constructor

        public WebFilterSettingsDlg(AVConfiguration i_avPolicyConfig)
        {
            InitializeComponent();            
            // Localized text is set before SetControlPosition because the AutoSize labels resize
            // to their new text, and the divider layout is computed from those widths.
            SetLocalizedStrings();
            SetControlPosition();
            m_avPolicyConfig = i_avPolicyConfig;          
        }

        private void SetControlPosition()
        {
            int nMaxWidth = 510;
            // Each divider starts 15 pixels right of its heading and ends at x = 510: a 132-pixel
            // heading gives x = 147 and width 510 - 147 = 363.
            int nX = this.lblWebFilteringSettings.Width + 15;
            this.gbWebFiltering.Location = new System.Drawing.Point(nX, this.gbWebFiltering.Location.Y);
            this.gbWebFiltering.Width = nMaxWidth - nX;

            nX = this.lblLogWebFilterEvents.Width + 15;
            this.gbLog.Location = new System.Drawing.Point(nX, this.gbLog.Location.Y);
            this.gbLog.Width = nMaxWidth - nX;
        }
        
        void SetControlsStatus()
        {

        }
        private void SetLocalizedStrings()
        {
            this.lblSettings.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeGeneralSettings");
            this.lblWebFilterDesc.Text = AntiVirusResourceMgr.GetString("tag_WebFilterSettings_Desc");
            this.lblWebFilteringSettings.Text = AntiVirusResourceMgr.GetString("tag_WebFilterSettings");
            this.lblLogWebFilterEvents.Text = AntiVirusResourceMgr.GetString("tag_LogWebFilter_Events");
            this.chkbxBlockMaliciousWebsites.Text = AntiVirusResourceMgr.GetString("tag_EnableWebFiltering");
            this.chkbx_LogBlocked.Text = AntiVirusResourceMgr.GetString("tag_Log_connections");
        }

        void ToggleEnableCheckBox()
        {

        }
        #endregion
        #region Interface Methods
        bool IAVConfigFormBase.LoadConfigSettings()
        {
            try
            {
                SetControlsStatus();
                
            }
            catch(Exception)
            {
                
            }
            return true;
        }
        bool IAVConfigFormBase.SaveConfigSettings()
        {  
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

        /// <summary>
        /// Reaches the host by casting the form's third ancestor to PolicyControlCenterDlg; outside
        /// that nesting, the cast or a null Parent throws.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return (((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled);
            }
            set
            {
                // The value is passed on only when the host's current tree node name equals the
                // localized text for this key; otherwise the change is not recorded and the page
                // stays clean.
                string strTabName = AntiVirusResourceMgr.GetString("tag_AdvancedFirewallSettings");
                if (((PolicyControlCenterDlg)this.Parent.Parent.Parent).CurrentTreeNodeName == strTabName)
                {
                    ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        #endregion

        #region EventsHandlers
        private void chkbxEnableWebFilter_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        private void chkbx_All_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }
        #endregion

    }

}
