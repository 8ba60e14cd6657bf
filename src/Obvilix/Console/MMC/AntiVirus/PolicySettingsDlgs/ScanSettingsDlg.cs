/*
 * Shows and edits the Quick, Deep System and Custom scan options of an AVConfiguration as check
 * boxes, plus a maximum archive size in a spin box. Each scan type's options are stored as one
 * integer bit mask. LoadConfigSettings reads these masks and unpacks them into the check boxes,
 * and SaveConfigSettings packs the boxes back into masks. Every control change goes through the
 * ApplyEnabled setter, which turns on the host dialog's Apply button and marks this page dirty.
 */
using System;

using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Security.Permissions;

using System.Security.Principal;





namespace Obvilix.Console.MMC.AntiVirus
{
    namespace PolicySettingsDlgs
    {
        public partial class ScanSettingsDlg : Form, IAVConfigFormBase
        {
            /// <summary>
            /// Only ever set to true in this file, through the ApplyEnabled setter.
            /// </summary>
            bool m_bIsPageDirty;
            /// <summary>
            /// The policy object shared with the caller; loads read from its ScanSettings and saves
            /// write into it.
            /// </summary>
            AVConfiguration m_avPolicyConfig;


            /// <summary>
            /// 115 is 64+32+16+2+1, which checks processes, registry, cookies, archives and rootkit
            /// detection but leaves "exclude removable drives" (8) unchecked.
            /// </summary>
            const int DefaultQuickScanSetting   = 115; //0111 0011
            const int DefaultDeepScanSetting    = 115; //0111 0011
            /// <summary>
            /// Only bit 2 is set, so by default a custom scan only looks inside archives.
            /// </summary>
            const int DefaultCustomScanSetting  = 2; //010
            /// <summary>
            /// Falls inside the spin box's range of 1 (its Minimum) to 100 (the NumericUpDown
            /// default Maximum, which is not changed here).
            /// </summary>
            const byte DefaultArchiveFileSize   = 100; //100   


            /// <summary>
            /// The config must be assigned before any handler runs, because the handlers reach the
            /// dialog through Parent and saves write into m_avPolicyConfig.
            /// </summary>
            public ScanSettingsDlg(AVConfiguration i_avPolicyConfig)
            {
                m_avPolicyConfig = i_avPolicyConfig;
                InitializeComponent();
                // A typed digit marks the page changed right away, before the spin box commits the
                // text to Value and raises ValueChanged.
                numArchiveFileSize.KeyPress += new KeyPressEventHandler(numupDown_KeyPressHandler);           
                SetLocalizedStrings();
            }

            /// <summary>
            /// The bit weights are 1 rootkit, 2 archives, 8 exclude removable drives (Deep only),
            /// 16 cookies, 32 registry and 64 processes; bit 4 is not read. A changed Checked or
            /// Value raises the wired change handlers, so loading or restoring also sets
            /// ApplyEnabled.
            /// </summary>
            void SetControlsStatus(int iQuickScanSettings, int iDeepScanSettings, int iCustomScanSettings, byte iArchiveFileSize)
            {
                chkbxQuick_RootkitDetection.Checked     = GetCtrlStatus(01, iQuickScanSettings);
                chkbxQuick_ScanArchieves.Checked        = GetCtrlStatus(02, iQuickScanSettings);
                chkbxQuick_ScanCookies.Checked          = GetCtrlStatus(16, iQuickScanSettings);
                chkbxQuick_ScanReg.Checked              = GetCtrlStatus(32, iQuickScanSettings);
                chkbxQuick_ScanProc.Checked             = GetCtrlStatus(64, iQuickScanSettings);
                
                // Quick and Deep registry and process boxes are made read-only after every call,
                // so their state comes only from the stored mask or the defaults.
                chkbxQuick_ScanReg.Enabled              = false;
                chkbxQuick_ScanProc.Enabled             = false;

                chkbxDeep_RootkitDetection.Checked      = GetCtrlStatus(01, iDeepScanSettings);
                chkbxDeep_ScanArchieves.Checked         = GetCtrlStatus(02, iDeepScanSettings);
                chkbxDeep_ExclRemDrives.Checked         = GetCtrlStatus(08, iDeepScanSettings);
                chkbxDeep_ScanCookies.Checked           = GetCtrlStatus(16, iDeepScanSettings);
                chkbxDeep_ScanReg.Checked               = GetCtrlStatus(32, iDeepScanSettings);
                chkbxDeep_ScanProc.Checked              = GetCtrlStatus(64, iDeepScanSettings);

                chkbxDeep_ScanReg.Enabled               = false;
                chkbxDeep_ScanProc.Enabled              = false;

                chkbxCustom_RootkitDetection.Checked    = GetCtrlStatus(01, iCustomScanSettings);
                chkbxCustom_ScanArchieves.Checked       = GetCtrlStatus(02, iCustomScanSettings);
                chkbxCustom_ScanCookies.Checked         = GetCtrlStatus(16, iCustomScanSettings);
                chkbxCustom_ScanReg.Checked             = GetCtrlStatus(32, iCustomScanSettings);
                chkbxCustom_ScanProc.Checked            = GetCtrlStatus(64, iCustomScanSettings);

                // Throws if the byte lies outside the spin box's Minimum..Maximum range (for
                // example 0). LoadConfigSettings swallows that exception.
                numArchiveFileSize.Value                = (decimal)iArchiveFileSize;
            }

