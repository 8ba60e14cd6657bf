/*
 * Edits two policy settings: the default cleanup action for infected files, and whether
 * quarantined items older than a given number of days are deleted. Quarantine is stored as
 * ActionCode 1 and delete as 0. At runtime the designer's days text box is hidden and replaced by
 * a NumericTextBox that takes its container, position and size, is limited to three characters,
 * and is clamped to 1..365 when it loses focus. LoadConfigSettings copies the configuration into
 * the controls and SaveConfigSettings writes the controls back. Every user change calls the
 * ApplyEnabled setter, which forwards to the hosting PolicyControlCenterDlg only while that host's
 * current tree node shows this page's title.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class CleanupActionDlg : Form, IAVConfigFormBase
    {
        /// <summary>
        /// Exposed through the public IsPageDirty property; within this class it is only set to
        /// true, by the ApplyEnabled setter.
        /// </summary>
        private bool m_bIsPageDirty;
        private AVConfiguration m_avPolicyConfig;

        private NumericTextBox Daystxtbx;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCleanupAction;
        private System.Windows.Forms.Label lblDefaultAction;
        private System.Windows.Forms.RadioButton rbQuarantine;
        private System.Windows.Forms.Label lblQuarantineDesc;
        private System.Windows.Forms.RadioButton rbDelete;
        private System.Windows.Forms.Label lblDeleteDesc;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox chkbxDelFrmQuar;
        private System.Windows.Forms.TextBox txtbxDays;
        private System.Windows.Forms.Label lblDays_DelFrmQuar;

        public CleanupActionDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;

           
            
            InitializeComponent();
            // Created after InitializeComponent, because AddCustomControls copies its placement
            // from txtbxDays, which must already exist.
            Daystxtbx = new NumericTextBox();
            Daystxtbx.LostFocus+=new EventHandler(Daystxtbx_LostFocus);
            Daystxtbx.TextChanged += new EventHandler(txtbx_TextChanged);
            AddCustomControls();
           
           
            SetLocalizedStrings();
            Daystxtbx.Max = 365;
            Daystxtbx.Min = 1;

        }
        private void AddCustomControls()
        {
            // Adds the box to txtbxDays's container and copies that control's location, size and
            // tab index, then hides the original.
            Daystxtbx.Parent = this.txtbxDays.Parent;
            Daystxtbx.Location = this.txtbxDays.Location;
            Daystxtbx.Size = this.txtbxDays.Size;
            Daystxtbx.TabIndex = this.txtbxDays.TabIndex;
            
            
            
            this.txtbxDays.Hide();
            Daystxtbx.Show();
            // Three characters hold every valid value up to 365. A value such as 999 still fits
            // and is clamped when focus leaves the box.
            Daystxtbx.MaxLength = 3;

        }

        private void SetLocalizedStrings()
        {
            lblCleanupAction.Text     = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_CleanupAction");
            lblDefaultAction.Text     = AntiVirusResourceMgr.GetString("tag_CleanupAction_lblDefaultAction");
            rbQuarantine.Text         = AntiVirusResourceMgr.GetString("tag_CleanupAction_rdQuarantine");
            lblQuarantineDesc.Text    = AntiVirusResourceMgr.GetString("tag_CleanupAction_lblQuarantineDesc");
            rbDelete.Text             = AntiVirusResourceMgr.GetString("tag_CleanupAction_rbDelete");
            lblDeleteDesc.Text        = AntiVirusResourceMgr.GetString("tag_CleanupAction_lblDeleteDesc");	
            chkbxDelFrmQuar.Text      = AntiVirusResourceMgr.GetString("tag_TabLogActionDlg_chkbxDelFrmQuar");
            lblDays_DelFrmQuar.Text   = AntiVirusResourceMgr.GetString("tag_TabLogActionDlg_lblDays_DelFrmQuar");
            
        }

        private void SetControlsStatus()
        {
            // Any ActionCode other than 1 is shown as Delete.
            if (1 == m_avPolicyConfig.ScanSettings.CleanupAction.ActionCode)
                rbQuarantine.Checked = true;
            else
                rbDelete.Checked = true;
            LogActions logActions = m_avPolicyConfig.WksSettings.LogActions;
            chkbxDelFrmQuar.Checked = logActions.DeleteOlderQuarantineItem;
            // The days box is enabled only when the checkbox is checked, the same rule
            // chkbxDelFrmQuar_CheckedChanged applies.
            Daystxtbx.Enabled = chkbxDelFrmQuar.Checked;
            Daystxtbx.Text = logActions.DeleteOlderQuarantineItemDays.ToString();
        }
        
        private void txtbx_TextChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        private void Daystxtbx_LostFocus(object sender, EventArgs e)
        {
            // Empty text falls back to the stored day count. Otherwise the text is parsed and
            // clamped; for example, "0" becomes 1 and "500" becomes 365.
            int iTemp = (String.IsNullOrEmpty(Daystxtbx.Text)) ? m_avPolicyConfig.WksSettings.LogActions.DeleteOlderQuarantineItemDays : int.Parse(Daystxtbx.Text);
            if (iTemp < 1)
            {
                iTemp = 1;
            }
            else if (iTemp > 365)
            {
                iTemp = 365;
            }
            Daystxtbx.Text = iTemp.ToString();
        }
        
        private void chkbxDelFrmQuar_CheckedChanged(object sender, EventArgs e)
        {
            this.Daystxtbx.Enabled = chkbxDelFrmQuar.Checked;
            ApplyEnabled = true;
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch raises it twice, once for the
        /// button losing its check and once for the one gaining it. Setting Apply to true twice has
        /// the same effect as once.
        /// </summary>
        private void rbtn_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }
        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            // Any exception is swallowed and true is returned regardless.
            try
            {
                SetControlsStatus();
            }
            catch (Exception)
            { }
            return true;
        }

        /// <summary>
        /// Writes ActionCode from the radio state and copies the checkbox and day count into
        /// LogActions. Empty days text saves as 1, whereas LostFocus falls back to the stored
        /// value.
        /// </summary>
        public bool SaveConfigSettings()
        {
            try
            {
                CleanupAction cleanupAction = m_avPolicyConfig.ScanSettings.CleanupAction;
                if (this.rbQuarantine.Checked)
                    cleanupAction.ActionCode = 1;
                else
                    cleanupAction.ActionCode = 0;
                LogActions logActions = m_avPolicyConfig.WksSettings.LogActions;
                logActions.DeleteOlderQuarantineItem = chkbxDelFrmQuar.Checked;
                logActions.DeleteOlderQuarantineItemDays = String.IsNullOrEmpty(Daystxtbx.Text) ? 1 : int.Parse(Daystxtbx.Text);
            }
            catch (Exception)
            { }
            return true;
        }
        
 

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        public bool IsPageDirty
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
        /// The getter requires the page to sit three levels inside a PolicyControlCenterDlg. The
        /// setter acts only when the host's current tree node name matches this page's localized
        /// title, and then also marks the page dirty.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled;
            }
            set
            {
                string name = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_CleanupAction");
                if ((((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).CurrentTreeNodeName == name))
                {
                    ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled = value;
                    ((IAVConfigFormBase)(this)).IsPageDirty = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when one exists, then performs the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the designer layout, the checkbox, the placeholder days box and the "days" label sit
        /// in one row of a three-column table. The two radio buttons share a container, so they are
        /// mutually exclusive.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCleanupAction = new System.Windows.Forms.Label();
            this.lblDefaultAction = new System.Windows.Forms.Label();
            this.rbQuarantine = new System.Windows.Forms.RadioButton();
            this.lblQuarantineDesc = new System.Windows.Forms.Label();
            this.rbDelete = new System.Windows.Forms.RadioButton();
            this.lblDeleteDesc = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkbxDelFrmQuar = new System.Windows.Forms.CheckBox();
            this.txtbxDays = new System.Windows.Forms.TextBox();
            this.lblDays_DelFrmQuar = new System.Windows.Forms.Label();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCleanupAction
            // 
            this.lblCleanupAction.AutoSize = true;
            this.lblCleanupAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCleanupAction.Location = new System.Drawing.Point(10, 19);
            this.lblCleanupAction.Name = "lblCleanupAction";
            this.lblCleanupAction.Size = new System.Drawing.Size(136, 20);
            this.lblCleanupAction.TabIndex = 97;
            this.lblCleanupAction.Text = "Cleanup Action";
            // 
            // lblDefaultAction
            // 
            this.lblDefaultAction.AutoSize = true;
            this.lblDefaultAction.Location = new System.Drawing.Point(12, 51);
            this.lblDefaultAction.Name = "lblDefaultAction";
            this.lblDefaultAction.Size = new System.Drawing.Size(150, 13);
            this.lblDefaultAction.TabIndex = 98;
            this.lblDefaultAction.Text = "Default action for infected files";
            // 
            // rbQuarantine
            // 
            this.rbQuarantine.AutoSize = true;
            this.rbQuarantine.Location = new System.Drawing.Point(15, 77);
            this.rbQuarantine.Name = "rbQuarantine";
            this.rbQuarantine.Size = new System.Drawing.Size(109, 17);
            this.rbQuarantine.TabIndex = 99;
            this.rbQuarantine.TabStop = true;
            this.rbQuarantine.Text = "Clean/Quarantine";
            this.rbQuarantine.UseVisualStyleBackColor = true;
            this.rbQuarantine.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // lblQuarantineDesc
            // 
            this.lblQuarantineDesc.Location = new System.Drawing.Point(31, 97);
            this.lblQuarantineDesc.Name = "lblQuarantineDesc";
            this.lblQuarantineDesc.Size = new System.Drawing.Size(478, 31);
            this.lblQuarantineDesc.TabIndex = 100;
            this.lblQuarantineDesc.Text = "When a threat is detected, attempt to disinfect the file and quarantine if unsuccessful.";
            // 
            // rbDelete
            // 
            this.rbDelete.AutoSize = true;
            this.rbDelete.Location = new System.Drawing.Point(15, 137);
            this.rbDelete.Name = "rbDelete";
            this.rbDelete.Size = new System.Drawing.Size(88, 17);
            this.rbDelete.TabIndex = 101;
            this.rbDelete.TabStop = true;
            this.rbDelete.Text = "Clean/Delete";
            this.rbDelete.UseVisualStyleBackColor = true;
            this.rbDelete.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // lblDeleteDesc
            // 
            this.lblDeleteDesc.Location = new System.Drawing.Point(31, 157);
            this.lblDeleteDesc.Name = "lblDeleteDesc";
            this.lblDeleteDesc.Size = new System.Drawing.Size(478, 31);
            this.lblDeleteDesc.TabIndex = 102;
            this.lblDeleteDesc.Text = "When a threat is detected, attempt to disinfect the file and delete if unsuccessful.";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.chkbxDelFrmQuar, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtbxDays, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblDays_DelFrmQuar, 2, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(15, 197);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(398, 30);
            this.tableLayoutPanel3.TabIndex = 103;
            // 
            // chkbxDelFrmQuar
            // 
            this.chkbxDelFrmQuar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkbxDelFrmQuar.AutoSize = true;
            this.chkbxDelFrmQuar.Location = new System.Drawing.Point(3, 6);
            this.chkbxDelFrmQuar.Name = "chkbxDelFrmQuar";
            this.chkbxDelFrmQuar.Size = new System.Drawing.Size(249, 17);
            this.chkbxDelFrmQuar.TabIndex = 4;
            this.chkbxDelFrmQuar.Text = "Delete items from quarantine that are older than";
            this.chkbxDelFrmQuar.UseVisualStyleBackColor = true;
            this.chkbxDelFrmQuar.CheckedChanged += new System.EventHandler(this.chkbxDelFrmQuar_CheckedChanged);
            // 
            // txtbxDays
            // 
            this.txtbxDays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtbxDays.Location = new System.Drawing.Point(258, 5);
            this.txtbxDays.Name = "txtbxDays";
            this.txtbxDays.Size = new System.Drawing.Size(26, 20);
            this.txtbxDays.TabIndex = 5;
            // 
            // lblDays_DelFrmQuar
            // 
            this.lblDays_DelFrmQuar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDays_DelFrmQuar.AutoSize = true;
            this.lblDays_DelFrmQuar.Location = new System.Drawing.Point(290, 8);
            this.lblDays_DelFrmQuar.Name = "lblDays_DelFrmQuar";
            this.lblDays_DelFrmQuar.Size = new System.Drawing.Size(29, 13);
            this.lblDays_DelFrmQuar.TabIndex = 12;
            this.lblDays_DelFrmQuar.Text = "days";
            // 
            // CleanupActionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 323);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.lblDeleteDesc);
            this.Controls.Add(this.rbDelete);
            this.Controls.Add(this.lblQuarantineDesc);
            this.Controls.Add(this.rbQuarantine);
            this.Controls.Add(this.lblDefaultAction);
            this.Controls.Add(this.lblCleanupAction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CleanupActionDlg";
            this.Text = "CleanupAction";
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
