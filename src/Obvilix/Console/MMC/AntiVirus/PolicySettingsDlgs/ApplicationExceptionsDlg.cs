/*
 * Shows and edits the firewall program-exception rules of an AVConfiguration as grid rows, one row
 * per rule with name, path and four zone actions. LoadConfigSettings refills the grid from the
 * configuration's ApplicationExceptions list and puts the "Any other application" rule last;
 * SaveConfigSettings clears that list and rebuilds it from the rows in grid order. Add and Edit
 * open ApplicationRuleDlg, which is handed the grid itself, and Delete removes selected rows whose
 * Tag (the rule's UserCanDelete flag) is true. Every change goes through ApplyEnabled, which
 * forwards to the PolicyControlCenterDlg three parents up and marks the page dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GenericDataGridView;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class ApplicationExceptionsDlg : Form, IAVConfigFormBase
    {
        /// <summary>
        /// Set to true by the ApplyEnabled setter and exposed through IsPageDirty; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool m_bIsPageDirty;
        /// <summary>
        /// Shared configuration object: loading reads its ApplicationExceptions list and saving
        /// clears and refills that same list in place.
        /// </summary>
        private AVConfiguration m_avPolicyConfig;
        private IContainer components;
        private Label lblAppExceptions;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Label lblProgramExceptionDesc;
        private GenericDataGridView.GenericDataGridView dgvAppException;

        /// <summary>
        /// InitializeComponent must run first because the later calls use the controls it creates,
        /// and the grid columns must exist before SetControlsStatus builds cells for them.
        /// </summary>
        public ApplicationExceptionsDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
            InitializeDataGridView();
        }

        private void SetLocalizedStrings()
        {
            lblAppExceptions.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeApplicationException");
            lblProgramExceptionDesc.Text = AntiVirusResourceMgr.GetString("tag_aed_lblProgramExceptionDesc");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnAdd");
            btnEdit.Text = AntiVirusResourceMgr.GetString("tag_LicenseKey_btnEdit");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_aed_btnDelete");
        }

        /// <summary>
        /// Column order is fixed and other methods read cells by index: 0 name, 1 path, 2 trusted
        /// inbound, 3 trusted outbound, 4 untrusted inbound, 5 untrusted outbound.
        /// </summary>
        public void InitializeDataGridView()
        {
            dgvAppException.Columns.Add("ApplicationName", AntiVirusResourceMgr.GetString("tag_ScanExceptions_lvScanExceptionsHeaderName"));
            dgvAppException.Columns.Add("Program", AntiVirusResourceMgr.GetString("tag_aed_lvProgram"));
            // Each zone combo offers only the localized Allow and Block texts.
            string[] arrDemoData = {AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"),
                AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock")};
            dgvAppException.AddCombo("TrustedZoneInbound", AntiVirusResourceMgr.GetString("tag_aed_lvTrustedZoneInbound"), arrDemoData);
            dgvAppException.AddCombo("TrustedZoneOutbound", AntiVirusResourceMgr.GetString("tag_aed_lvTrustedZoneOutbound"), arrDemoData);
            dgvAppException.AddCombo("UntrustedZoneInbound", AntiVirusResourceMgr.GetString("tag_aed_lvUntrustedZoneInbound"), arrDemoData);
            dgvAppException.AddCombo("UntrustedZoneOutbound", AntiVirusResourceMgr.GetString("tag_aed_lvUntrustedZoneOutbound"), arrDemoData);
            // Name and path cannot be typed into the grid; only the zone combos are edited in
            // place.
            dgvAppException.Columns[0].ReadOnly = true;
            dgvAppException.Columns[1].ReadOnly = true;
            dgvAppException.Columns[0].Width = 90;
            dgvAppException.Columns[1].Width = 110;
            dgvAppException.Columns[2].Width =
                dgvAppException.Columns[3].Width =
                dgvAppException.Columns[4].Width = 80;
            dgvAppException.Columns[5].Width = 85 ;
        }

        /// <summary>
        /// Rebuilds the grid from scratch. The default rule is stored under the literal English
        /// name but shown with the localized text in both the name and path columns. It is held
        /// back during the loop and appended after it, so it always ends up as the last row, which
        /// is the row the sort handler treats specially.
        /// </summary>
        private void SetControlsStatus()
        {
            dgvAppException.Rows.Clear();
            List<ApplicationExceptions> appexcep = m_avPolicyConfig.FirewallProtection.ApplicationExceptions;
            bool bDefaultUserCanDelete = false;
            String[] strDefaultData = null;
            foreach (ApplicationExceptions excep in appexcep)
            {
                String sTrustedZoneInbound = AntiVirusConstants.GetEnumDisplayString(excep.TrustedIn);
                String sTrustedZoneOutbound = AntiVirusConstants.GetEnumDisplayString(excep.TrustedOut);
                String sUntrustedZoneInbound = AntiVirusConstants.GetEnumDisplayString(excep.NotTrustedIn);
                String sUntrustedZoneOutbound = AntiVirusConstants.GetEnumDisplayString(excep.NotTrustedOut);
                String strAppName = excep.AppName;
                String strAppPath = excep.AppPath;
                bool bIsDefaultRule = false;
                if (strAppName.CompareTo("Any other application") == 0)
                {
                    strAppName = AntiVirusResourceMgr.GetString("tag_ae_colValueAnyOtherApp");
                    strAppPath = AntiVirusResourceMgr.GetString("tag_ae_colValueAnyOtherApp");
                    bIsDefaultRule = true;
                }
                String[] arrAppExcepData = {strAppName, strAppPath, sTrustedZoneInbound, sTrustedZoneOutbound, sUntrustedZoneInbound, sUntrustedZoneOutbound};
                if (bIsDefaultRule)
                {
                    // If more than one rule has the default name, only the last one met is kept
                    // and shown.
                    bDefaultUserCanDelete = excep.UserCanDelete;
                    strDefaultData = arrAppExcepData;
                    continue;
                }
                DataGridViewRow rowAppExcep = new DataGridViewRow();
                rowAppExcep.CreateCells(dgvAppException, arrAppExcepData);
                // The row Tag carries the rule's UserCanDelete flag; the selection and delete
                // handlers read it, and saving writes it back.
                rowAppExcep.Tag = excep.UserCanDelete;
                dgvAppException.Rows.Add(rowAppExcep);
            }
            //Add default rule to last.
            if (strDefaultData != null)
            {
                DataGridViewRow rowDefaultData = new DataGridViewRow();
                rowDefaultData.CreateCells(dgvAppException, strDefaultData);
                rowDefaultData.Tag = bDefaultUserCanDelete;
                dgvAppException.Rows.Add(rowDefaultData);
            }


        }
        /// <summary>
        /// Maps a cell's localized action text back to the enum by comparing it with each resource
        /// string in turn. For example, the text of tag_ard_cmbValueBlock gives Block. Any text
        /// that matches none of the four, including an empty one, yields Prompt.
        /// </summary>
        private RuleAction GetRuleActionStringEnumValue(String strValue)
        {
            if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow")) == 0)
                return RuleAction.Allow;
            if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_adrd_cmbAllowNotify")) == 0)
                return RuleAction.Allow_Notify;
            if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock")) == 0)
                return RuleAction.Block;
            if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_adrd_cmbBlockNotify")) == 0)
                return RuleAction.Block_Notify;

            return RuleAction.Prompt;
        }
        /// <summary>
        /// Clears the selection before opening the dialog. A new rule starts with no name or path
        /// and Allow in all four zones. Any row change is made by the dialog through the grid it
        /// receives; this form only reacts to the dialog's ApplyEnabled.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (dgvAppException.SelectedRows.Count > 0)
                dgvAppException.ClearSelection();
            ApplicationRuleDlg dlg = new ApplicationRuleDlg(dgvAppException,
                AntiVirusResourceMgr.GetString("tag_ard_AddRuleDlgTitle"))
            {
                AppName = null,
                AppPath = null,
                TrustedInbound = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"),
                TrustedOutbound = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"),
                NotTrustedInbound = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"),
                NotTrustedOutbound = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow")
            };
            dlg.ShowDialog();
            if (dlg.ApplyEnabled)
                ApplyEnabled = true;
        }

        /// <summary>
        /// Needs a current row, and all six cells of that row must hold values, because each is
        /// read with ToString. After the dialog closes, the same row index is selected again and
        /// its first cell is made current, so selection stays on the edited position.
        /// </summary>
        private void OnEdit()
        {
            ApplicationRuleDlg dlg = new ApplicationRuleDlg(dgvAppException, AntiVirusResourceMgr.GetString("tag_ard_EditRuleDlgTitle"));
            int rowIndex = dgvAppException.CurrentRow.Index;
            dlg.AppName = dgvAppException.CurrentRow.Cells[0].Value.ToString();
            dlg.AppPath = dgvAppException.CurrentRow.Cells[1].Value.ToString();
            dlg.TrustedInbound = dgvAppException.CurrentRow.Cells[2].Value.ToString();
            dlg.TrustedOutbound = dgvAppException.CurrentRow.Cells[3].Value.ToString();
            dlg.NotTrustedInbound = dgvAppException.CurrentRow.Cells[4].Value.ToString();
            dlg.NotTrustedOutbound = dgvAppException.CurrentRow.Cells[5].Value.ToString();
            dlg.ShowDialog();
            if (dlg.ApplyEnabled)
                ApplyEnabled = true;
            dgvAppException.ClearSelection();
            dgvAppException.Rows[rowIndex].Selected = true;
            dgvAppException.CurrentCell = dgvAppException.Rows[rowIndex].Cells[0];
        }

        /// <summary>
        /// A RowIndex of -1 is the header row, so double-clicking a header does not open the
        /// editor.
        /// </summary>
        private void dgvAppException_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                 OnEdit();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            OnEdit();
        }

        /// <summary>
        /// Edit is enabled only when exactly one row is selected. Delete is enabled as soon as any
        /// selected row is deletable, and the loop returns there. For example, with Tags false then
        /// true the button ends up enabled; with all Tags false it is disabled.
        /// </summary>
        private void dgvAppException_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvAppException.SelectedRows.Count > 0)
            {
                btnEdit.Enabled = dgvAppException.SelectedRows.Count == 1;
                foreach (DataGridViewRow row in dgvAppException.SelectedRows)    //Find any row can delete.
                {
                    if ((bool)row.Tag)
                    {
                        btnDelete.Enabled = true;
                        return;
                    }
                    else
                        btnDelete.Enabled = false;
                }
            }
            else
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// After a Yes confirmation, only the selected rows whose Tag is true are removed, and rows
        /// that cannot be deleted stay. Edit is then enabled again only if exactly one row remains
        /// selected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(AntiVirusResourceMgr.GetString("tag_ae_RuleDeleteConfirmationMsg"),
                AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in dgvAppException.SelectedRows)
                {
                    if ((bool)row.Tag)
                    {
                        dgvAppException.Rows.Remove(row);
                        ApplyEnabled = true;
                    }
                }
                btnEdit.Enabled = dgvAppException.SelectedRows.Count == 1;
            }
        }

        /// <summary>
        /// Any comparison that involves the row at the last index is marked handled. For such a
        /// pair the grid takes SortResult, which is left at its default, instead of comparing the
        /// cell values.
        /// </summary>
        private void dgvAppException_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                if (e.RowIndex1 == dgvAppException.Rows.Count - 1)
                    e.Handled = true;

                if (e.RowIndex2 == dgvAppException.Rows.Count - 1)
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// The editing control is cast to ComboBox, and any change of its selection turns Apply on.
        /// </summary>
        private void dgvAppException_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //Subscribe SelectedIndexChanged event
            ComboBox cbo = (ComboBox)e.Control;
            cbo.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
        }
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members

        /// <summary>
        /// Always returns true, even if filling the grid throws, because the exception is caught.
        /// </summary>
        public bool LoadConfigSettings()
        {
            try
            {
              SetControlsStatus();
            }
            catch (Exception ex)
            {
              
            }
              return true;
        }

        /// <summary>
        /// The list is emptied first and then refilled with one entry per grid row, in grid order.
        /// The localized default-rule text is turned back into the literal name for both name and
        /// path, and each zone text is converted through GetRuleActionStringEnumValue. Returns true
        /// whether or not an exception occurred.
        /// </summary>
        public bool SaveConfigSettings()
        {
            try
            {
               List<ApplicationExceptions> appexcep= m_avPolicyConfig.FirewallProtection.ApplicationExceptions;
               appexcep.Clear();
               for (int i = 0; i < dgvAppException.Rows.Count; i++)
               {
                   ApplicationExceptions excep = new ApplicationExceptions();
                   String strAppName = dgvAppException.Rows[i].Cells[0].Value.ToString();
                   String strAppPath = dgvAppException.Rows[i].Cells[1].Value.ToString();
                   if (strAppName.CompareTo(AntiVirusResourceMgr.GetString("tag_ae_colValueAnyOtherApp")) == 0)
                   {
                       strAppName = "Any other application";
                       strAppPath = "Any other application";
                   }
                   excep.AppName = strAppName;
                   excep.AppPath = strAppPath;
                   String    sTrustedZoneInbound = dgvAppException.Rows[i].Cells[2].Value.ToString();
                   excep.TrustedIn = GetRuleActionStringEnumValue(sTrustedZoneInbound);
                   String sTrustedZoneOutbound = dgvAppException.Rows[i].Cells[3].Value.ToString();
                   excep.TrustedOut = GetRuleActionStringEnumValue(sTrustedZoneOutbound);
                   String sUntrustedZoneInbound = dgvAppException.Rows[i].Cells[4].Value.ToString();
                   excep.NotTrustedIn = GetRuleActionStringEnumValue(sUntrustedZoneInbound);
                   String sUntrustedZoneOutbound = dgvAppException.Rows[i].Cells[5].Value.ToString();
                   excep.NotTrustedOut = GetRuleActionStringEnumValue(sUntrustedZoneOutbound);
                   excep.UserCanDelete = (bool)dgvAppException.Rows[i].Tag;
                   appexcep.Add(excep);
               }
            }
            catch (Exception ex)
            {
            }
            return true;
        }

        /// <summary>
        /// No checks are made, so the page always reports as valid.
        /// </summary>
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
        /// Reads from the PolicyControlCenterDlg that is the parent three levels up. The setter
        /// forwards the value only while that dialog's current tree node name equals this page's
        /// localized title, and in that case it also marks the page dirty, even when the value is
        /// false.
        /// </summary>
        bool ApplyEnabled
        { get { return (Parent.Parent.Parent as PolicyControlCenterDlg).ApplyEnabled; }
          set
          {
              String strNodeName = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeApplicationException");
              if ((Parent.Parent.Parent as PolicyControlCenterDlg).CurrentTreeNodeName == strNodeName)
              {
                  (Parent.Parent.Parent as PolicyControlCenterDlg).ApplyEnabled = value;
                  (this as IAVConfigFormBase).IsPageDirty = true;
              }
          }
        }

        #endregion

        /// <summary>
        /// Releases the component container before the base Form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout; Edit and Delete start disabled. Users cannot add or delete rows
        /// directly, so rows come only from SetControlsStatus, the rule dialog and the Delete
        /// button. Full-row selection keeps SelectedRows in step with clicks, and EditOnEnter opens
        /// a zone combo as soon as its cell is entered. The texts set here are replaced by
        /// SetLocalizedStrings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.lblAppExceptions = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblProgramExceptionDesc = new System.Windows.Forms.Label();
            this.dgvAppException = new GenericDataGridView.GenericDataGridView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppException)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAppExceptions
            // 
            this.lblAppExceptions.AutoSize = true;
            this.lblAppExceptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppExceptions.Location = new System.Drawing.Point(10, 19);
            this.lblAppExceptions.Name = "lblAppExceptions";
            this.lblAppExceptions.Size = new System.Drawing.Size(178, 20);
            this.lblAppExceptions.TabIndex = 5;
            this.lblAppExceptions.Text = "Program Exceptions";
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
            // lblProgramExceptionDesc
            // 
            this.lblProgramExceptionDesc.Location = new System.Drawing.Point(11, 48);
            this.lblProgramExceptionDesc.Name = "lblProgramExceptionDesc";
            this.lblProgramExceptionDesc.Size = new System.Drawing.Size(519, 39);
            this.lblProgramExceptionDesc.TabIndex = 10;
            this.lblProgramExceptionDesc.Text = "Adding a Program Exception creates a rule, a program or application that has prio" +
    "rity over the default settings for Programs.  Default rules can be edited but ca" +
    "nnot be deleted.";
            // 
            // dgvAppException
            // 
            this.dgvAppException.AllowUserToAddRows = false;
            this.dgvAppException.AllowUserToDeleteRows = false;
            this.dgvAppException.AllowUserToResizeRows = false;
            this.dgvAppException.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAppException.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvAppException.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAppException.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAppException.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAppException.DataColumns = "ApplicationName,Program,TrustedZoneInbound,TrustedZoneOutbound,UntrustedZoneInbou" +
    "nd,UntrustedZoneOutbound";
            this.dgvAppException.DataColumnsTable = "ApplicationName";
            this.dgvAppException.DataConnection = "Integrated Security=SSPI;Persist Security Info=False;Initial Catalog=Northwind;D" +
    "ata Source=localhost";
            this.dgvAppException.DBDateFormat = "dd/MM/yyyy";
            this.dgvAppException.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvAppException.Location = new System.Drawing.Point(11, 126);
            this.dgvAppException.Name = "dgvAppException";
            this.dgvAppException.RowHeadersVisible = false;
            this.dgvAppException.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvAppException.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAppException.Size = new System.Drawing.Size(554, 363);
            this.dgvAppException.TabIndex = 11;
            this.dgvAppException.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvAppException_SortCompare);
            this.dgvAppException.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAppException_CellContentDoubleClick);
            this.dgvAppException.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvAppException_EditingControlShowing);
            this.dgvAppException.SelectionChanged += new System.EventHandler(this.dgvAppException_SelectionChanged);
            // 
            // ApplicationExceptionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.dgvAppException);
            this.Controls.Add(this.lblProgramExceptionDesc);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblAppExceptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplicationExceptionsDlg";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppException)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
