/*
 * Settings page for advanced firewall protection with process and boot-time protection checkboxes.
 * Toggling either checkbox goes through ApplyEnabled, which turns on the Apply button of the
 * PolicyControlCenterDlg three parents up and marks the page dirty. The IAVConfigFormBase methods
 * return true; loading calls the empty SetControlsStatus, and saving leaves the stored
 * AVConfiguration unchanged.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class AdvancedFirewallProtectionSettingsDlg : Form, IAVConfigFormBase
    {
        #region Private Members
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;
        #endregion

        #region Constructors

        public AdvancedFirewallProtectionSettingsDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
            // Runs after SetLocalizedStrings so the divider is placed from the auto-sized title
            // after it holds the localized text.
            SetControlsLocation();            
        }

        #endregion

        #region UI Methods

        private void SetLocalizedStrings()
        {
            lblSettings.Text = AntiVirusResourceMgr.GetString("tag_AdvancedFirewallSettings");
            lblAdvancedFirewallSettings.Text = AntiVirusResourceMgr.GetString("tag_AdvancedFirewallProtectionSettings");
            chkBoxProcessProtection.Text=AntiVirusResourceMgr.GetString("tag_ged_chkBoxProcessProtection");
            chkBoxBootTimeProtection.Text=AntiVirusResourceMgr.GetString("tag_ged_chkBoxBootTimeProtection");
        }
        private void SetControlsStatus()
        {

        }
        private void SetControlsLocation()
        {
            int nTotalLength =550;
            // The divider starts 15 pixels past the title and fills out to 550: with the designer
            // width of 223 it sits at x 238, y 60, and is 312 wide.
            int nViewTitleWidth = lblAdvancedFirewallSettings.Width + 15;
            gbSettings.Location = new System.Drawing.Point(nViewTitleWidth, lblAdvancedFirewallSettings.Location.Y + 5);
            gbSettings.Width = nTotalLength - nViewTitleWidth;
        }

        #endregion


        /// <summary>
        /// Shared by both checkboxes, so any change to either one requests Apply.
        /// </summary>
        private void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            // Any exception from SetControlsStatus is swallowed, and load still reports success.
            try
            {
                SetControlsStatus();               
            }
            catch (Exception)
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
                return this.m_bIsPageDirty;
            }
            set
            {
                this.m_bIsPageDirty = value;
            }
        }

        private bool ApplyEnabled
        {
            get
            {
                return ((Obvilix.Console.MMC.AntiVirus.PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled;
            }
            set
            {
                string mDisplayName = AntiVirusResourceMgr.GetString("tag_AdvancedFirewallSettings");
                // Apply is forwarded only when the current tree node's name equals the localized
                // advanced firewall settings title, so changes made while another node is shown
                // leave the page clean.
                if (((Obvilix.Console.MMC.AntiVirus.PolicyControlCenterDlg)(this.Parent.Parent.Parent)).CurrentTreeNodeName == mDisplayName)
                {
                    ((Obvilix.Console.MMC.AntiVirus.PolicyControlCenterDlg)
                        (this.Parent.Parent.Parent)).ApplyEnabled = value;
                    (((IAVConfigFormBase)this)).IsPageDirty = true;
                }
            }
        }
        #endregion
    }
}
