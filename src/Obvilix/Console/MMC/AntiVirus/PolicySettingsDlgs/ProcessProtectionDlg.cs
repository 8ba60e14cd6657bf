/*
 * Builds a borderless settings page for process protection, with a drop-down for the action on
 * unknown code injectors and a list view of allowed injectors that is filled and edited through
 * AddCodeInjectionDlg. The constructor creates the controls, then localizes their text, then lays
 * out the separator lines, then adds the list columns and the combo entries. User edits go through
 * the private ApplyEnabled property, which reaches the hosting PolicyControlCenterDlg three
 * parents up and marks this page dirty. The host drives the page through the IAVConfigFormBase
 * members, where loading clears the list and saving and validation report success.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
	/// <summary>
	/// Implements IAVConfigFormBase so the policy dialog can load, validate and save this page
	/// alongside the others.
	/// </summary>
	public class ProcessProtectionDlg : System.Windows.Forms.Form , IAVConfigFormBase
	{
        private System.ComponentModel.IContainer components;
        private GroupBox gbAllowedInjectors;
        private Label lblAllowedInjectors;
        private Button btnDelete;
        private Button btnEdit;
        private Button btnAdd;
        private ComboBox cmbInjectorAction;       
        private Label lblCodeInjection;        
        private Label lblAllowedExplaination;
        private GroupBox gbUnknownAction;
        private Label lblUnknownAction;
        private Label lblProcessProtectionExplaination;
        private Label lblProcessProtection;
        /// <summary>
        /// Backs IAVConfigFormBase.IsPageDirty and is set to true by the ApplyEnabled setter when
        /// this page is the current tree node.
        /// </summary>
        private bool m_bIsPageDirty;
        private AVConfiguration m_avPolicyConfig;
        private ListView lvProcessProtection;
        /// <summary>
        /// Set to true after a successful add or edit, or after any item is deleted.
        /// </summary>
        private bool m_bProcessIsDirty = false;
        /// <summary>
        /// A value of -1 means no column has been sorted yet, so the first header click always
        /// starts in ascending order.
        /// </summary>
        private int sortColumn = -1;
       
        public ProcessProtectionDlg(AVConfiguration i_avPolicyConfig)
		{
			m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();            
            // Text must be set before SetControlsLocation, because the auto-sized labels take
            // their widths from the localized strings.
            SetLocalizedStrings();
			SetControlsLocation();
            InitializeListView();
            InitializeControls();
		}

	    #region Private Methods

        private void SetLocalizedStrings()
        {
            lblProcessProtection.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeProcessProtection");
            lblProcessProtectionExplaination.Text = AntiVirusResourceMgr.GetString("tag_pp_lblProcessProtectionDesc");
            lblUnknownAction.Text = AntiVirusResourceMgr.GetString("tag_pp_lblUnknownAction");
            lblCodeInjection.Text = AntiVirusResourceMgr.GetString("tag_pp_lblCodeInjection");
            lblAllowedInjectors.Text = AntiVirusResourceMgr.GetString("tag_pp_lblAllowedInjectors");
            lblAllowedExplaination.Text = AntiVirusResourceMgr.GetString("tag_pp_lblAllowedExplaination");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnAdd");
            btnEdit.Text = AntiVirusResourceMgr.GetString("tag_LicenseKey_btnEdit");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_aed_btnDelete");
        }

        public void InitializeListView()
        {
            // Column widths scale with the list font: at 8.25 points, Convert.ToInt32 gives 8, so
            // the columns are 224 and 312 pixels wide.
            lvProcessProtection.Columns.Add(AntiVirusResourceMgr.GetString("tag_aci_lblInjectorName"), 28 * Convert.ToInt32(lvProcessProtection.Font.SizeInPoints), HorizontalAlignment.Left);
            lvProcessProtection.Columns.Add(AntiVirusResourceMgr.GetString("tag_aed_lvProgram"), 39 * Convert.ToInt32(lvProcessProtection.Font.SizeInPoints), HorizontalAlignment.Left);
        }

        private void InitializeControls()
        {
            // Allow goes in at index 0 and Block at index 1, and nothing is selected, so the combo
            // starts empty.
            cmbInjectorAction.Items.Add(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"));
            cmbInjectorAction.Items.Add(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock"));
        }

        private void SetControlsStatus()
        {
           
            // The list is emptied on every load, so reloading never leaves duplicate rows.
            lvProcessProtection.Items.Clear();
        }

		/// <summary>
		/// The group boxes are one pixel high with a dark background and act as horizontal rules
		/// that start just past each heading label. For example, a 186-pixel label gives a rule at
		/// x = 201 that is 349 pixels wide, so it ends at 550.
		/// </summary>
		private void SetControlsLocation()
		{
			int nTotalWidth = 550;
			int nLabelWidth ;
           			
			nLabelWidth = lblUnknownAction.Width + 15;
            gbUnknownAction.Location = new System.Drawing.Point(nLabelWidth, lblUnknownAction.Location.Y + 5);
            gbUnknownAction.Width = nTotalWidth - nLabelWidth;

            nLabelWidth = lblAllowedInjectors.Width + 15;
            gbAllowedInjectors.Location = new System.Drawing.Point(nLabelWidth, lblAllowedInjectors.Location.Y + 5);
            gbAllowedInjectors.Width = nTotalWidth - nLabelWidth;
		}

        #endregion Private Methods 

        #region Private Helper Methods

        /// <summary>
        /// Maps a localized action caption back to a RuleAction by exact ordinal comparison. Any
        /// string that matches no caption, including an empty one, gives Prompt. A null argument
        /// throws, because CompareTo is called on it.
        /// </summary>
        private RuleAction GetRuleActionStringEnumValue(String strValue)
        {

            if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow")) == 0)
            {
                return RuleAction.Allow;
            }
            else if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_adrd_cmbAllowNotify")) == 0)
            {
                return RuleAction.Allow_Notify;
            }
            else if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock")) == 0)
            {
                return RuleAction.Block;
            }
            else if (strValue.CompareTo(AntiVirusResourceMgr.GetString("tag_adrd_cmbBlockNotify")) == 0)
            {
                return RuleAction.Block_Notify;
            }
            else
            {
                return RuleAction.Prompt;
            }
        }

        /// <summary>
        /// Returns the file's MD5 hash as uppercase hex, two characters per byte, which makes 32
        /// characters. A byte of 10 becomes "0A". The result is empty for a null or empty path, for
        /// a file that does not exist, or when any exception occurs.
        /// </summary>
        private string GetMD5Signature(string strFilePath)
        {
            string strMD5 = "";
            try
            {
                
                if (string.IsNullOrEmpty(strFilePath))
                {
                    return strMD5;
                }
                if (File.Exists(strFilePath))
                {
                    StreamReader file = new StreamReader(strFilePath);
                    
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] retVal = md5.ComputeHash(file.BaseStream);
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        strMD5 = strMD5 + retVal[i].ToString("X2");
                    }
                } 

            }
            catch (Exception)
            {
            }
            return strMD5;
        }

        #endregion Private Helper Methods 

        #region IAVConfigFormBase Interface implementation

        #region Methods

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            // Any exception while resetting the controls is swallowed, so loading always reports
            // success.
            try
            {
                SetControlsStatus();
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return true;
        }

        /// <summary>
        /// Always returns true, so this page never stops the host from saving.
        /// </summary>
        bool IAVConfigFormBase.SaveConfigSettings()
        {
            return true;
        }

        /// <summary>
        /// Returns true whether or not the page is being cancelled, so it never blocks navigation.
        /// </summary>
        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        #endregion Methods 

        #region Properties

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

        #endregion Properties 
        #endregion IAVConfigFormBase

        #region Properties

        /// <summary>
        /// Assumes the page sits exactly three levels below a PolicyControlCenterDlg. The cast
        /// throws if the hierarchy is different.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled;
            }
            set
            {
                string strProcessProtection = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeProcessProtection");
                // The host's Apply button and the dirty flag change only while this page's tree
                // node is the one selected. This is matched by its localized caption.
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == strProcessProtection)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            } 
        }

        #endregion Properties 

        #region Methods

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Clearing the selection first means the add dialog receives the list view with
            // nothing selected, unlike the edit path, which keeps the current selection.
            if (lvProcessProtection.SelectedItems.Count > 0)
            {
                lvProcessProtection.SelectedItems.Clear();
            }
            AddCodeInjectionDlg addCodeInjection = new AddCodeInjectionDlg(lvProcessProtection,AntiVirusResourceMgr.GetString("tag_aci_AddCodeInjectionTitle"));
            addCodeInjection.ShowDialog();
            // The page is marked changed only when the dialog reports that something was applied.
            // Cancelling leaves all state as it was.
            if (addCodeInjection.ApplyEnabled)
            {
                m_bProcessIsDirty = true;
                ApplyEnabled = true;
            }
        }

        private void lvProcessProtection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvProcessProtection.SelectedItems.Count > 0)
            {
                // Edit needs exactly one selected row, while Delete works on one or more.
                btnEdit.Enabled = (lvProcessProtection.SelectedItems.Count == 1);
                btnDelete.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        private void OnEdit()
        {
            AddCodeInjectionDlg addCodeInjection = new AddCodeInjectionDlg(lvProcessProtection, AntiVirusResourceMgr.GetString("tag_aci_EditCodeInjectionTitle"));
            addCodeInjection.ShowDialog();
            if(addCodeInjection.ApplyEnabled)
            {
                ApplyEnabled = true;
                m_bProcessIsDirty = true;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            OnEdit();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult dlgRes = MessageBox.Show(AntiVirusResourceMgr.GetString("tag_AppDeleteConfirmationMsg"),
                        AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgRes == DialogResult.Yes)
            {
                // ApplyEnabled and m_bProcessIsDirty are set inside the loop, so they change only
                // if at least one row was actually removed.
                foreach (ListViewItem item in lvProcessProtection.SelectedItems)
                {
                    lvProcessProtection.Items.Remove(item);
                    ApplyEnabled = true;
                    m_bProcessIsDirty = true;
                }
                // Button states are recomputed after removal. Delete stays enabled while any rows
                // remain, and the focused row is selected again so the user keeps a position.
                btnEdit.Enabled = (lvProcessProtection.SelectedItems.Count == 1);
                btnDelete.Enabled = (lvProcessProtection.Items.Count != 0);
                if (lvProcessProtection.FocusedItem != null)
                {
                    lvProcessProtection.Items[lvProcessProtection.FocusedItem.Index].Selected = true;
                }
               
            }                      
        }

       
        private void lvProcessProtection_DoubleClick(object sender, EventArgs e)
        {
            OnEdit();
        }

        private void cmbInjectorAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }
        
        private void lvProcessProtection_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            // Clicking a new column sorts it in ascending order. Clicking the same column again
            // switches between ascending and descending.
            if (e.Column != sortColumn)
            {
                // Set the sort column to the new column.
                sortColumn = e.Column;
                // Set the sort order to ascending by default.
                lvProcessProtection.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (lvProcessProtection.Sorting == SortOrder.Ascending)
                    lvProcessProtection.Sorting = SortOrder.Descending;
                else
                    lvProcessProtection.Sorting = SortOrder.Ascending;
            }

            // Call the sort method to manually sort.
            lvProcessProtection.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object.
            this.lvProcessProtection.ListViewItemSorter = new ListViewItemComparer(e.Column, lvProcessProtection.Sorting);
        }

        private void lvProcessProtection_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A turns on MultiSelect before selecting the rows, because otherwise only one
            // row could be selected at a time.
            if (e.KeyCode == Keys.A && e.Control)
            {
                lvProcessProtection.MultiSelect = true;
                foreach (ListViewItem items in lvProcessProtection.Items)
                {
                    items.Selected = true;
                }
            }
        }

        #endregion Methods 

        /// <summary>
        /// Releases the designer container's components before the base form cleans up its own
        /// controls.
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
        /// The designer positions and texts set here are placeholders. The constructor replaces the
        /// group box positions and widths, and most label and button text, straight afterward.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessProtectionDlg));
            this.gbAllowedInjectors = new System.Windows.Forms.GroupBox();
            this.lblAllowedInjectors = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmbInjectorAction = new System.Windows.Forms.ComboBox();
            this.lblCodeInjection = new System.Windows.Forms.Label();
            this.lblAllowedExplaination = new System.Windows.Forms.Label();
            this.gbUnknownAction = new System.Windows.Forms.GroupBox();
            this.lblUnknownAction = new System.Windows.Forms.Label();
            this.lblProcessProtectionExplaination = new System.Windows.Forms.Label();
            this.lblProcessProtection = new System.Windows.Forms.Label();
            this.lvProcessProtection = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            //
            // gbAllowedInjectors
            //
            this.gbAllowedInjectors.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbAllowedInjectors.Location = new System.Drawing.Point(136, 155);
            this.gbAllowedInjectors.Name = "gbAllowedInjectors";
            this.gbAllowedInjectors.Size = new System.Drawing.Size(380, 1);
            this.gbAllowedInjectors.TabIndex = 67;
            this.gbAllowedInjectors.TabStop = false;
            this.gbAllowedInjectors.Text = "groupBox2";
            //
            // lblAllowedInjectors
            //
            this.lblAllowedInjectors.AutoSize = true;
            this.lblAllowedInjectors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllowedInjectors.Location = new System.Drawing.Point(11, 147);
            this.lblAllowedInjectors.Name = "lblAllowedInjectors";
            this.lblAllowedInjectors.Size = new System.Drawing.Size(123, 13);
            this.lblAllowedInjectors.TabIndex = 66;
            this.lblAllowedInjectors.Text = "Allow Code Injectors";
            //
            // btnDelete
            //
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(176, 215);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 64;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // btnEdit
            //
            this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(95, 215);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 63;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // btnAdd
            //
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(14, 215);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 62;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // cmbInjectorAction
            //
            this.cmbInjectorAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInjectorAction.FormattingEnabled = true;
            this.cmbInjectorAction.Location = new System.Drawing.Point(130, 113);
            this.cmbInjectorAction.Name = "cmbInjectorAction";
            this.cmbInjectorAction.Size = new System.Drawing.Size(121, 21);
            this.cmbInjectorAction.TabIndex = 59;
            this.cmbInjectorAction.SelectedIndexChanged += new System.EventHandler(this.cmbInjectorAction_SelectedIndexChanged);
            //
            // lblCodeInjection
            //
            this.lblCodeInjection.AutoSize = true;
            this.lblCodeInjection.Location = new System.Drawing.Point(11, 116);
            this.lblCodeInjection.Name = "lblCodeInjection";
            this.lblCodeInjection.Size = new System.Drawing.Size(78, 13);
            this.lblCodeInjection.TabIndex = 56;
            this.lblCodeInjection.Text = "Code Injection:";
            //
            // lblAllowedExplaination
            //
            this.lblAllowedExplaination.Location = new System.Drawing.Point(11, 169);
            this.lblAllowedExplaination.Name = "lblAllowedExplaination";
            this.lblAllowedExplaination.Size = new System.Drawing.Size(522, 41);
            this.lblAllowedExplaination.TabIndex = 55;
            this.lblAllowedExplaination.Text = resources.GetString("lblAllowedExplaination.Text");
            //
            // gbUnknownAction
            //
            this.gbUnknownAction.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbUnknownAction.Location = new System.Drawing.Point(206, 100);
            this.gbUnknownAction.Name = "gbUnknownAction";
            this.gbUnknownAction.Size = new System.Drawing.Size(310, 1);
            this.gbUnknownAction.TabIndex = 54;
            this.gbUnknownAction.TabStop = false;
            this.gbUnknownAction.Text = "groupBox1";
            //
            // lblUnknownAction
            //
            this.lblUnknownAction.AutoSize = true;
            this.lblUnknownAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnknownAction.Location = new System.Drawing.Point(11, 92);
            this.lblUnknownAction.Name = "lblUnknownAction";
            this.lblUnknownAction.Size = new System.Drawing.Size(186, 13);
            this.lblUnknownAction.TabIndex = 53;
            this.lblUnknownAction.Text = "Unknown Code Injectors Action";
            //
            // lblProcessProtectionExplaination
            //
            this.lblProcessProtectionExplaination.Location = new System.Drawing.Point(11, 53);
            this.lblProcessProtectionExplaination.Name = "lblProcessProtectionExplaination";
            this.lblProcessProtectionExplaination.Size = new System.Drawing.Size(522, 35);
            this.lblProcessProtectionExplaination.TabIndex = 52;
            this.lblProcessProtectionExplaination.Text = "The Process Protection property page is used to set the action for unknown code in" +
                "jectors and to add your own allowed code injectors.";
            //
            // lblProcessProtection
            //
            this.lblProcessProtection.AutoSize = true;
            this.lblProcessProtection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessProtection.Location = new System.Drawing.Point(10, 18);
            this.lblProcessProtection.Name = "lblProcessProtection";
            this.lblProcessProtection.Size = new System.Drawing.Size(170, 20);
            this.lblProcessProtection.TabIndex = 51;
            this.lblProcessProtection.Text = "Process Protection";
            //
            // lvProcessProtection
            //
            this.lvProcessProtection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvProcessProtection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvProcessProtection.FullRowSelect = true;
            this.lvProcessProtection.HideSelection = false;
            this.lvProcessProtection.Location = new System.Drawing.Point(14, 246);
            this.lvProcessProtection.Name = "lvProcessProtection";
            this.lvProcessProtection.ShowItemToolTips = true;
            this.lvProcessProtection.Size = new System.Drawing.Size(518, 136);
            this.lvProcessProtection.TabIndex = 68;
            this.lvProcessProtection.UseCompatibleStateImageBehavior = false;
            this.lvProcessProtection.View = System.Windows.Forms.View.Details;
            this.lvProcessProtection.SelectedIndexChanged += new System.EventHandler(this.lvProcessProtection_SelectedIndexChanged);
            this.lvProcessProtection.DoubleClick += new System.EventHandler(this.lvProcessProtection_DoubleClick);
            this.lvProcessProtection.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvProcessProtection_ColumnClick);
            this.lvProcessProtection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvProcessProtection_KeyDown);
            //
            // ProcessProtectionDlg
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(545, 395);
            this.ControlBox = false;
            this.Controls.Add(this.lvProcessProtection);
            this.Controls.Add(this.gbAllowedInjectors);
            this.Controls.Add(this.lblAllowedInjectors);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cmbInjectorAction);
            this.Controls.Add(this.lblCodeInjection);
            this.Controls.Add(this.lblAllowedExplaination);
            this.Controls.Add(this.gbUnknownAction);
            this.Controls.Add(this.lblUnknownAction);
            this.Controls.Add(this.lblProcessProtectionExplaination);
            this.Controls.Add(this.lblProcessProtection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessProtectionDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
