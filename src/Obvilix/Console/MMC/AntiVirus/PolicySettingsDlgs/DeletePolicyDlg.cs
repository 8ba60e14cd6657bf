/*
 * Modal confirmation dialog for deleting one named policy. It shows the policy name inside a
 * localized warning and reports the user's choice through DialogResult.
 */
using System;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class DeletePolicyDlg : CoreForm
    {
        private System.ComponentModel.IContainer components;
        private Label lblConfirmation;
        private Label lblWarning;
        private Label label2;
        private Button btnYes;
        private Button btnNo;
        private PictureBox pctbxWarningImage;
        private string PolicyToBeDeleted = "";
        /// <summary>
        /// The name is stored first because SetLocalizedStrings formats the confirmation text from
        /// it. InitializeComponent must run before that, since it creates the labels and buttons
        /// that receive the texts.
        /// </summary>
        public DeletePolicyDlg(string strPolName)
        {
            PolicyToBeDeleted = strPolName;
            InitializeComponent();
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            Text = AntiVirusResourceMgr.GetString("tag_DelPolicyDlg_TitleTxt");
            lblConfirmation.Text = string.Format(AntiVirusResourceMgr.GetString("tag_DelPolicyDlg_lblConfirmation"), PolicyToBeDeleted);
            lblWarning.Text = AntiVirusResourceMgr.GetString("tag_DelPolicyDlg_lblWarning");
            btnYes.Text = AntiVirusResourceMgr.GetString("tag_DelPolicyDlg_btnYes");
            btnNo.Text = AntiVirusResourceMgr.GetString("tag_DelPolicyDlg_btnNo");
        }

        /// <summary>
        /// Setting DialogResult to Yes closes a modal form and hands Yes to the caller.
        /// </summary>
        private void btnYes_Click(object sender, System.EventArgs e)
        {
            DialogResult  = DialogResult.Yes;
        }

        /// <summary>
        /// Close on a form shown with ShowDialog returns Cancel, not No, so callers should test for
        /// Yes.
        /// </summary>
        private void btnNo_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeletePolicyDlg));
            this.lblConfirmation = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.pctbxWarningImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxWarningImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblConfirmation
            // 
            this.lblConfirmation.Location = new System.Drawing.Point(81, 9);
            this.lblConfirmation.Name = "lblConfirmation";
            this.lblConfirmation.Size = new System.Drawing.Size(269, 33);
            this.lblConfirmation.TabIndex = 0;
            this.lblConfirmation.Text = "lblConfirmation";
            this.lblConfirmation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWarning
            // 
            this.lblWarning.Location = new System.Drawing.Point(81, 42);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(269, 30);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = "Workstations in this policy will be assigned to the Default policy.";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(22, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(350, 15);
            this.label2.TabIndex = 11;
            this.label2.Text = "_______________________________________________________________";
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(223, 91);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(70, 23);
            this.btnYes.TabIndex = 14;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(299, 91);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(71, 23);
            this.btnNo.TabIndex = 13;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // pctbxWarningImage
            // 
            this.pctbxWarningImage.Image = AntiVirusResources.warning;
            this.pctbxWarningImage.InitialImage = null;
            this.pctbxWarningImage.Location = new System.Drawing.Point(25, 16);
            this.pctbxWarningImage.Name = "pctbxWarningImage";
            this.pctbxWarningImage.Size = new System.Drawing.Size(31, 36);
            this.pctbxWarningImage.TabIndex = 15;
            this.pctbxWarningImage.TabStop = false;
            // 
            // DeletePolicyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 120);
            this.Controls.Add(this.pctbxWarningImage);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.lblConfirmation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeletePolicyDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Delete Policy";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxWarningImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
