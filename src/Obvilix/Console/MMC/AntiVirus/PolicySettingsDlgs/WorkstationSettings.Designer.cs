namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class WorkstationSettings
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
            this.lblWorkStationSettings = new System.Windows.Forms.Label();
            this.lblWindowSecCenter = new System.Windows.Forms.Label();
            this.lblUpdates = new System.Windows.Forms.Label();
            this.lblProxy = new System.Windows.Forms.Label();
            this.lblLogActions = new System.Windows.Forms.Label();
            this.lblUserActions = new System.Windows.Forms.Label();
            this.pctbxWorkstationSettings = new System.Windows.Forms.PictureBox();
            this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxWorkstationSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWorkStationSettings
            // 
            this.lblWorkStationSettings.AutoSize = true;
            this.lblWorkStationSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkStationSettings.Location = new System.Drawing.Point(72, 19);
            this.lblWorkStationSettings.Name = "lblWorkStationSettings";
            this.lblWorkStationSettings.Size = new System.Drawing.Size(186, 20);
            this.lblWorkStationSettings.TabIndex = 9;
            this.lblWorkStationSettings.Text = "WorkStation Settings";
            // 
            // lblWindowSecCenter
            // 
            this.lblWindowSecCenter.AutoSize = true;
            this.lblWindowSecCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowSecCenter.Location = new System.Drawing.Point(12, 114);
            this.lblWindowSecCenter.Name = "lblWindowSecCenter";
            this.lblWindowSecCenter.Size = new System.Drawing.Size(126, 13);
            this.lblWindowSecCenter.TabIndex = 15;
            this.lblWindowSecCenter.Text = "Windows Security Center";
            // 
            // lblUpdates
            // 
            this.lblUpdates.AutoSize = true;
            this.lblUpdates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdates.Location = new System.Drawing.Point(12, 135);
            this.lblUpdates.Name = "lblUpdates";
            this.lblUpdates.Size = new System.Drawing.Size(47, 13);
            this.lblUpdates.TabIndex = 17;
            this.lblUpdates.Text = "Updates";
            // 
            // lblProxy
            // 
            this.lblProxy.AutoSize = true;
            this.lblProxy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProxy.Location = new System.Drawing.Point(12, 156);
            this.lblProxy.Name = "lblProxy";
            this.lblProxy.Size = new System.Drawing.Size(33, 13);
            this.lblProxy.TabIndex = 19;
            this.lblProxy.Text = "Proxy";
            // 
            // lblLogActions
            // 
            this.lblLogActions.AutoSize = true;
            this.lblLogActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogActions.Location = new System.Drawing.Point(12, 93);
            this.lblLogActions.Name = "lblLogActions";
            this.lblLogActions.Size = new System.Drawing.Size(63, 13);
            this.lblLogActions.TabIndex = 13;
            this.lblLogActions.Text = "Log Actions";
            // 
            // lblUserActions
            // 
            this.lblUserActions.AutoSize = true;
            this.lblUserActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserActions.Location = new System.Drawing.Point(12, 72);
            this.lblUserActions.Name = "lblUserActions";
            this.lblUserActions.Size = new System.Drawing.Size(67, 13);
            this.lblUserActions.TabIndex = 13;
            this.lblUserActions.Text = "User Actions";
            // 
            // pctbxWorkstationSettings
            // 
            this.pctbxWorkstationSettings.Location = new System.Drawing.Point(12, 12);
            this.pctbxWorkstationSettings.Name = "pctbxWorkstationSettings";
            this.pctbxWorkstationSettings.Size = new System.Drawing.Size(52, 52);
            this.pctbxWorkstationSettings.TabIndex = 20;
            this.pctbxWorkstationSettings.TabStop = false;
            // 
            // gbWorkstationSettings
            // 
            this.gbWorkstationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWorkstationSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbWorkstationSettings.Location = new System.Drawing.Point(76, 43);
            this.gbWorkstationSettings.Name = "gbWorkstationSettings";
            this.gbWorkstationSettings.Size = new System.Drawing.Size(480, 1);
            this.gbWorkstationSettings.TabIndex = 75;
            this.gbWorkstationSettings.TabStop = false;
            this.gbWorkstationSettings.Text = " ";
            // 
            // WorkstationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.gbWorkstationSettings);
            this.Controls.Add(this.pctbxWorkstationSettings);
            this.Controls.Add(this.lblProxy);
            this.Controls.Add(this.lblUpdates);
            this.Controls.Add(this.lblWindowSecCenter);
            this.Controls.Add(this.lblLogActions);
            this.Controls.Add(this.lblUserActions);
            this.Controls.Add(this.lblWorkStationSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkstationSettings";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxWorkstationSettings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblWorkStationSettings;
        private System.Windows.Forms.Label lblWindowSecCenter;
        private System.Windows.Forms.Label lblUpdates;
        private System.Windows.Forms.Label lblProxy;
        private System.Windows.Forms.Label lblLogActions;
        private System.Windows.Forms.Label lblUserActions;
        private System.Windows.Forms.PictureBox pctbxWorkstationSettings;
        private System.Windows.Forms.GroupBox gbWorkstationSettings;
    }
}
