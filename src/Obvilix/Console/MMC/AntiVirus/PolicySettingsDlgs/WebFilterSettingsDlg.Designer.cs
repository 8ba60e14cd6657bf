namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class WebFilterSettingsDlg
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
            this.lblWebFilterDesc = new System.Windows.Forms.Label();
            this.lblWebFilteringSettings = new System.Windows.Forms.Label();
            this.chkbxBlockMaliciousWebsites = new System.Windows.Forms.CheckBox();
            this.gbWebFiltering = new System.Windows.Forms.GroupBox();
            this.lblSettings = new System.Windows.Forms.Label();
            this.chkbx_LogBlocked = new System.Windows.Forms.CheckBox();
            this.gbLog = new System.Windows.Forms.GroupBox();
            this.lblLogWebFilterEvents = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWebFilterDesc
            // 
            this.lblWebFilterDesc.Location = new System.Drawing.Point(12, 45);
            this.lblWebFilterDesc.Name = "lblWebFilterDesc";
            this.lblWebFilterDesc.Size = new System.Drawing.Size(512, 27);
            this.lblWebFilterDesc.TabIndex = 1;
            this.lblWebFilterDesc.Text = "Websites are listed in the Allowed Domains or Blocked Domains list. ";
            // 
            // lblWebFilteringSettings
            // 
            this.lblWebFilteringSettings.AutoSize = true;
            this.lblWebFilteringSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebFilteringSettings.Location = new System.Drawing.Point(12, 84);
            this.lblWebFilteringSettings.Name = "lblWebFilteringSettings";
            this.lblWebFilteringSettings.Size = new System.Drawing.Size(132, 13);
            this.lblWebFilteringSettings.TabIndex = 4;
            this.lblWebFilteringSettings.Text = "Web Filtering Settings";
            // 
            // chkbxBlockMaliciousWebsites
            // 
            this.chkbxBlockMaliciousWebsites.AutoSize = true;
            this.chkbxBlockMaliciousWebsites.Location = new System.Drawing.Point(38, 106);
            this.chkbxBlockMaliciousWebsites.Name = "chkbxBlockMaliciousWebsites";
            this.chkbxBlockMaliciousWebsites.Size = new System.Drawing.Size(124, 17);
            this.chkbxBlockMaliciousWebsites.TabIndex = 18;
            this.chkbxBlockMaliciousWebsites.Text = "Enable Web Filtering";
            this.chkbxBlockMaliciousWebsites.UseVisualStyleBackColor = true;
            this.chkbxBlockMaliciousWebsites.CheckedChanged += new System.EventHandler(this.chkbxEnableWebFilter_CheckedChanged);
            // 
            // gbWebFiltering
            // 
            this.gbWebFiltering.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbWebFiltering.Location = new System.Drawing.Point(143, 90);
            this.gbWebFiltering.Name = "gbWebFiltering";
            this.gbWebFiltering.Size = new System.Drawing.Size(375, 1);
            this.gbWebFiltering.TabIndex = 27;
            this.gbWebFiltering.TabStop = false;
            this.gbWebFiltering.Text = "groupBox1";
            // 
            // lblSettings
            // 
            this.lblSettings.AutoSize = true;
            this.lblSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettings.Location = new System.Drawing.Point(10, 19);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(78, 20);
            this.lblSettings.TabIndex = 94;
            this.lblSettings.Text = "Settings";
            // 
            // chkbx_LogBlocked
            // 
            this.chkbx_LogBlocked.AutoSize = true;
            this.chkbx_LogBlocked.Location = new System.Drawing.Point(38, 153);
            this.chkbx_LogBlocked.Name = "chkbx_LogBlocked";
            this.chkbx_LogBlocked.Size = new System.Drawing.Size(193, 17);
            this.chkbx_LogBlocked.TabIndex = 107;
            this.chkbx_LogBlocked.Text = "Log when connections are blocked";
            this.chkbx_LogBlocked.UseVisualStyleBackColor = true;
            this.chkbx_LogBlocked.CheckedChanged += new System.EventHandler(this.chkbx_All_CheckedChanged);
            // 
            // gbLog
            // 
            this.gbLog.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbLog.Location = new System.Drawing.Point(195, 139);
            this.gbLog.Name = "gbLog";
            this.gbLog.Size = new System.Drawing.Size(323, 1);
            this.gbLog.TabIndex = 106;
            this.gbLog.TabStop = false;
            this.gbLog.Text = "groupBox6";
            // 
            // lblLogWebFilterEvents
            // 
            this.lblLogWebFilterEvents.AutoSize = true;
            this.lblLogWebFilterEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogWebFilterEvents.Location = new System.Drawing.Point(12, 130);
            this.lblLogWebFilterEvents.Name = "lblLogWebFilterEvents";
            this.lblLogWebFilterEvents.Size = new System.Drawing.Size(183, 13);
            this.lblLogWebFilterEvents.TabIndex = 105;
            this.lblLogWebFilterEvents.Text = "Log Web Filter Blocked Events";
            // 
            // WebFilterSettingsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(536, 470);
            this.ControlBox = false;
            this.Controls.Add(this.chkbx_LogBlocked);
            this.Controls.Add(this.gbLog);
            this.Controls.Add(this.lblLogWebFilterEvents);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.gbWebFiltering);
            this.Controls.Add(this.chkbxBlockMaliciousWebsites);
            this.Controls.Add(this.lblWebFilteringSettings);
            this.Controls.Add(this.lblWebFilterDesc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebFilterSettingsDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblWebFilterDesc;
        private System.Windows.Forms.Label lblWebFilteringSettings;
        private System.Windows.Forms.CheckBox chkbxBlockMaliciousWebsites;
        private System.Windows.Forms.GroupBox gbWebFiltering;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.CheckBox chkbx_LogBlocked;
        private System.Windows.Forms.GroupBox gbLog;
        private System.Windows.Forms.Label lblLogWebFilterEvents;
    }
}
