namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class AdvancedFirewallProtectionSettingsDlg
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
            this.chkBoxBootTimeProtection = new System.Windows.Forms.CheckBox();
            this.chkBoxProcessProtection = new System.Windows.Forms.CheckBox();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.lblAdvancedFirewallSettings = new System.Windows.Forms.Label();
            this.lblSettings = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkBoxBootTimeProtection
            // 
            this.chkBoxBootTimeProtection.AutoSize = true;
            this.chkBoxBootTimeProtection.Location = new System.Drawing.Point(26, 101);
            this.chkBoxBootTimeProtection.Name = "chkBoxBootTimeProtection";
            this.chkBoxBootTimeProtection.Size = new System.Drawing.Size(155, 17);
            this.chkBoxBootTimeProtection.TabIndex = 91;
            this.chkBoxBootTimeProtection.Text = "Enable boot time protection";
            this.chkBoxBootTimeProtection.UseVisualStyleBackColor = true;
            this.chkBoxBootTimeProtection.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // chkBoxProcessProtection
            // 
            this.chkBoxProcessProtection.AutoSize = true;
            this.chkBoxProcessProtection.Location = new System.Drawing.Point(26, 76);
            this.chkBoxProcessProtection.Name = "chkBoxProcessProtection";
            this.chkBoxProcessProtection.Size = new System.Drawing.Size(149, 17);
            this.chkBoxProcessProtection.TabIndex = 90;
            this.chkBoxProcessProtection.Text = "Enable process protection";
            this.chkBoxProcessProtection.UseVisualStyleBackColor = true;
            this.chkBoxProcessProtection.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // gbSettings
            // 
            this.gbSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbSettings.Location = new System.Drawing.Point(234, 61);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(308, 1);
            this.gbSettings.TabIndex = 88;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = " ";
            // 
            // lblAdvancedFirewallSettings
            // 
            this.lblAdvancedFirewallSettings.AutoSize = true;
            this.lblAdvancedFirewallSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvancedFirewallSettings.Location = new System.Drawing.Point(11, 55);
            this.lblAdvancedFirewallSettings.Name = "lblAdvancedFirewallSettings";
            this.lblAdvancedFirewallSettings.Size = new System.Drawing.Size(223, 13);
            this.lblAdvancedFirewallSettings.TabIndex = 82;
            this.lblAdvancedFirewallSettings.Text = "Advanced Firewall Protection Settings";
            // 
            // lblSettings
            // 
            this.lblSettings.AutoSize = true;
            this.lblSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettings.Location = new System.Drawing.Point(10, 19);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(78, 20);
            this.lblSettings.TabIndex = 81;
            this.lblSettings.Text = "Settings";
            // 
            // AdvancedFirewallProtectionSettingsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(550, 499);
            this.ControlBox = false;
            this.Controls.Add(this.chkBoxBootTimeProtection);
            this.Controls.Add(this.chkBoxProcessProtection);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.lblAdvancedFirewallSettings);
            this.Controls.Add(this.lblSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedFirewallProtectionSettingsDlg";
            this.Text = "AdvancedFirewallProtectionSettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkBoxBootTimeProtection;
        private System.Windows.Forms.CheckBox chkBoxProcessProtection;
        private System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.Label lblAdvancedFirewallSettings;
        private System.Windows.Forms.Label lblSettings;
    }
}
