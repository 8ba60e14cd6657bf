namespace Obvilix.Console.MMC.AntiVirus
{
    partial class ViewScanHistory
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewScanHistory));
            this.groupBox_Status = new System.Windows.Forms.GroupBox();
            this.lbl_ActionsStatusMessage = new System.Windows.Forms.Label();
            this.dgvScanHistory = new System.Windows.Forms.DataGridView();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colScanType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRunType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalRisk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRiskCleared = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDefVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDetails = new System.Windows.Forms.Button();
            this.lblScanDesc = new System.Windows.Forms.Label();
            this.lblScanTitle = new System.Windows.Forms.Label();
            this.pctbxScanDetails = new System.Windows.Forms.PictureBox();
            this.chkThreatFound = new System.Windows.Forms.CheckBox();
            this.groupBox_Status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScanHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxScanDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Status
            // 
            this.groupBox_Status.Controls.Add(this.lbl_ActionsStatusMessage);
            this.groupBox_Status.Location = new System.Drawing.Point(12, 367);
            this.groupBox_Status.Name = "groupBox_Status";
            this.groupBox_Status.Size = new System.Drawing.Size(696, 60);
            this.groupBox_Status.TabIndex = 27;
            this.groupBox_Status.TabStop = false;
            this.groupBox_Status.Text = "Status";
            // 
            // lbl_ActionsStatusMessage
            // 
            this.lbl_ActionsStatusMessage.Location = new System.Drawing.Point(6, 16);
            this.lbl_ActionsStatusMessage.Name = "lbl_ActionsStatusMessage";
            this.lbl_ActionsStatusMessage.Size = new System.Drawing.Size(684, 41);
            this.lbl_ActionsStatusMessage.TabIndex = 0;
            this.lbl_ActionsStatusMessage.Text = "Retrieving Action Status";
            // 
            // dgvScanHistory
            // 
            this.dgvScanHistory.AllowUserToAddRows = false;
            this.dgvScanHistory.AllowUserToDeleteRows = false;
            this.dgvScanHistory.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgvScanHistory.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dgvScanHistory.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvScanHistory.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvScanHistory.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvScanHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScanHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStartTime,
            this.colDuration,
            this.colScanType,
            this.colRunType,
            this.colTotalRisk,
            this.colRiskCleared,
            this.colDefVersion});
            this.dgvScanHistory.Location = new System.Drawing.Point(12, 94);
            this.dgvScanHistory.MultiSelect = false;
            this.dgvScanHistory.Name = "dgvScanHistory";
            this.dgvScanHistory.ReadOnly = true;
            rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = System.Drawing.Color.White;
            rowHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvScanHistory.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dgvScanHistory.RowHeadersVisible = false;
            this.dgvScanHistory.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvScanHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScanHistory.Size = new System.Drawing.Size(696, 267);
            this.dgvScanHistory.TabIndex = 26;
            this.dgvScanHistory.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvScanHistory_CellDoubleClick);
            this.dgvScanHistory.SelectionChanged += new System.EventHandler(this.dgvScanHistory_SelectionChanged);
            // 
            // colStartTime
            // 
            this.colStartTime.HeaderText = "Start Date/Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            this.colStartTime.Width = 110;
            // 
            // colDuration
            // 
            this.colDuration.HeaderText = "Duration (min:sec)";
            this.colDuration.Name = "colDuration";
            this.colDuration.ReadOnly = true;
            this.colDuration.Width = 115;
            // 
            // colScanType
            // 
            this.colScanType.HeaderText = "Scan Type";
            this.colScanType.Name = "colScanType";
            this.colScanType.ReadOnly = true;
            this.colScanType.Width = 90;
            // 
            // colRunType
            // 
            this.colRunType.HeaderText = "Run Type";
            this.colRunType.Name = "colRunType";
            this.colRunType.ReadOnly = true;
            this.colRunType.Width = 80;
            // 
            // colTotalRisk
            // 
            this.colTotalRisk.HeaderText = "Total Risks";
            this.colTotalRisk.Name = "colTotalRisk";
            this.colTotalRisk.ReadOnly = true;
            this.colTotalRisk.Width = 85;
            // 
            // colRiskCleared
            // 
            this.colRiskCleared.HeaderText = "Risks Cleared";
            this.colRiskCleared.Name = "colRiskCleared";
            this.colRiskCleared.ReadOnly = true;
            // 
            // colDefVersion
            // 
            this.colDefVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDefVersion.HeaderText = "Definition Version";
            this.colDefVersion.Name = "colDefVersion";
            this.colDefVersion.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(631, 433);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(77, 23);
            this.btnClose.TabIndex = 24;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnDetails
            // 
            this.btnDetails.Enabled = false;
            this.btnDetails.Location = new System.Drawing.Point(13, 433);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(75, 23);
            this.btnDetails.TabIndex = 23;
            this.btnDetails.Text = "Details";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // lblScanDesc
            // 
            this.lblScanDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanDesc.Location = new System.Drawing.Point(66, 31);
            this.lblScanDesc.Name = "lblScanDesc";
            this.lblScanDesc.Size = new System.Drawing.Size(642, 29);
            this.lblScanDesc.TabIndex = 22;
            this.lblScanDesc.Text = "The Scan History screen displays all scan performed by Obvilix Anti Virus.You can review individual scan details.";
            // 
            // lblScanTitle
            // 
            this.lblScanTitle.AutoSize = true;
            this.lblScanTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanTitle.Location = new System.Drawing.Point(66, 12);
            this.lblScanTitle.Name = "lblScanTitle";
            this.lblScanTitle.Size = new System.Drawing.Size(79, 13);
            this.lblScanTitle.TabIndex = 21;
            this.lblScanTitle.Text = "Scan History";
            // 
            // pctbxScanDetails
            // 
            this.pctbxScanDetails.Image = AntiVirusResources.LargebmpQuickScan;
            this.pctbxScanDetails.Location = new System.Drawing.Point(12, 12);
            this.pctbxScanDetails.Name = "pctbxScanDetails";
            this.pctbxScanDetails.Size = new System.Drawing.Size(48, 48);
            this.pctbxScanDetails.TabIndex = 20;
            this.pctbxScanDetails.TabStop = false;
            // 
            // chkThreatFound
            // 
            this.chkThreatFound.AutoSize = true;
            this.chkThreatFound.Location = new System.Drawing.Point(13, 71);
            this.chkThreatFound.Name = "chkThreatFound";
            this.chkThreatFound.Size = new System.Drawing.Size(182, 17);
            this.chkThreatFound.TabIndex = 28;
            this.chkThreatFound.Text = "Show only scans with found risks";
            this.chkThreatFound.UseVisualStyleBackColor = true;
            this.chkThreatFound.CheckedChanged += new System.EventHandler(this.chkThreatFound_CheckedChanged);
            // 
            // ViewScanHistory
            // 
            this.AcceptButton = this.btnDetails;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(720, 468);
            this.Controls.Add(this.chkThreatFound);
            this.Controls.Add(this.groupBox_Status);
            this.Controls.Add(this.dgvScanHistory);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.lblScanDesc);
            this.Controls.Add(this.lblScanTitle);
            this.Controls.Add(this.pctbxScanDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ViewScanHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Obvilix Anti Virus";
            this.Load += new System.EventHandler(this.ViewScanHistory_Load);
            this.groupBox_Status.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScanHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxScanDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox_Status;
        private System.Windows.Forms.Label lbl_ActionsStatusMessage;
        private System.Windows.Forms.DataGridView dgvScanHistory;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.Label lblScanDesc;
        private System.Windows.Forms.Label lblScanTitle;
        private System.Windows.Forms.PictureBox pctbxScanDetails;
        private System.Windows.Forms.CheckBox chkThreatFound;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colScanType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRunType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalRisk;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRiskCleared;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDefVersion;
    }
}
