namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class ApplicationRuleDlg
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationRuleDlg));
            this.lblApplicationRule = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblFilePathOrName = new System.Windows.Forms.Label();
            this.txtbxName = new System.Windows.Forms.TextBox();
            this.txtbxFilePathOrName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblTrustedInbound = new System.Windows.Forms.Label();
            this.lblTrustedOutbound = new System.Windows.Forms.Label();
            this.lblNotTrustedInbound = new System.Windows.Forms.Label();
            this.lblNotTrustedOutbound = new System.Windows.Forms.Label();
            this.cmbTrustedOutBound = new System.Windows.Forms.ComboBox();
            this.cmbNotTrustedInBound = new System.Windows.Forms.ComboBox();
            this.cmbNotTrustedOutBound = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.linklblWhatZone = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkbxDelFrmQuar = new System.Windows.Forms.CheckBox();
            this.txtbxDays = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTrustedInBound = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblProgramPathEx2 = new System.Windows.Forms.Label();
            this.lblProgramPathEx1 = new System.Windows.Forms.Label();
            this.lblExample = new System.Windows.Forms.Label();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblApplicationRule
            // 
            this.lblApplicationRule.Location = new System.Drawing.Point(12, 9);
            this.lblApplicationRule.Name = "lblApplicationRule";
            this.lblApplicationRule.Size = new System.Drawing.Size(450, 38);
            this.lblApplicationRule.TabIndex = 0;
            this.lblApplicationRule.Text = "A Program Rule gives permissions to a specific program. Program Rules take precedence over the “Any other application” rule settings.";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 58);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            // 
            // lblFilePathOrName
            // 
            this.lblFilePathOrName.AutoSize = true;
            this.lblFilePathOrName.Location = new System.Drawing.Point(12, 107);
            this.lblFilePathOrName.Name = "lblFilePathOrName";
            this.lblFilePathOrName.Size = new System.Drawing.Size(49, 13);
            this.lblFilePathOrName.TabIndex = 3;
            this.lblFilePathOrName.Text = "Program:";
            // 
            // txtbxName
            // 
            this.txtbxName.Location = new System.Drawing.Point(12, 77);
            this.txtbxName.Name = "txtbxName";
            this.txtbxName.Size = new System.Drawing.Size(365, 20);
            this.txtbxName.TabIndex = 0;
            // 
            // txtbxFilePathOrName
            // 
            this.txtbxFilePathOrName.Location = new System.Drawing.Point(12, 125);
            this.txtbxFilePathOrName.Name = "txtbxFilePathOrName";
            this.txtbxFilePathOrName.Size = new System.Drawing.Size(365, 20);
            this.txtbxFilePathOrName.TabIndex = 1;
            this.txtbxFilePathOrName.TextChanged += new System.EventHandler(this.txtbxFilePathOrName_TextChanged);
            this.txtbxFilePathOrName.Leave += new System.EventHandler(this.txtbxFilePathOrName_Leave);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(387, 124);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(88, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblTrustedInbound
            // 
            this.lblTrustedInbound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrustedInbound.AutoSize = true;
            this.lblTrustedInbound.Location = new System.Drawing.Point(3, 9);
            this.lblTrustedInbound.Name = "lblTrustedInbound";
            this.lblTrustedInbound.Size = new System.Drawing.Size(113, 13);
            this.lblTrustedInbound.TabIndex = 8;
            this.lblTrustedInbound.Text = "Trusted zone inbound:\r\n";
            // 
            // lblTrustedOutbound
            // 
            this.lblTrustedOutbound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrustedOutbound.AutoSize = true;
            this.lblTrustedOutbound.Location = new System.Drawing.Point(3, 9);
            this.lblTrustedOutbound.Name = "lblTrustedOutbound";
            this.lblTrustedOutbound.Size = new System.Drawing.Size(122, 13);
            this.lblTrustedOutbound.TabIndex = 9;
            this.lblTrustedOutbound.Text = "Trusted zone Outbound:";
            // 
            // lblNotTrustedInbound
            // 
            this.lblNotTrustedInbound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNotTrustedInbound.AutoSize = true;
            this.lblNotTrustedInbound.Location = new System.Drawing.Point(3, 9);
            this.lblNotTrustedInbound.Name = "lblNotTrustedInbound";
            this.lblNotTrustedInbound.Size = new System.Drawing.Size(123, 13);
            this.lblNotTrustedInbound.TabIndex = 10;
            this.lblNotTrustedInbound.Text = "Untrusted zone inbound:";
            // 
            // lblNotTrustedOutbound
            // 
            this.lblNotTrustedOutbound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNotTrustedOutbound.AutoSize = true;
            this.lblNotTrustedOutbound.Location = new System.Drawing.Point(3, 9);
            this.lblNotTrustedOutbound.Name = "lblNotTrustedOutbound";
            this.lblNotTrustedOutbound.Size = new System.Drawing.Size(132, 13);
            this.lblNotTrustedOutbound.TabIndex = 11;
            this.lblNotTrustedOutbound.Text = "Untrusted zone Outbound:";
            // 
            // cmbTrustedOutBound
            // 
            this.cmbTrustedOutBound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbTrustedOutBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrustedOutBound.FormattingEnabled = true;
            this.cmbTrustedOutBound.Location = new System.Drawing.Point(231, 5);
            this.cmbTrustedOutBound.Name = "cmbTrustedOutBound";
            this.cmbTrustedOutBound.Size = new System.Drawing.Size(121, 21);
            this.cmbTrustedOutBound.TabIndex = 4;
            // 
            // cmbNotTrustedInBound
            // 
            this.cmbNotTrustedInBound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbNotTrustedInBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotTrustedInBound.FormattingEnabled = true;
            this.cmbNotTrustedInBound.Location = new System.Drawing.Point(231, 5);
            this.cmbNotTrustedInBound.Name = "cmbNotTrustedInBound";
            this.cmbNotTrustedInBound.Size = new System.Drawing.Size(121, 21);
            this.cmbNotTrustedInBound.TabIndex = 5;
            // 
            // cmbNotTrustedOutBound
            // 
            this.cmbNotTrustedOutBound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbNotTrustedOutBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNotTrustedOutBound.FormattingEnabled = true;
            this.cmbNotTrustedOutBound.Location = new System.Drawing.Point(231, 5);
            this.cmbNotTrustedOutBound.Name = "cmbNotTrustedOutBound";
            this.cmbNotTrustedOutBound.Size = new System.Drawing.Size(121, 21);
            this.cmbNotTrustedOutBound.TabIndex = 6;
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new System.Drawing.Point(321, 382);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 23);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "OK";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(407, 382);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // linklblWhatZone
            // 
            this.linklblWhatZone.AutoSize = true;
            this.linklblWhatZone.Location = new System.Drawing.Point(12, 386);
            this.linklblWhatZone.Name = "linklblWhatZone";
            this.linklblWhatZone.Size = new System.Drawing.Size(86, 13);
            this.linklblWhatZone.TabIndex = 7;
            this.linklblWhatZone.TabStop = true;
            this.linklblWhatZone.Text = "What is a Zone?";
            this.linklblWhatZone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblWhatZone_LinkClicked);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.chkbxDelFrmQuar, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // chkbxDelFrmQuar
            // 
            this.chkbxDelFrmQuar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkbxDelFrmQuar.AutoSize = true;
            this.chkbxDelFrmQuar.Location = new System.Drawing.Point(3, 41);
            this.chkbxDelFrmQuar.Name = "chkbxDelFrmQuar";
            this.chkbxDelFrmQuar.Size = new System.Drawing.Size(249, 17);
            this.chkbxDelFrmQuar.TabIndex = 8;
            this.chkbxDelFrmQuar.Text = "Delete items from quarantine that are older than";
            this.chkbxDelFrmQuar.UseVisualStyleBackColor = true;
            // 
            // txtbxDays
            // 
            this.txtbxDays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtbxDays.Location = new System.Drawing.Point(258, 7);
            this.txtbxDays.Name = "txtbxDays";
            this.txtbxDays.Size = new System.Drawing.Size(57, 20);
            this.txtbxDays.TabIndex = 9;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.cmbTrustedInBound, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTrustedInbound, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 199);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(380, 32);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // cmbTrustedInBound
            // 
            this.cmbTrustedInBound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmbTrustedInBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrustedInBound.FormattingEnabled = true;
            this.cmbTrustedInBound.Location = new System.Drawing.Point(231, 5);
            this.cmbTrustedInBound.Name = "cmbTrustedInBound";
            this.cmbTrustedInBound.Size = new System.Drawing.Size(121, 21);
            this.cmbTrustedInBound.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.Controls.Add(this.cmbTrustedOutBound, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblTrustedOutbound, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 242);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(380, 32);
            this.tableLayoutPanel2.TabIndex = 20;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel4.Controls.Add(this.cmbNotTrustedInBound, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblNotTrustedInbound, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(9, 285);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(380, 32);
            this.tableLayoutPanel4.TabIndex = 20;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel5.Controls.Add(this.cmbNotTrustedOutBound, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblNotTrustedOutbound, 0, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(9, 328);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(380, 32);
            this.tableLayoutPanel5.TabIndex = 20;
            // 
            // lblProgramPathEx2
            // 
            this.lblProgramPathEx2.AutoSize = true;
            this.lblProgramPathEx2.Enabled = false;
            this.lblProgramPathEx2.Location = new System.Drawing.Point(64, 175);
            this.lblProgramPathEx2.Name = "lblProgramPathEx2";
            this.lblProgramPathEx2.Size = new System.Drawing.Size(187, 13);
            this.lblProgramPathEx2.TabIndex = 43;
            this.lblProgramPathEx2.Text = "%ProgramFiles%\\browser\\browser.exe";
            // 
            // lblProgramPathEx1
            // 
            this.lblProgramPathEx1.AutoSize = true;
            this.lblProgramPathEx1.Enabled = false;
            this.lblProgramPathEx1.Location = new System.Drawing.Point(64, 152);
            this.lblProgramPathEx1.Name = "lblProgramPathEx1";
            this.lblProgramPathEx1.Size = new System.Drawing.Size(105, 13);
            this.lblProgramPathEx1.TabIndex = 42;
            this.lblProgramPathEx1.Text = "c:\\path\\program.exe";
            // 
            // lblExample
            // 
            this.lblExample.AutoSize = true;
            this.lblExample.Enabled = false;
            this.lblExample.Location = new System.Drawing.Point(12, 152);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(50, 13);
            this.lblExample.TabIndex = 44;
            this.lblExample.Text = "Example:";
            // 
            // ApplicationRuleDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(497, 415);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.lblProgramPathEx2);
            this.Controls.Add(this.lblProgramPathEx1);
            this.Controls.Add(this.linklblWhatZone);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtbxFilePathOrName);
            this.Controls.Add(this.txtbxName);
            this.Controls.Add(this.lblFilePathOrName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblApplicationRule);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.tableLayoutPanel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplicationRuleDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add an Rule ";
            this.Load += new System.EventHandler(this.ApplicationRuleDlg_Load);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblApplicationRule;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblFilePathOrName;
        private System.Windows.Forms.TextBox txtbxName;
        private System.Windows.Forms.TextBox txtbxFilePathOrName;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblTrustedInbound;
        private System.Windows.Forms.Label lblTrustedOutbound;
        private System.Windows.Forms.Label lblNotTrustedInbound;
        private System.Windows.Forms.Label lblNotTrustedOutbound;
        private System.Windows.Forms.ComboBox cmbTrustedOutBound;
        private System.Windows.Forms.ComboBox cmbNotTrustedInBound;
        private System.Windows.Forms.ComboBox cmbNotTrustedOutBound;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.LinkLabel linklblWhatZone;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox chkbxDelFrmQuar;
        private System.Windows.Forms.TextBox txtbxDays;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cmbTrustedInBound;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label lblProgramPathEx2;
        private System.Windows.Forms.Label lblProgramPathEx1;
        private System.Windows.Forms.Label lblExample;
    }
}
