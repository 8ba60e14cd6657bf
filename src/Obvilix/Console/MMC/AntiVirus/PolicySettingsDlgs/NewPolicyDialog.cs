using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Asks the name of a new policy, unique among the existing (upper-cased) policy names.
    /// </summary>
    public class NewPolicyDialog : CoreForm
    {
        private List<string> m_lstPolicyNames;
        private string m_strPolicyName = "";
        private Label lblPolicyName;
        private TextBox txtbxPolicyName;
        private Button btnOk;
        private Button btnCancel;

        public NewPolicyDialog(List<string> i_lstPolicyNames)
        {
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
            Text = AntiVirusResourceMgr.GetString("tag_NewPolicyDlg_TitleTxt");
            lblPolicyName.Text = AntiVirusResourceMgr.GetString("tag_NewPolicyDlg_lblPolicyName");
            btnOk.Text = AntiVirusResourceMgr.GetString("tag_NewPolicyDlg_btnOk");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_NewPolicyDlg_btnCancel");
        }

        private void txtbxPolicyName_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = txtbxPolicyName.Text.Trim().Length > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string strName = txtbxPolicyName.Text.Trim();
            if (m_lstPolicyNames.Contains(strName.ToUpper()))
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
            lblPolicyName = new Label();
            txtbxPolicyName = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblPolicyName.Name = "lblPolicyName";
            lblPolicyName.Location = new System.Drawing.Point(12, 15);
            lblPolicyName.Size = new System.Drawing.Size(100, 20);
            txtbxPolicyName.Name = "txtbxPolicyName";
            txtbxPolicyName.Location = new System.Drawing.Point(115, 12);
            txtbxPolicyName.Size = new System.Drawing.Size(200, 20);
            txtbxPolicyName.MaxLength = 64;
            txtbxPolicyName.TextChanged += new EventHandler(txtbxPolicyName_TextChanged);
            btnOk.Name = "btnOk";
            btnOk.Location = new System.Drawing.Point(159, 48);
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Enabled = false;
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Name = "btnCancel";
            btnCancel.Location = new System.Drawing.Point(240, 48);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(327, 83);
            Controls.Add(lblPolicyName);
            Controls.Add(txtbxPolicyName);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "NewPolicyDialog";
            ResumeLayout(false);
        }
    }
}