            /// <summary>
            /// Tests whether any bit of iFlag is set in the mask. For example, flag 8 against mask
            /// 115 (1110011) gives 0, so the result is false.
            /// </summary>
            bool GetCtrlStatus(int iFlag, int iCtrlSettings)
            {
                bool bEnabled = false;
                if ((iFlag & iCtrlSettings) != 0)
                {
                    bEnabled = true;
                }
                return bEnabled;
            }

            void SetLocalizedStrings()
            {
                lblScanSettings.Text		    = AntiVirusResourceMgr.GetString("tag_ScanSettings_nodeScanningTypes");
                lblQuick.Text				    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblQuick");
                lblDeepSystem.Text			    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblDeepSystem");
                lblCustom.Text				    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblCustom");
                lblRootkitDetection.Text	    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblRootkitDetection");
                lblScanArchieves.Text		    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblScanArchieves");
                lblExcludeRemDrives.Text	    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblExcludeRemDrives");
                lblScanCookies.Text			    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblScanCookies");
                lblScanRegistry.Text		    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblScanRegistry");
                lblScanProcesses.Text		    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblScanProcesses");
                btnRestoreDefaults.Text		    = AntiVirusResourceMgr.GetString("tag_TabScanSettings_btnRestoreDefaults");
                lblFileSizeLimit.Text           = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblArchiveFileSize");
                lblMB.Text                      = AntiVirusResourceMgr.GetString("tag_TabScanSettings_lblMB");
            }

            #region IAVConfigFormBase Members
            /// <summary>
            /// Any exception stops the unpacking partway and is discarded. The method reports
            /// success in every case.
            /// </summary>
            bool IAVConfigFormBase.LoadConfigSettings()
            {          
                try
                {
                    Scanning scanSettings = m_avPolicyConfig.ScanSettings;
                    SetControlsStatus(scanSettings.QuickScanSettings, scanSettings.DeepScanSettings, scanSettings.CustomScanSettings, scanSettings.MaxArchiveFileSize);
                 }
                catch (Exception) { }
                
                return true;
            }

            /// <summary>
            /// Each Save method catches its own exceptions, so one failing does not keep the others
            /// from running. The result is true in every case.
            /// </summary>
            bool IAVConfigFormBase.SaveConfigSettings()
            {
                try
                {
                    SaveQuickScanSettings();
                    SaveDeepScanSettings();
                    SaveCustomScanSettings();
                    // The byte cast cannot overflow while Maximum stays at or below 255.
                    m_avPolicyConfig.ScanSettings.MaxArchiveFileSize = (byte)numArchiveFileSize.Value;
                }
                catch (Exception) { }

                return true;
            }

