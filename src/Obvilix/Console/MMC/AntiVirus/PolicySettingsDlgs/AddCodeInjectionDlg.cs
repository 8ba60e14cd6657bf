/*
 * Dialog that adds or edits one allowed code-injector row (name, program path, MD5) in a list view
 * owned by the caller. On load, if the caller's list has a selection, the fields are filled from
 * the focused row; otherwise they start empty. Browse picks an .exe, fills the path, and shows its
 * MD5 hash. OK validates the input, rejects names or paths already used by another row, then
 * either replaces the focused row or appends a new one and sets ApplyEnabled. The list view is
 * changed directly, so edits are visible to the caller before the dialog closes.
 */
namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    using System;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.IO;
    using System.Security.Cryptography;

    /// <summary>
    /// A selection in the caller's list when the dialog opens means edit mode; no selection means
    /// add mode. Both Load and OK test this.
    /// </summary>
    public class AddCodeInjectionDlg : Form
    {
        /// <summary>
        /// The caller's list, changed in place. Column 0 holds the injector name, column 1 the path
        /// and column 2 the MD5 hex string.
        /// </summary>
        private ListView m_AllowedCodeInjectorsListView;
        /// <summary>
        /// Becomes true only after OK successfully writes a row. The caller reads it through
        /// ApplyEnabled.
        /// </summary>
        private bool m_bApplyEnabled;
        private string m_strTitle;
        /// <summary>
        /// Set by every change to the path box, including the one Load makes when it fills the box
        /// for an existing row. OK uses it to decide whether to rehash the file.
        /// </summary>
        private bool m_bIsPathChanged;
        /// <summary>
        /// The value written to column 2 of the row. It is recomputed on OK when the path changed
        /// and otherwise keeps what Load set.
        /// </summary>
        private string m_strSignature;
        private System.ComponentModel.IContainer components;
        private Label lblAdvancedUser;
        private Label lblInjectorName;
        private Label lblProgramPath;
        private Label lblPathExample;
        private TextBox txtInjectorName;
        private TextBox txtProgramPath;
        private Button btnBrowse;
        private Button btnCancel;
        private Button btnOK;
        private Label lblExample;
        #region Initialize

        public AddCodeInjectionDlg(ListView allowedCodeInjectorsListView, string strTitle)
        {
            // This must run before SetLocalizedStrings, because that method writes to the controls
            // created here.
            InitializeComponent();
            m_strTitle = strTitle;
            SetLocalizedStrings();
            m_AllowedCodeInjectorsListView = allowedCodeInjectorsListView;
            m_bApplyEnabled = false;
            m_bIsPathChanged = false;
        }

        private void SetLocalizedStrings()
        {
            Text = m_strTitle;
            lblAdvancedUser.Text = AntiVirusResourceMgr.GetString("tag_aci_lblAdvancedUser");
            lblInjectorName.Text = AntiVirusResourceMgr.GetString("tag_aci_lblInjectorName") + ":";
            lblProgramPath.Text = AntiVirusResourceMgr.GetString("tag_lvProgramPath") + ":";
            // Both MD5 labels start blank and are filled only once a file is chosen or an existing
            // row is loaded.
            lblExample.Text = "";
            lblPathExample.Text = "";
            btnBrowse.Text = AntiVirusResourceMgr.GetString("tag_Firewall_btnBrowse");
            btnOK.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnOk");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
        }
        #endregion

        #region GUI Events
        /// <summary>
        /// Hashes the whole file through the reader's underlying stream and writes each of the 16
        /// bytes as two uppercase hex digits. The result is always 32 characters, or an empty
        /// string if the path is null or empty, the file does not exist, or any exception occurs.
        /// </summary>
        private string GetMD5Signature(string strFilePath)
        {
            string strSig = "";
            try
            {
                if (String.IsNullOrEmpty(strFilePath)) return strSig;
                if (File.Exists(strFilePath))
                {
                    using (var file = new StreamReader(strFilePath))
                    using (MD5 md5 = new MD5CryptoServiceProvider())
                    {
                        foreach (byte b in md5.ComputeHash(file.BaseStream) )
                        {
                            strSig += b.ToString("X2");
                        }
                    }
                }
            }
            catch (System.Exception)
            {}
            return strSig;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "Files (*.exe)|*.exe";
            fileDlg.Multiselect = false;
            fileDlg.ShowReadOnly = true;
            // The path box is read-only, so this dialog and Load are the only ways a path gets in.
            // Setting its text also sets m_bIsPathChanged.
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                txtProgramPath.Text = fileDlg.FileName;
                // A name the user has already typed is kept. Only an empty name is filled with the
                // file name, including its extension, e.g. "inj.exe".
                if (txtInjectorName.Text.Equals(""))
                {
                    txtInjectorName.Text = Path.GetFileName(fileDlg.FileName);
                }
                Cursor.Current = Cursors.WaitCursor;
                lblExample.Text = "MD5:";
                // Asks for a repaint so the "MD5:" caption shows before the hash of a large file
                // starts.
                this.Invalidate();
                lblPathExample.Text = GetMD5Signature(txtProgramPath.Text.Trim());
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every early return below leaves the dialog open. The OK button has no DialogResult
            // of its own, so the dialog closes only once DialogResult is set at the end.
            if (txtInjectorName.Text.Trim().Equals("") || txtProgramPath.Text.Trim().Equals(""))
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Incomplete_Info"),
                                AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                return;
            }
            try
            {
                // A path must have both a file name and an extension. For example, "C:\tools\inj"
                // has no extension and is rejected with the "valid program name" message.
                string strFileName = Path.GetFileNameWithoutExtension(txtProgramPath.Text.Trim());
                string strExtName = Path.GetExtension(txtProgramPath.Text.Trim());
                if(String.IsNullOrEmpty(strFileName) || strExtName.Equals("")) 
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidProgramName"),
                                    AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                    txtProgramPath.Focus();
                    return;
                }
            }
            catch (Exception)
            {
                // Reached if the Path calls throw on a malformed path. This shows a different
                // message from the missing-name case.
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"),
                                AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                txtProgramPath.Focus();
                return;
            }
            // Check for Duplicate Values
            if (m_AllowedCodeInjectorsListView.Items.Count > 0)
            {
                // Within programpath
                foreach (ListViewItem item in m_AllowedCodeInjectorsListView.Items)
                {
                    // The comparison is case-insensitive in the current culture, so "C:\A.EXE"
                    // matches "c:\a.exe". In edit mode, a match on the focused row itself is
                    // allowed; any other match is a duplicate.
                    if (item.SubItems[1].Text.Equals(txtProgramPath.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (m_AllowedCodeInjectorsListView.SelectedItems.Count > 0 && item.Index != m_AllowedCodeInjectorsListView.FocusedItem.Index)
                        {
                            MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Proces_already_present"),
                                AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                        else if (m_AllowedCodeInjectorsListView.SelectedItems.Count == 0)
                        {
                            MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Proces_already_present"),
                                AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // Within Injector Name
                foreach (ListViewItem item in m_AllowedCodeInjectorsListView.Items)
                {
                    // Same rule as the path check, applied to the name column.
                    if (item.SubItems[0].Text.Equals(txtInjectorName.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (m_AllowedCodeInjectorsListView.SelectedItems.Count > 0 && item.Index != m_AllowedCodeInjectorsListView.FocusedItem.Index)
                        {
                            MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Proces_already_present"),
                                AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                        else if (m_AllowedCodeInjectorsListView.SelectedItems.Count == 0)
                        {
                            MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Proces_already_present"),
                                AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // Rehashes only when the path box changed. Otherwise m_strSignature keeps the value
            // Load set.
            if (m_bIsPathChanged)
            {
                Cursor.Current = Cursors.WaitCursor;
                m_strSignature = GetMD5Signature(txtProgramPath.Text.Trim());
                Cursor.Current = Cursors.Default;
            }
            // Columns are built in the order name, path, signature, matching the SubItems indexes
            // read in Load and the duplicate checks.
            ListViewItem oItem = new ListViewItem(new[] { txtInjectorName.Text.Trim(), txtProgramPath.Text.Trim(), m_strSignature });
            if (m_AllowedCodeInjectorsListView.SelectedItems.Count > 0)
            {
                // In edit mode the focused row is removed and the new row inserted at the same
                // index, so the edited entry keeps its place in the list.
                int nIndex = m_AllowedCodeInjectorsListView.FocusedItem.Index;
                m_AllowedCodeInjectorsListView.Items.RemoveAt(nIndex);
                m_AllowedCodeInjectorsListView.Items.Insert(nIndex, oItem);
            }
            else
            {
                m_AllowedCodeInjectorsListView.Items.Add(oItem);
            }
            m_bApplyEnabled = true;
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private bool IsValidPath(string path)
        {
            Regex r = new Regex(@"^(([a-zA-Z]\:)|(\\)|([%]([^/:*?<>""|]*)[%]))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");
            return r.IsMatch(path);
        }

        private void AddCodeInjectionDlg_Load(object sender, EventArgs e)
        {
            // Edit mode copies the focused row into the fields. Setting the path text raises
            // TextChanged and so sets m_bIsPathChanged.
            if (m_AllowedCodeInjectorsListView.SelectedItems.Count > 0)
            {
                txtInjectorName.Text = m_AllowedCodeInjectorsListView.FocusedItem.SubItems[0].Text.Trim();
                txtProgramPath.Text = m_AllowedCodeInjectorsListView.FocusedItem.SubItems[1].Text.Trim();
                m_strSignature = m_AllowedCodeInjectorsListView.FocusedItem.SubItems[1].Text.Trim();
                lblExample.Text = "MD5:";
                // Shows the stored column-2 hash without reading the file again.
                lblPathExample.Text = m_AllowedCodeInjectorsListView.FocusedItem.SubItems[2].Text;
            }
            else
            {
                txtInjectorName.Text = "";
                txtProgramPath.Text = "";
            }
        }

        /// <summary>
        /// The caller reads this after the dialog closes. It is true only if OK wrote a row.
        /// </summary>
        public bool ApplyEnabled
        {
            get { return m_bApplyEnabled; }
            set { m_bApplyEnabled = value; }
        }

        /// <summary>
        /// Wired in InitializeComponent. It fires on any text change, whether from Browse or from
        /// Load.
        /// </summary>
        private void txtProgramPath_TextChanged(object sender, EventArgs e)
        {
            m_bIsPathChanged = true;
        }
        #endregion

        #region Designer code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not when finalizing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with default English text that SetLocalizedStrings later overwrites.
        /// It makes the path box read-only, maps Enter to OK and Esc to Cancel, and connects the
        /// Load, Browse, OK and path-changed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCodeInjectionDlg));
            this.lblAdvancedUser = new System.Windows.Forms.Label();
            this.lblInjectorName = new System.Windows.Forms.Label();
            this.lblProgramPath = new System.Windows.Forms.Label();
            this.lblPathExample = new System.Windows.Forms.Label();
            this.txtInjectorName = new System.Windows.Forms.TextBox();
            this.txtProgramPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblExample = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAdvancedUser
            // 
            this.lblAdvancedUser.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAdvancedUser.Location = new System.Drawing.Point(12, 9);
            this.lblAdvancedUser.Name = "lblAdvancedUser";
            this.lblAdvancedUser.Size = new System.Drawing.Size(401, 53);
            this.lblAdvancedUser.TabIndex = 0;
            this.lblAdvancedUser.Text = resources.GetString("lblAdvancedUser.Text");
            // 
            // lblInjectorName
            // 
            this.lblInjectorName.AutoSize = true;
            this.lblInjectorName.Location = new System.Drawing.Point(12, 64);
            this.lblInjectorName.Name = "lblInjectorName";
            this.lblInjectorName.Size = new System.Drawing.Size(76, 13);
            this.lblInjectorName.TabIndex = 1;
            this.lblInjectorName.Text = "Injector Name:";
            // 
            // lblProgramPath
            // 
            this.lblProgramPath.AutoSize = true;
            this.lblProgramPath.Location = new System.Drawing.Point(12, 109);
            this.lblProgramPath.Name = "lblProgramPath";
            this.lblProgramPath.Size = new System.Drawing.Size(73, 13);
            this.lblProgramPath.TabIndex = 2;
            this.lblProgramPath.Text = "Program path:";
            // 
            // lblPathExample
            // 
            this.lblPathExample.AutoSize = true;
            this.lblPathExample.BackColor = System.Drawing.SystemColors.Control;
            this.lblPathExample.Enabled = false;
            this.lblPathExample.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPathExample.Location = new System.Drawing.Point(42, 156);
            this.lblPathExample.Name = "lblPathExample";
            this.lblPathExample.Size = new System.Drawing.Size(114, 13);
            this.lblPathExample.TabIndex = 3;
            this.lblPathExample.Text = "MD5 of the Injector file";
            // 
            // txtInjectorName
            // 
            this.txtInjectorName.Location = new System.Drawing.Point(15, 83);
            this.txtInjectorName.Name = "txtInjectorName";
            this.txtInjectorName.Size = new System.Drawing.Size(309, 20);
            this.txtInjectorName.TabIndex = 4;
            // 
            // txtProgramPath
            // 
            this.txtProgramPath.Location = new System.Drawing.Point(15, 127);
            this.txtProgramPath.Name = "txtProgramPath";
            this.txtProgramPath.ReadOnly = true;
            this.txtProgramPath.Size = new System.Drawing.Size(309, 20);
            this.txtProgramPath.TabIndex = 5;
            this.txtProgramPath.TextChanged += new System.EventHandler(this.txtProgramPath_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(332, 125);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 23);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(332, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(246, 191);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblExample
            // 
            this.lblExample.AutoSize = true;
            this.lblExample.BackColor = System.Drawing.SystemColors.Control;
            this.lblExample.Enabled = false;
            this.lblExample.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExample.Location = new System.Drawing.Point(12, 156);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(33, 13);
            this.lblExample.TabIndex = 43;
            this.lblExample.Text = "MD5:";
            // 
            // AddCodeInjectionDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(421, 222);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtProgramPath);
            this.Controls.Add(this.txtInjectorName);
            this.Controls.Add(this.lblPathExample);
            this.Controls.Add(this.lblProgramPath);
            this.Controls.Add(this.lblInjectorName);
            this.Controls.Add(this.lblAdvancedUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCodeInjectionDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Code Injection";
            this.Load += new System.EventHandler(this.AddCodeInjectionDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
