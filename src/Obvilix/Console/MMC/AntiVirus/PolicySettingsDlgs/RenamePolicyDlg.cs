using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Asks a new name for a policy, unique among the existing (upper-cased) policy names.
    /// </summary>
    public class RenamePolicyDlg : CoreForm
    {
        private List<string> m_lstPolicyNames;
        private string m_strCurrentName;
        private string m_strPolicyName = "";
        private Label lblExistPolicyName;
        private Label lblCurrentName;
        private Label lblNewPolicyName;
        private TextBox txtbxPolicyName;
        private Button btnOk;
        private Button btnCancel;

        public RenamePolicyDlg(string i_strCurrentName, List<string> i_lstPolicyNames)
        {
            m_strCurrentName = i_strCurrentName;
            m_lstPolicyNames = i_lstPolicyNames;
            InitializeComponent();
            SetLocalizedStrings();
        }

        public string PolicyName
        {
            get { return m_strPolicyName; }
        }

        private void SetLocalizedStrings()
        {
            Text = AntiVirusResourceMgr.GetString("tag_RenPolicyDlg_TitleTxt");
            lblExistPolicyName.Text = AntiVirusResourceMgr.GetString("tag_RenPolicyDlg_lblExistPolicyName");
            lblCurrentName.Text = m_strCurrentName;
            lblNewPolicyName.Text = AntiVirusResourceMgr.GetString("tag_RenPolicyDlg_lblNewPolicyName");
            btnOk.Text = AntiVirusResourceMgr.GetString("tag_RenPolicyDlg_btnOK");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_RenPolicyDlg_btnCancel");
        }

        private void txtbxPolicyName_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = txtbxPolicyName.Text.Trim().Length > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string strName = txtbxPolicyName.Text.Trim();
            bool bOnlyCaseChanged = strName.ToUpper() == m_strCurrentName.ToUpper() && strName != m_strCurrentName;
            if (m_lstPolicyNames.Contains(strName.ToUpper()) && !bOnlyCaseChanged)
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_PolicyAlreadyExists"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtbxPolicyName.Focus();
                return;
            }
            m_strPolicyName = strName;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblExistPolicyName = new Label();
            lblCurrentName = new Label();
            lblNewPolicyName = new Label();
            txtbxPolicyName = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblExistPolicyName.Name = "lblExistPolicyName";
            lblExistPolicyName.Location = new System.Drawing.Point(12, 15);
            lblExistPolicyName.Size = new System.Drawing.Size(120, 20);
            lblCurrentName.Name = "lblCurrentName";
            lblCurrentName.Location = new System.Drawing.Point(135, 15);
            lblCurrentName.Size = new System.Drawing.Size(200, 20);
            lblNewPolicyName.Name = "lblNewPolicyName";
            lblNewPolicyName.Location = new System.Drawing.Point(12, 45);
            lblNewPolicyName.Size = new System.Drawing.Size(120, 20);
            txtbxPolicyName.Name = "txtbxPolicyName";
            txtbxPolicyName.Location = new System.Drawing.Point(135, 42);
            txtbxPolicyName.Size = new System.Drawing.Size(200, 20);
            txtbxPolicyName.MaxLength = 64;
            txtbxPolicyName.TextChanged += new EventHandler(txtbxPolicyName_TextChanged);
            btnOk.Name = "btnOk";
            btnOk.Location = new System.Drawing.Point(179, 78);
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Enabled = false;
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Name = "btnCancel";
            btnCancel.Location = new System.Drawing.Point(260, 78);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(347, 113);
            Controls.Add(lblExistPolicyName);
            Controls.Add(lblCurrentName);
            Controls.Add(lblNewPolicyName);
            Controls.Add(txtbxPolicyName);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "RenamePolicyDlg";
            ResumeLayout(false);
        }
    }
}
