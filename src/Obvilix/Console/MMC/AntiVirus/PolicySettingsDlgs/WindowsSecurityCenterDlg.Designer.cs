namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class WindowsSecurityCenterDlg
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
            this.chkbxDisableWindDefender = new System.Windows.Forms.CheckBox();
            this.chkbxIntegrate = new System.Windows.Forms.CheckBox();
            this.lblWinSecurityCenter = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkbxDisableWindDefender
            // 
            this.chkbxDisableWindDefender.AutoSize = true;
            this.chkbxDisableWindDefender.Location = new System.Drawing.Point(15, 77);
            this.chkbxDisableWindDefender.Name = "chkbxDisableWindDefender";
            this.chkbxDisableWindDefender.Size = new System.Drawing.Size(155, 17);
            this.chkbxDisableWindDefender.TabIndex = 1;
            this.chkbxDisableWindDefender.Text = "Disable Windows Defender";
            this.chkbxDisableWindDefender.UseVisualStyleBackColor = true;
            this.chkbxDisableWindDefender.Visible = false;
            this.chkbxDisableWindDefender.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxIntegrate
            // 
            this.chkbxIntegrate.AutoSize = true;
            this.chkbxIntegrate.Location = new System.Drawing.Point(15, 54);
            this.chkbxIntegrate.Name = "chkbxIntegrate";
            this.chkbxIntegrate.Size = new System.Drawing.Size(210, 17);
            this.chkbxIntegrate.TabIndex = 2;
            this.chkbxIntegrate.Text = "Integrate into Windows Security Center";
            this.chkbxIntegrate.UseVisualStyleBackColor = true;
            this.chkbxIntegrate.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // lblWinSecurityCenter
            // 
            this.lblWinSecurityCenter.AutoSize = true;
            this.lblWinSecurityCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWinSecurityCenter.Location = new System.Drawing.Point(10, 19);
            this.lblWinSecurityCenter.Name = "lblWinSecurityCenter";
            this.lblWinSecurityCenter.Size = new System.Drawing.Size(221, 20);
            this.lblWinSecurityCenter.TabIndex = 7;
            this.lblWinSecurityCenter.Text = "Windows Security Center";
            // 
            // WindowsSecurityCenterDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(545, 413);
            this.ControlBox = false;
            this.Controls.Add(this.lblWinSecurityCenter);
            this.Controls.Add(this.chkbxIntegrate);
            this.Controls.Add(this.chkbxDisableWindDefender);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WindowsSecurityCenterDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkbxDisableWindDefender;
        private System.Windows.Forms.CheckBox chkbxIntegrate;
        private System.Windows.Forms.Label lblWinSecurityCenter;
    }
}
