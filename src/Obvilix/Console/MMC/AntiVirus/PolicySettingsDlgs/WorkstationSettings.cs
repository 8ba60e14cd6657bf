/*
 * A heading page for the workstation settings group, showing a 48-pixel icon, a title and
 * localized labels for its sub-pages. It holds no configuration, and its IAVConfigFormBase load,
 * save and validate members do nothing beyond returning true.
 */
using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class WorkstationSettings : Form, IAVConfigFormBase
    {
        #region PrivateMembers
        private bool m_bIsPageDirty = false;
		private ImageList m_imageList;
        #endregion
        
        #region constructor
        public WorkstationSettings()
        {
            InitializeComponent();
			// The image list is created before InitializeImageList, which adds to it and reads its
			// first image.
			m_imageList = new ImageList();
            SetLocalizedStrings();
			InitializeImageList();
        }

        #endregion

        #region methods

        private void SetLocalizedStrings()
        {
            lblWorkStationSettings.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings");
            lblUserActions.Text = AntiVirusResourceMgr.GetString("tag_UserActions_btnUserActions");
            lblLogActions.Text = AntiVirusResourceMgr.GetString("tag_LogActions_btnLogActions");
            lblWindowSecCenter.Text = AntiVirusResourceMgr.GetString("tag_WndSecCtr_btnWndSecCtr");
            lblUpdates.Text = AntiVirusResourceMgr.GetString("tag_Updates_btnUpdates");
            lblProxy.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_Proxy");
        }

		private void InitializeImageList()
		{
			System.Drawing.Icon x_eyeIcon = AntiVirusResourceMgr.GetIcon("WorkstationSettings");
			Obvilix.Console.SDK.IconInfo x_iconInfo;
			// Asks for the 48 by 48 size from the resource icon, and the list's ImageSize is then
			// set to match, since an ImageList defaults to 16 by 16 and would shrink the bitmap.
			x_iconInfo.icon = new System.Drawing.Icon(x_eyeIcon, 48, 48);
			x_iconInfo.tag = "48x48";
			m_imageList.ImageSize = new System.Drawing.Size(48, 48);
			m_imageList.Images.Add(x_iconInfo.icon.ToBitmap());
			// Index 0 is the only image ever added to the list here.
			pctbxWorkstationSettings.Image = m_imageList.Images[0];		
		}


        #endregion

        #region Interface methods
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
                return m_bIsPageDirty;
            }
            set
            {
                m_bIsPageDirty = value;
            }
        }

        /// <summary>
        /// Same host-forwarding pattern as the other pages: the third ancestor is cast to
        /// PolicyControlCenterDlg, and the setter acts only while the workstation settings node is
        /// the current tree node.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return (((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled);
            }
            set
            {
                string strTabName = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings");
                if (((PolicyControlCenterDlg)this.Parent.Parent.Parent).CurrentTreeNodeName == strTabName)
                {
                    ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        #endregion
    }
}
