namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class ActiveProtectionDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblEnableProtection = new System.Windows.Forms.Label();
            this.lblEnsure = new System.Windows.Forms.Label();
            this.chkbxEnableActiveProtection = new System.Windows.Forms.CheckBox();
            this.chkbxSwitchOffProtection = new System.Windows.Forms.CheckBox();
            this.chkbxShowAPAlert = new System.Windows.Forms.CheckBox();
            this.lblActiveProtection = new System.Windows.Forms.Label();
            this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
            this.pctbxActiveProtection = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxActiveProtection)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEnableProtection
            // 
            this.lblEnableProtection.Location = new System.Drawing.Point(12, 72);
            this.lblEnableProtection.Name = "lblEnableProtection";
            this.lblEnableProtection.Size = new System.Drawing.Size(540, 28);
            this.lblEnableProtection.TabIndex = 0;
            this.lblEnableProtection.Text = "By enabling Active Protection, you will activate real-time protection for all workstations deployed on this policy.";
            // 
            // lblEnsure
            // 
            this.lblEnsure.Location = new System.Drawing.Point(12, 108);
            this.lblEnsure.Name = "lblEnsure";
            this.lblEnsure.Size = new System.Drawing.Size(546, 40);
            this.lblEnsure.TabIndex = 1;
            this.lblEnsure.Text = "Please ensure there is no other real-time protection software running on these workstations as conflicts could result in slowdowns and/or blue-screens. This includes anti-virus applications.";
            // 
            // chkbxEnableActiveProtection
            // 
            this.chkbxEnableActiveProtection.AutoSize = true;
            this.chkbxEnableActiveProtection.Location = new System.Drawing.Point(15, 151);
            this.chkbxEnableActiveProtection.Name = "chkbxEnableActiveProtection";
            this.chkbxEnableActiveProtection.Size = new System.Drawing.Size(146, 17);
            this.chkbxEnableActiveProtection.TabIndex = 2;
            this.chkbxEnableActiveProtection.Text = "Enable Active Protection ";
            this.chkbxEnableActiveProtection.UseVisualStyleBackColor = true;
            this.chkbxEnableActiveProtection.CheckedChanged += new System.EventHandler(this.chkbxEnableActiveProtection_CheckedChanged);
            // 
            // chkbxSwitchOffProtection
            // 
            this.chkbxSwitchOffProtection.AutoSize = true;
            this.chkbxSwitchOffProtection.Location = new System.Drawing.Point(34, 174);
            this.chkbxSwitchOffProtection.Name = "chkbxSwitchOffProtection";
            this.chkbxSwitchOffProtection.Size = new System.Drawing.Size(223, 17);
            this.chkbxSwitchOffProtection.TabIndex = 3;
            this.chkbxSwitchOffProtection.Text = "Allow users to switch off Active Protection";
            this.chkbxSwitchOffProtection.UseVisualStyleBackColor = true;
            this.chkbxSwitchOffProtection.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxShowAPAlert
            // 
            this.chkbxShowAPAlert.AutoSize = true;
            this.chkbxShowAPAlert.Location = new System.Drawing.Point(34, 197);
            this.chkbxShowAPAlert.Name = "chkbxShowAPAlert";
            this.chkbxShowAPAlert.Size = new System.Drawing.Size(160, 17);
            this.chkbxShowAPAlert.TabIndex = 4;
            this.chkbxShowAPAlert.Text = "Show Active Protection alert";
            this.chkbxShowAPAlert.UseVisualStyleBackColor = true;
            this.chkbxShowAPAlert.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // lblActiveProtection
            // 
            this.lblActiveProtection.AutoSize = true;
            this.lblActiveProtection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActiveProtection.Location = new System.Drawing.Point(72, 19);
            this.lblActiveProtection.Name = "lblActiveProtection";
            this.lblActiveProtection.Size = new System.Drawing.Size(153, 20);
            this.lblActiveProtection.TabIndex = 90;
            this.lblActiveProtection.Text = "Active Protection";
            // 
            // gbWorkstationSettings
            // 
            this.gbWorkstationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWorkstationSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbWorkstationSettings.Location = new System.Drawing.Point(76, 43);
            this.gbWorkstationSettings.Name = "gbWorkstationSettings";
            this.gbWorkstationSettings.Size = new System.Drawing.Size(480, 1);
            this.gbWorkstationSettings.TabIndex = 91;
            this.gbWorkstationSettings.TabStop = false;
            this.gbWorkstationSettings.Text = " ";
            // 
            // pctbxActiveProtection
            // 
            this.pctbxActiveProtection.Location = new System.Drawing.Point(12, 12);
            this.pctbxActiveProtection.Name = "pctbxActiveProtection";
            this.pctbxActiveProtection.Size = new System.Drawing.Size(52, 52);
            this.pctbxActiveProtection.TabIndex = 92;
            this.pctbxActiveProtection.TabStop = false;
            // 
            // ActiveProtectionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.pctbxActiveProtection);
            this.Controls.Add(this.gbWorkstationSettings);
            this.Controls.Add(this.lblActiveProtection);
            this.Controls.Add(this.chkbxShowAPAlert);
            this.Controls.Add(this.chkbxSwitchOffProtection);
            this.Controls.Add(this.chkbxEnableActiveProtection);
            this.Controls.Add(this.lblEnsure);
            this.Controls.Add(this.lblEnableProtection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActiveProtectionDlg";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxActiveProtection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblEnableProtection;
        private System.Windows.Forms.Label lblEnsure;
        private System.Windows.Forms.CheckBox chkbxEnableActiveProtection;
        private System.Windows.Forms.CheckBox chkbxSwitchOffProtection;
        private System.Windows.Forms.CheckBox chkbxShowAPAlert;
        private System.Windows.Forms.Label lblActiveProtection;
        private System.Windows.Forms.GroupBox gbWorkstationSettings;
        private System.Windows.Forms.PictureBox pctbxActiveProtection;
    }
}
