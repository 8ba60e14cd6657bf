/*
 * Edits one program rule in a grid shared with the caller: a name, a program path or bare file
 * name, and four Allow/Block choices for trusted and untrusted inbound and outbound traffic. The
 * caller sets the properties before showing the dialog, and Load copies them into the controls. On
 * OK the input is checked as a full path or a bare .exe name. Then a six-cell row is written into
 * the grid, either replacing the current row when one is selected or inserted before the last row.
 * After that ApplyEnabled becomes true and the dialog closes. A bool in each row's Tag decides
 * whether the name and path of a selected row may be edited.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GenericDataGridView;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class ApplicationRuleDlg : Form
    {
        #region Private member vars

        /// <summary>
        /// Backing values for the public properties, read by InitializeControls on Load; the result
        /// of OK goes straight into the grid, not back into these fields.
        /// </summary>
        private string m_strAppName;
        private string m_strAppPath;
        private string m_strTrustedInbound;
        private string m_strTrustedOutbound;
        private string m_strNotTrustedInbound;
        private string m_strNotTrustedOutbound;
        private string m_strTitle;
        /// <summary>
        /// Becomes true only when btnAdd_Click writes a row, so the caller can tell whether the
        /// grid changed.
        /// </summary>
        private Boolean m_bApplyEnabled;
        /// <summary>
        /// Grid owned by the caller; this dialog reads its selection, row Tags and first two cells,
        /// and inserts or replaces rows in it.
        /// </summary>
        private GenericDataGridView.GenericDataGridView m_appExceptionDataGridView;
        #endregion

        #region Constructor / Localized strings

        public ApplicationRuleDlg(GenericDataGridView.GenericDataGridView appExceptionDataGridView, string title)
        {
            InitializeComponent();

            // The title must be stored before SetLocalizedStrings, which copies it into the form
            // caption.
            m_strTitle = title;
            m_appExceptionDataGridView = appExceptionDataGridView;
            SetLocalizedStrings();
            m_bApplyEnabled = false;

            // Defaults: Block for both inbound choices and Allow for both outbound ones. These are
            // the same resource strings placed in the combo boxes, so SelectedItem can find them
            // by equality on Load.
            m_strTrustedInbound = AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock");
            m_strTrustedOutbound = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow");
            m_strNotTrustedInbound = AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock");
            m_strNotTrustedOutbound = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow");
        }

        /// <summary>
        /// Replaces the designer texts with resource strings and fills the combo boxes, so it must
        /// run only once or each list would get duplicate items.
        /// </summary>
        private void SetLocalizedStrings()
        {
            lblApplicationRule.Text = AntiVirusResourceMgr.GetString("tag_ard_lblApplictionRule");
            lblName.Text = AntiVirusResourceMgr.GetString("tag_ScanExceptions_lvScanExceptionsHeaderName") + ":";
            lblFilePathOrName.Text = AntiVirusResourceMgr.GetString("tag_ard_lblFilePathOrName");
            lblExample.Text = AntiVirusResourceMgr.GetString("tag_rd_lblExample");
            lblTrustedInbound.Text = AntiVirusResourceMgr.GetString("tag_aed_lblTrustedZoneInbound");
            lblTrustedOutbound.Text = AntiVirusResourceMgr.GetString("tag_aed_lblTrustedZoneOutbound");
            lblNotTrustedInbound.Text = AntiVirusResourceMgr.GetString("tag_aed_lblUntrustedZoneInbound");
            lblNotTrustedOutbound.Text = AntiVirusResourceMgr.GetString("tag_aed_lblUntrustedZoneOutbound");
            linklblWhatZone.Text = AntiVirusResourceMgr.GetString("tag_aed_linklblWhatZone");
            btnBrowse.Text = AntiVirusResourceMgr.GetString("tag_Firewall_btnBrowse");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnOk");
            this.Text = m_strTitle;
            InitializeComboBoxControl();
        }

        /// <summary>
        /// Each list gets Allow at index 0 and Block at index 1; the texts chosen here are what end
        /// up in the grid cells.
        /// </summary>
        private void InitializeComboBoxControl()
        {
            cmbTrustedInBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"));
            cmbTrustedInBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock"));
            cmbTrustedOutBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"));
            cmbTrustedOutBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock"));
            cmbNotTrustedInBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"));
            cmbNotTrustedInBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock"));
            cmbNotTrustedOutBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"));
            cmbNotTrustedOutBound.Items.Add(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock"));
        }
        #endregion

        #region InitializeControls/EventHandler Function

        /// <summary>
        /// Runs from Load, after the caller has set the properties. Assigning the path text also
        /// fires TextChanged, which sets the OK button once; the next line then sets it again.
        /// </summary>
        private void InitializeControls()
        {
            txtbxName.Text = AppName;
            txtbxFilePathOrName.Text = AppPath;
            btnAdd.Enabled = !String.IsNullOrEmpty(txtbxFilePathOrName.Text);
            // When a grid row is selected, its Tag (a bool) decides editability: false locks name,
            // path and Browse, leaving only the four zone choices.
            if (m_appExceptionDataGridView.SelectedRows.Count > 0)
            {
                txtbxName.Enabled = (bool)m_appExceptionDataGridView.CurrentRow.Tag;
                txtbxFilePathOrName.Enabled = (bool)m_appExceptionDataGridView.CurrentRow.Tag;
                btnBrowse.Enabled = (bool)m_appExceptionDataGridView.CurrentRow.Tag;
            }
            cmbTrustedInBound.SelectedItem = TrustedInbound;
            cmbTrustedOutBound.SelectedItem = TrustedOutbound;
            cmbNotTrustedInBound.SelectedItem = NotTrustedInbound;
            cmbNotTrustedOutBound.SelectedItem = NotTrustedOutbound;
        }

        /// <summary>
        /// Accepts text starting with a drive letter and colon, a backslash, or a %...% variable,
        /// followed by one or more "\segment" parts or a single trailing backslash. For example
        /// "c:\path\program.exe" and "%ProgramFiles%\browser\browser.exe" match, "c:\" matches,
        /// while "c:" and "program.exe" do not.
        /// </summary>
        public static bool IsValidPath(string path)
        {
            Regex rg = new Regex(@"^(([a-zA-Z]\:)|(\\)|([%]([^/:*?<>\""|]*)[%]))(\\{1}|((\\{1})[^\\]([^/:*?<>\""|]*))+)$");
            return rg.IsMatch(path);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Path checks run only for non-blank text; blank text skips straight to the name
            // check.
            if (!String.IsNullOrEmpty(txtbxFilePathOrName.Text.Trim()))
            {
                try
                {
                    // If either Path call throws on the text, the catch below reports an invalid
                    // path.
                    String stFileName = System.IO.Path.GetFileNameWithoutExtension(txtbxFilePathOrName.Text.Trim());
                    String ext = System.IO.Path.GetExtension(txtbxFilePathOrName.Text.Trim());
                    // When the name is the localized "any other application" text, the .exe check
                    // is skipped. Otherwise "app.exe" passes, while "app.bat" or ".exe" (empty
                    // file name) is rejected.
                    if (!txtbxName.Text.Trim().Equals(AntiVirusResourceMgr.GetString("tag_ae_colValueAnyOtherApp")))
                    {
                        if ((String.IsNullOrEmpty(stFileName)) || (!ext.Equals(".exe", StringComparison.CurrentCultureIgnoreCase)))
                        {
                            MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidProgramName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtbxFilePathOrName.Focus();
                            return;
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtbxFilePathOrName.Focus();
                    return;
                }
                // Becomes true only for text that looks like a full path and matches IsValidPath;
                // otherwise the text is judged as a bare file name further down.
                Boolean bValidPath = false;
                if (!txtbxName.Text.Trim().Equals(AntiVirusResourceMgr.GetString("tag_ae_colValueAnyOtherApp")))
                {
                    // The length guard keeps Substring(0, 2) in range; text of three characters or
                    // fewer always takes the bare-name route.
                    if (txtbxFilePathOrName.Text.Length > 3)
                    {
                        if ((txtbxFilePathOrName.Text.Substring(0, 1).Equals("%")) || (txtbxFilePathOrName.Text.Contains(@":\")) || (txtbxFilePathOrName.Text.Substring(0, 2).Equals(@"\\")))
                        {
                            if (!IsValidPath(txtbxFilePathOrName.Text.Trim()))
                            {
                                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtbxFilePathOrName.Focus();
                                return;
                            }
                            bValidPath = true;
                        }
                    }
                }
                // Bare-name checks, skipped when the path text itself is the "any other
                // application" text. Any of \ / " : | < > rejects the text, so "dir/app.exe"
                // fails; rooted text that slipped past the full-path test is rejected next.
                if (!bValidPath && !txtbxFilePathOrName.Text.Trim().Equals(AntiVirusResourceMgr.GetString("tag_ae_colValueAnyOtherApp")))
                {
                    if (((txtbxFilePathOrName.Text.IndexOfAny(new char[] { '\\', '/', '"', ':', '|', '<', '>' })) != -1))
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidFileName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtbxFilePathOrName.Focus();
                        return;
                    }
                    else if (Path.IsPathRooted(txtbxFilePathOrName.Text.Trim()))
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtbxFilePathOrName.Focus();
                        return;
                    }
                }
            }
            // A name is required even when the path is valid.
            if (String.IsNullOrEmpty(txtbxName.Text.Trim()))
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidProgramName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxName.Focus();
                return;
            }
            // Cell order must match the grid columns; IsDuplicateItem reads cell 0 as the name and
            // cell 1 as the path.
            String[] Row = { txtbxName.Text.Trim(), txtbxFilePathOrName.Text.Trim(), cmbTrustedInBound.Text, cmbTrustedOutBound.Text, cmbNotTrustedInBound.Text, cmbNotTrustedOutBound.Text };
            DataGridViewRow dgvr = new DataGridViewRow();
            dgvr.CreateCells(m_appExceptionDataGridView, Row);
            if (m_appExceptionDataGridView.SelectedRows.Count > 0)
            {
                // Editing: the current index is excluded from the duplicate check so the row is
                // not compared with itself. The old Tag is carried over so the lock flag survives
                // the replace.
                int i = m_appExceptionDataGridView.CurrentRow.Index;
                if (IsDuplicateItem(i))
                {
                    return;
                }
                dgvr.Tag = m_appExceptionDataGridView.CurrentRow.Tag;
                m_appExceptionDataGridView.Rows.RemoveAt(i);
                m_appExceptionDataGridView.Rows.Insert(i, dgvr);
                m_bApplyEnabled = true;
            }
            else
            {
                // Adding: -1 excludes no row from the check. Tag true marks the new row editable.
                // Inserting at Count - 1 keeps the existing last row at the bottom: with 4 rows
                // the new one lands at index 3 and the old last row moves to 4.
                if (IsDuplicateItem(-1))
                {
                    return;
                }
                dgvr.Tag = true;
                m_appExceptionDataGridView.Rows.Insert(m_appExceptionDataGridView.Rows.Count - 1, dgvr);
                m_bApplyEnabled = true;
            }
            // Setting DialogResult closes the modal dialog; the early returns above keep it open
            // so the user can correct the input.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Compares the name with cell 0 and the path with cell 1, ignoring case, and skips row
        /// index. The name is tested first, so a row matching both reports the name clash. The
        /// message is shown and focus moved here, so callers only need to return.
        /// </summary>
        private Boolean IsDuplicateItem(int index)
        {
            for (int i = 0; i < m_appExceptionDataGridView.Rows.Count; i++)
            {
                if (i == index)
                {
                    continue;
                }

                String stName = m_appExceptionDataGridView.Rows[i].Cells[1].Value.ToString();
                if (m_appExceptionDataGridView.Rows[i].Cells[0].Value.ToString().Equals(txtbxName.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_duplicateRuleName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtbxName.Focus();
                    return true;
                }
                else if (stName.Equals(txtbxFilePathOrName.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    // A stored value with a slash counts as a path ("c:\a\b.exe"), one without as
                    // a program name ("b.exe"), choosing which message appears.
                    if (stName.IndexOfAny(new char[] { '\\', '/' }) != -1)
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_duplicateProgramPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_duplicateProgramName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    txtbxFilePathOrName.Focus();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills the name only while it is empty, so a typed name is never overwritten.
        /// "c:\tools\app.exe" gives "app.exe"; "c:\tools\" has no file name, so the directory
        /// "c:\tools" is used instead.
        /// </summary>
        private void setEmptyProgramName(string strPath)
        {
            if (String.IsNullOrEmpty(txtbxName.Text))
            {
                try
                {
                    string str = System.IO.Path.GetFileName(strPath);
                    if (String.IsNullOrEmpty(str))
                    {
                        str = System.IO.Path.GetDirectoryName(strPath);
                    }
                    txtbxName.Text = str;
                }
                catch (Exception)
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The filter allows only .exe files; setting the text fires TextChanged, which enables OK,
        /// before the name is filled.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfileDlg = new OpenFileDialog();
            openfileDlg.Filter = "Files (*.exe)|*.exe";
            openfileDlg.Multiselect = false;
            openfileDlg.ShowReadOnly = true;
            if (openfileDlg.ShowDialog() == DialogResult.OK)
            {
                txtbxFilePathOrName.Text = openfileDlg.FileName;
                setEmptyProgramName(txtbxFilePathOrName.Text);
            }
        }

        private void ApplicationRuleDlg_Load(object sender, EventArgs e)
        {
            InitializeControls();
        }

        /// <summary>
        /// Whitespace-only text counts as empty here.
        /// </summary>
        private void txtbxFilePathOrName_TextChanged(object sender, EventArgs e)
        {
            btnAdd.Enabled = (txtbxFilePathOrName.Text.Trim().Length != 0);
        }

        /// <summary>
        /// Only text passing IsValidPath fills the name, so a hand-typed bare name like "app.exe"
        /// leaves the name box alone.
        /// </summary>
        private void txtbxFilePathOrName_Leave(object sender, EventArgs e)
        {
            if ((IsValidPath(txtbxFilePathOrName.Text.Trim())) && !(String.IsNullOrEmpty(txtbxFilePathOrName.Text.Trim())))
                setEmptyProgramName(txtbxFilePathOrName.Text);
        }

        private void linklblWhatZone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Built from the help root, the two-letter language code and a fixed file name;
            // Process.Start opens it with its associated viewer, and any failure shows a message.
            String strHelpFile = AntiVirusConstants.HelpfileRootDir + AntiVirusResourceMgr.TwoLetterLanguageName + "\\AVVelmetoHelp.chm";
            try
            {
                System.Diagnostics.Process.Start(strHelpFile);
            }
            catch
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_UnableToOpenHelpFile"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Public member functions

        /// <summary>
        /// Initial name shown on Load; set it before ShowDialog.
        /// </summary>
        public String AppName
        {
            get { return m_strAppName; }
            set { m_strAppName = value; }
        }

        public String AppPath
        {
            get { return m_strAppPath; }
            set { m_strAppPath = value; }
        }

        /// <summary>
        /// Must equal one of the combo texts (the localized Allow or Block) to be selected on Load.
        /// </summary>
        public String TrustedInbound
        {
            get { return m_strTrustedInbound; }
            set { m_strTrustedInbound = value; }
        }

        public String TrustedOutbound
        {
            get { return m_strTrustedOutbound; }
            set { m_strTrustedOutbound = value; }
        }

        public String NotTrustedInbound
        {
            get { return m_strNotTrustedInbound; }
            set { m_strNotTrustedInbound = value; }
        }

        public String NotTrustedOutbound
        {
            get { return m_strNotTrustedOutbound; }
            set { m_strNotTrustedOutbound = value; }
        }

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether the grid was changed.
        /// </summary>
        public Boolean ApplyEnabled
        {
            get { return m_bApplyEnabled; }
            set { m_bApplyEnabled = value; }
        }
        #endregion
    }
}
