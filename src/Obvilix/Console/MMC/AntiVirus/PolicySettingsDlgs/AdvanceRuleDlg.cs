/*
 * Shows a modal dialog that adds or edits one advanced rule row in a grid supplied by the caller.
 * On load, a selected grid row fills the controls from its seven cells; with no selection the
 * controls get defaults. OK validates the program path, the rule name and both port lists, and
 * checks the name and path against the other rows. It then replaces the current row or appends a
 * new one, sets ApplyEnabled and closes with DialogResult.OK. Row cells and several combo items
 * are matched by their localized text, so save and load must read the same resource strings.
 * InitializeComponent must run before SetLocalizedStrings, which fills the combo boxes before Load
 * selects items in them.
 */
using System;
using System.Collections.Generic ;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;


namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
	public class AdvanceRuleDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Owned by the caller and shared with it: Load reads the current row and OK rewrites or
        /// appends a row, using column order 0 name, 1 path, 2 action, 3 direction, 4 protocols, 5
        /// local ports, 6 remote ports.
        /// </summary>
        private GenericDataGridView.GenericDataGridView m_advExceptionDataGridView;

        /// <summary>
        /// Set in the constructor and written to the form caption by SetLocalizedStrings, replacing
        /// the designer's caption.
        /// </summary>
        private string m_strTitle;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Label lblAdvRule;
        private ComboBox cmbDirection;
        private ComboBox cmbAction;
        private Button btnBrowse;
        private TextBox txtbxName;
        private Label lblName;
        private Label lblProgramPath;
        private Label lblAction;
        private Label lblDirection;
        private TextBox txtProgramPath;
        private Button btnOK;
        private Button btnCancel;
        private Label lblProtocolType;
        private ComboBox cmbProtocolType;
        private Label lblLocalPort;
        private Label lblRemotePort;
        private ComboBox cmbLocalPort;
        private ComboBox cmbRemotePort;
        private TextBox txtbxLocalPort;
        private TextBox txtbxRemotePort;
        private Label lblLocalPortNoExample;
        private Label lblRemotePortNoExample;
        private Label lblProgramPathEx1;
        private Label lblProgramPathEx2;
        private Label lblExample;
        private Label lblLocalPortExample;
        private Label lblRemotePortExample;
        private Button btnAdd;
        private ListBox lstProtocol;
        private Button btnDelete;
        /// <summary>
        /// Stays false until OK has written a row; the caller reads it through ApplyEnabled.
        /// </summary>
        private bool m_bApplyEnabled;
        /// <summary>
        /// InitializeComponent has to run first because SetLocalizedStrings writes to the controls
        /// it creates. The grid is only read later, in the Load and OK handlers, so storing it last
        /// is enough.
        /// </summary>
        public AdvanceRuleDlg(GenericDataGridView.GenericDataGridView advExceptionDataGridView, string title)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            m_strTitle = title;
            SetLocalizedStrings();
            m_advExceptionDataGridView = advExceptionDataGridView;
            m_bApplyEnabled = false;
        }

        /// <summary>
        /// Replaces the designer's fixed English text with resource strings, adding a colon to the
        /// name, action and direction labels, then fills the combo boxes so their items exist
        /// before Load selects from them.
        /// </summary>
        private void SetLocalizedStrings()
        {
            lblAdvRule.Text = AntiVirusResourceMgr.GetString("tag_adrd_lblAdvRule");
            lblName.Text = AntiVirusResourceMgr.GetString("tag_ScanExceptions_lvScanExceptionsHeaderName") + ":";
            lblProgramPath.Text = AntiVirusResourceMgr.GetString("tag_adrd_lblProgramPath");
            lblExample.Text = AntiVirusResourceMgr.GetString("tag_rd_lblExample");
            lblAction.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblAction") + ":";
            lblDirection.Text = AntiVirusResourceMgr.GetString("tag_adrd_lblDirection") + ":";
            lblProtocolType.Text = AntiVirusResourceMgr.GetString("tag_adrd_lblProtocolType");
            lblLocalPort.Text = AntiVirusResourceMgr.GetString("tag_adrd_lblLocalPort");
            lblLocalPortExample.Text = AntiVirusResourceMgr.GetString("tag_rd_lblExample");
            lblRemotePort.Text = AntiVirusResourceMgr.GetString("tag_adrd_lblRemotePort");
            lblRemotePortExample.Text = AntiVirusResourceMgr.GetString("tag_rd_lblExample");
            btnBrowse.Text = AntiVirusResourceMgr.GetString("tag_Firewall_btnBrowse");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
            btnOK.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnOk");
            btnAdd.Text = AntiVirusResourceMgr.GetString("tag_TabScanExceptions_btnAdd");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_aed_btnDelete");
            this.Text = m_strTitle;
            InitializeComboBoxControl();
        }

        /// <summary>
        /// Item order is relied on elsewhere: Load uses port index 0 for all ports and 1 for a
        /// specific port, and index 2 of the protocol list for TCP. Action and direction are saved
        /// as their displayed text and restored by text match.
        /// </summary>
        private void InitializeComboBoxControl()
        {
            cmbAction.Items.Add(AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow"));
            cmbAction.Items.Add(AntiVirusResourceMgr.GetString("tag_ard_cmbValueBlock"));
            cmbAction.SelectedIndex = 0;

            cmbDirection.Items.Add(AntiVirusResourceMgr.GetString("tag_adrd_cmbValueBoth"));
            cmbDirection.Items.Add(AntiVirusResourceMgr.GetString("tag_adrd_cmbValueIn"));
            cmbDirection.Items.Add(AntiVirusResourceMgr.GetString("tag_adrd_cmbValueOut"));
            cmbDirection.SelectedIndex = 0;

            cmbProtocolType.Items.Add("ICMP");
            cmbProtocolType.Items.Add("IGMP");
            cmbProtocolType.Items.Add("TCP");
            cmbProtocolType.Items.Add("UDP");

            cmbLocalPort.Items.Add(AntiVirusResourceMgr.GetString("tag_adrd_cmbAllPortsValue"));
            cmbLocalPort.Items.Add(AntiVirusResourceMgr.GetString("tag_adrd_cmbSpecificPortValue"));

            cmbRemotePort.Items.Add(AntiVirusResourceMgr.GetString("tag_adrd_cmbAllPortsValue"));
            cmbRemotePort.Items.Add(AntiVirusResourceMgr.GetString("tag_adrd_cmbSpecificPortValue")); 
        }

        public static  bool IsValidPath(string path)
        {
            // Accepts a root that is a drive letter with a colon, a leading double backslash, or a
            // %NAME% variable. The root must be followed by a lone backslash or by backslash-led
            // segments without / : * ? < > " or |. For example "c:\path\program.exe" matches as
            // "c:", "\path", "\program.exe", while "c:" alone fails because no backslash follows.
            Regex r = new Regex("^(([a-zA-Z]\\:)|(\\\\)|([%]([^/:*?<>\"|]*)[%]))(\\\\{1}|((\\\\{1})[^\\\\]([^/:*?<>\"|]*))+)$");
            return r.IsMatch(path);
        }

        /// <summary>
        /// Choosing the all-ports item clears and disables the box. An empty box is later saved by
        /// btnOK_Click as the PortValue resource string, which Load reads back as all ports.
        /// </summary>
        private void cmbLocalPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLocalPort.SelectedItem.Equals(AntiVirusResourceMgr.GetString("tag_adrd_cmbAllPortsValue")))
            {
                txtbxLocalPort.Text = null;
                txtbxLocalPort.Enabled = false;
            }
            else
            {
                txtbxLocalPort.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule as the local port handler, applied to the remote port box.
        /// </summary>
        private void cmbRemotePort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRemotePort.SelectedItem.Equals(AntiVirusResourceMgr.GetString("tag_adrd_cmbAllPortsValue")))
            {
                txtbxRemotePort.Text = null;
                txtbxRemotePort.Enabled = false;
            }
            else
            {
                txtbxRemotePort.Enabled = true;
            }
        }

        /// <summary>
        /// Only .exe files are offered. The chosen path also fills the rule name, but only when the
        /// name box is still empty.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "All Files (*.exe)|*.exe";
            fileDlg.Multiselect = false;
            fileDlg.ShowReadOnly = true;
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                txtProgramPath.Text = fileDlg.FileName;
                setEmptyProgramName(txtProgramPath.Text);
            }
        }

        /// <summary>
        /// Each failed check shows a message, focuses the field in error and returns without
        /// setting DialogResult, so the dialog stays open for correction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The program path is optional; a blank path skips every path check and is stored as
            // an empty cell.
            if (!String.IsNullOrEmpty(txtProgramPath.Text.Trim()))
            {
                try
                {
                    // Any exception from these Path calls is handled by the catch below as an
                    // invalid path.
                    string strProgramName = Path.GetFileNameWithoutExtension(txtProgramPath.Text.Trim());
                    string strExtension = Path.GetExtension(txtProgramPath.Text.Trim());

                    // Requires a non-empty file name and an .exe extension in any letter case:
                    // "c:\tools\app.EXE" passes, while "c:\tools\" (empty name) and "app.dll" are
                    // rejected.
                    if ((String.IsNullOrEmpty(strProgramName)) || (!strExtension.Equals(".exe", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidFileName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        txtProgramPath.Focus();
                        return;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtProgramPath.Focus();
                    return;
                }

                bool bValidPath = false;
                // Text longer than three characters that starts with %, contains ":\" or starts
                // with two backslashes is treated as a full path and must pass IsValidPath.
                if (txtProgramPath.Text.Length > 3)
                {
                    if (txtProgramPath.Text.Substring(0, 1).Equals("%") || txtProgramPath.Text.Contains(":\\") || (txtProgramPath.Text.Substring(0, 2).Equals("\\\\")))
                    {
                        if (!IsValidPath(txtProgramPath.Text.Trim()))
                        {
                            MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtProgramPath.Focus();
                            return;
                        }
                        bValidPath = true;
                    }
                }
                // Any other text must be a bare file name. For example "app.exe" passes, while
                // "tools\app.exe" is stopped by the character check.
                if (!bValidPath)
                {
                    if (txtProgramPath.Text.IndexOfAny(new char[] { '\\', '/', '"', ':', '|', '<', '>' }) != -1)
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidFileName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        txtProgramPath.Focus();
                        return;
                    }

                    if (Path.IsPathRooted(txtProgramPath.Text.Trim()))
                    {
                        MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        txtProgramPath.Focus();
                        return;
                    }
                }
            }

            // btnOK is already disabled while the name is blank, so this repeats that rule here.
            if (String.IsNullOrEmpty(txtbxName.Text.Trim()))
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidFileName"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtbxName.Focus();
                return;
            }
            string strProtocolType = null;
            // With nothing added to the list, only the combo's current protocol is saved.
            // Otherwise the list items are joined with commas, e.g. TCP and UDP give "TCP,UDP",
            // which Load splits back on commas.
            if (lstProtocol.Items.Count == 0) 
            {
                strProtocolType = cmbProtocolType.SelectedItem.ToString();
            }
            else
            {
                for (int i = 0; i < lstProtocol.Items.Count; i++)
                {
                    if (i == 0)
                    {
                        strProtocolType += lstProtocol.Items[i].ToString();
                    }
                    else
                    {
                        strProtocolType = strProtocolType + "," + lstProtocol.Items[i].ToString();
                    }
                }
            }
            string strLocalPortNo = null;
            string strRemotePortNo = null;

            // An empty box, including one left empty with a specific port chosen, is saved as the
            // all-ports resource string.
            if (String.IsNullOrEmpty(txtbxLocalPort.Text.Trim()))
            {
                strLocalPortNo = AntiVirusResourceMgr.GetString("tag_adrd_PortValue");
            }
            else
            {
                strLocalPortNo = txtbxLocalPort.Text.Trim();
                if (!ValidatePort(strLocalPortNo, AntiVirusResourceMgr.GetString("tag_Message_enterValidLocalPortNo"), AntiVirusResourceMgr.GetString("tag_Message_enterValidLocalPortRange")))
                {
                    txtbxLocalPort.Focus();
                    return;
                }
            }

            if (String.IsNullOrEmpty(txtbxRemotePort.Text.Trim()))
            {
                strRemotePortNo = AntiVirusResourceMgr.GetString("tag_adrd_PortValue");
            }
            else
            {
                strRemotePortNo = txtbxRemotePort.Text.Trim();
                if (!ValidatePort(strRemotePortNo, AntiVirusResourceMgr.GetString("tag_Message_enterValidRemotePortNo"), AntiVirusResourceMgr.GetString("tag_Message_enterValidRemotePortRange")))
                {
                    txtbxRemotePort.Focus();
                    return;
                }
            }

            // The element order must match the grid columns that Load and IsDuplicateItem read by
            // index.
            string[] stradvRuleValue = new String[] {txtbxName.Text.Trim(), 
                                                   txtProgramPath.Text.Trim(), 
                                                   cmbAction.Text, 
                                                   cmbDirection.Text, 
                                                   strProtocolType, 
                                                   strLocalPortNo, 
                                                   strRemotePortNo };
            
            // A selected row means edit mode. The duplicate check skips the current row's own
            // index, and the row is removed and reinserted at that index so it keeps its position.
            if (m_advExceptionDataGridView.SelectedRows.Count > 0)
            {
                int iRowIndex = m_advExceptionDataGridView.CurrentRow.Index;
                if (IsDuplicateItem(iRowIndex))
                {
                    return;
                }
                m_advExceptionDataGridView.Rows.RemoveAt(iRowIndex);
                m_advExceptionDataGridView.Rows.Insert(iRowIndex, stradvRuleValue);
                m_bApplyEnabled = true;
            }
            else
            {
                // Passing -1 skips no row, because no row index is negative.
                if (IsDuplicateItem(-1))
                {
                    return;
                }
                m_advExceptionDataGridView.Rows.Add(stradvRuleValue);
                m_bApplyEnabled = true;
            }
            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Walks every row except the one at index and stops at the first match. A match is either
        /// a name equal to column 0, ignoring case, or a non-empty program path equal to column 1.
        /// The name is tested before the path within each row, so a path clash in row 2 is reported
        /// before a name clash in row 5.
        /// </summary>
        private bool IsDuplicateItem(int index)
        {
            
            int iCounter = 0;   
            bool bDuplicate = false;
            String strMessage = "";
            while (iCounter < m_advExceptionDataGridView.Rows.Count)
            {
                if (iCounter == index)
                {
                    iCounter++;
                    continue;
                }
                // Despite its name, this holds cell 1, which btnOK_Click fills with the program
                // path.
                string strRemotePort = m_advExceptionDataGridView.Rows[iCounter].Cells[1].Value.ToString();
                if (m_advExceptionDataGridView.Rows[iCounter].Cells[0].Value.ToString().Equals(txtbxName.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    strMessage = AntiVirusResourceMgr.GetString("tag_Message_duplicateRuleName");
                    bDuplicate = true;
                    
                    txtbxName.Focus();
                    break;
                }
                else if ((!String.IsNullOrEmpty(txtProgramPath.Text.Trim())) && (strRemotePort.Equals(txtProgramPath.Text.Trim(), StringComparison.CurrentCultureIgnoreCase)))
                {
                    strMessage = AntiVirusResourceMgr.GetString("tag_Message_duplicateProgramPath");
                    bDuplicate = true;
                    txtProgramPath.Focus();  
                    break;
                }
                else
                {
                    iCounter++;   
                }
            }
            // The message is shown and the field focused here, so callers only need to return when
            // this is true.
            if (bDuplicate)
            {
                MessageBox.Show(strMessage, AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            return false;
           
        }

        /// <summary>
        /// Accepts a comma-separated list whose entries are either one port or a start-end range.
        /// Each number must be within 1 to 65535, and a range needs start below end. "80, 443,
        /// 5000-5010" passes. "0" and "80,," fail with errorMessage, and "5010-5000" fails with
        /// rangeErrorMessage.
        /// </summary>
        private bool ValidatePort(string portNumbers, string errorMessage, string rangeErrorMessage)
        {
            string[] ports = portNumbers.Split(new char[] { ',' });            
            foreach (string port in ports)
            {
                string[] portRange = port.Split(new char[] { '-'});
                int startPort = -1;
                int endPort = -1;

                // On success parseError is true. For a range only the second parse result is kept,
                // but a failed first parse leaves startPort at 0, so "x-80" is still rejected by
                // the lower bound.
                bool parseError = int.TryParse(portRange[0].Trim(), out startPort);

                if (portRange.Length > 1)
                {
                    parseError = int.TryParse(portRange[1].Trim(), out endPort);
                }

                if ((!parseError) || (startPort < 1) || (startPort > 65535) ||
                    ((endPort != -1) && ((endPort < 1) || (endPort > 65535))))
                {
                    MessageBox.Show(errorMessage, AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // Equal bounds also count as a range error: "80-80" is rejected.
                if ((endPort != -1) && (startPort >= endPort))
                {
                    MessageBox.Show(rangeErrorMessage, AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether the grid was changed.
        /// </summary>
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

        /// <summary>
        /// Setting SelectedIndex or SelectedItem on the port combos raises their
        /// SelectedIndexChanged handlers, which enable or disable the port boxes. Index 0 therefore
        /// also clears the box, and index 1 enables it before its text is filled.
        /// </summary>
        private void AdvanceRuleDlg_Load(object sender, EventArgs e)
        {
            if (m_advExceptionDataGridView.SelectedRows.Count > 0)
            {
                txtbxName.Text = m_advExceptionDataGridView.CurrentRow.Cells[0].Value.ToString();
                txtProgramPath.Text = m_advExceptionDataGridView.CurrentRow.Cells[1].Value.ToString();
                cmbAction.SelectedItem = m_advExceptionDataGridView.CurrentRow.Cells[2].Value.ToString();
                cmbDirection.SelectedItem = m_advExceptionDataGridView.CurrentRow.Cells[3].Value.ToString();
                // In edit mode the combo is set to TCP, and the saved protocols go into the list,
                // which btnOK_Click then uses instead of the combo.
                cmbProtocolType.SelectedIndex = 2;
                string[] strPorotocol = m_advExceptionDataGridView.CurrentRow.Cells[4].Value.ToString().Split(new char[] { ',' });
                foreach (string strProt in strPorotocol)
                {
                    lstProtocol.Items.Add(strProt);
                }

                // Only the exact all-ports resource text maps back to index 0; any other cell text
                // is treated as a specific port list.
                if (m_advExceptionDataGridView.CurrentRow.Cells[5].Value.ToString().Equals(AntiVirusResourceMgr.GetString("tag_adrd_PortValue")))
                {
                    cmbLocalPort.SelectedIndex = 0;
                    txtbxLocalPort.Text = "";
                }
                else
                {
                    cmbLocalPort.SelectedIndex = 1;
                    txtbxLocalPort.Text = m_advExceptionDataGridView.CurrentRow.Cells[5].Value.ToString();
                }

                if (m_advExceptionDataGridView.CurrentRow.Cells[6].Value.ToString().Equals(AntiVirusResourceMgr.GetString("tag_adrd_PortValue")))
                {
                    cmbRemotePort.SelectedIndex = 0;
                    txtbxRemotePort.Text = "";
                }
                else
                {
                    cmbRemotePort.SelectedIndex = 1;
                    txtbxRemotePort.Text = m_advExceptionDataGridView.CurrentRow.Cells[6].Value.ToString();
                }
            }
            else 
            {
                // The defaults are chosen by item text, so they rely on the same resource strings
                // that InitializeComboBoxControl added.
                txtbxName.Text = null;
                txtProgramPath.Text = null;
                lstProtocol.Items.Clear();
                txtbxLocalPort.Text = null;
                txtbxRemotePort.Text = null;
                cmbAction.SelectedItem = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow");
                cmbDirection.SelectedItem = AntiVirusResourceMgr.GetString("tag_adrd_cmbValueBoth");
                cmbProtocolType.SelectedItem = "TCP";
                cmbLocalPort.SelectedItem = AntiVirusResourceMgr.GetString("tag_adrd_cmbAllPortsValue");
                cmbRemotePort.SelectedItem = AntiVirusResourceMgr.GetString("tag_adrd_cmbAllPortsValue");
            }
        }

        /// <summary>
        /// btnOK starts disabled in the designer. Loading a name in edit mode runs this handler and
        /// enables it.
        /// </summary>
        private void txtbxName_TextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtbxName.Text.Trim()))
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }           
        }
        /// <summary>
        /// Lets digits, comma, hyphen, space and backspace (character 8) through and marks all
        /// other keys as handled so they are not typed. Pasted text does not raise KeyPress, so
        /// ValidatePort still checks the final text.
        /// </summary>
        private void OnPortKeyPress(KeyPressEventArgs e)
        {
            if ((e.KeyChar == ',') || (e.KeyChar == '-') || (e.KeyChar == ' ') || (e.KeyChar == Convert.ToChar(8, System.Globalization.CultureInfo.CurrentCulture)))
            {
                return;
            }
            if (!Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtbxLocalPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnPortKeyPress(e);
        }

        private void txtbxRemotePort_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnPortKeyPress(e);
        }        

        /// <summary>
        /// Only text matching IsValidPath fills the name, so a bare file name such as "app.exe"
        /// never fills it.
        /// </summary>
        private void txtProgramPath_Leave(object sender, EventArgs e)
        {
            if ((IsValidPath(txtProgramPath.Text.Trim())) && (!String.IsNullOrEmpty(txtProgramPath.Text.Trim())))
            {
                setEmptyProgramName(txtProgramPath.Text);
            }
        }

        /// <summary>
        /// Leaves a name the user has already typed unchanged. "c:\tools\app.exe" gives "app.exe",
        /// with its extension. For "c:\tools\" the file name is empty, so the directory name
        /// "c:\tools" is used instead.
        /// </summary>
        private void setEmptyProgramName(string strPath)
        {
            if (string.IsNullOrEmpty(txtbxName.Text))
            {
                try
                {
                    string strProgramName = Path.GetFileName(strPath);
                    if (string.IsNullOrEmpty(strProgramName))
                    {
                        strProgramName = Path.GetDirectoryName(strPath);
                    }
                    txtbxName.Text = strProgramName;
                }
                catch (Exception)
                {
                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_enterValidPath"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        
        /// <summary>
        /// Adds the combo's current protocol only once, so the joined list saved by OK holds no
        /// repeats.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!lstProtocol.Items.Contains(cmbProtocolType.SelectedItem.ToString()))
            {
                lstProtocol.Items.Add(cmbProtocolType.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// The list allows extended multi-selection, so the first selected item is removed
        /// repeatedly until none are selected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            while (lstProtocol.SelectedItems.Count > 0)
            {
                lstProtocol.Items.Remove(lstProtocol.SelectedItem);
            }
            btnDelete.Enabled = false;
        }

        
        /// <summary>
        /// Keeps Delete enabled only while at least one protocol is selected.
        /// </summary>
        private void lstProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDelete.Enabled = lstProtocol.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvanceRuleDlg));
            this.lblAdvRule = new Label();
            this.cmbDirection = new ComboBox();
            this.cmbAction = new ComboBox();
            this.btnBrowse = new Button();
            this.txtbxName = new TextBox();
            this.lblName = new Label();
            this.lblProgramPath = new Label();
            this.lblAction = new Label();
            this.lblDirection = new Label();
            this.txtProgramPath = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblProtocolType = new Label();
            this.cmbProtocolType = new ComboBox();
            this.lblLocalPort = new Label();
            this.lblRemotePort = new Label();
            this.cmbLocalPort = new ComboBox();
            this.cmbRemotePort = new ComboBox();
            this.txtbxLocalPort = new TextBox();
            this.txtbxRemotePort = new TextBox();
            this.lblLocalPortNoExample = new Label();
            this.lblRemotePortNoExample = new Label();
            this.lblProgramPathEx1 = new Label();
            this.lblProgramPathEx2 = new Label();
            this.lblExample = new Label();
            this.lblLocalPortExample = new Label();
            this.lblRemotePortExample = new Label();
            this.btnAdd = new Button();
            this.lstProtocol = new ListBox();
            this.btnDelete = new Button();
            this.SuspendLayout();
            // 
            // lblAdvRule
            // 
            this.lblAdvRule.Location = new System.Drawing.Point(13, 13);
            this.lblAdvRule.Name = "lblAdvRule";
            this.lblAdvRule.Size = new System.Drawing.Size(512, 56);
            this.lblAdvRule.TabIndex = 0;
            this.lblAdvRule.Text = resources.GetString("lblAdvRule.Text");
            // 
            // cmbDirection
            // 
            this.cmbDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.Location = new System.Drawing.Point(114, 249);
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Size = new System.Drawing.Size(151, 21);
            this.cmbDirection.TabIndex = 4;
            // 
            // cmbAction
            // 
            this.cmbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAction.FormattingEnabled = true;
            this.cmbAction.Location = new System.Drawing.Point(114, 216);
            this.cmbAction.Name = "cmbAction";
            this.cmbAction.Size = new System.Drawing.Size(151, 21);
            this.cmbAction.TabIndex = 3;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(404, 142);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(88, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // txtbxName
            // 
            this.txtbxName.Location = new System.Drawing.Point(13, 100);
            this.txtbxName.Name = "txtbxName";
            this.txtbxName.Size = new System.Drawing.Size(381, 20);
            this.txtbxName.TabIndex = 0;            
            this.txtbxName.TextChanged += new EventHandler(this.txtbxName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(13, 80);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 14;
            this.lblName.Text = "Name:";
            // 
            // lblProgramPath
            // 
            this.lblProgramPath.AutoSize = true;
            this.lblProgramPath.Location = new System.Drawing.Point(13, 126);
            this.lblProgramPath.Name = "lblProgramPath";
            this.lblProgramPath.Size = new System.Drawing.Size(224, 13);
            this.lblProgramPath.TabIndex = 21;
            this.lblProgramPath.Text = "Program (leave blank to apply to all programs):";
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Location = new System.Drawing.Point(13, 218);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(40, 13);
            this.lblAction.TabIndex = 22;
            this.lblAction.Text = "Action:";
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(13, 251);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(52, 13);
            this.lblDirection.TabIndex = 23;
            this.lblDirection.Text = "Direction:";
            // 
            // txtProgramPath
            // 
            this.txtProgramPath.Location = new System.Drawing.Point(13, 144);
            this.txtProgramPath.Name = "txtProgramPath";
            this.txtProgramPath.Size = new System.Drawing.Size(381, 20);
            this.txtProgramPath.TabIndex = 1;
            this.txtProgramPath.Leave += new EventHandler(this.txtProgramPath_Leave);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(360, 495);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(446, 495);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblProtocolType
            // 
            this.lblProtocolType.AutoSize = true;
            this.lblProtocolType.Location = new System.Drawing.Point(13, 283);
            this.lblProtocolType.Name = "lblProtocolType";
            this.lblProtocolType.Size = new System.Drawing.Size(76, 13);
            this.lblProtocolType.TabIndex = 30;
            this.lblProtocolType.Text = "Protocol Type:";            
            // 
            // cmbProtocolType
            // 
            this.cmbProtocolType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProtocolType.FormattingEnabled = true;
            this.cmbProtocolType.Location = new System.Drawing.Point(113, 282);
            this.cmbProtocolType.Name = "cmbProtocolType";
            this.cmbProtocolType.Size = new System.Drawing.Size(151, 21);
            this.cmbProtocolType.TabIndex = 5;
            // 
            // lblLocalPort
            // 
            this.lblLocalPort.AutoSize = true;
            this.lblLocalPort.Location = new System.Drawing.Point(13, 341);
            this.lblLocalPort.Name = "lblLocalPort";
            this.lblLocalPort.Size = new System.Drawing.Size(58, 13);
            this.lblLocalPort.TabIndex = 32;
            this.lblLocalPort.Text = "Local Port:"; 
            // 
            // lblRemotePort
            // 
            this.lblRemotePort.AutoSize = true;
            this.lblRemotePort.Location = new System.Drawing.Point(13, 427);
            this.lblRemotePort.Name = "lblRemotePort";
            this.lblRemotePort.Size = new System.Drawing.Size(69, 13);
            this.lblRemotePort.TabIndex = 33;
            this.lblRemotePort.Text = "Remote Port:"; 
            // 
            // cmbLocalPort
            // 
            this.cmbLocalPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLocalPort.FormattingEnabled = true;
            this.cmbLocalPort.Location = new System.Drawing.Point(113, 339);
            this.cmbLocalPort.Name = "cmbLocalPort";
            this.cmbLocalPort.Size = new System.Drawing.Size(151, 21);
            this.cmbLocalPort.TabIndex = 9;
            this.cmbLocalPort.SelectedIndexChanged += new EventHandler(this.cmbLocalPort_SelectedIndexChanged);
            // 
            // cmbRemotePort
            // 
            this.cmbRemotePort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRemotePort.FormattingEnabled = true;
            this.cmbRemotePort.Location = new System.Drawing.Point(113, 426);
            this.cmbRemotePort.Name = "cmbRemotePort";
            this.cmbRemotePort.Size = new System.Drawing.Size(151, 21);
            this.cmbRemotePort.TabIndex = 11;
            this.cmbRemotePort.SelectedIndexChanged += new EventHandler(this.cmbRemotePort_SelectedIndexChanged);
            // 
            // txtbxLocalPort
            // 
            this.txtbxLocalPort.Location = new System.Drawing.Point(113, 372);
            this.txtbxLocalPort.Name = "txtbxLocalPort";
            this.txtbxLocalPort.Size = new System.Drawing.Size(151, 20);
            this.txtbxLocalPort.TabIndex = 10;
            this.txtbxLocalPort.KeyPress += new KeyPressEventHandler(this.txtbxLocalPort_KeyPress);      
            // 
            // txtbxRemotePort
            // 
            this.txtbxRemotePort.Location = new System.Drawing.Point(113, 458);
            this.txtbxRemotePort.Name = "txtbxRemotePort";
            this.txtbxRemotePort.Size = new System.Drawing.Size(151, 20);
            this.txtbxRemotePort.TabIndex = 12;
            this.txtbxRemotePort.KeyPress += new KeyPressEventHandler(this.txtbxRemotePort_KeyPress);
            // 
            // lblLocalPortNoExample
            // 
            this.lblLocalPortNoExample.AutoSize = true;
            this.lblLocalPortNoExample.Enabled = false;
            this.lblLocalPortNoExample.Location = new System.Drawing.Point(167, 402);
            this.lblLocalPortNoExample.Name = "lblLocalPortNoExample";
            this.lblLocalPortNoExample.Size = new System.Drawing.Size(103, 13);
            this.lblLocalPortNoExample.TabIndex = 38;
            this.lblLocalPortNoExample.Text = "80, 443, 5000-5010 "; 
            // 
            // lblRemotePortNoExample
            // 
            this.lblRemotePortNoExample.AutoSize = true;
            this.lblRemotePortNoExample.Enabled = false;
            this.lblRemotePortNoExample.Location = new System.Drawing.Point(167, 486);
            this.lblRemotePortNoExample.Name = "lblRemotePortNoExample";
            this.lblRemotePortNoExample.Size = new System.Drawing.Size(103, 13);
            this.lblRemotePortNoExample.TabIndex = 39;
            this.lblRemotePortNoExample.Text = "80, 443, 5000-5010 "; 
            // 
            // lblProgramPathEx1
            // 
            this.lblProgramPathEx1.AutoSize = true;
            this.lblProgramPathEx1.Enabled = false;
            this.lblProgramPathEx1.Location = new System.Drawing.Point(64, 172);
            this.lblProgramPathEx1.Name = "lblProgramPathEx1";
            this.lblProgramPathEx1.Size = new System.Drawing.Size(108, 13);
            this.lblProgramPathEx1.TabIndex = 40;
            this.lblProgramPathEx1.Text = " c:\\path\\program.exe";
            // 
            // lblProgramPathEx2
            // 
            this.lblProgramPathEx2.AutoSize = true;
            this.lblProgramPathEx2.Enabled = false;
            this.lblProgramPathEx2.Location = new System.Drawing.Point(64, 193);
            this.lblProgramPathEx2.Name = "lblProgramPathEx2";
            this.lblProgramPathEx2.Size = new System.Drawing.Size(187, 13);
            this.lblProgramPathEx2.TabIndex = 41;
            this.lblProgramPathEx2.Text = "%ProgramFiles%\\browser\\browser.exe"; 
            // 
            // lblExample
            // 
            this.lblExample.AutoSize = true;
            this.lblExample.Enabled =false;
            this.lblExample.Location = new System.Drawing.Point(13, 172);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(50, 13);
            this.lblExample.TabIndex = 42;
            this.lblExample.Text = "Example:";
            // 
            // lblLocalPortExample
            // 
            this.lblLocalPortExample.AutoSize = true;
            this.lblLocalPortExample.Enabled = false;
            this.lblLocalPortExample.Location = new System.Drawing.Point(113, 402);
            this.lblLocalPortExample.Name = "lblLocalPortExample";
            this.lblLocalPortExample.Size = new System.Drawing.Size(50, 13);
            this.lblLocalPortExample.TabIndex = 43;
            this.lblLocalPortExample.Text = "Example:";
            // 
            // lblRemotePortExample
            // 
            this.lblRemotePortExample.AutoSize = true;
            this.lblRemotePortExample.Enabled = false;
            this.lblRemotePortExample.Location = new System.Drawing.Point(113, 486);
            this.lblRemotePortExample.Name = "lblRemotePortExample";
            this.lblRemotePortExample.Size = new System.Drawing.Size(50, 13);
            this.lblRemotePortExample.TabIndex = 44;
            this.lblRemotePortExample.Text = "Example:";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(284, 283);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 22);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lstProtocol
            // 
            this.lstProtocol.ColumnWidth = 35;
            this.lstProtocol.FormattingEnabled = true;
            this.lstProtocol.Location = new System.Drawing.Point(114, 315);
            this.lstProtocol.MultiColumn = true;
            this.lstProtocol.Name = "lstProtocol";
            this.lstProtocol.SelectionMode = SelectionMode.MultiExtended;
            this.lstProtocol.Size = new System.Drawing.Size(151, 17);
            this.lstProtocol.TabIndex = 7;
            this.lstProtocol.SelectedIndexChanged += new EventHandler(this.lstProtocol_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(284, 313);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 22);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // AdvanceRuleDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(536, 527);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lstProtocol);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblRemotePortExample);
            this.Controls.Add(this.lblLocalPortExample);
            this.Controls.Add(this.lblExample);            
            this.Controls.Add(this.lblProgramPathEx2);
            this.Controls.Add(this.lblProgramPathEx1);
            this.Controls.Add(this.lblRemotePortNoExample);
            this.Controls.Add(this.lblLocalPortNoExample);
            this.Controls.Add(this.txtbxRemotePort);
            this.Controls.Add(this.txtbxLocalPort);
            this.Controls.Add(this.cmbRemotePort);
            this.Controls.Add(this.cmbLocalPort);
            this.Controls.Add(this.lblRemotePort);
            this.Controls.Add(this.lblLocalPort);
            this.Controls.Add(this.cmbProtocolType);
            this.Controls.Add(this.lblProtocolType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtProgramPath);
            this.Controls.Add(this.lblDirection);
            this.Controls.Add(this.lblAction);
            this.Controls.Add(this.lblProgramPath); 
            this.Controls.Add(this.cmbDirection);
            this.Controls.Add(this.cmbAction);           
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtbxName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblAdvRule);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvanceRuleDlg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add an Advanced Rule ";
            this.Load += new EventHandler(this.AdvanceRuleDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
