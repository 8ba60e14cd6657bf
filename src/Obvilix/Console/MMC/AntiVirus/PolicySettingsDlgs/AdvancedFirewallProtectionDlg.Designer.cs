namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class AdvancedFirewallProtectionDlg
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
            this.pctbxFirewallProtection = new System.Windows.Forms.PictureBox();
            this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
            this.lblProcessProtection = new System.Windows.Forms.Label();
            this.lblAdvancedSettings = new System.Windows.Forms.Label();
            this.lblAdvancedProtection = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxFirewallProtection)).BeginInit();
            this.SuspendLayout();
            // 
            // pctbxFirewallProtection
            // 
            this.pctbxFirewallProtection.Location = new System.Drawing.Point(12, 12);
            this.pctbxFirewallProtection.Name = "pctbxFirewallProtection";
            this.pctbxFirewallProtection.Size = new System.Drawing.Size(52, 52);
            this.pctbxFirewallProtection.TabIndex = 85;
            this.pctbxFirewallProtection.TabStop = false;
            // 
            // gbWorkstationSettings
            // 
            this.gbWorkstationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWorkstationSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbWorkstationSettings.Location = new System.Drawing.Point(76, 43);
            this.gbWorkstationSettings.Name = "gbWorkstationSettings";
            this.gbWorkstationSettings.Size = new System.Drawing.Size(480, 1);
            this.gbWorkstationSettings.TabIndex = 84;
            this.gbWorkstationSettings.TabStop = false;
            this.gbWorkstationSettings.Text = " ";
            // 
            // lblProcessProtection
            // 
            this.lblProcessProtection.AutoSize = true;
            this.lblProcessProtection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessProtection.Location = new System.Drawing.Point(12, 93);
            this.lblProcessProtection.Name = "lblProcessProtection";
            this.lblProcessProtection.Size = new System.Drawing.Size(96, 13);
            this.lblProcessProtection.TabIndex = 79;
            this.lblProcessProtection.Text = "Process Protection";
            // 
            // lblAdvancedSettings
            // 
            this.lblAdvancedSettings.AutoSize = true;
            this.lblAdvancedSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvancedSettings.Location = new System.Drawing.Point(12, 72);
            this.lblAdvancedSettings.Name = "lblAdvancedSettings";
            this.lblAdvancedSettings.Size = new System.Drawing.Size(45, 13);
            this.lblAdvancedSettings.TabIndex = 80;
            this.lblAdvancedSettings.Text = "Settings";
            // 
            // lblAdvancedProtection
            // 
            this.lblAdvancedProtection.AutoSize = true;
            this.lblAdvancedProtection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvancedProtection.Location = new System.Drawing.Point(72, 19);
            this.lblAdvancedProtection.Name = "lblAdvancedProtection";
            this.lblAdvancedProtection.Size = new System.Drawing.Size(254, 20);
            this.lblAdvancedProtection.TabIndex = 78;
            this.lblAdvancedProtection.Text = "Advanced Firewall Protection";
            // 
            // AdvancedFirewallProtectionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.pctbxFirewallProtection);
            this.Controls.Add(this.gbWorkstationSettings);
            this.Controls.Add(this.lblProcessProtection);
            this.Controls.Add(this.lblAdvancedSettings);
            this.Controls.Add(this.lblAdvancedProtection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedFirewallProtection";
            this.Text = "AdvancedFirewallProtection";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxFirewallProtection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pctbxFirewallProtection;
        private System.Windows.Forms.GroupBox gbWorkstationSettings;
        private System.Windows.Forms.Label lblProcessProtection;
        private System.Windows.Forms.Label lblAdvancedSettings;
        private System.Windows.Forms.Label lblAdvancedProtection;
    }
}
