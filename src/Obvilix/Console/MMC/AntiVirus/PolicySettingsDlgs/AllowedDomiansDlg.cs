/*
 * A borderless Windows Forms page that shows domain or URL entries in a one-column, read-only
 * grid. Users add, edit or delete entries through an AddAllowedDomain dialog, which is given the
 * AVConfiguration held here and the grid itself. After a change the page sets its ApplyEnabled
 * property, which writes to the PolicyControlCenterDlg three Parent levels up. The
 * IAVConfigFormBase members let that host load, save, validate and query the page; they swallow
 * any exception and always return true.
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
    public class AllowedDomiansDlg : Form, IAVConfigFormBase
    {
        /// <summary>
        /// Backs IsPageDirty; set to true by the ApplyEnabled setter, otherwise changed only
        /// through the interface setter.
        /// </summary>
        bool m_bIsPageDirty = false;      
        AVConfiguration m_avPolicyConfig;       

        private IContainer components = null;
        private Label lblAllowedDomins;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Label lblAllowedDesc;
        private GenericDataGridView.GenericDataGridView dgvAllowedDomians;
        private DataGridViewTextBoxColumn Domain;

        public AllowedDomiansDlg(AVConfiguration i_avPolicyConfig)
        {
            // Must run first, because SetLocalizedStrings and InitializeListView both touch
            // controls created here.
            InitializeComponent();    
            
            m_avPolicyConfig = i_avPolicyConfig;
            SetLocalizedStrings();
            InitializeListView();
        }

        /// <summary>
        /// Replaces the designer's column with one whose header is localized, so column 0 is the
        /// only column and later Cells[0] lookups refer to it.
        /// </summary>
        private void InitializeListView()
        {
            dgvAllowedDomians.Columns.Clear();
            dgvAllowedDomians.Columns.Add("Domain", AntiVirusResourceMgr.GetString("tag_Domain_Url"));
            dgvAllowedDomians.Columns[0].ReadOnly = true;
            dgvAllowedDomians.Columns[0].Width = 550;
        }

        private void SetAllowedDomainList()
        {
        }

        private void UpdateAllowedDomainList()
        {
            SetAllowedDomainList();
        }      

        private void SetLocalizedStrings()
        {
            lblAllowedDomins.Text = AntiVirusResourceMgr.GetString("tag_Allowed_Domains");
            lblAllowedDesc.Text = AntiVirusResourceMgr.GetString("tag_Allowed_Domain_Desc");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnAdd");
            btnEdit.Text = AntiVirusResourceMgr.GetString("tag_LicenseKey_btnEdit");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_aed_btnDelete");
        }

        private void OnEdit()
        {
            AddAllowedDomain editAllwDomain = new AddAllowedDomain(m_avPolicyConfig,
                dgvAllowedDomians,
                AntiVirusResourceMgr.GetString("tag_Edit_AllowedDomain"),
                AntiVirusResourceMgr.GetString("tag_Allowed_Desc"));
            // The row index is taken before the dialog opens, because the dialog is given the
            // grid; after OK, the row at that same index is reselected and made current.
            int index = dgvAllowedDomians.CurrentRow.Index;

            if (editAllwDomain.ShowDialog() == DialogResult.OK)
            {
                // Only a true result is passed on; a dialog that reports no change leaves the
                // host's Apply state alone.
                if (editAllwDomain.ApplyEnabled)
                    ApplyEnabled = true;

                dgvAllowedDomians.ClearSelection();        
                dgvAllowedDomians.Rows[index].Selected = true;   
                dgvAllowedDomians.CurrentCell = dgvAllowedDomians.Rows[index].Cells[0];
            }
        }

        /// <summary>
        /// Edit and Delete are enabled only with exactly one selected row; MultiSelect is false, so
        /// the count is 0 or 1.
        /// </summary>
        private void CheckButtonToBeDisabled()
        {
            if (dgvAllowedDomians.SelectedRows.Count == 1)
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
            try
            {
                SetAllowedDomainList();               
            }
            catch (Exception )
            {
            }
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            try
            {
                UpdateAllowedDomainList();               
            }
            catch (Exception )
            {
            }

            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {           
            return true;
        }

        bool IAVConfigFormBase.IsPageDirty
        {
            get { return m_bIsPageDirty; }
            set { m_bIsPageDirty = value; }
        }           

        #endregion

        /// <summary>
        /// The getter reads the host's Apply state. The setter writes only when the host's current
        /// tree node name equals this page's localized title, so a page not being shown cannot
        /// change Apply. When it does write, it marks the page dirty even if the value is false.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled;
            }
            set
            {
                String currentSettingTabName = AntiVirusResourceMgr.GetString("tag_Allowed_Domains");
                if (((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).CurrentTreeNodeName == currentSettingTabName)
                {
                    ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
                
            }
        }

        private void dgvAllowedDomians_SelectionChanged(object sender, EventArgs e)
        {
            CheckButtonToBeDisabled();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // ClearSelection raises SelectionChanged, so Edit and Delete are disabled while the
            // dialog is open.
            if (dgvAllowedDomians.SelectedRows.Count > 0)
            {
                dgvAllowedDomians.ClearSelection();
            }

            AddAllowedDomain addAllwDomain = new AddAllowedDomain(m_avPolicyConfig,
                dgvAllowedDomians,
                AntiVirusResourceMgr.GetString("tag_Add_AllowedDomain"),
                AntiVirusResourceMgr.GetString("tag_Allowed_Desc"));

            if (addAllwDomain.ShowDialog() == DialogResult.OK && addAllwDomain.ApplyEnabled)
                ApplyEnabled = true;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            OnEdit();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Confirm_Delete_Rule"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The whole CurrentRow is removed. The buttons are then rechecked, because
                // selection may move to another row or to none.
                if (dgvAllowedDomians.SelectedRows.Count > 0)
                {
                    dgvAllowedDomians.Rows.Remove(dgvAllowedDomians.CurrentRow);
                    ApplyEnabled = true;
                    CheckButtonToBeDisabled();
                }
            }
        }

        private void dgvAllowedDomians_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, so double-clicking the header does not open
            // the edit dialog.
            if (e.RowIndex > -1)
                OnEdit();
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer-owned components are disposed here; the base class disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            this.lblAllowedDomins = new Label();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.lblAllowedDesc = new Label();
            this.dgvAllowedDomians = new GenericDataGridView.GenericDataGridView(this.components);
            this.Domain = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgvAllowedDomians)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAllowedDomins
            // 
            this.lblAllowedDomins.AutoSize = true;
            this.lblAllowedDomins.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblAllowedDomins.Location = new Point(10, 19);
            this.lblAllowedDomins.Name = "lblAllowedDomins";
            this.lblAllowedDomins.Size = new Size(154, 20);
            this.lblAllowedDomins.TabIndex = 5;
            this.lblAllowedDomins.Text = "Allowed Domains";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = SystemColors.Control;
            this.btnAdd.Location = new Point(11, 89);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = SystemColors.Control;
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new Point(92, 89);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = SystemColors.Control;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new Point(173, 89);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // lblAllowedDesc
            // 
            this.lblAllowedDesc.Location = new Point(11, 48);
            this.lblAllowedDesc.Name = "lblAllowedDesc";
            this.lblAllowedDesc.Size = new Size(554, 38);
            this.lblAllowedDesc.TabIndex = 10;
            this.lblAllowedDesc.Text = "Websites in the Allowed Domains list can be viewed on the workstation.";
            // 
            // dgvAllowedDomians
            // 
            this.dgvAllowedDomians.AllowUserToAddRows = false;
            this.dgvAllowedDomians.AllowUserToDeleteRows = false;
            this.dgvAllowedDomians.AllowUserToResizeRows = false;
            this.dgvAllowedDomians.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.dgvAllowedDomians.BackgroundColor = SystemColors.Window;
            this.dgvAllowedDomians.CellBorderStyle = DataGridViewCellBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvAllowedDomians.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvAllowedDomians.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAllowedDomians.Columns.AddRange(new DataGridViewColumn[] {
            this.Domain});
            this.dgvAllowedDomians.DataColumns = "";
            this.dgvAllowedDomians.DataColumnsTable = "";
            this.dgvAllowedDomians.DataConnection = "";
            this.dgvAllowedDomians.DBDateFormat = "";
            this.dgvAllowedDomians.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvAllowedDomians.Location = new Point(11, 126);
            this.dgvAllowedDomians.MultiSelect = false;
            this.dgvAllowedDomians.Name = "dgvAllowedDomians";
            this.dgvAllowedDomians.RowHeadersVisible = false;
            this.dgvAllowedDomians.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvAllowedDomians.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllowedDomians.Size = new Size(554, 363);
            this.dgvAllowedDomians.TabIndex = 11;
            this.dgvAllowedDomians.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvAllowedDomians_CellDoubleClick);
            this.dgvAllowedDomians.SelectionChanged += new EventHandler(this.dgvAllowedDomians_SelectionChanged);
            // 
            // Domain
            // 
            this.Domain.HeaderText = "Domain/URL";
            this.Domain.Name = "Domain";
            this.Domain.ReadOnly = true;
            this.Domain.Width = 552;
            // 
            // AllowedDomiansDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.dgvAllowedDomians);
            this.Controls.Add(this.lblAllowedDesc);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblAllowedDomins);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AllowedDomiansDlg";
            this.Text = "AllowedDomiansDlg";
            ((ISupportInitialize)(this.dgvAllowedDomians)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
