/*
 * Modal dialog that lets the user choose either a file by full path or an entire folder, checks
 * the typed path, and appends a row straight into a ListView owned by the caller. The combo box
 * choice sets ItemType, which picks both the browse dialog and the validation rules. OK stays
 * disabled until the text box holds non-blank text. On OK the entry is checked against existing
 * row keys; if it is new, the row is added and DialogResult becomes OK, which closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class AddItems : Form
    {
        #region Private Members

        /// <summary>
        /// Set from the trimmed text on OK before the duplicate check, so it holds the last
        /// attempted entry even when that entry is rejected.
        /// </summary>
        private string m_strItemName;
        /// <summary>
        /// Backs ItemType; becomes FileByFullPath during construction when the combo box first gets
        /// index 0.
        /// </summary>
        private AllowItemType m_AllowItemType;
        /// <summary>
        /// The caller's list; new rows are added to it directly instead of being returned.
        /// </summary>
        private ListView m_itemListView;
        /// <summary>
        /// Written into the fourth column of each new row.
        /// </summary>
        private string m_connectedUserName;

        #endregion

        #region Constructors

        public AddItems(ListView itemListView, string connectedUserName)
        {
            // Controls must exist before SetLocalizedStrings fills them; setting the combo index
            // there already fires cmbSelectFile_SelectedIndexChanged, which sets ItemType and
            // clears the text box.
            InitializeComponent();
            SetLocalizedStrings();
            m_itemListView = itemListView;
            m_connectedUserName = connectedUserName;
        }

        #endregion

        #region UI Methods

        private void SetLocalizedStrings()
        {
            lblAllow.Text = AntiVirusResourceMgr.GetString("tag_AddItems_lblAllow");
            btnBrowse.Text = AntiVirusResourceMgr.GetString("tag_AddItems_btnBrowse");
            lblWildCards.Text = AntiVirusResourceMgr.GetString("tag_AddItems_lblWildcards");
            btnOk.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnOk");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
            this.Text = AntiVirusResourceMgr.GetString("tag_AddItems_Title");

            InitializeComboBoxControl();
        }

        #endregion

        private void InitializeComboBoxControl()
        {
            cmbSelectFile.Items.Add(AntiVirusResourceMgr.GetString("tag_AddItems_cmbFilebyfullpath"));
            cmbSelectFile.Items.Add(AntiVirusResourceMgr.GetString("tag_AddItems_cmbEntirefolder"));
            // Moving the index from -1 to 0 raises SelectedIndexChanged, so ItemType is set here.
            cmbSelectFile.SelectedIndex = 0;

            // For Japanese, both buttons shift left and Cancel widens to 85 pixels; its right edge
            // lands at 273 + 85 = 358, inside the 375-pixel client width.
            if (AntiVirusResourceMgr.TwoLetterLanguageName.Equals("ja", StringComparison.CurrentCultureIgnoreCase))
            {
                btnOk.Location = new Point(190, 106);
                btnCancel.Location = new Point(273, 106);
                btnCancel.Width = 85;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The mode is recognized by comparing the displayed item with the localized folder
            // entry, so both must come from the same resource string.
            if (cmbSelectFile.SelectedItem.ToString().Equals(AntiVirusResourceMgr.GetString("tag_AddItems_cmbEntirefolder")))
            {
                FolderBrowserDialog fd = new FolderBrowserDialog();
                fd.Description = AntiVirusResourceMgr.GetString("tag_AddItems_BrowseFolderTitle");
                fd.RootFolder = Environment.SpecialFolder.Desktop;
                fd.ShowNewFolderButton = false;

                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // Setting Text raises TextChanged, which enables OK.
                    this.txtFileName.Text = fd.SelectedPath;
                }
            }
            else
            {
                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.Filter = "All Files (*.*)|*.*";
                fileDlg.Multiselect = false;
                fileDlg.ShowReadOnly = true;

                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    string strFileName = fileDlg.FileName;
                    this.txtFileName.Text = strFileName;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On a bad path this shows its own message and returns false, leaving the dialog open.
            if (txtFileName_Validated())
            {
                string strFileName = this.txtFileName.Text.Trim();
                this.ItemName = strFileName;
                // Fallback label, used only if ItemType is neither of the two handled values.
                string strAllowItemType = AntiVirusResourceMgr.GetString("tag_AddItems_listFileName");
                switch (m_AllowItemType)
                {
                    case AllowItemType.FileByFullPath:
                        strAllowItemType = AntiVirusResourceMgr.GetString("tag_AddItems_listFileNameAndPath");
                        break;

                    case AllowItemType.EntireFolder:
                        strAllowItemType = AntiVirusResourceMgr.GetString("tag_AddItems_listFolder");
                        break;

                }

                // Each row is keyed as path, underscore, type label; ContainsKey compares keys
                // without regard to case, so a path differing only in case counts as a duplicate.
                if (m_itemListView.Items.ContainsKey(strFileName + "_" + strAllowItemType))
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_duplicateItem"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtFileName.Focus();
                    return;
                }

                var lastmodified = DateTime.Now;
                // The g format gives short date plus short time in the current culture.
                var format = String.Format("{0:g}", lastmodified);

                var item = new ListViewItem(new string[] { strFileName, strAllowItemType, format, m_connectedUserName });
                // Must match the key built for the duplicate check above, or later duplicates of
                // this row would not be found.
                item.Name = strFileName + "_" + strAllowItemType;
                m_itemListView.Items.Add(item);

                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
            }
           
        }

        public string ItemName
        {
            get
            {
                return m_strItemName;
            }
            set
            {
                m_strItemName = value;
            }
        }

        public AllowItemType ItemType
        {
            get
            {
                return m_AllowItemType;
            }
            set
            {
                m_AllowItemType = value;
            }
        }


        private void cmbSelectFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnBrowse.Enabled = true;
            // Clearing the text raises TextChanged, which disables OK until a new path is entered.
            this.txtFileName.Text = "";
            if (this.cmbSelectFile.SelectedItem.ToString().Equals(AntiVirusResourceMgr.GetString("tag_AddItems_cmbEntirefolder")))
            {
                this.ItemType = AllowItemType.EntireFolder;
            }
            else
            {
                this.ItemType = AllowItemType.FileByFullPath;
            }
        }

        public static bool IsValidPath(string path)
        {
            // Accepts a drive letter with colon or a leading backslash, then either a lone
            // backslash or segments that each start with a backslash and one non-backslash
            // character followed by characters other than / : * ? < > " |. C:\Temp\*.log matches
            // because a segment's first character may be any non-backslash, including *; C: alone
            // does not match.
            System.Text.RegularExpressions.Regex regex =
new System.Text.RegularExpressions.Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");

            return regex.IsMatch(path);
        }

        public static bool IsValidThreatId(string path)
        {
            long threatId;

            // Non-numeric text and values outside the long range fail TryParse; 0 and negatives
            // are also rejected, so only 1 and above return true.
            if (long.TryParse(path, out threatId))
            {
                if (threatId <= 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        private bool txtFileName_Validated()
        {
            string strFileName = this.txtFileName.Text.Trim();
            // Blank text skips every check and returns true; txtFileName_TextChanged keeps OK
            // disabled in that case.
            if (strFileName.Length != 0)
            {
                if (!IsValidPath(strFileName))
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtFileName.Focus();
                    return false;
                }

                if (this.ItemType == AllowItemType.EntireFolder)
                {
                    // A folder path is refused when its last segment is non-empty and the path
                    // contains * anywhere: C:\Data\* fails, while C:\Data\ passes because
                    // GetFileName returns an empty string.
                    if (
                        !(String.IsNullOrEmpty(Path.GetFileName(strFileName)))
                        && strFileName.Contains("*"))
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.txtFileName.Focus();
                        return false;
                    }
                }
                else if (this.ItemType == AllowItemType.FileByFullPath)
                {
                    string strExtName = Path.GetExtension(strFileName);
                    if (!String.IsNullOrEmpty(strExtName))
                    {
                        // Drops the leading dot, so .txt becomes txt.
                        strExtName = strExtName.Remove(0, 1).Trim();
                    }
                    string strFilelName = Path.GetFileNameWithoutExtension(strFileName);
                    // Needs both a name and an extension, with no asterisk in the name:
                    // C:\Temp\report.txt passes, C:\Temp\report and C:\Temp\*.log fail.
                    if (
                        String.IsNullOrEmpty(strExtName)
                        || String.IsNullOrEmpty(strFilelName)
                        || strFilelName.Contains("*"))
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidFileName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.txtFileName.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            string strFileName = this.txtFileName.Text.Trim();
            // Whitespace-only text keeps OK disabled.
            this.btnOk.Enabled = (strFileName.Length != 0);
        }

    }
}