            /// <summary>
            /// Builds a seven-digit binary string, most significant bit first: processes, registry,
            /// cookies, then literal 0 for bit 8, then 0 for bit 4, then archives and rootkit. With
            /// only processes and archives checked this gives "1000010", which is 66.
            /// </summary>
            void SaveQuickScanSettings()
            {
                try
                {
                    string sSettings = String.Format("{0}{1}{2}0{3}{4}{5}",
                                                             chkbxQuick_ScanProc.Checked ? 1 : 0,
                                                             chkbxQuick_ScanReg.Checked ? 1 : 0,
                                                             chkbxQuick_ScanCookies.Checked ? 1 : 0,
                                                             0,
                                                             chkbxQuick_ScanArchieves.Checked ? 1 : 0,
                                                             chkbxQuick_RootkitDetection.Checked ? 1 : 0);

                    // Base-2 parsing reverses what GetCtrlStatus does on load. Seven digits are at
                    // most 127, so the int cast is exact.
                    m_avPolicyConfig.ScanSettings.QuickScanSettings = (int)Convert.ToInt64(sSettings, 2);
                }
                catch { }
            }

            /// <summary>
            /// Same layout as the quick mask, except the 8 position carries "exclude removable
            /// drives" instead of a fixed 0. The 4 position is still always written as 0.
            /// </summary>
            void SaveDeepScanSettings()
            {
                try
                {
                    string sSettings = String.Format("{0}{1}{2}{3}{4}{5}{6}",
                                                             chkbxDeep_ScanProc.Checked ? 1 : 0,
                                                             chkbxDeep_ScanReg.Checked ? 1 : 0,
                                                             chkbxDeep_ScanCookies.Checked ? 1 : 0,
                                                             chkbxDeep_ExclRemDrives.Checked ? 1 : 0,
                                                             0,
                                                             chkbxDeep_ScanArchieves.Checked ? 1 : 0,
                                                             chkbxDeep_RootkitDetection.Checked ? 1 : 0);

                    m_avPolicyConfig.ScanSettings.DeepScanSettings = (int)Convert.ToInt64(sSettings, 2);
                }
                catch { }
            }

            /// <summary>
            /// Packs the bits in the same order as the quick mask, so 8 and 4 are always stored as
            /// 0.
            /// </summary>
            void SaveCustomScanSettings()
            {
                try
                {
                    string sSettings = String.Format("{0}{1}{2}0{3}{4}{5}",
                                                             chkbxCustom_ScanProc.Checked ? 1 : 0,
                                                             chkbxCustom_ScanReg.Checked ? 1 : 0,
                                                             chkbxCustom_ScanCookies.Checked ? 1 : 0,
                                                             0,
                                                             chkbxCustom_ScanArchieves.Checked ? 1 : 0,
                                                             chkbxCustom_RootkitDetection.Checked ? 1 : 0);

                    m_avPolicyConfig.ScanSettings.CustomScanSettings = (int)Convert.ToInt64(sSettings, 2);
                }
                catch { }
            }
            
            /// <summary>
            /// The page is accepted whether or not the user is cancelling.
            /// </summary>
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
            #endregion

            /// <summary>
            /// Relies on the page being hosted exactly three parents below a
            /// PolicyControlCenterDlg. Otherwise the cast or a null Parent throws.
            /// </summary>
            bool ApplyEnabled
            {
                get
                {
                    return ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled;
                }

                set
                {
                    // Changes only count while this page's tree node is the one shown. Events
                    // raised while another node is current leave both Apply and the dirty flag
                    // untouched.
                    string tagName = AntiVirusResourceMgr.GetString("tag_ScanSettings_nodeScanningTypes");
                    
                    if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == tagName)
                    {
                        ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                        ((IAVConfigFormBase)this).IsPageDirty = true;
                    }
                }
            }

            private void btnRestoreDefaults_Click(object sender, EventArgs e)
            {
                // Fills the controls with the packed defaults, and then forces Apply on even if no
                // box actually changed state.
                SetControlsStatus(DefaultQuickScanSetting, DefaultDeepScanSetting, DefaultCustomScanSetting, DefaultArchiveFileSize);
                ApplyEnabled = true;
            }

            /// <summary>
            /// Shared by every check box's CheckedChanged and by the spin box's ValueChanged.
            /// </summary>
            private void chkbx_CheckedChanged(object sender, EventArgs e)
            {
                ApplyEnabled = true;
            }

            private void numupDown_KeyPressHandler(object sender, KeyPressEventArgs e)
            {
                int val;

                // Only digit keys count; keys such as Backspace or a minus sign do not enable
                // Apply.
                if (int.TryParse(e.KeyChar.ToString(), out val))
                {
                    ApplyEnabled = true;
                }
            }

        }
    }
}
