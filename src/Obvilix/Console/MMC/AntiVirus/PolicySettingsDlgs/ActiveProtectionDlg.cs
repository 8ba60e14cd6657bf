/*
 * Edits the Active Protection settings of one AVConfiguration as a page hosted inside a
 * PolicyControlCenterDlg. The host calls LoadConfigSettings to copy the three policy flags into
 * the check boxes, and SaveConfigSettings to copy them back. Between those calls the flags live
 * only in the controls. Any check box change sets ApplyEnabled, which reaches the host three
 * parents up to turn on its Apply button and mark this page dirty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class ActiveProtectionDlg : Form, IAVConfigFormBase
    {
        #region Private Declarations

        private bool m_bIsPageDirty;
        private AVConfiguration m_avPolicyConfig;
        private ImageList m_imageList;

        #endregion Private Declarations

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ActiveProtectionDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;

            // The controls must exist before the text and image steps below write to them.
            InitializeComponent();

            m_imageList = new ImageList();
            SetLocalizedStrings();
            InitializeImageList();
        }

        #endregion Constructor

        #region Implementation

        /// <summary>
        /// Set all buttons based on policy settings
        /// </summary>
        private void SetControlsStatus()
        {
            // The two sub-options can only be changed while Enable is checked, but their saved
            // values are still loaded when it is not. Assigning Checked raises CheckedChanged when
            // the value changes, so loading also runs the handlers below.
            chkbxEnableActiveProtection.Checked = m_avPolicyConfig.APEnabled;
            chkbxSwitchOffProtection.Enabled = chkbxEnableActiveProtection.Checked;
            chkbxSwitchOffProtection.Checked = m_avPolicyConfig.APCanBeDisabled;
            chkbxShowAPAlert.Enabled = chkbxEnableActiveProtection.Checked;
            chkbxShowAPAlert.Checked = m_avPolicyConfig.ShowAPAlert;
        }

        private void SetLocalizedStrings()
        {
            // This same title string is compared with the host's current tree node name in
            // ApplyEnabled, so both must come from the one resource key.
            lblActiveProtection.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_ActiveProtection");

            lblEnableProtection.Text = AntiVirusResourceMgr.GetString("tag_TabActiveProtection_lblEnableProtection");
            lblEnsure.Text = AntiVirusResourceMgr.GetString("tag_TabActiveProtection_lblEnsure");
            chkbxEnableActiveProtection.Text = AntiVirusResourceMgr.GetString("tag_TabActiveProtection_chkbxEnableActiveProtection");
            chkbxSwitchOffProtection.Text = AntiVirusResourceMgr.GetString("tag_TabActiveProtection_chkbxSwitchOffProtection");
            chkbxShowAPAlert.Text = AntiVirusResourceMgr.GetString("tag_TabActiveProtection_chkBoxShowAPAlert");
        }

        private void InitializeImageList()
        {
            Icon activeProtection = AntiVirusResourceMgr.GetIcon("Active");

            IconInfo iconInfo;
            // Builds a 48x48 version of the icon so its bitmap matches the ImageSize given to the
            // list below; the picture box then shows entry 0.
            iconInfo.icon = new Icon(activeProtection, 48, 48);
            iconInfo.tag = "48x48";

            m_imageList.ImageSize = new Size(48, 48);
            m_imageList.Images.Add(iconInfo.icon.ToBitmap());
            pctbxActiveProtection.Image = m_imageList.Images[0];
        }

        #endregion Implementation

        #region Event Handling

        private void chkbxEnableActiveProtection_CheckedChanged(object sender, EventArgs e)
        {
            chkbxEnableActiveProtection.Checked = chkbxEnableActiveProtection.Checked;
            // Disabling a sub-option keeps its checked state, and SaveConfigSettings writes it as
            // it stands.
            chkbxSwitchOffProtection.Enabled = chkbxEnableActiveProtection.Checked;
            chkbxShowAPAlert.Enabled = chkbxEnableActiveProtection.Checked;
            ApplyEnabled = true;
        }

        private void chkbx_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        #endregion Event Handling

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            SetControlsStatus();
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            //set policy for all items
            m_avPolicyConfig.APEnabled = chkbxEnableActiveProtection.Checked;
            m_avPolicyConfig.APCanBeDisabled = chkbxSwitchOffProtection.Checked;
            m_avPolicyConfig.ShowAPAlert = chkbxShowAPAlert.Checked;

            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            // Nothing on this page can be invalid, so both save and cancel are accepted.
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

        #endregion IAVConfigFormBase Members

        #region UI Properties

        private bool ApplyEnabled
        {
            get
            {
                // Assumes the form sits exactly three parents below a PolicyControlCenterDlg; any
                // other host makes the cast throw InvalidCastException.
                return ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled;
            }
            set
            {
                string Msg = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_ActiveProtection"); ;
                // Only the page whose title matches the host's current tree node changes Apply, so
                // changes made while another node is current are dropped. The page is marked dirty
                // even when value is false.
                if (((PolicyControlCenterDlg)this.Parent.Parent.Parent).CurrentTreeNodeName == Msg)
                {
                    ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        #endregion UI Properties
    }
}
