namespace Obvilix.Console.MMC.AntiVirus
{
    partial class NewReportDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewReportDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtPic_ReportTo = new System.Windows.Forms.DateTimePicker();
            this.lbl_ReportTo = new System.Windows.Forms.Label();
            this.dtPic_ReportFrom = new System.Windows.Forms.DateTimePicker();
            this.lbl_ReportFrom = new System.Windows.Forms.Label();
            this.lbl_ReportName = new System.Windows.Forms.Label();
            this.txtBox_ReportName = new System.Windows.Forms.TextBox();
            this.btn_Generate = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtPic_ReportTo);
            this.groupBox1.Controls.Add(this.lbl_ReportTo);
            this.groupBox1.Controls.Add(this.dtPic_ReportFrom);
            this.groupBox1.Controls.Add(this.lbl_ReportFrom);
            this.groupBox1.Controls.Add(this.lbl_ReportName);
            this.groupBox1.Controls.Add(this.txtBox_ReportName);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 139);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // dtPic_ReportTo
            // 
            this.dtPic_ReportTo.CustomFormat = "MM/dd/yyyy";
            this.dtPic_ReportTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPic_ReportTo.Location = new System.Drawing.Point(111, 93);
            this.dtPic_ReportTo.Name = "dtPic_ReportTo";
            this.dtPic_ReportTo.Size = new System.Drawing.Size(138, 20);
            this.dtPic_ReportTo.TabIndex = 6;
            this.dtPic_ReportTo.Value = new System.DateTime(2007, 11, 12, 19, 4, 9, 195);
            // 
            // lbl_ReportTo
            // 
            this.lbl_ReportTo.AutoSize = true;
            this.lbl_ReportTo.Location = new System.Drawing.Point(6, 93);
            this.lbl_ReportTo.Name = "lbl_ReportTo";
            this.lbl_ReportTo.Size = new System.Drawing.Size(58, 13);
            this.lbl_ReportTo.TabIndex = 5;
            this.lbl_ReportTo.Text = "Report To:";
            // 
            // dtPic_ReportFrom
            // 
            this.dtPic_ReportFrom.CustomFormat = "MM/dd/yyyy";
            this.dtPic_ReportFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPic_ReportFrom.Location = new System.Drawing.Point(111, 56);
            this.dtPic_ReportFrom.Name = "dtPic_ReportFrom";
            this.dtPic_ReportFrom.Size = new System.Drawing.Size(138, 20);
            this.dtPic_ReportFrom.TabIndex = 4;
            this.dtPic_ReportFrom.Value = new System.DateTime(2007, 11, 12, 19, 4, 9, 148);
            // 
            // lbl_ReportFrom
            // 
            this.lbl_ReportFrom.AutoSize = true;
            this.lbl_ReportFrom.Location = new System.Drawing.Point(6, 57);
            this.lbl_ReportFrom.Name = "lbl_ReportFrom";
            this.lbl_ReportFrom.Size = new System.Drawing.Size(68, 13);
            this.lbl_ReportFrom.TabIndex = 3;
            this.lbl_ReportFrom.Text = "Report From:";
            // 
            // lbl_ReportName
            // 
            this.lbl_ReportName.AutoSize = true;
            this.lbl_ReportName.Location = new System.Drawing.Point(6, 21);
            this.lbl_ReportName.Name = "lbl_ReportName";
            this.lbl_ReportName.Size = new System.Drawing.Size(73, 13);
            this.lbl_ReportName.TabIndex = 2;
            this.lbl_ReportName.Text = "Report Name:";
            // 
            // txtBox_ReportName
            // 
            this.txtBox_ReportName.Location = new System.Drawing.Point(111, 19);
            this.txtBox_ReportName.Name = "txtBox_ReportName";
            this.txtBox_ReportName.Size = new System.Drawing.Size(138, 20);
            this.txtBox_ReportName.TabIndex = 1;
            this.txtBox_ReportName.TextChanged += new System.EventHandler(this.txtBox_ReportName_TextChanged_1);
            // 
            // btn_Generate
            // 
            this.btn_Generate.Location = new System.Drawing.Point(58, 165);
            this.btn_Generate.Name = "btn_Generate";
            this.btn_Generate.Size = new System.Drawing.Size(75, 23);
            this.btn_Generate.TabIndex = 3;
            this.btn_Generate.Text = "Generate";
            this.btn_Generate.UseVisualStyleBackColor = true;
            this.btn_Generate.Click += new System.EventHandler(this.btn_Generate_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(154, 165);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // NewReportDialog
            // 
            this.AcceptButton = this.btn_Generate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(290, 200);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Generate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewReportDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Global Report Name";
            this.Load += new System.EventHandler(this.NewReportDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_Generate;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lbl_ReportName;
        private System.Windows.Forms.TextBox txtBox_ReportName;
        private System.Windows.Forms.DateTimePicker dtPic_ReportTo;
        private System.Windows.Forms.Label lbl_ReportTo;
        private System.Windows.Forms.DateTimePicker dtPic_ReportFrom;
        private System.Windows.Forms.Label lbl_ReportFrom;
    }
}
