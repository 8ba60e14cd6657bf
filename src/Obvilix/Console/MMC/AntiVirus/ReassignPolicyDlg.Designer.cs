namespace Obvilix.Console.MMC.AntiVirus
{
    partial class ReassignPolicyDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReassignPolicyDlg));
            this.lblChosenWks = new System.Windows.Forms.Label();
            this.lstbxWks = new System.Windows.Forms.ListBox();
            this.lblAssignPolicy = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblChosenWks
            // 
            this.lblChosenWks.Location = new System.Drawing.Point(13, 17);
            this.lblChosenWks.Name = "lblChosenWks";
            this.lblChosenWks.Size = new System.Drawing.Size(140, 30);
            this.lblChosenWks.TabIndex = 0;
            this.lblChosenWks.Text = "Chosen Workstation(s):";
            // 
            // lstbxWks
            // 
            this.lstbxWks.FormattingEnabled = true;
            this.lstbxWks.Location = new System.Drawing.Point(173, 12);
            this.lstbxWks.Name = "lstbxWks";
            this.lstbxWks.ScrollAlwaysVisible = true;
            this.lstbxWks.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstbxWks.Size = new System.Drawing.Size(273, 134);
            this.lstbxWks.TabIndex = 1;
            // 
            // lblAssignPolicy
            // 
            this.lblAssignPolicy.AutoSize = true;
            this.lblAssignPolicy.Location = new System.Drawing.Point(13, 167);
            this.lblAssignPolicy.Name = "lblAssignPolicy";
            this.lblAssignPolicy.Size = new System.Drawing.Size(71, 13);
            this.lblAssignPolicy.TabIndex = 2;
            this.lblAssignPolicy.Text = "Assign policy:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(173, 164);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(273, 21);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(277, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(371, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(435, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "________________________________________________________________________________________________";
            // 
            // ReassignPolicyDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(473, 249);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.lblAssignPolicy);
            this.Controls.Add(this.lstbxWks);
            this.Controls.Add(this.lblChosenWks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReassignPolicyDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reassign Workstation(s) to Policy";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblChosenWks;
        private System.Windows.Forms.ListBox lstbxWks;
        private System.Windows.Forms.Label lblAssignPolicy;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;

    }
}
