namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class AddIDSRuleDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIDSRuleDlg));
            this.lblEnabled = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblRule = new System.Windows.Forms.Label();
            this.chkbxEnabled = new System.Windows.Forms.CheckBox();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.txtRule = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lnkIDSDecs = new System.Windows.Forms.LinkLabel();
            this.lblDiscription = new System.Windows.Forms.Label();
            this.comboCategory = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblEnabled
            // 
            this.lblEnabled.Location = new System.Drawing.Point(8, 108);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(67, 14);
            this.lblEnabled.TabIndex = 37;
            this.lblEnabled.Text = "Enabled:";
            // 
            // lblPriority
            // 
            this.lblPriority.Location = new System.Drawing.Point(8, 141);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(67, 14);
            this.lblPriority.TabIndex = 38;
            this.lblPriority.Text = "Priority:";
            // 
            // lblCategory
            // 
            this.lblCategory.Location = new System.Drawing.Point(8, 178);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(67, 14);
            this.lblCategory.TabIndex = 39;
            this.lblCategory.Text = "Category:";
            // 
            // lblRule
            // 
            this.lblRule.Location = new System.Drawing.Point(8, 233);
            this.lblRule.Name = "lblRule";
            this.lblRule.Size = new System.Drawing.Size(106, 14);
            this.lblRule.TabIndex = 40;
            this.lblRule.Text = "Snort® Rule:";
            // 
            // chkbxEnabled
            // 
            this.chkbxEnabled.AutoSize = true;
            this.chkbxEnabled.Checked = true;
            this.chkbxEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxEnabled.Location = new System.Drawing.Point(113, 108);
            this.chkbxEnabled.Name = "chkbxEnabled";
            this.chkbxEnabled.Size = new System.Drawing.Size(15, 14);
            this.chkbxEnabled.TabIndex = 41;
            this.chkbxEnabled.UseVisualStyleBackColor = true;
            // 
            // cmbPriority
            // 
            this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Location = new System.Drawing.Point(113, 138);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(101, 21);
            this.cmbPriority.TabIndex = 43;
            this.cmbPriority.SelectedIndexChanged += new System.EventHandler(this.cmbPriority_SelectedIndexChanged);
            // 
            // txtRule
            // 
            this.txtRule.Location = new System.Drawing.Point(113, 230);
            this.txtRule.Multiline = true;
            this.txtRule.Name = "txtRule";
            this.txtRule.Size = new System.Drawing.Size(437, 123);
            this.txtRule.TabIndex = 46;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(470, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 49;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(384, 360);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 48;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lnkIDSDecs
            // 
            this.lnkIDSDecs.LinkArea = new System.Windows.Forms.LinkArea(380, 30);
            this.lnkIDSDecs.Location = new System.Drawing.Point(8, 9);
            this.lnkIDSDecs.Name = "lnkIDSDecs";
            this.lnkIDSDecs.Size = new System.Drawing.Size(549, 81);
            this.lnkIDSDecs.TabIndex = 50;
            this.lnkIDSDecs.TabStop = true;
            this.lnkIDSDecs.Text = resources.GetString("lnkIDSDecs.Text");
            this.lnkIDSDecs.UseCompatibleTextRendering = true;
            this.lnkIDSDecs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSnort_LinkClicked);
            // 
            // lblDiscription
            // 
            this.lblDiscription.AutoSize = true;
            this.lblDiscription.Enabled = false;
            this.lblDiscription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDiscription.Location = new System.Drawing.Point(110, 199);
            this.lblDiscription.Name = "lblDiscription";
            this.lblDiscription.Size = new System.Drawing.Size(396, 13);
            this.lblDiscription.TabIndex = 51;
            this.lblDiscription.Text = "For example: bad-unknown, attempted-admin, attempted-dos, attempted-recon, etc";
            // 
            // comboCategory
            // 
            this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCategory.FormattingEnabled = true;
            this.comboCategory.Location = new System.Drawing.Point(113, 175);
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.Size = new System.Drawing.Size(150, 21);
            this.comboCategory.TabIndex = 52;
            this.comboCategory.SelectedIndexChanged += new System.EventHandler(this.comboCategory_SelectedIndexChanged);
            // 
            // AddIDSRuleDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(569, 392);
            this.Controls.Add(this.comboCategory);
            this.Controls.Add(this.lblDiscription);
            this.Controls.Add(this.lnkIDSDecs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtRule);
            this.Controls.Add(this.cmbPriority);
            this.Controls.Add(this.chkbxEnabled);
            this.Controls.Add(this.lblRule);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.lblEnabled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddIDSRuleDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Intrusion Detection System Rules";
            this.Load += new System.EventHandler(this.AddIDSRuleDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblEnabled;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.Label lblRule;
        private System.Windows.Forms.CheckBox chkbxEnabled;
        private System.Windows.Forms.ComboBox cmbPriority;
        private System.Windows.Forms.TextBox txtRule;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.LinkLabel lnkIDSDecs;
        private System.Windows.Forms.Label lblDiscription;
        private System.Windows.Forms.ComboBox comboCategory;
    }
}
