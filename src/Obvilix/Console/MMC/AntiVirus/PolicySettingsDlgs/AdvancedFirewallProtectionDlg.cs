/*
 * Header page for the advanced firewall section of the policy dialog, showing localized title
 * labels and a 48×48 firewall icon. It implements IAVConfigFormBase with load, save and validate
 * each returning true and doing nothing else. Its dirty flag is changed through the interface
 * property and, in this class, by the ApplyEnabled setter.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class AdvancedFirewallProtectionDlg: Form, IAVConfigFormBase
    {
        #region Private Members
        private bool m_bIsPageDirty = false;
        private ImageList m_imageList;

        #endregion
        #region Constructors

        public AdvancedFirewallProtectionDlg()
        {
            this.InitializeComponent();
            // The image list must exist before InitializeImageList adds to it.
            this.m_imageList = new ImageList();
            this.SetLocalizedStrings();
            this.InitializeImageList();
        }

        #endregion

        #region UI Methods

        private void SetLocalizedStrings()
        {
            lblAdvancedProtection.Text = AntiVirusResourceMgr.GetString("tag_AdvancedFirewallProtection");
            lblAdvancedSettings.Text = AntiVirusResourceMgr.GetString("tag_AdvancedFirewallSettings");
            lblProcessProtection.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeProcessProtection");
        }
        private void InitializeImageList()
        {
            Icon icon = AntiVirusResourceMgr.GetIcon("Firewall");
            Obvilix.Console.SDK.IconInfo item;
            item = new Obvilix.Console.SDK.IconInfo();
            // Builds a 48×48 icon from the resource icon, sets the list's image size to match, and
            // shows its first entry, index 0, in the picture box.
            item.icon = new Icon(icon, 48, 48);
            item.tag = "48x48";
            m_imageList.ImageSize = new Size(48, 48);
            m_imageList.Images.Add(item.icon.ToBitmap());

            pctbxFirewallProtection.Image = m_imageList.Images[0];
        }
        #endregion
        bool IAVConfigFormBase.LoadConfigSettings()
        {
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

        /// <summary>
        /// Reaches PolicyControlCenterDlg as the third ancestor, so the page must be hosted exactly
        /// three levels below it or the cast fails.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return ((Obvilix.Console.MMC.AntiVirus.PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled;
            }
            set
            {
                string strNamespaceID = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings");
                // Forwards the Apply state and marks the page dirty only while the current tree
                // node carries the workstation settings title; otherwise the set does nothing.
                if (((Obvilix.Console.MMC.AntiVirus.PolicyControlCenterDlg)(this.Parent.Parent.Parent)).CurrentTreeNodeName == strNamespaceID)
                {
                    ((Obvilix.Console.MMC.AntiVirus.PolicyControlCenterDlg)
                        (this.Parent.Parent.Parent)).ApplyEnabled = value;
                    (((IAVConfigFormBase)this)).IsPageDirty = true;
                }
            }
        }

    }
}
