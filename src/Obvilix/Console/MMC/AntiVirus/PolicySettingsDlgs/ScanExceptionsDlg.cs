/*
 * Settings page that shows a policy's scan exceptions in a four-column list and lets the user add,
 * select and delete entries. LoadConfigSettings fills the list from the AVConfiguration passed to
 * the constructor. SaveConfigSettings rebuilds the configuration's exception list from the rows,
 * turning the localized type text back into an AllowItemType. Edits go through ApplyEnabled, which
 * reaches the hosting PolicyControlCenterDlg three parents up to enable Apply and mark the page
 * dirty. The click, mouse and selection handlers keep the Select All and Delete buttons in step
 * with the list's contents and selection.
 */
using System;
using System.Windows.Forms;
using Obvilix.Console.SDK;
using System.Collections.Generic;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class ScanExceptionsDlg : Form, IAVConfigFormBase

    {
        /// <summary>
        /// This class sets the flag only to true, and only inside the ApplyEnabled setter.
        /// </summary>
        private bool m_bIsPageDirty = false;
        AVConfiguration m_avPolicyConfig = null;      
        private System.ComponentModel.IContainer components;
        private Label lblScanExceptionsInfo;
        private Label lblListItemInfo;
        private ListView lvScanExceptions;
        private Button btnAdd;
        private Button btnSelectAll;
        private Button btnDelete;
        private Label lblScanExceptions;
        /// <summary>
        /// This is the column last clicked for sorting. The value -1 means none yet, so the first
        /// click on any column sorts ascending.
        /// </summary>
        int sortColumn = -1;
        string m_connectedUserName;
        /// <summary>
        /// The controls must exist before the texts and columns are set. The list stays empty until
        /// LoadConfigSettings is called.
        /// </summary>
        public ScanExceptionsDlg(AVConfiguration i_avPolicyConfig, string i_connectedUserName)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            m_connectedUserName = i_connectedUserName;
            InitializeComponent();
            SetLocalizedStrings();
            InitializeListView();
        }

        private void SetLocalizedStrings()
        {
            lblScanExceptions.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_ScanExceptions");
            lblScanExceptionsInfo.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_lblScanExceptionsInfo");
            lblListItemInfo.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_lblListItemInfo");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnAdd");
            btnSelectAll.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnSelectAll");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnDelete");
        }
        /// <summary>
        /// The column order (name, type, date added, user) matters: SetControlsStatus and
        /// SaveConfigSettings read subitems by that index. Widths scale with the font's point size
        /// converted to an integer. For example, at 8.25 pt Convert.ToInt32 gives 8, so the widths
        /// are 224, 104, 128 and 80 pixels.
        /// </summary>
        public void InitializeListView()
        {
            lvScanExceptions.Columns.Add(AntiVirusResourceMgr.GetString("tag_ScanExceptions_lvScanExceptionsHeaderName"), 28 * Convert.ToInt32(lvScanExceptions.Font.SizeInPoints), HorizontalAlignment.Left);
            lvScanExceptions.Columns.Add(AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_dgvColType"), 13 * Convert.ToInt32(lvScanExceptions.Font.SizeInPoints), HorizontalAlignment.Left);
            lvScanExceptions.Columns.Add(AntiVirusResourceMgr.GetString("tag_Report_DateAdded"), 16 * Convert.ToInt32(lvScanExceptions.Font.SizeInPoints), HorizontalAlignment.Left);
            lvScanExceptions.Columns.Add(AntiVirusResourceMgr.GetString("tag_ScanExceptions_lvUser"), 10 * Convert.ToInt32(lvScanExceptions.Font.SizeInPoints), HorizontalAlignment.Left);

            // For these four UI languages, Select All grows to 120 pixels, ending at x=215. Delete
            // then moves to x=240 and grows to 130 so the two buttons do not overlap.
            if (AntiVirusResourceMgr.TwoLetterLanguageName.Equals("de", StringComparison.CurrentCultureIgnoreCase)
               || AntiVirusResourceMgr.TwoLetterLanguageName.Equals("fr", StringComparison.CurrentCultureIgnoreCase)
               || AntiVirusResourceMgr.TwoLetterLanguageName.Equals("es", StringComparison.CurrentCultureIgnoreCase)
               || AntiVirusResourceMgr.TwoLetterLanguageName.Equals("ja", StringComparison.CurrentCultureIgnoreCase))
            {
                btnSelectAll.Width = 120;
                btnDelete.Left = 240;
                btnDelete.Width = 130;
            }
        }

        /// <summary>
        /// AddItems receives the list view itself and the connected user name. After it closes, any
        /// non-empty list enables Select All and Apply, even if nothing new was added.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            AddItems addItemDlg = new AddItems(lvScanExceptions, m_connectedUserName);
            addItemDlg.ShowDialog();
            if (lvScanExceptions.Items.Count > 0)
            {
                btnSelectAll.Enabled = true;
                ApplyEnabled = true;
            }
        }

        /// <summary>
        /// Selecting each row raises SelectedIndexChanged, which enables Delete. Select All then
        /// disables itself; MouseDown or a partial selection turns it back on.
        /// </summary>
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            for (int listindex = 0; listindex <= lvScanExceptions.Items.Count - 1; listindex++)
            {
                lvScanExceptions.Items[listindex].Selected = true;
            }
            lvScanExceptions.Focus();
            btnSelectAll.Enabled = false;
        }
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // Nothing changes unless the user confirms with Yes.
            if (MessageBox.Show(AntiVirusResourceMgr.GetString("tag_AddItems_DeleteConfirmationMsg"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // When every row is selected, the list is cleared in one step instead of row by
                // row.
                if (lvScanExceptions.SelectedItems.Count == lvScanExceptions.Items.Count)
                {
                    lvScanExceptions.Items.Clear();
                    ApplyEnabled = true;
                }
                else
                {
                    // The index advances only past unselected rows, because removing a row shifts
                    // the next one into the same index. Example: with rows A (selected), B, C
                    // (selected), A is removed at index 0 and B moves to 0. B is skipped, C at
                    // index 1 is removed, and the selected count reaches zero, which ends the
                    // loop. The break stops the walk once the index passes the last row.
                    int listindex = 0;
                    for ( ; lvScanExceptions.SelectedItems.Count > 0; )
                    {
                        if (lvScanExceptions.Items[listindex].Selected == true)
                        {
                            lvScanExceptions.Items.Remove(lvScanExceptions.Items[listindex]);
                        }
                        else
                        {
                            listindex++;
                            if (listindex > (lvScanExceptions.Items.Count - 1))
                            {
                                break;
                            }
                        }
                    }
                    ApplyEnabled = true;
                    // The row that still has focus, if any, is selected again, so
                    // SelectedIndexChanged keeps Delete enabled.
                    if(lvScanExceptions.FocusedItem != null && lvScanExceptions.FocusedItem.Index != -1)
                    {
                        lvScanExceptions.Items[lvScanExceptions.FocusedItem.Index].Selected = true;
                    }                    
                }
                // With no rows left, neither Select All nor Delete has anything to act on.
                if (lvScanExceptions.Items.Count == 0)
                {
                    btnSelectAll.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Any click on a non-empty list re-enables Select All, which disables itself after use.
        /// </summary>
        private void lvScanExceptions_MouseDown(object sender, MouseEventArgs e)
        {
            if (lvScanExceptions.Items.Count > 0)
            {
                btnSelectAll.Enabled = true;
            }
        }

        /// <summary>
        /// Delete is enabled whenever at least one row is selected. Select All is disabled only
        /// when the selection already covers every row.
        /// </summary>
        private void lvScanExceptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvScanExceptions.SelectedItems.Count > 0)
            {
                if (lvScanExceptions.SelectedItems.Count == lvScanExceptions.Items.Count)
                {
                    btnSelectAll.Enabled = false;                    
                }
                else
                {
                    btnSelectAll.Enabled = true;                    
                }
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Clicking a new column starts ascending order, and clicking the same column again toggles
        /// between ascending and descending. The new ListViewItemComparer receives the clicked
        /// column and the chosen order.
        /// </summary>
        private void lvScanExceptions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumn)
            {
                // Set the sort column to the new one.
                sortColumn = e.Column;
                // Set the sort order to ascending by default.
                lvScanExceptions.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (lvScanExceptions.Sorting == SortOrder.Ascending)
                {
                    lvScanExceptions.Sorting = SortOrder.Descending;
                }
                else
                {
                    lvScanExceptions.Sorting = SortOrder.Ascending;
                }
            }

            // Call the sort method to manually sort.
            lvScanExceptions.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer object.
            this.lvScanExceptions.ListViewItemSorter = new ListViewItemComparer(e.Column, lvScanExceptions.Sorting);
        }

        /// <summary>
        /// This rebuilds the list from the configuration and discards the current rows. Each
        /// exception becomes one row of name, localized type text, date added and user. A type
        /// outside the four handled cases shows the file-name text, and an empty user shows
        /// AntiVirusConstants.UnknownUser. Each item's Name joins the item name and the type text
        /// with an underscore.
        /// </summary>
        private void SetControlsStatus()
        {
             lvScanExceptions.Items.Clear(); 
             foreach (ScanExceptionsSettings settings in m_avPolicyConfig.ScanExceptionsSettings)
             {
                 string strType = AntiVirusResourceMgr.GetString("tag_AddItems_listFileName");

                 switch (settings.Type)
                 {
                     case AllowItemType.FileByNameOnly:
                         strType = AntiVirusResourceMgr.GetString("tag_AddItems_listFileName");
                         break;
                     case AllowItemType.FileByFullPath:
                         strType = AntiVirusResourceMgr.GetString("tag_AddItems_listFileNameAndPath");
                         break;
                     case AllowItemType.EntireFolder:
                         strType = AntiVirusResourceMgr.GetString("tag_AddItems_listFolder");
                         break;
                     case AllowItemType.ThreatId:
                         strType = AntiVirusResourceMgr.GetString("tag_AddItems_listThreatId");
                         break;
                 }

                 ListViewItem newItem = new ListViewItem(new string[] { settings.ItemName, strType, settings.AddedDate, string.IsNullOrEmpty(settings.User) ? AntiVirusConstants.UnknownUser : settings.User });
                 newItem.Name = settings.ItemName + "_" + strType;
                 lvScanExceptions.Items.Add(newItem);
             }

            // Select All follows whether any rows were loaded. Delete is switched off here only
            // for an empty list; otherwise the selection handler sets it.
            if (lvScanExceptions.Items.Count > 0)
            {
                btnSelectAll.Enabled = true;
            }
            else if (lvScanExceptions.Items.Count == 0)
            {
                btnSelectAll.Enabled = false;
                btnDelete.Enabled = false;
            }
        }
    
        /// <summary>
        /// This replaces the configuration's exceptions with one entry per row, read by subitem
        /// index in the column order set in InitializeListView. The type comes from an exact
        /// comparison with the same localized strings used for display, and text matching none of
        /// the first three becomes ThreatId. The user column is copied as shown, so a row that
        /// displayed the unknown-user text saves that text. Any exception is caught and ignored,
        /// and the method returns true in every case.
        /// </summary>
        public bool SaveConfigSettings()
        {
            try
            {
                List<ScanExceptionsSettings> exceptionList = m_avPolicyConfig.ScanExceptionsSettings;

                exceptionList.Clear();
                for (int nIndex = 0; nIndex < lvScanExceptions.Items.Count; nIndex++)
                {
                    ScanExceptionsSettings objException = new ScanExceptionsSettings();
                    objException.ItemName = lvScanExceptions.Items[nIndex].SubItems[0].Text;
                    if (lvScanExceptions.Items[nIndex].SubItems[1].Text.CompareTo(AntiVirusResourceMgr.GetString("tag_AddItems_listFileName")) == 0)
                    {
                        objException.Type = AllowItemType.FileByNameOnly;
                    }
                    else if (lvScanExceptions.Items[nIndex].SubItems[1].Text.CompareTo(AntiVirusResourceMgr.GetString("tag_AddItems_listFileNameAndPath")) == 0)
                    {
                        objException.Type = AllowItemType.FileByFullPath;
                    }
                    else if (lvScanExceptions.Items[nIndex].SubItems[1].Text.CompareTo(AntiVirusResourceMgr.GetString("tag_AddItems_listFolder")) == 0)
                    {
                        objException.Type = AllowItemType.EntireFolder;
                    }
                    else
                    {
                        objException.Type = AllowItemType.ThreatId;
                    }

                    objException.AddedDate = lvScanExceptions.Items[nIndex].SubItems[2].Text;
                    objException.User = lvScanExceptions.Items[nIndex].SubItems[3].Text;
                    exceptionList.Add(objException);
                }

                
            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// This fills the list from the configuration. Like saving, it ignores any exception and
        /// always returns true.
        /// </summary>
        public bool LoadConfigSettings()
        {
            try
            {                              
                SetControlsStatus();            
            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// The page checks nothing; every call reports success.
        /// </summary>
        public bool ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        #region IAVConfigFormBase Members

        public bool IsPageDirty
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
        /// Precondition: the page must sit three parent levels below a PolicyControlCenterDlg, or
        /// the cast throws. The setter acts only while that dialog's current tree node name equals
        /// the localized scan-exceptions title. It then forwards the value to the dialog's Apply
        /// state and marks the page dirty, even when the value is false.
        /// </summary>
        bool ApplyEnabled
        {
            get 
            {
                PolicyControlCenterDlg policyDlg = (PolicyControlCenterDlg)this.Parent.Parent.Parent;
                return policyDlg.ApplyEnabled;
            }
            set 
            {
                string strTreeNodeName = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_ScanExceptions");
                PolicyControlCenterDlg policyDlg = (PolicyControlCenterDlg)this.Parent.Parent.Parent;
                if (policyDlg.CurrentTreeNodeName == strTreeNodeName)
                { 
                    policyDlg.ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }              
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Select All and Delete start disabled, and the handlers enable them as rows appear and
        /// are selected. HideSelection is off, so selected rows stay highlighted while the buttons
        /// have focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScanExceptionsInfo = new System.Windows.Forms.Label();
            this.lblListItemInfo = new System.Windows.Forms.Label();
            this.lvScanExceptions = new System.Windows.Forms.ListView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblScanExceptions = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblScanExceptionsInfo
            // 
            this.lblScanExceptionsInfo.Location = new System.Drawing.Point(12, 51);
            this.lblScanExceptionsInfo.Name = "lblScanExceptionsInfo";
            this.lblScanExceptionsInfo.Size = new System.Drawing.Size(505, 28);
            this.lblScanExceptionsInfo.TabIndex = 0;
            this.lblScanExceptionsInfo.Text = "Specify the files or folders that are known to be safe. By adding the files or folders, Obvilix Anti-Virus will not report the files as malicious or infected.";
            // 
            // lblListItemInfo
            // 
            this.lblListItemInfo.Location = new System.Drawing.Point(12, 93);
            this.lblListItemInfo.Name = "lblListItemInfo";
            this.lblListItemInfo.Size = new System.Drawing.Size(505, 25);
            this.lblListItemInfo.TabIndex = 1;
            this.lblListItemInfo.Text = "The following list displays the items that are safe and will not be reported as a virus.";
            // 
            // lvScanExceptions
            // 
            this.lvScanExceptions.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvScanExceptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvScanExceptions.BackColor = System.Drawing.SystemColors.Window;
            this.lvScanExceptions.FullRowSelect = true;
            this.lvScanExceptions.GridLines = true;
            this.lvScanExceptions.HideSelection = false;
            this.lvScanExceptions.Location = new System.Drawing.Point(12, 155);
            this.lvScanExceptions.Name = "lvScanExceptions";
            this.lvScanExceptions.ShowItemToolTips = true;
            this.lvScanExceptions.Size = new System.Drawing.Size(554, 332);
            this.lvScanExceptions.TabIndex = 2;
            this.lvScanExceptions.UseCompatibleStateImageBehavior = false;
            this.lvScanExceptions.View = System.Windows.Forms.View.Details;
            this.lvScanExceptions.SelectedIndexChanged += new System.EventHandler(this.lvScanExceptions_SelectedIndexChanged);
            this.lvScanExceptions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvScanExceptions_ColumnClick);
            this.lvScanExceptions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvScanExceptions_MouseDown);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(12, 118);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Location = new System.Drawing.Point(95, 118);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 4;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(178, 118);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(91, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Delete from list";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblScanExceptions
            // 
            this.lblScanExceptions.AutoSize = true;
            this.lblScanExceptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanExceptions.Location = new System.Drawing.Point(10, 19);
            this.lblScanExceptions.Name = "lblScanExceptions";
            this.lblScanExceptions.Size = new System.Drawing.Size(149, 20);
            this.lblScanExceptions.TabIndex = 96;
            this.lblScanExceptions.Text = "Scan Exceptions";
            // 
            // ScanExceptionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.lblScanExceptions);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lvScanExceptions);
            this.Controls.Add(this.lblListItemInfo);
            this.Controls.Add(this.lblScanExceptionsInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanExceptionsDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
