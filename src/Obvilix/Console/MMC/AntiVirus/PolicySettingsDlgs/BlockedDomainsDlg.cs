/*
 * Shows a page of blocked domains or URLs in a single read-only grid column, with Add, Edit and
 * Delete buttons. The page is hosted three container levels inside a PolicyControlCenterDlg. Add
 * and Edit both open an AddAllowedDomain dialog that is given the shared policy configuration and
 * the grid itself, so that dialog makes any row changes and this page only reads its ApplyEnabled
 * result afterwards. Delete removes the current row directly. Every change goes through the
 * private ApplyEnabled setter, which forwards to the host and marks the page dirty only while the
 * host's current tree node carries this page's localized title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class BlockedDomainsDlg : Form, IAVConfigFormBase
    {
        /// <summary>
        /// Exposed through IAVConfigFormBase.IsPageDirty; within this class it is only ever set to
        /// true, by the ApplyEnabled setter.
        /// </summary>
        private bool m_bIsPageDirty;
        /// <summary>
        /// Policy configuration from the constructor, passed unchanged to each AddAllowedDomain
        /// dialog.
        /// </summary>
        private AVConfiguration m_avPolicyConfig;
        private System.ComponentModel.IContainer components;
        private GenericDataGridView.GenericDataGridView dgvBlockedDomians;
        private System.Windows.Forms.DataGridViewTextBoxColumn Domain;
        private System.Windows.Forms.Label lblBlockedDesc;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblBlockedDomains;

        public BlockedDomainsDlg(AVConfiguration i_avPolicyConfig)
        {
            // Must run first, because SetLocalizedStrings and InitializeListView write to the
            // controls it creates.
            InitializeComponent();
            m_avPolicyConfig = i_avPolicyConfig;
            SetLocalizedStrings();
            InitializeListView();
        }

        private void InitializeListView()
        {
            // Replaces the designer column with one whose header is localized. The grid keeps a
            // single column, which OnEdit relies on when it addresses Cells[0].
            dgvBlockedDomians.Columns.Clear();
            dgvBlockedDomians.Columns.Add("Domain", AntiVirusResourceMgr.GetString("tag_Domain_Url"));
            dgvBlockedDomians.Columns[0].ReadOnly = true;
            dgvBlockedDomians.Columns[0].Width = 550;
        }

        private void SetBlockedDomainList()
        {
            // Only empties the grid. LoadConfigSettings reaches this directly, and
            // SaveConfigSettings reaches it through UpdateBlockedDomainList.
            dgvBlockedDomians.Rows.Clear();
        }

        private void UpdateBlockedDomainList()
        {
            SetBlockedDomainList();
        }

        private void SetLocalizedStrings()
        {
            lblBlockedDomains.Text = AntiVirusResourceMgr.GetString("tag_Blocked_Domains");
            lblBlockedDesc.Text = AntiVirusResourceMgr.GetString("tag_Blocked_Domain_Desc");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnAdd");
            btnEdit.Text = AntiVirusResourceMgr.GetString("tag_LicenseKey_btnEdit");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_aed_btnDelete");
        }

        private void OnEdit()
        {
            // The dialog gets the grid itself plus edit-specific title and description strings.
            AddAllowedDomain m_dlgAddAllowedDomain = new AddAllowedDomain(m_avPolicyConfig, dgvBlockedDomians, AntiVirusResourceMgr.GetString("tag_Edit_BlockedDomain"), AntiVirusResourceMgr.GetString("tag_Blocked_Desc"));
            // The row index is captured before the dialog opens so the same row can be reselected
            // afterwards. It is reached from the Edit button, which is enabled only with one
            // selected row, or from a double-click on a data row.
            int iRow = dgvBlockedDomians.CurrentRow.Index;
            if (m_dlgAddAllowedDomain.ShowDialog() == DialogResult.OK)
            {
                // Apply is marked only when the dialog was confirmed and also reports a change.
                if (m_dlgAddAllowedDomain.ApplyEnabled)
                {
                    ApplyEnabled = true;
                }
                // Restores both the selection and the current cell to the edited row; for example,
                // row 2 stays highlighted after editing. Through SelectionChanged, this keeps Edit
                // and Delete enabled.
                dgvBlockedDomians.ClearSelection();
                dgvBlockedDomians.Rows[iRow].Selected = true;
                dgvBlockedDomians.CurrentCell = dgvBlockedDomians.Rows[iRow].Cells[0];
            }
        }

        private void CheckButtonToBeDisabled()
        {
            // Edit and Delete need exactly one selected row. With MultiSelect off and full-row
            // selection, the count here is 0 or 1.
            if (dgvBlockedDomians.SelectedRows.Count == 1)
            {
                btnDelete.Enabled = true;
                btnEdit.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
                btnEdit.Enabled = false;
            }
        }

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            // Any exception is swallowed and true is returned, so the host never sees a load
            // failure.
            try
            {
                SetBlockedDomainList();
            }
            catch (Exception)
            { }
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            try
            {
                UpdateBlockedDomainList();
            }
            catch (Exception)
            { }
            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        bool IAVConfigFormBase.IsPageDirty
        {
            get
            {
                return m_bIsPageDirty;
            }
            set
            {
                m_bIsPageDirty = value;
            }
        }

        /// <summary>
        /// The getter reads the host's Apply state by casting the third ancestor, so the page must
        /// be nested exactly that deep in a PolicyControlCenterDlg.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled;
            }
            set
            {
                // The setter acts only when the host's selected tree node name equals this page's
                // localized title. Changes made while another page is shown leave Apply and the
                // dirty flag untouched.
                string name = AntiVirusResourceMgr.GetString("tag_Blocked_Domains");
                if ((((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).CurrentTreeNodeName == name))
                {
                    ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled = value;
                    ((IAVConfigFormBase)(this)).IsPageDirty = true;
                }
            }
        }

        #endregion

        private void dgvBlockedDomians_SelectionChanged(object sender, EventArgs e)
        {
            CheckButtonToBeDisabled();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Clearing the selection before adding disables Edit and Delete through
            // SelectionChanged.
            if (dgvBlockedDomians.SelectedRows.Count > 0)
            {
                dgvBlockedDomians.ClearSelection();
            }
            AddAllowedDomain m_dlgAddAllowedDomain = new AddAllowedDomain(m_avPolicyConfig, dgvBlockedDomians, AntiVirusResourceMgr.GetString("tag_Add_BlockedDomain"), AntiVirusResourceMgr.GetString("tag_Blocked_Desc"));
            // Because of the short-circuit, the dialog's ApplyEnabled is read only after OK.
            if ((m_dlgAddAllowedDomain.ShowDialog() == DialogResult.OK) && m_dlgAddAllowedDomain.ApplyEnabled)
            {
               ApplyEnabled = true;
            }

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            OnEdit();
            
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Confirm_Delete_Rule"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The row removed is CurrentRow, which with single full-row selection is the
                // selected one. The buttons are then re-evaluated, because the selection moves or
                // empties after the removal.
                if (dgvBlockedDomians.SelectedRows.Count > 0)
                {
                    dgvBlockedDomians.Rows.Remove(dgvBlockedDomians.CurrentRow);
                    ApplyEnabled = true;
                    CheckButtonToBeDisabled();
                }
            }
        }

        private void dgvBlockedDomians_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report RowIndex -1 and are ignored.
            if (e.RowIndex > -1)
                OnEdit();
        }

        /// <summary>
        /// Disposes the designer container, which the grid was registered with through its
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the designer layout, the grid is anchored on all sides and Edit and Delete start
        /// disabled. The texts set here are replaced by SetLocalizedStrings and InitializeListView.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvBlockedDomians = new GenericDataGridView.GenericDataGridView(this.components);
            this.Domain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblBlockedDesc = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblBlockedDomains = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlockedDomians)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBlockedDomians
            // 
            this.dgvBlockedDomians.AllowUserToAddRows = false;
            this.dgvBlockedDomians.AllowUserToDeleteRows = false;
            this.dgvBlockedDomians.AllowUserToResizeRows = false;
            this.dgvBlockedDomians.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBlockedDomians.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvBlockedDomians.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBlockedDomians.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvBlockedDomians.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBlockedDomians.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Domain});
            this.dgvBlockedDomians.DataColumns = "";
            this.dgvBlockedDomians.DataColumnsTable = "";
            this.dgvBlockedDomians.DataConnection = "";
            this.dgvBlockedDomians.DBDateFormat = "";
            this.dgvBlockedDomians.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvBlockedDomians.Location = new System.Drawing.Point(11, 126);
            this.dgvBlockedDomians.MultiSelect = false;
            this.dgvBlockedDomians.Name = "dgvBlockedDomians";
            this.dgvBlockedDomians.RowHeadersVisible = false;
            this.dgvBlockedDomians.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBlockedDomians.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBlockedDomians.Size = new System.Drawing.Size(554, 363);
            this.dgvBlockedDomians.TabIndex = 11;
            this.dgvBlockedDomians.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBlockedDomians_CellDoubleClick);
            this.dgvBlockedDomians.SelectionChanged += new System.EventHandler(this.dgvBlockedDomians_SelectionChanged);
            // 
            // Domain
            // 
            this.Domain.HeaderText = "Domain/URL";
            this.Domain.Name = "Domain";
            this.Domain.ReadOnly = true;
            this.Domain.Width = 552;
            // 
            // lblBlockedDesc
            // 
            this.lblBlockedDesc.Location = new System.Drawing.Point(11, 48);
            this.lblBlockedDesc.Name = "lblBlockedDesc";
            this.lblBlockedDesc.Size = new System.Drawing.Size(554, 39);
            this.lblBlockedDesc.TabIndex = 10;
            this.lblBlockedDesc.Text = "Websites in the Blocked Domains list cannot be viewed on the workstation.";
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(173, 89);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(92, 89);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(11, 89);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblBlockedDomains
            // 
            this.lblBlockedDomains.AutoSize = true;
            this.lblBlockedDomains.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlockedDomains.Location = new System.Drawing.Point(10, 19);
            this.lblBlockedDomains.Name = "lblBlockedDomains";
            this.lblBlockedDomains.Size = new System.Drawing.Size(156, 20);
            this.lblBlockedDomains.TabIndex = 5;
            this.lblBlockedDomains.Text = "Blocked Domains";
            // 
            // BlockedDomainsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.dgvBlockedDomians);
            this.Controls.Add(this.lblBlockedDesc);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblBlockedDomains);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlockedDomainsDlg";
            this.Text = "BlockedDomainsDlg";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBlockedDomians)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
