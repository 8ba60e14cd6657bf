namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class ActionTakingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionTakingDlg));
            this.lblAction = new System.Windows.Forms.Label();
            this.lblCategoryCount = new System.Windows.Forms.Label();
            this.lblAllow = new System.Windows.Forms.Label();
            this.lblReportOnly = new System.Windows.Forms.Label();
            this.lblQuarantine = new System.Windows.Forms.Label();
            this.lblDelete = new System.Windows.Forms.Label();
            this.lblAllowCount = new System.Windows.Forms.Label();
            this.lblReportCount = new System.Windows.Forms.Label();
            this.lblQuarantineCount = new System.Windows.Forms.Label();
            this.lblDeleteCount = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lblGlobalDefaultAction = new System.Windows.Forms.Label();
            this.pctbxAllow = new System.Windows.Forms.PictureBox();
            this.pctbxReportOnly = new System.Windows.Forms.PictureBox();
            this.pctbxDelete = new System.Windows.Forms.PictureBox();
            this.pctbxQuarantine = new System.Windows.Forms.PictureBox();
            this.pctbxGlobalDefaultAction = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxReportOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxQuarantine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxGlobalDefaultAction)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAction.Location = new System.Drawing.Point(26, 14);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(43, 13);
            this.lblAction.TabIndex = 0;
            this.lblAction.Text = "Action";
            // 
            // lblCategoryCount
            // 
            this.lblCategoryCount.AutoSize = true;
            this.lblCategoryCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategoryCount.Location = new System.Drawing.Point(177, 14);
            this.lblCategoryCount.Name = "lblCategoryCount";
            this.lblCategoryCount.Size = new System.Drawing.Size(94, 13);
            this.lblCategoryCount.TabIndex = 1;
            this.lblCategoryCount.Text = "Category Count";
            // 
            // lblAllow
            // 
            this.lblAllow.AutoSize = true;
            this.lblAllow.Location = new System.Drawing.Point(40, 41);
            this.lblAllow.Name = "lblAllow";
            this.lblAllow.Size = new System.Drawing.Size(32, 13);
            this.lblAllow.TabIndex = 2;
            this.lblAllow.Text = "Allow";
            // 
            // lblReportOnly
            // 
            this.lblReportOnly.AutoSize = true;
            this.lblReportOnly.Location = new System.Drawing.Point(40, 66);
            this.lblReportOnly.Name = "lblReportOnly";
            this.lblReportOnly.Size = new System.Drawing.Size(63, 13);
            this.lblReportOnly.TabIndex = 3;
            this.lblReportOnly.Text = "Report Only";
            // 
            // lblQuarantine
            // 
            this.lblQuarantine.AutoSize = true;
            this.lblQuarantine.Location = new System.Drawing.Point(40, 91);
            this.lblQuarantine.Name = "lblQuarantine";
            this.lblQuarantine.Size = new System.Drawing.Size(59, 13);
            this.lblQuarantine.TabIndex = 4;
            this.lblQuarantine.Text = "Quarantine";
            // 
            // lblDelete
            // 
            this.lblDelete.AutoSize = true;
            this.lblDelete.Location = new System.Drawing.Point(40, 116);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(38, 13);
            this.lblDelete.TabIndex = 5;
            this.lblDelete.Text = "Delete";
            // 
            // lblAllowCount
            // 
            this.lblAllowCount.Location = new System.Drawing.Point(177, 41);
            this.lblAllowCount.Name = "lblAllowCount";
            this.lblAllowCount.Size = new System.Drawing.Size(94, 13);
            this.lblAllowCount.TabIndex = 6;
            this.lblAllowCount.Text = "Allow Count";
            this.lblAllowCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblReportCount
            // 
            this.lblReportCount.Location = new System.Drawing.Point(177, 66);
            this.lblReportCount.Name = "lblReportCount";
            this.lblReportCount.Size = new System.Drawing.Size(94, 13);
            this.lblReportCount.TabIndex = 7;
            this.lblReportCount.Text = "Report Only Count";
            this.lblReportCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQuarantineCount
            // 
            this.lblQuarantineCount.Location = new System.Drawing.Point(177, 91);
            this.lblQuarantineCount.Name = "lblQuarantineCount";
            this.lblQuarantineCount.Size = new System.Drawing.Size(94, 13);
            this.lblQuarantineCount.TabIndex = 8;
            this.lblQuarantineCount.Text = "Quarantine Count";
            this.lblQuarantineCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDeleteCount
            // 
            this.lblDeleteCount.Location = new System.Drawing.Point(177, 116);
            this.lblDeleteCount.Name = "lblDeleteCount";
            this.lblDeleteCount.Size = new System.Drawing.Size(94, 13);
            this.lblDeleteCount.TabIndex = 9;
            this.lblDeleteCount.Text = "Delete Count";
            this.lblDeleteCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(205, 147);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(66, 23);
            this.btnEdit.TabIndex = 10;
            this.btnEdit.Text = "Edit...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblGlobalDefaultAction
            // 
            this.lblGlobalDefaultAction.AutoSize = true;
            this.lblGlobalDefaultAction.Location = new System.Drawing.Point(40, 175);
            this.lblGlobalDefaultAction.Name = "lblGlobalDefaultAction";
            this.lblGlobalDefaultAction.Size = new System.Drawing.Size(104, 13);
            this.lblGlobalDefaultAction.TabIndex = 11;
            this.lblGlobalDefaultAction.Text = "Global default action";
            // 
            // pctbxAllow
            // 
            this.pctbxAllow.Image = ((System.Drawing.Image)(resources.GetObject("pctbxAllow.Image")));
            this.pctbxAllow.Location = new System.Drawing.Point(22, 39);
            this.pctbxAllow.Name = "pctbxAllow";
            this.pctbxAllow.Size = new System.Drawing.Size(18, 17);
            this.pctbxAllow.TabIndex = 12;
            this.pctbxAllow.TabStop = false;
            // 
            // pctbxReportOnly
            // 
            this.pctbxReportOnly.Image = ((System.Drawing.Image)(resources.GetObject("pctbxReportOnly.Image")));
            this.pctbxReportOnly.Location = new System.Drawing.Point(22, 64);
            this.pctbxReportOnly.Name = "pctbxReportOnly";
            this.pctbxReportOnly.Size = new System.Drawing.Size(18, 17);
            this.pctbxReportOnly.TabIndex = 13;
            this.pctbxReportOnly.TabStop = false;
            // 
            // pctbxDelete
            // 
            this.pctbxDelete.Image = ((System.Drawing.Image)(resources.GetObject("pctbxDelete.Image")));
            this.pctbxDelete.Location = new System.Drawing.Point(22, 113);
            this.pctbxDelete.Name = "pctbxDelete";
            this.pctbxDelete.Size = new System.Drawing.Size(18, 17);
            this.pctbxDelete.TabIndex = 15;
            this.pctbxDelete.TabStop = false;
            // 
            // pctbxQuarantine
            // 
            this.pctbxQuarantine.Image = ((System.Drawing.Image)(resources.GetObject("pctbxQuarantine.Image")));
            this.pctbxQuarantine.Location = new System.Drawing.Point(22, 89);
            this.pctbxQuarantine.Name = "pctbxQuarantine";
            this.pctbxQuarantine.Size = new System.Drawing.Size(18, 17);
            this.pctbxQuarantine.TabIndex = 14;
            this.pctbxQuarantine.TabStop = false;
            // 
            // pctbxGlobalDefaultAction
            // 
            this.pctbxGlobalDefaultAction.Image = ((System.Drawing.Image)(resources.GetObject("pctbxGlobalDefaultAction.Image")));
            this.pctbxGlobalDefaultAction.Location = new System.Drawing.Point(22, 172);
            this.pctbxGlobalDefaultAction.Name = "pctbxGlobalDefaultAction";
            this.pctbxGlobalDefaultAction.Size = new System.Drawing.Size(18, 17);
            this.pctbxGlobalDefaultAction.TabIndex = 16;
            this.pctbxGlobalDefaultAction.TabStop = false;
            // 
            // ActionTakingDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 333);
            this.ControlBox = false;
            this.Controls.Add(this.pctbxGlobalDefaultAction);
            this.Controls.Add(this.pctbxDelete);
            this.Controls.Add(this.pctbxQuarantine);
            this.Controls.Add(this.pctbxReportOnly);
            this.Controls.Add(this.pctbxAllow);
            this.Controls.Add(this.lblGlobalDefaultAction);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.lblDeleteCount);
            this.Controls.Add(this.lblQuarantineCount);
            this.Controls.Add(this.lblReportCount);
            this.Controls.Add(this.lblAllowCount);
            this.Controls.Add(this.lblDelete);
            this.Controls.Add(this.lblQuarantine);
            this.Controls.Add(this.lblReportOnly);
            this.Controls.Add(this.lblAllow);
            this.Controls.Add(this.lblCategoryCount);
            this.Controls.Add(this.lblAction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionTakingDlg";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxAllow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxReportOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxQuarantine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxGlobalDefaultAction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblCategoryCount;
        private System.Windows.Forms.Label lblAllow;
        private System.Windows.Forms.Label lblReportOnly;
        private System.Windows.Forms.Label lblQuarantine;
        private System.Windows.Forms.Label lblDelete;
        private System.Windows.Forms.Label lblAllowCount;
        private System.Windows.Forms.Label lblReportCount;
        private System.Windows.Forms.Label lblQuarantineCount;
        private System.Windows.Forms.Label lblDeleteCount;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label lblGlobalDefaultAction;
        private System.Windows.Forms.PictureBox pctbxAllow;
        private System.Windows.Forms.PictureBox pctbxReportOnly;
        private System.Windows.Forms.PictureBox pctbxDelete;
        private System.Windows.Forms.PictureBox pctbxQuarantine;
        private System.Windows.Forms.PictureBox pctbxGlobalDefaultAction;
    }
}
