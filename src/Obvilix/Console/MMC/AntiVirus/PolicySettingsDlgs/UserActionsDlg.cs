/*
 * Maps four checkboxes onto four booleans of the shared config's WksSettings.UserActions.
 * LoadConfigSettings copies the stored values into the boxes. SaveConfigSettings copies them back
 * and also sets DisableAutoUpdateBeforeScan to false. All four boxes share one handler, which
 * reaches the parent PolicyControlCenterDlg through ApplyEnabled and only acts while this page's
 * title is the current tree node.
 */
using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class UserActionsDlg : Form, IAVConfigFormBase
    {
        /// <summary>
        /// Set to true by the ApplyEnabled setter; exposed and reset only through
        /// IAVConfigFormBase.IsPageDirty.
        /// </summary>
        private bool m_bIsPageDirty = false;
        /// <summary>
        /// Load reads from, and save writes to, this object's WksSettings.UserActions.
        /// </summary>
        private AVConfiguration m_avPolicyConfig;

        private System.ComponentModel.IContainer components = null;
        private CheckBox chkbxShowTaskbarIcon;
        private CheckBox chkbxAllowManualScan;
        private CheckBox chkbxActionOnManScanResults;
        private CheckBox chkbxAbortScan;
        private Label lblUserAction;

        public UserActionsDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            // Must come after InitializeComponent, since it sets Text on the controls created
            // there.
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            chkbxShowTaskbarIcon.Text = AntiVirusResourceMgr.GetString("tag_UserActions_chkbxShowTaskbarIcon");
            chkbxAllowManualScan.Text = AntiVirusResourceMgr.GetString("tag_UserActions_chkbxAllowManualScan");
            chkbxActionOnManScanResults.Text = AntiVirusResourceMgr.GetString("tag_UserActions_chkbxActionOnManScanResults");
            chkbxAbortScan.Text = AntiVirusResourceMgr.GetString("tag_UserActions_chkbxAbortScan");
            // This key also serves as the tree node name compared in the ApplyEnabled setter.
            lblUserAction.Text = AntiVirusResourceMgr.GetString("tag_UserActions_btnUserActions");
        }

        /// <summary>
        /// Copies the four stored flags without enabling or disabling anything. Each assignment
        /// that changes a value raises chkbx_CheckedChanged.
        /// </summary>
        private void AdjustDependetControlState()
        {
            UserActions userActions = m_avPolicyConfig.WksSettings.UserActions;
            chkbxShowTaskbarIcon.Checked = userActions.ShowTaskbarIcon;
            chkbxAllowManualScan.Checked = userActions.AllowManualScan;
            chkbxActionOnManScanResults.Checked = userActions.AllowActions;
            chkbxAbortScan.Checked = userActions.AllowAbortScan;
        }

        private void chkbx_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members

        /// <summary>
        /// Has no try/catch, so an exception from reading the config reaches the caller instead of
        /// returning a result.
        /// </summary>
        bool IAVConfigFormBase.LoadConfigSettings()
        {
            AdjustDependetControlState();
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            UserActions userActions = m_avPolicyConfig.WksSettings.UserActions;
            userActions.ShowTaskbarIcon = chkbxShowTaskbarIcon.Checked;
            userActions.AllowActions = chkbxActionOnManScanResults.Checked;
            userActions.AllowManualScan = chkbxAllowManualScan.Checked;
            userActions.AllowAbortScan = chkbxAbortScan.Checked;
            // No control edits this flag, so every save sets it to false, whatever it held before.
            userActions.DisableAutoUpdateBeforeScan = false;
            return true;
        }

        /// <summary>
        /// Performs no checks and always accepts.
        /// </summary>
        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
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
                // Assumes a PolicyControlCenterDlg exactly three parents up; the cast throws
                // otherwise.
                return ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled;
            }
            set
            {
                string name = AntiVirusResourceMgr.GetString("tag_UserActions_btnUserActions");
                // Changes made while another tree node is current neither enable Apply nor mark
                // the page dirty.
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer sets no Checked values, so every box starts unchecked until
        /// LoadConfigSettings runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkbxShowTaskbarIcon = new System.Windows.Forms.CheckBox();
            this.chkbxAllowManualScan = new System.Windows.Forms.CheckBox();
            this.chkbxActionOnManScanResults = new System.Windows.Forms.CheckBox();
            this.chkbxAbortScan = new System.Windows.Forms.CheckBox();
            this.lblUserAction = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkbxShowTaskbarIcon
            // 
            this.chkbxShowTaskbarIcon.AutoSize = true;
            this.chkbxShowTaskbarIcon.Location = new System.Drawing.Point(15, 54);
            this.chkbxShowTaskbarIcon.Name = "chkbxShowTaskbarIcon";
            this.chkbxShowTaskbarIcon.Size = new System.Drawing.Size(114, 17);
            this.chkbxShowTaskbarIcon.TabIndex = 0;
            this.chkbxShowTaskbarIcon.Text = "&Show taskbar icon";
            this.chkbxShowTaskbarIcon.UseVisualStyleBackColor = true;
            this.chkbxShowTaskbarIcon.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxAllowManualScan
            // 
            this.chkbxAllowManualScan.AutoSize = true;
            this.chkbxAllowManualScan.Location = new System.Drawing.Point(33, 77);
            this.chkbxAllowManualScan.Name = "chkbxAllowManualScan";
            this.chkbxAllowManualScan.Size = new System.Drawing.Size(134, 17);
            this.chkbxAllowManualScan.TabIndex = 1;
            this.chkbxAllowManualScan.Text = "Allow manual scanning";
            this.chkbxAllowManualScan.UseVisualStyleBackColor = true;
            this.chkbxAllowManualScan.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxActionOnManScanResults
            // 
            this.chkbxActionOnManScanResults.AutoSize = true;
            this.chkbxActionOnManScanResults.Location = new System.Drawing.Point(33, 100);
            this.chkbxActionOnManScanResults.Name = "chkbxActionOnManScanResults";
            this.chkbxActionOnManScanResults.Size = new System.Drawing.Size(216, 17);
            this.chkbxActionOnManScanResults.TabIndex = 4;
            this.chkbxActionOnManScanResults.Text = "Allow user to take action on scan results";
            this.chkbxActionOnManScanResults.UseVisualStyleBackColor = true;
            this.chkbxActionOnManScanResults.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxAbortScan
            // 
            this.chkbxAbortScan.AutoSize = true;
            this.chkbxAbortScan.Location = new System.Drawing.Point(33, 123);
            this.chkbxAbortScan.Name = "chkbxAbortScan";
            this.chkbxAbortScan.Size = new System.Drawing.Size(148, 17);
            this.chkbxAbortScan.TabIndex = 6;
            this.chkbxAbortScan.Text = "Allow user to abort a scan";
            this.chkbxAbortScan.UseVisualStyleBackColor = true;
            this.chkbxAbortScan.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // lblUserAction
            // 
            this.lblUserAction.AutoSize = true;
            this.lblUserAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserAction.Location = new System.Drawing.Point(10, 18);
            this.lblUserAction.Name = "lblUserAction";
            this.lblUserAction.Size = new System.Drawing.Size(108, 20);
            this.lblUserAction.TabIndex = 5;
            this.lblUserAction.Text = "User Action";
            // 
            // UserActionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(545, 413);
            this.ControlBox = false;
            this.Controls.Add(this.lblUserAction);
            this.Controls.Add(this.chkbxAbortScan);
            this.Controls.Add(this.chkbxActionOnManScanResults);
            this.Controls.Add(this.chkbxAllowManualScan);
            this.Controls.Add(this.chkbxShowTaskbarIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(6, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserActionsDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
