/*
 * A modal dialog that collects a report name and a date range, and hands them back through
 * ReportName, FromDateTime and ToDateTime once ShowDialog returns OK. The constructor that takes
 * the existing reports picks a window title from the report type, copies the existing display
 * names, and proposes a default name built from today's date and that title. On Load, InitUI
 * resets both pickers to now and loads localized captions. Generate runs checks in a fixed order,
 * stopping at the first failure, then adjusts both dates and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Obvilix.Console.SDK;
using System.ComponentModel;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class NewReportDialog : CoreForm
    {
        #region Members
        /// <summary>
        /// Display names of the existing reports, read by GetUniqueReportName and by the duplicate
        /// check in btn_Generate_Click. Only the constructor that takes the current reports fills
        /// it; the parameterless one leaves it null.
        /// </summary>
        List<string> m_reportsNameList = null;        
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the New Report Dialog. 
        /// </summary>
        public NewReportDialog()
        {                       
            // Only builds the controls: the title keeps its designer text and the name box starts
            // empty.
            InitializeComponent();
        }

        /// <summary>
        /// Set the resource strings and modifies some UI.
        /// </summary>
        private void InitUI()
        {
            // InitUI runs from the Load handler, after either constructor, so both pickers show
            // the current date and time whatever value the designer set.
            FormBorderStyle = FormBorderStyle.FixedDialog;           
            dtPic_ReportFrom.Value = DateTime.Now;
            dtPic_ReportTo.Value = DateTime.Now;

            //UI changes
            btn_Generate.Text = AntiVirusResourceMgr.GetString("tag_avui_NewRptDlg_btnGenerate");
            btn_Cancel.Text = AntiVirusResourceMgr.GetString("tag_avui_NewRptDlg_btnCancel");
            lbl_ReportName.Text = AntiVirusResourceMgr.GetString("tag_avui_NewRptDlg_lblRepName");
            lbl_ReportFrom.Text = AntiVirusResourceMgr.GetString("tag_avui_NewRptDlg_lblRepFrom");
            lbl_ReportTo.Text = AntiVirusResourceMgr.GetString("tag_avui_NewRptDlg_lblRepTo");
            txtBox_ReportName.Focus();
        }


        /// <summary>
        /// The order matters: the title is chosen first, then the names are collected, then the
        /// default name is built, because GetUniqueReportName appends this.Text and checks
        /// m_reportsNameList.
        /// </summary>
        public NewReportDialog(IEnumerable<ReportInfo> currentConsoleReports, ReportGenerationArgs i_reportGenArgs)
        {
            InitializeComponent();

            txtBox_ReportName.Focus();

            m_reportsNameList = new List<string>();

            // Each check is a separate if, so if several constants matched, the last one would set
            // the title; if none matches, the designer title stays.
            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirusReport_InfectedMachines))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_TopInfectedMachines");
            }

            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirusReport_ThreatDetections))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_ThreatDetections");
            }
            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirus_wksDetatis))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_wlv_Rep_WksDetails");
            }
            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirus_lastScan))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_wlv_Rep_LastScan");
            }
            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirus_Quarantine))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_wlv_Rep_Quarantine");
            }
            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirus_scanHistory))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_wlv_Rep_ScanHistory");
            }
            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirus_threatsHistory))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_wlv_Rep_ActiveProtectionHistory");
            }
            if (i_reportGenArgs.ReportsType.Equals(AntiVirusConstants.antiVirus_FirewallDailyNetworkActivity))
            {
                this.Text = AntiVirusResourceMgr.GetString("tag_Rep_FirewallDailyNetworkActivity");
            }

            // Every DisplayName is copied as it is, duplicates included.
            foreach (ReportInfo report in currentConsoleReports)
            {
                m_reportsNameList.Add(report.DisplayName);
            }

            // Assigning Text raises TextChanged, so the proposed name also passes through
            // HasInvalidFileChar.
            txtBox_ReportName.Text = GetUniqueReportName();
        }

        /// <summary>
        /// Returns true when the name box holds any character that Path.GetInvalidFileNameChars
        /// reports, after showing an error and stripping every such character from the box; returns
        /// false and changes nothing otherwise.
        /// </summary>
        private bool HasInvalidFileChar()
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();

            if (txtBox_ReportName.Text.IndexOfAny(invalidChars) != -1)
            {
                string strMessage = AntiVirusResourceMgr.GetString("tag_ReportNameHasBadChar");

                MessageBox.Show(this, strMessage,
                    AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                foreach (char ch in invalidChars)
                {
                    // Replace removes every occurrence of the character at once. Each change of
                    // Text raises TextChanged, which calls this method again on the partly cleaned
                    // text.
                    txtBox_ReportName.Text = txtBox_ReportName.Text = txtBox_ReportName.Text.Replace(ch.ToString(), "");
                }
                // Puts the caret after the last character so the user can keep typing.
                txtBox_ReportName.Select(txtBox_ReportName.Text.Length, 0);
                txtBox_ReportName.Focus();
                return true;
            }

            return false;
        }

        private string GetUniqueReportName()
        {
            DateTime reportCreationTime = DateTime.Now;
            // Month and day are not zero-padded: month 3, day 7 and year YYYY give "3-7-YYYY-"
            // followed by the current window title.
            string reportNameFormat = String.Format("{0}-{1}-{2}-", reportCreationTime.Month,
                                                 reportCreationTime.Day, reportCreationTime.Year) + this.Text;

            string uniqueReportName = reportNameFormat;
            int reportNumber = 1;

            // Tries the bare name, then adds " (1)", " (2)" and so on. If "N" and "N (1)" already
            // exist, the first pass finds "N", the second finds "N (1)", and the third returns "N
            // (2)".
            while (true)
            {
                bool reportNameExists = false;

                // List.Contains uses the default string equality, which is ordinal and
                // case-sensitive.
                if (m_reportsNameList.Contains(uniqueReportName))
                {
                    reportNameExists = true;
                }
                if (!reportNameExists)
                {
                    break;
                }
                else
                {
                    uniqueReportName = reportNameFormat + " (" + reportNumber.ToString() + ")";
                    reportNumber++;
                }
            }

            return uniqueReportName;
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, so ShowDialog returns Cancel.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// After OK this is the trimmed name that passed every check in btn_Generate_Click.
        /// </summary>
        public string ReportName
        {
            get
            {
                return txtBox_ReportName.Text;
            }
        }

        /// <summary>
        /// After OK this holds midnight at the start of the chosen day.
        /// </summary>
        public DateTime FromDateTime
        {
            get
            {
                return dtPic_ReportFrom.Value;
            }
        }

        /// <summary>
        /// After OK this is either the current time of day (for today) or 23:59:59 (for an earlier
        /// day).
        /// </summary>
        public DateTime ToDateTime
        {
            get
            {
                return dtPic_ReportTo.Value;
            }
        }

        private void txtBox_ReportName_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Compares with CurrentCultureIgnoreCase, so "Scan" and "SCAN" count as the same name.
        /// Stops at the first match.
        /// </summary>
        private bool IsReportNameExists(string i_strReportName)
        {
            bool bRet = false;

            foreach (string strTmp in m_reportsNameList)
            {
                if (strTmp.Equals(i_strReportName, StringComparison.CurrentCultureIgnoreCase))
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }


        /// <summary>
        /// Checks run in order: invalid file characters, empty name, existing name, length, end
        /// before start, end in the future. Each failure shows a message, moves focus to the field
        /// involved and returns, leaving the dialog open.
        /// </summary>
        private void btn_Generate_Click(object sender, EventArgs e)
        {
            // Writing the trimmed text back raises TextChanged, and with it HasInvalidFileChar,
            // before the explicit check below.
            string strReportNameToCheck = txtBox_ReportName.Text.Trim();
            txtBox_ReportName.Text = strReportNameToCheck;
            if (HasInvalidFileChar())
            {
                return;
            }

            if (String.IsNullOrEmpty(strReportNameToCheck))
            {
                MessageBox.Show(this, AntiVirusResourceMgr.GetString("tag_EnterReportName"), AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtBox_ReportName.Focus();
                return;
            }

            // Checks whether the report name is unique or not in the list of Global Reports list that is available 
            if (m_reportsNameList.Count > 0)
            {
                // The name is checked even when only its letter case differs from an existing one.
                if (IsReportNameExists(strReportNameToCheck))
                {
                    string strMessageBoxTitle = (string.Format(AntiVirusResourceMgr.GetString("tag_ReportNameExistsAlready"),  strReportNameToCheck));
                    MessageBox.Show(this, strMessageBoxTitle, AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtBox_ReportName.Focus();
                    txtBox_ReportName.SelectAll();
                    return;
                }
            }

            // A name of 150 characters or more is rejected, so 149 is the longest one allowed.
            if (strReportNameToCheck.Length >= 150)
            {
                string strMessage = AntiVirusResourceMgr.GetString("tag_RepNoti_PathOrNameTooLong");

                MessageBox.Show(this, strMessage,
                    AntiVirusResourceMgr.GetString("tag_RepNoti_DlgCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                txtBox_ReportName.Focus();
                txtBox_ReportName.SelectAll();
                return;
            }


            // Only the dates are compared, so a To time earlier than the From time on the same day
            // still passes.
            if (dtPic_ReportTo.Value.Date < dtPic_ReportFrom.Value.Date)
            {
                string strMessage = AntiVirusResourceMgr.GetString("tag_EndBeforeStartError");

                MessageBox.Show(this, strMessage,
                    AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                dtPic_ReportTo.Focus();
                dtPic_ReportTo.Select();
                return;
            }

            // Set the value appropriately describing the date
            dtPic_ReportFrom.Value = new DateTime(dtPic_ReportFrom.Value.Year, dtPic_ReportFrom.Value.Month, dtPic_ReportFrom.Value.Day, 0, 0, 0);

            // Set the value appropriately describing the date
            DateTime now = DateTime.Now;
            // Today gets the current time: with now at 15:30:12, a To value of today 09:00 becomes
            // today 15:30:12. An earlier day becomes 23:59:59 so that the whole day is covered.
            if (now.Date == dtPic_ReportTo.Value.Date)
            {
                dtPic_ReportTo.Value = new DateTime(dtPic_ReportTo.Value.Year, dtPic_ReportTo.Value.Month, dtPic_ReportTo.Value.Day, now.Hour, now.Minute, now.Second);
            }
            else if(now.Date > dtPic_ReportTo.Value.Date)
            {
                // Set the value appropriately describing the date
                dtPic_ReportTo.Value = new DateTime(dtPic_ReportTo.Value.Year, dtPic_ReportTo.Value.Month, dtPic_ReportTo.Value.Day, 23, 59, 59);
            }
            else
            {
                // Reached when the To date is later than today.
                string strMessage = AntiVirusResourceMgr.GetString("tag_nrd_EndDateError");

                MessageBox.Show(this, strMessage,
                    AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                dtPic_ReportTo.Focus();
                dtPic_ReportTo.Select();
                return ;
            }
            
            // Setting DialogResult to OK is what lets the caller tell success apart from Cancel.
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        #endregion

        /// <summary>
        /// Set the resource strings and modify(disbling etc) some of the UI.
        /// This is done when the control is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewReportDialog_Load(object sender, EventArgs e)
        {
            // The captions and pickers are set here rather than in the constructors, so both
            // constructors share it.
            InitUI();
        }
        private void txtBox_ReportName_TextChanged_1(object sender, EventArgs e)
        {
            // Runs on every text change, so invalid file characters are reported and removed as
            // soon as they are typed or pasted.
            HasInvalidFileChar();
        }
    }
}
