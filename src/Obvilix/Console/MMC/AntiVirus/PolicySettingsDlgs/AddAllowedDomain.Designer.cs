using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class AddAllowedDomain : Form
    {
        private GenericDataGridView.GenericDataGridView m_dgvAllowedDomains;
        private bool m_bApplyEnabled;
        private AVConfiguration m_avPolicyConfig;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAllowedDecs;
        private System.Windows.Forms.Label lblDomainUrl;
        private System.Windows.Forms.TextBox txtDomainUrl;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label lblExample;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public AddAllowedDomain(AVConfiguration avPolicyConfig, GenericDataGridView.GenericDataGridView dgvAllowedDomains, string strTittle, string strDesc)
        {
            InitializeComponent();
            m_avPolicyConfig = avPolicyConfig;
            m_dgvAllowedDomains = dgvAllowedDomains;
            SetLocalizedStrings();
            Text = strTittle;
            lblAllowedDecs.Text = strDesc;
            SetData();
        }

        #region PrivateMethods

        private void SetLocalizedStrings()
        {
            lblDomainUrl.Text = AntiVirusResourceMgr.GetString("tag_DomainOrUrl");
            lblExample.Text = AntiVirusResourceMgr.GetString("tag_Allowed_Domain_Example");
            btnPreview.Text = AntiVirusResourceMgr.GetString("tag_Preview");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
            btnOK.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_btnOK");
        }

        private void SetData()
        {
            if (m_dgvAllowedDomains.SelectedRows.Count == 1)
            {
                txtDomainUrl.Text = m_dgvAllowedDomains.CurrentRow.Cells[0].Value.ToString();
            }
        }

        private bool IsDuplicateItem(int index)
        {
            for (int i = 0; i < m_dgvAllowedDomains.Rows.Count; ++i)
            {
                if (i == index)
                {
                    continue;
                }

                if (m_dgvAllowedDomains.Rows[i].Cells[0].Value.ToString().Equals(txtDomainUrl.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_URL_Already_Present"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtDomainUrl.Focus();
                    return true;
                }
            }
            return false;
        }

        private bool IsNotDomainOrUrlValide()
        {
            if ((txtDomainUrl.Text.Trim().Contains(".")) && (!(txtDomainUrl.Text.Trim().Contains(" "))))
            {
                return false;
            }
            return true;
        }

        #endregion PrivateMethods

        #region UI Properties

        public bool ApplyEnabled
        {
            get
            {
                return m_bApplyEnabled;
            }
            set
            {
                m_bApplyEnabled = value;
            }
        }

        #endregion UI Properties

        #region EventHandlers

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(txtDomainUrl.Text))
                {
                    if (IsNotDomainOrUrlValide())
                    {
                        throw new Exception("Invalid Url");
                    }

                    if (Regex.Match(txtDomainUrl.Text, "www.", RegexOptions.IgnoreCase).Success)
                    {
                        System.Diagnostics.Process.Start(txtDomainUrl.Text);
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(txtDomainUrl.Text.Insert(0, "www."));
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Unable_Provide_Preview_check_DomainURL"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtDomainUrl.Text))
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Enter_Valid_Domain_URL"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDomainUrl.Focus();
                return;
            }
            if (IsNotDomainOrUrlValide())
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Enter_Valid_Domain_URL"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDomainUrl.Focus();
                return;
            }

            string[] Values = { txtDomainUrl.Text.Trim() };
            DataGridViewRow NewRow = new DataGridViewRow();
            NewRow.CreateCells(m_dgvAllowedDomains, Values);
            if (m_dgvAllowedDomains.SelectedRows.Count > 0)
            {
                int intSelectedRowIndex = m_dgvAllowedDomains.CurrentRow.Index;
                if (IsDuplicateItem(intSelectedRowIndex))
                {
                    return;
                }
                m_dgvAllowedDomains.Rows.RemoveAt(intSelectedRowIndex);
                m_dgvAllowedDomains.Rows.Insert(intSelectedRowIndex, NewRow);
            }
            else
            {
                if (IsDuplicateItem(-1))
                {
                    return;
                }

                m_dgvAllowedDomains.Rows.Add(NewRow);
            }

            ApplyEnabled = true;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtDomainUrl_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtDomainUrl.Text.Trim()))
            {
                btnPreview.Enabled = false;
                return;
            }
            btnPreview.Enabled = true;
        }

        #endregion EventHandlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAllowedDomain));
            this.lblAllowedDecs = new System.Windows.Forms.Label();
            this.lblDomainUrl = new System.Windows.Forms.Label();
            this.txtDomainUrl = new System.Windows.Forms.TextBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.lblExample = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAllowedDecs
            // 
            this.lblAllowedDecs.Location = new System.Drawing.Point(12, 9);
            this.lblAllowedDecs.Name = "lblAllowedDecs";
            this.lblAllowedDecs.Size = new System.Drawing.Size(394, 43);
            this.lblAllowedDecs.TabIndex = 0;
            this.lblAllowedDecs.Text = "Entries on this page override Web Filter Default Settings for the specific Webpage and Blocked list.  You can add or edit a website.";
            // 
            // lblDomainUrl
            // 
            this.lblDomainUrl.Location = new System.Drawing.Point(12, 52);
            this.lblDomainUrl.Name = "lblDomainUrl";
            this.lblDomainUrl.Size = new System.Drawing.Size(86, 18);
            this.lblDomainUrl.TabIndex = 1;
            this.lblDomainUrl.Text = "Domain or URL:";
            // 
            // txtDomainUrl
            // 
            this.txtDomainUrl.Location = new System.Drawing.Point(15, 73);
            this.txtDomainUrl.Name = "txtDomainUrl";
            this.txtDomainUrl.Size = new System.Drawing.Size(310, 20);
            this.txtDomainUrl.TabIndex = 2;
            this.txtDomainUrl.TextChanged += new System.EventHandler(this.txtDomainUrl_TextChanged);
            // 
            // btnPreview
            // 
            this.btnPreview.Enabled = false;
            this.btnPreview.Location = new System.Drawing.Point(331, 71);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(95, 23);
            this.btnPreview.TabIndex = 3;
            this.btnPreview.Text = "Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblExample
            // 
            this.lblExample.Enabled = false;
            this.lblExample.Location = new System.Drawing.Point(12, 96);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(394, 33);
            this.lblExample.TabIndex = 4;
            this.lblExample.Text = "You do not need to enter the http:// or www you see before the website.  For example, website.example.";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(270, 139);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(351, 139);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddAllowedDomain
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 172);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.txtDomainUrl);
            this.Controls.Add(this.lblDomainUrl);
            this.Controls.Add(this.lblAllowedDecs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddAllowedDomain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Allowed Domain";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
