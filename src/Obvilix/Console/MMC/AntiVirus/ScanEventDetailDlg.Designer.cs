using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus
{
    partial class ScanEventDetailDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanEventDetailDlg));
            this.lblScanDetailsReport = new System.Windows.Forms.Label();
            this.lblReviewInfo = new System.Windows.Forms.Label();
            this.pbScanType = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblDurationVal = new System.Windows.Forms.Label();
            this.lblDefVersionVal = new System.Windows.Forms.Label();
            this.lblRunTypeVal = new System.Windows.Forms.Label();
            this.lblScanTypeVal = new System.Windows.Forms.Label();
            this.lblDateTimeVal = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblDefVersion = new System.Windows.Forms.Label();
            this.lblRunType = new System.Windows.Forms.Label();
            this.lblScanType = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.lblRegThreatCnt = new System.Windows.Forms.Label();
            this.lblFilesThreatCnt = new System.Windows.Forms.Label();
            this.lblProcessThreatCnt = new System.Windows.Forms.Label();
            this.lblTracesDetected3 = new System.Windows.Forms.Label();
            this.lblTracesDetected2 = new System.Windows.Forms.Label();
            this.lblTracesDetected1 = new System.Windows.Forms.Label();
            this.lblRegScannedCnt = new System.Windows.Forms.Label();
            this.lblFilesScannedCnt = new System.Windows.Forms.Label();
            this.lblProcessScannedCnt = new System.Windows.Forms.Label();
            this.lblRegScanned = new System.Windows.Forms.Label();
            this.lblFilesScanned = new System.Windows.Forms.Label();
            this.lblProcessScanned = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblScanDetails = new System.Windows.Forms.Label();
            this.lblScanAndCleanSummary = new System.Windows.Forms.Label();
            this.lblCleanedCnt = new System.Windows.Forms.Label();
            this.lblRisksCleaned = new System.Windows.Forms.Label();
            this.lblSecurityRisksDetectedAndCleaned = new System.Windows.Forms.Label();
            this.dgvScanDetail = new GenericDataGridView.GenericDataGridView(this.components);
            this.CleanActionTaken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RiskName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RiskCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RiskTraces = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScanDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScanDetailsReport
            // 
            this.lblScanDetailsReport.AutoSize = true;
            this.lblScanDetailsReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanDetailsReport.Location = new System.Drawing.Point(55, 13);
            this.lblScanDetailsReport.Name = "lblScanDetailsReport";
            this.lblScanDetailsReport.Size = new System.Drawing.Size(121, 13);
            this.lblScanDetailsReport.TabIndex = 0;
            this.lblScanDetailsReport.Text = "Scan Details Report";
            // 
            // lblReviewInfo
            // 
            this.lblReviewInfo.AutoSize = true;
            this.lblReviewInfo.Location = new System.Drawing.Point(55, 35);
            this.lblReviewInfo.Name = "lblReviewInfo";
            this.lblReviewInfo.Size = new System.Drawing.Size(340, 13);
            this.lblReviewInfo.TabIndex = 1;
            this.lblReviewInfo.Text = "Review the information below for security risks detected  and cleaned. ";
            // 
            // pbScanType
            // 
            this.pbScanType.ErrorImage = null;
            this.pbScanType.Location = new System.Drawing.Point(13, 12);
            this.pbScanType.Name = "pbScanType";
            this.pbScanType.Size = new System.Drawing.Size(41, 40);
            this.pbScanType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbScanType.TabIndex = 59;
            this.pbScanType.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(12, 69);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(806, 183);
            this.pictureBox1.TabIndex = 64;
            this.pictureBox1.TabStop = false;
            // 
            // lblDurationVal
            // 
            this.lblDurationVal.AutoSize = true;
            this.lblDurationVal.BackColor = System.Drawing.SystemColors.Window;
            this.lblDurationVal.Location = new System.Drawing.Point(205, 167);
            this.lblDurationVal.Name = "lblDurationVal";
            this.lblDurationVal.Size = new System.Drawing.Size(34, 13);
            this.lblDurationVal.TabIndex = 94;
            this.lblDurationVal.Text = "01.00";
            // 
            // lblDefVersionVal
            // 
            this.lblDefVersionVal.AutoSize = true;
            this.lblDefVersionVal.BackColor = System.Drawing.SystemColors.Window;
            this.lblDefVersionVal.Location = new System.Drawing.Point(205, 152);
            this.lblDefVersionVal.Name = "lblDefVersionVal";
            this.lblDefVersionVal.Size = new System.Drawing.Size(144, 13);
            this.lblDefVersionVal.TabIndex = 93;
            this.lblDefVersionVal.Text = "5172 (06/05/2010 04:15PM)";
            // 
            // lblRunTypeVal
            // 
            this.lblRunTypeVal.AutoSize = true;
            this.lblRunTypeVal.BackColor = System.Drawing.SystemColors.Window;
            this.lblRunTypeVal.Location = new System.Drawing.Point(205, 135);
            this.lblRunTypeVal.Name = "lblRunTypeVal";
            this.lblRunTypeVal.Size = new System.Drawing.Size(42, 13);
            this.lblRunTypeVal.TabIndex = 92;
            this.lblRunTypeVal.Text = "Manual";
            // 
            // lblScanTypeVal
            // 
            this.lblScanTypeVal.AutoSize = true;
            this.lblScanTypeVal.BackColor = System.Drawing.SystemColors.Window;
            this.lblScanTypeVal.Location = new System.Drawing.Point(205, 122);
            this.lblScanTypeVal.Name = "lblScanTypeVal";
            this.lblScanTypeVal.Size = new System.Drawing.Size(42, 13);
            this.lblScanTypeVal.TabIndex = 91;
            this.lblScanTypeVal.Text = "Custom";
            // 
            // lblDateTimeVal
            // 
            this.lblDateTimeVal.AutoSize = true;
            this.lblDateTimeVal.BackColor = System.Drawing.SystemColors.Window;
            this.lblDateTimeVal.Location = new System.Drawing.Point(205, 107);
            this.lblDateTimeVal.Name = "lblDateTimeVal";
            this.lblDateTimeVal.Size = new System.Drawing.Size(114, 13);
            this.lblDateTimeVal.TabIndex = 90;
            this.lblDateTimeVal.Text = "25/05/2010 04:15 PM";
            // 
            // lblDuration
            // 
            this.lblDuration.AutoSize = true;
            this.lblDuration.BackColor = System.Drawing.SystemColors.Window;
            this.lblDuration.Location = new System.Drawing.Point(30, 167);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(107, 13);
            this.lblDuration.TabIndex = 89;
            this.lblDuration.Text = "Duration (hr:min:sec):";
            // 
            // lblDefVersion
            // 
            this.lblDefVersion.AutoSize = true;
            this.lblDefVersion.BackColor = System.Drawing.SystemColors.Window;
            this.lblDefVersion.Location = new System.Drawing.Point(30, 152);
            this.lblDefVersion.Name = "lblDefVersion";
            this.lblDefVersion.Size = new System.Drawing.Size(92, 13);
            this.lblDefVersion.TabIndex = 88;
            this.lblDefVersion.Text = "Definition Version:";
            // 
            // lblRunType
            // 
            this.lblRunType.AutoSize = true;
            this.lblRunType.BackColor = System.Drawing.SystemColors.Window;
            this.lblRunType.Location = new System.Drawing.Point(30, 137);
            this.lblRunType.Name = "lblRunType";
            this.lblRunType.Size = new System.Drawing.Size(57, 13);
            this.lblRunType.TabIndex = 87;
            this.lblRunType.Text = "Run Type:";
            // 
            // lblScanType
            // 
            this.lblScanType.AutoSize = true;
            this.lblScanType.BackColor = System.Drawing.SystemColors.Window;
            this.lblScanType.Location = new System.Drawing.Point(30, 122);
            this.lblScanType.Name = "lblScanType";
            this.lblScanType.Size = new System.Drawing.Size(62, 13);
            this.lblScanType.TabIndex = 86;
            this.lblScanType.Text = "Scan Type:";
            // 
            // lblDateTime
            // 
            this.lblDateTime.AutoSize = true;
            this.lblDateTime.BackColor = System.Drawing.SystemColors.Window;
            this.lblDateTime.Location = new System.Drawing.Point(30, 107);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(61, 13);
            this.lblDateTime.TabIndex = 85;
            this.lblDateTime.Text = "Date/Time:";
            // 
            // lblRegThreatCnt
            // 
            this.lblRegThreatCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegThreatCnt.BackColor = System.Drawing.SystemColors.Window;
            this.lblRegThreatCnt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRegThreatCnt.Location = new System.Drawing.Point(753, 137);
            this.lblRegThreatCnt.Name = "lblRegThreatCnt";
            this.lblRegThreatCnt.Size = new System.Drawing.Size(43, 13);
            this.lblRegThreatCnt.TabIndex = 81;
            this.lblRegThreatCnt.Text = "03";
            this.lblRegThreatCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFilesThreatCnt
            // 
            this.lblFilesThreatCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilesThreatCnt.BackColor = System.Drawing.SystemColors.Window;
            this.lblFilesThreatCnt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFilesThreatCnt.Location = new System.Drawing.Point(753, 122);
            this.lblFilesThreatCnt.Name = "lblFilesThreatCnt";
            this.lblFilesThreatCnt.Size = new System.Drawing.Size(43, 13);
            this.lblFilesThreatCnt.TabIndex = 80;
            this.lblFilesThreatCnt.Text = "02";
            this.lblFilesThreatCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProcessThreatCnt
            // 
            this.lblProcessThreatCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcessThreatCnt.BackColor = System.Drawing.SystemColors.Window;
            this.lblProcessThreatCnt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProcessThreatCnt.Location = new System.Drawing.Point(753, 107);
            this.lblProcessThreatCnt.Name = "lblProcessThreatCnt";
            this.lblProcessThreatCnt.Size = new System.Drawing.Size(43, 13);
            this.lblProcessThreatCnt.TabIndex = 79;
            this.lblProcessThreatCnt.Text = "01";
            this.lblProcessThreatCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTracesDetected3
            // 
            this.lblTracesDetected3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTracesDetected3.AutoSize = true;
            this.lblTracesDetected3.BackColor = System.Drawing.SystemColors.Window;
            this.lblTracesDetected3.Location = new System.Drawing.Point(660, 137);
            this.lblTracesDetected3.Name = "lblTracesDetected3";
            this.lblTracesDetected3.Size = new System.Drawing.Size(87, 13);
            this.lblTracesDetected3.TabIndex = 77;
            this.lblTracesDetected3.Text = "Traces Detected";
            // 
            // lblTracesDetected2
            // 
            this.lblTracesDetected2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTracesDetected2.AutoSize = true;
            this.lblTracesDetected2.BackColor = System.Drawing.SystemColors.Window;
            this.lblTracesDetected2.Location = new System.Drawing.Point(660, 122);
            this.lblTracesDetected2.Name = "lblTracesDetected2";
            this.lblTracesDetected2.Size = new System.Drawing.Size(87, 13);
            this.lblTracesDetected2.TabIndex = 76;
            this.lblTracesDetected2.Text = "Traces Detected";
            // 
            // lblTracesDetected1
            // 
            this.lblTracesDetected1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTracesDetected1.AutoSize = true;
            this.lblTracesDetected1.BackColor = System.Drawing.SystemColors.Window;
            this.lblTracesDetected1.Location = new System.Drawing.Point(660, 107);
            this.lblTracesDetected1.Name = "lblTracesDetected1";
            this.lblTracesDetected1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblTracesDetected1.Size = new System.Drawing.Size(87, 13);
            this.lblTracesDetected1.TabIndex = 75;
            this.lblTracesDetected1.Text = "Traces Detected";
            this.lblTracesDetected1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRegScannedCnt
            // 
            this.lblRegScannedCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegScannedCnt.BackColor = System.Drawing.SystemColors.Window;
            this.lblRegScannedCnt.Location = new System.Drawing.Point(613, 137);
            this.lblRegScannedCnt.Name = "lblRegScannedCnt";
            this.lblRegScannedCnt.Size = new System.Drawing.Size(39, 13);
            this.lblRegScannedCnt.TabIndex = 73;
            this.lblRegScannedCnt.Text = "03";
            this.lblRegScannedCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFilesScannedCnt
            // 
            this.lblFilesScannedCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilesScannedCnt.BackColor = System.Drawing.SystemColors.Window;
            this.lblFilesScannedCnt.Location = new System.Drawing.Point(613, 122);
            this.lblFilesScannedCnt.Name = "lblFilesScannedCnt";
            this.lblFilesScannedCnt.Size = new System.Drawing.Size(39, 13);
            this.lblFilesScannedCnt.TabIndex = 72;
            this.lblFilesScannedCnt.Text = "02";
            this.lblFilesScannedCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProcessScannedCnt
            // 
            this.lblProcessScannedCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcessScannedCnt.BackColor = System.Drawing.SystemColors.Window;
            this.lblProcessScannedCnt.Location = new System.Drawing.Point(613, 107);
            this.lblProcessScannedCnt.Name = "lblProcessScannedCnt";
            this.lblProcessScannedCnt.Size = new System.Drawing.Size(39, 13);
            this.lblProcessScannedCnt.TabIndex = 71;
            this.lblProcessScannedCnt.Text = "11";
            this.lblProcessScannedCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRegScanned
            // 
            this.lblRegScanned.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegScanned.AutoSize = true;
            this.lblRegScanned.BackColor = System.Drawing.SystemColors.Window;
            this.lblRegScanned.Location = new System.Drawing.Point(432, 137);
            this.lblRegScanned.Name = "lblRegScanned";
            this.lblRegScanned.Size = new System.Drawing.Size(122, 13);
            this.lblRegScanned.TabIndex = 69;
            this.lblRegScanned.Text = "Registry Items Scanned:";
            // 
            // lblFilesScanned
            // 
            this.lblFilesScanned.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilesScanned.AutoSize = true;
            this.lblFilesScanned.BackColor = System.Drawing.SystemColors.Window;
            this.lblFilesScanned.Location = new System.Drawing.Point(432, 122);
            this.lblFilesScanned.Name = "lblFilesScanned";
            this.lblFilesScanned.Size = new System.Drawing.Size(77, 13);
            this.lblFilesScanned.TabIndex = 68;
            this.lblFilesScanned.Text = "Files Scanned:";
            // 
            // lblProcessScanned
            // 
            this.lblProcessScanned.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcessScanned.AutoSize = true;
            this.lblProcessScanned.BackColor = System.Drawing.SystemColors.Window;
            this.lblProcessScanned.Location = new System.Drawing.Point(432, 107);
            this.lblProcessScanned.Name = "lblProcessScanned";
            this.lblProcessScanned.Size = new System.Drawing.Size(105, 13);
            this.lblProcessScanned.TabIndex = 67;
            this.lblProcessScanned.Text = "Processes Scanned:";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox4.Location = new System.Drawing.Point(418, 96);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(391, 104);
            this.pictureBox4.TabIndex = 65;
            this.pictureBox4.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(743, 489);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 96;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblScanDetails
            // 
            this.lblScanDetails.AutoSize = true;
            this.lblScanDetails.BackColor = System.Drawing.SystemColors.Window;
            this.lblScanDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanDetails.Location = new System.Drawing.Point(18, 80);
            this.lblScanDetails.Name = "lblScanDetails";
            this.lblScanDetails.Size = new System.Drawing.Size(79, 13);
            this.lblScanDetails.TabIndex = 97;
            this.lblScanDetails.Text = "Scan Details";
            // 
            // lblScanAndCleanSummary
            // 
            this.lblScanAndCleanSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScanAndCleanSummary.AutoSize = true;
            this.lblScanAndCleanSummary.BackColor = System.Drawing.SystemColors.Window;
            this.lblScanAndCleanSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanAndCleanSummary.Location = new System.Drawing.Point(415, 80);
            this.lblScanAndCleanSummary.Name = "lblScanAndCleanSummary";
            this.lblScanAndCleanSummary.Size = new System.Drawing.Size(151, 13);
            this.lblScanAndCleanSummary.TabIndex = 98;
            this.lblScanAndCleanSummary.Text = "Scan and Clean Summary";
            // 
            // lblCleanedCnt
            // 
            this.lblCleanedCnt.AutoSize = true;
            this.lblCleanedCnt.BackColor = System.Drawing.SystemColors.Window;
            this.lblCleanedCnt.Location = new System.Drawing.Point(118, 230);
            this.lblCleanedCnt.Name = "lblCleanedCnt";
            this.lblCleanedCnt.Size = new System.Drawing.Size(19, 13);
            this.lblCleanedCnt.TabIndex = 101;
            this.lblCleanedCnt.Text = "01";
            this.lblCleanedCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRisksCleaned
            // 
            this.lblRisksCleaned.AutoSize = true;
            this.lblRisksCleaned.BackColor = System.Drawing.SystemColors.Window;
            this.lblRisksCleaned.Location = new System.Drawing.Point(18, 230);
            this.lblRisksCleaned.Name = "lblRisksCleaned";
            this.lblRisksCleaned.Size = new System.Drawing.Size(78, 13);
            this.lblRisksCleaned.TabIndex = 100;
            this.lblRisksCleaned.Text = "Risks Cleaned:";
            // 
            // lblSecurityRisksDetectedAndCleaned
            // 
            this.lblSecurityRisksDetectedAndCleaned.AutoSize = true;
            this.lblSecurityRisksDetectedAndCleaned.BackColor = System.Drawing.SystemColors.Window;
            this.lblSecurityRisksDetectedAndCleaned.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecurityRisksDetectedAndCleaned.Location = new System.Drawing.Point(18, 215);
            this.lblSecurityRisksDetectedAndCleaned.Name = "lblSecurityRisksDetectedAndCleaned";
            this.lblSecurityRisksDetectedAndCleaned.Size = new System.Drawing.Size(223, 13);
            this.lblSecurityRisksDetectedAndCleaned.TabIndex = 99;
            this.lblSecurityRisksDetectedAndCleaned.Text = "Security Risks Detected and Cleaned.";
            // 
            // dgvScanDetail
            // 
            this.dgvScanDetail.AllowUserToAddRows = false;
            this.dgvScanDetail.AllowUserToDeleteRows = false;
            this.dgvScanDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvScanDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvScanDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvScanDetail.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvScanDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvScanDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvScanDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvScanDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvScanDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CleanActionTaken,
            this.RiskName,
            this.RiskCategory,
            this.RiskTraces});
            this.dgvScanDetail.DataColumns = "CleanActionTaken,RiskName,RiskCategory,RiskTraces";
            this.dgvScanDetail.DataColumnsTable = null;
            this.dgvScanDetail.DataConnection = null;
            this.dgvScanDetail.DBDateFormat = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvScanDetail.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvScanDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvScanDetail.Location = new System.Drawing.Point(12, 251);
            this.dgvScanDetail.MultiSelect = false;
            this.dgvScanDetail.Name = "dgvScanDetail";
            this.dgvScanDetail.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvScanDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvScanDetail.RowHeadersVisible = false;
            this.dgvScanDetail.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvScanDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScanDetail.Size = new System.Drawing.Size(806, 229);
            this.dgvScanDetail.TabIndex = 95;
            this.dgvScanDetail.SelectionChanged += new System.EventHandler(this.dgvScanDetail_SelectionChanged);
            // 
            // CleanActionTaken
            // 
            this.CleanActionTaken.HeaderText = "Clean Action Taken";
            this.CleanActionTaken.Name = "CleanActionTaken";
            this.CleanActionTaken.ReadOnly = true;
            this.CleanActionTaken.Width = 130;
            // 
            // RiskName
            // 
            this.RiskName.HeaderText = "Risk Name";
            this.RiskName.Name = "RiskName";
            this.RiskName.ReadOnly = true;
            this.RiskName.Width = 120;
            // 
            // RiskCategory
            // 
            this.RiskCategory.HeaderText = "Risk Category";
            this.RiskCategory.Name = "RiskCategory";
            this.RiskCategory.ReadOnly = true;
            // 
            // RiskTraces
            // 
            this.RiskTraces.HeaderText = "Risk Traces";
            this.RiskTraces.Name = "RiskTraces";
            this.RiskTraces.ReadOnly = true;
            this.RiskTraces.Width = 110;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox2.Location = new System.Drawing.Point(21, 96);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(391, 104);
            this.pictureBox2.TabIndex = 102;
            this.pictureBox2.TabStop = false;
            // 
            // ScanEventDetailDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 519);
            this.Controls.Add(this.lblCleanedCnt);
            this.Controls.Add(this.lblRisksCleaned);
            this.Controls.Add(this.lblSecurityRisksDetectedAndCleaned);
            this.Controls.Add(this.lblScanAndCleanSummary);
            this.Controls.Add(this.lblScanDetails);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvScanDetail);
            this.Controls.Add(this.lblDurationVal);
            this.Controls.Add(this.lblDefVersionVal);
            this.Controls.Add(this.lblRunTypeVal);
            this.Controls.Add(this.lblScanTypeVal);
            this.Controls.Add(this.lblDateTimeVal);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.lblDefVersion);
            this.Controls.Add(this.lblRunType);
            this.Controls.Add(this.lblScanType);
            this.Controls.Add(this.lblDateTime);
            this.Controls.Add(this.lblRegThreatCnt);
            this.Controls.Add(this.lblFilesThreatCnt);
            this.Controls.Add(this.lblProcessThreatCnt);
            this.Controls.Add(this.lblTracesDetected3);
            this.Controls.Add(this.lblTracesDetected2);
            this.Controls.Add(this.lblTracesDetected1);
            this.Controls.Add(this.lblRegScannedCnt);
            this.Controls.Add(this.lblFilesScannedCnt);
            this.Controls.Add(this.lblProcessScannedCnt);
            this.Controls.Add(this.lblRegScanned);
            this.Controls.Add(this.lblFilesScanned);
            this.Controls.Add(this.lblProcessScanned);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pbScanType);
            this.Controls.Add(this.lblReviewInfo);
            this.Controls.Add(this.lblScanDetailsReport);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanEventDetailDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Obvilix Anti-Virus";
            ((System.ComponentModel.ISupportInitialize)(this.pbScanType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScanDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblScanDetailsReport;
        private Label lblReviewInfo;
        private PictureBox pbScanType;
        private PictureBox pictureBox1;
        private Label lblDurationVal;
        private Label lblDefVersionVal;
        private Label lblRunTypeVal;
        private Label lblScanTypeVal;
        private Label lblDateTimeVal;
        private Label lblDuration;
        private Label lblDefVersion;
        private Label lblRunType;
        private Label lblScanType;
        private Label lblDateTime;
        private Label lblRegThreatCnt;
        private Label lblFilesThreatCnt;
        private Label lblProcessThreatCnt;
        private Label lblTracesDetected3;
        private Label lblTracesDetected2;
        private Label lblTracesDetected1;
        private Label lblRegScannedCnt;
        private Label lblFilesScannedCnt;
        private Label lblProcessScannedCnt;
        private Label lblRegScanned;
        private Label lblFilesScanned;
        private Label lblProcessScanned;
        private PictureBox pictureBox4;
        private GenericDataGridView.GenericDataGridView dgvScanDetail;
        private Button btnClose;
        private Label lblScanDetails;
        private Label lblScanAndCleanSummary;
        private Label lblCleanedCnt;
        private Label lblRisksCleaned;
        private Label lblSecurityRisksDetectedAndCleaned;
        private PictureBox pictureBox2;
        private DataGridViewTextBoxColumn CleanActionTaken;
        private DataGridViewTextBoxColumn RiskName;
        private DataGridViewTextBoxColumn RiskCategory;
        private DataGridViewTextBoxColumn RiskTraces;


    }
}
