namespace Obvilix.Console.MMC.AntiVirus
{
    partial class ThreatActionsDlg
    {
        private System.Windows.Forms.ContextMenuStrip m_ContextMenuStrip;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeViewThreatsTypes;
        private System.Windows.Forms.RichTextBox rchtxtbxThreatDescription;
        private System.Windows.Forms.GroupBox grpbxThreatActions;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.RadioButton rbtnAllow;
        private System.Windows.Forms.RadioButton rbtnQuarantine;
        private System.Windows.Forms.RadioButton rbtnReportOnly;
        private System.Windows.Forms.RadioButton rbtnDelete;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList m_imageList;
        private System.Windows.Forms.TreeNode m_CurrentTreeNode;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreatActionsDlg));
            this.treeViewThreatsTypes = new System.Windows.Forms.TreeView();
            this.rchtxtbxThreatDescription = new System.Windows.Forms.RichTextBox();
            this.grpbxThreatActions = new System.Windows.Forms.GroupBox();
            this.rbtnDelete = new System.Windows.Forms.RadioButton();
            this.rbtnQuarantine = new System.Windows.Forms.RadioButton();
            this.rbtnReportOnly = new System.Windows.Forms.RadioButton();
            this.rbtnAllow = new System.Windows.Forms.RadioButton();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpbxThreatActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewThreatsTypes
            // 
            this.treeViewThreatsTypes.Location = new System.Drawing.Point(12, 12);
            this.treeViewThreatsTypes.Name = "treeViewThreatsTypes";
            this.treeViewThreatsTypes.Size = new System.Drawing.Size(358, 298);
            this.treeViewThreatsTypes.TabIndex = 0;
            this.treeViewThreatsTypes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewThreatsTypes_AfterSelect);
            this.treeViewThreatsTypes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewThreatsTypes_MouseDown);
            // 
            // rchtxtbxThreatDescription
            // 
            this.rchtxtbxThreatDescription.BackColor = System.Drawing.Color.White;
            this.rchtxtbxThreatDescription.Location = new System.Drawing.Point(12, 318);
            this.rchtxtbxThreatDescription.Name = "rchtxtbxThreatDescription";
            this.rchtxtbxThreatDescription.ReadOnly = true;
            this.rchtxtbxThreatDescription.Size = new System.Drawing.Size(539, 96);
            this.rchtxtbxThreatDescription.TabIndex = 1;
            this.rchtxtbxThreatDescription.Text = "Description";
            // 
            // grpbxThreatActions
            // 
            this.grpbxThreatActions.Controls.Add(this.rbtnDelete);
            this.grpbxThreatActions.Controls.Add(this.rbtnQuarantine);
            this.grpbxThreatActions.Controls.Add(this.rbtnReportOnly);
            this.grpbxThreatActions.Controls.Add(this.rbtnAllow);
            this.grpbxThreatActions.ForeColor = System.Drawing.Color.Black;
            this.grpbxThreatActions.Location = new System.Drawing.Point(386, 12);
            this.grpbxThreatActions.Name = "grpbxThreatActions";
            this.grpbxThreatActions.Size = new System.Drawing.Size(165, 121);
            this.grpbxThreatActions.TabIndex = 2;
            this.grpbxThreatActions.TabStop = false;
            this.grpbxThreatActions.Text = "Threat actions legend";
            // 
            // rbtnDelete
            // 
            this.rbtnDelete.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnDelete.Location = new System.Drawing.Point(19, 88);
            this.rbtnDelete.Name = "rbtnDelete";
            this.rbtnDelete.Size = new System.Drawing.Size(77, 23);
            this.rbtnDelete.TabIndex = 3;
            this.rbtnDelete.Text = "       Delete";
            this.rbtnDelete.UseVisualStyleBackColor = true;
            this.rbtnDelete.CheckedChanged += new System.EventHandler(this.rbtnDelete_CheckedChanged);
            // 
            // rbtnQuarantine
            // 
            this.rbtnQuarantine.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnQuarantine.Location = new System.Drawing.Point(19, 65);
            this.rbtnQuarantine.Name = "rbtnQuarantine";
            this.rbtnQuarantine.Size = new System.Drawing.Size(109, 23);
            this.rbtnQuarantine.TabIndex = 2;
            this.rbtnQuarantine.Text = "       Quarantine";
            this.rbtnQuarantine.UseVisualStyleBackColor = true;
            this.rbtnQuarantine.CheckedChanged += new System.EventHandler(this.rbtnQuarantine_CheckedChanged);
            // 
            // rbtnReportOnly
            // 
            this.rbtnReportOnly.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnReportOnly.Location = new System.Drawing.Point(19, 42);
            this.rbtnReportOnly.Name = "rbtnReportOnly";
            this.rbtnReportOnly.Size = new System.Drawing.Size(109, 23);
            this.rbtnReportOnly.TabIndex = 1;
            this.rbtnReportOnly.Text = "       Report Only";
            this.rbtnReportOnly.UseVisualStyleBackColor = true;
            this.rbtnReportOnly.CheckedChanged += new System.EventHandler(this.rbtnReportOnly_CheckedChanged);
            // 
            // rbtnAllow
            // 
            this.rbtnAllow.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnAllow.Location = new System.Drawing.Point(19, 19);
            this.rbtnAllow.Name = "rbtnAllow";
            this.rbtnAllow.Size = new System.Drawing.Size(77, 23);
            this.rbtnAllow.TabIndex = 0;
            this.rbtnAllow.Text = "       Allow";
            this.rbtnAllow.UseVisualStyleBackColor = true;
            this.rbtnAllow.CheckedChanged += new System.EventHandler(this.rbtnAllow_CheckedChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(384, 145);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(167, 80);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "If you change a category to quarantine or delete,Obvilix Anti-Virus will try to" +
                " clean what is found before quarantining or deleting a file.This is mainly for " +
                "file infecting viruses.";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(387, 425);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(476, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ThreatActionsDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(566, 457);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.grpbxThreatActions);
            this.Controls.Add(this.rchtxtbxThreatDescription);
            this.Controls.Add(this.treeViewThreatsTypes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThreatActionsDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Threat Actions";
            this.grpbxThreatActions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
