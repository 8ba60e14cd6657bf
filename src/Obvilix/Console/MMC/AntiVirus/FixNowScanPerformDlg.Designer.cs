namespace Obvilix.Console.MMC.AntiVirus
{
    partial class FixNowScanPerformDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixNowScanPerformDlg));
            this.lblSelectWorkStation = new System.Windows.Forms.Label();
            this.lblClick = new System.Windows.Forms.Label();
            this.btnQuickScan = new System.Windows.Forms.Button();
            this.btnDeepScan = new System.Windows.Forms.Button();
            this.bntCancel = new System.Windows.Forms.Button();
            this.picBoxInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectWorkStation
            // 
            this.lblSelectWorkStation.Location = new System.Drawing.Point(59, 23);
            this.lblSelectWorkStation.Name = "lblSelectWorkStation";
            this.lblSelectWorkStation.Size = new System.Drawing.Size(330, 41);
            this.lblSelectWorkStation.TabIndex = 0;
            this.lblSelectWorkStation.Text = "The selected workstation(s) may require a Quick or Deep Scan\r\nto be Protected.";
            // 
            // lblClick
            // 
            this.lblClick.Location = new System.Drawing.Point(59, 71);
            this.lblClick.Name = "lblClick";
            this.lblClick.Size = new System.Drawing.Size(331, 31);
            this.lblClick.TabIndex = 1;
            this.lblClick.Text = "Click Quick Scan, Deep Scan or Cancel to cancel Fix Now.";
            // 
            // btnQuickScan
            // 
            this.btnQuickScan.AutoSize = true;
            this.btnQuickScan.Location = new System.Drawing.Point(48, 110);
            this.btnQuickScan.Name = "btnQuickScan";
            this.btnQuickScan.Size = new System.Drawing.Size(91, 25);
            this.btnQuickScan.TabIndex = 3;
            this.btnQuickScan.Text = "Quick Scan";
            this.btnQuickScan.UseVisualStyleBackColor = true;
            this.btnQuickScan.Click += new System.EventHandler(this.btnQuickScan_Click);
            // 
            // btnDeepScan
            // 
            this.btnDeepScan.AutoSize = true;
            this.btnDeepScan.Location = new System.Drawing.Point(167, 110);
            this.btnDeepScan.Name = "btnDeepScan";
            this.btnDeepScan.Size = new System.Drawing.Size(91, 25);
            this.btnDeepScan.TabIndex = 2;
            this.btnDeepScan.Text = "Deep Scan";
            this.btnDeepScan.UseVisualStyleBackColor = true;
            this.btnDeepScan.Click += new System.EventHandler(this.btnDeepScan_Click);
            // 
            // bntCancel
            // 
            this.bntCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bntCancel.Location = new System.Drawing.Point(283, 110);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(91, 25);
            this.bntCancel.TabIndex = 4;
            this.bntCancel.Text = "Cancel";
            this.bntCancel.UseVisualStyleBackColor = true;
            // 
            // picBoxInfo
            // 
            this.picBoxInfo.Image = AntiVirusResources.info;
            this.picBoxInfo.InitialImage = null;
            this.picBoxInfo.Location = new System.Drawing.Point(14, 23);
            this.picBoxInfo.Name = "picBoxInfo";
            this.picBoxInfo.Size = new System.Drawing.Size(41, 36);
            this.picBoxInfo.TabIndex = 5;
            this.picBoxInfo.TabStop = false;
            // 
            // FixNowScanPerformDlg
            // 
            this.AcceptButton = this.btnDeepScan;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 152);
            this.Controls.Add(this.picBoxInfo);
            this.Controls.Add(this.bntCancel);
            this.Controls.Add(this.btnDeepScan);
            this.Controls.Add(this.btnQuickScan);
            this.Controls.Add(this.lblClick);
            this.Controls.Add(this.lblSelectWorkStation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FixNowScanPerformDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Obvilix Anti-Virus";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSelectWorkStation;
        private System.Windows.Forms.Label lblClick;
        private System.Windows.Forms.Button btnQuickScan;
        private System.Windows.Forms.Button btnDeepScan;
        private System.Windows.Forms.Button bntCancel;
        private System.Windows.Forms.PictureBox picBoxInfo;
    }
}
