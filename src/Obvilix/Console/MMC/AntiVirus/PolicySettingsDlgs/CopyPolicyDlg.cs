using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Asks the policy to copy the source policy into: an existing one picked from the list, or a new name typed in.
    /// </summary>
    public class CopyPolicyDlg : CoreForm
    {
        private List<string> m_lstPolicyNames;
        private string m_strSourcePolicy;
        private string m_strDestPolicy = "";
        private Label lblSourcePolicy;
        private Label lblSourceName;
        private Label lblDestPolicy;
        private ComboBox cmbDestPolicy;
        private Label lblNote;
        private Button btnCopyPolicy;
        private Button btnCancel;

        public CopyPolicyDlg(List<string> i_lstPolicyNames, string i_strSourcePolicy)
        {
            m_lstPolicyNames = i_lstPolicyNames;
            m_strSourcePolicy = i_strSourcePolicy;
            InitializeComponent();
            SetLocalizedStrings();
            foreach (string strName in m_lstPolicyNames)
            {
                if (strName != m_strSourcePolicy)
                {
                    cmbDestPolicy.Items.Add(strName);
                }
            }
        }

        public string DestPolicy
        {
            get { return m_strDestPolicy; }
        }

        private void SetLocalizedStrings()
        {
            Text = AntiVirusResourceMgr.GetString("tag_CopyPolicyDlg_TitleTxt");
            lblSourcePolicy.Text = AntiVirusResourceMgr.GetString("tag_CopyPolicyDlg_lblSourcePolicy");
            lblSourceName.Text = m_strSourcePolicy;
            lblDestPolicy.Text = AntiVirusResourceMgr.GetString("tag_CopyPolicyDlg_lblDestPolicy");
            lblNote.Text = AntiVirusResourceMgr.GetString("tag_CopyPolicyDlg_lblNote");
            btnCopyPolicy.Text = AntiVirusResourceMgr.GetString("tag_CopyPolicyDlg_btnCopyPolicy");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_CopyPolicyDlg_btnCancel");
        }

        private void cmbDestPolicy_TextChanged(object sender, EventArgs e)
        {
            btnCopyPolicy.Enabled = cmbDestPolicy.Text.Trim().Length > 0;
        }

        private void btnCopyPolicy_Click(object sender, EventArgs e)
        {
            string strName = cmbDestPolicy.Text.Trim();
            foreach (string strExisting in m_lstPolicyNames)
            {
                if (string.Compare(strExisting, strName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    strName = strExisting;
                }
            }
            if (strName == m_strSourcePolicy)
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_PolicyAlreadyExists"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cmbDestPolicy.Focus();
                return;
            }
            m_strDestPolicy = strName;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblSourcePolicy = new Label();
            lblSourceName = new Label();
            lblDestPolicy = new Label();
            cmbDestPolicy = new ComboBox();
            lblNote = new Label();
            btnCopyPolicy = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblSourcePolicy.Name = "lblSourcePolicy";
            lblSourcePolicy.Location = new System.Drawing.Point(12, 15);
            lblSourcePolicy.Size = new System.Drawing.Size(120, 20);
            lblSourceName.Name = "lblSourceName";
            lblSourceName.Location = new System.Drawing.Point(135, 15);
            lblSourceName.Size = new System.Drawing.Size(200, 20);
            lblDestPolicy.Name = "lblDestPolicy";
            lblDestPolicy.Location = new System.Drawing.Point(12, 45);
            lblDestPolicy.Size = new System.Drawing.Size(120, 20);
            cmbDestPolicy.Name = "cmbDestPolicy";
            cmbDestPolicy.Location = new System.Drawing.Point(135, 42);
            cmbDestPolicy.Size = new System.Drawing.Size(200, 21);
            cmbDestPolicy.DropDownStyle = ComboBoxStyle.DropDown;
            cmbDestPolicy.TextChanged += new EventHandler(cmbDestPolicy_TextChanged);
            lblNote.Name = "lblNote";
            lblNote.Location = new System.Drawing.Point(12, 72);
            lblNote.Size = new System.Drawing.Size(323, 30);
            btnCopyPolicy.Name = "btnCopyPolicy";
            btnCopyPolicy.Location = new System.Drawing.Point(179, 108);
            btnCopyPolicy.Size = new System.Drawing.Size(75, 23);
            btnCopyPolicy.Enabled = false;
            btnCopyPolicy.Click += new EventHandler(btnCopyPolicy_Click);
            btnCancel.Name = "btnCancel";
            btnCancel.Location = new System.Drawing.Point(260, 108);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnCopyPolicy;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(347, 143);
            Controls.Add(lblSourcePolicy);
            Controls.Add(lblSourceName);
            Controls.Add(lblDestPolicy);
            Controls.Add(cmbDestPolicy);
            Controls.Add(lblNote);
            Controls.Add(btnCopyPolicy);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "CopyPolicyDlg";
            ResumeLayout(false);
        }
    }
}
