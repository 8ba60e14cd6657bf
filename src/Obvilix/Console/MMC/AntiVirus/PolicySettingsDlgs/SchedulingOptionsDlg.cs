/*
 * Shows the scan-scheduling part of an anti-virus policy (quick scan, deep scan and start-up
 * options) on a borderless form hosted inside a policy console dialog, and writes the user's edits
 * back to the same AVConfiguration object. The constructor builds the controls: it swaps two
 * designer text boxes for numeric boxes, adds four time pickers and shifts controls for the
 * current language. Through the IAVConfigFormBase members, the host calls LoadConfigSettings to
 * fill the controls, ValidatePage to check the schedules, and SaveConfigSettings to store them.
 * Each control change goes through ApplyEnabled, which reaches the host dialog to enable its Apply
 * button and mark this page dirty. Times are held as colon-separated hour:minute text in the
 * configuration and shown in 12-hour or 24-hour form depending on the UI language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.SDK;
using System.Diagnostics;
using System.Globalization;


namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class SchedulingOptionsDlg : Form, IAVConfigFormBase
    {
        // Member variables

        /// <summary>
        /// Flag indicating whether the information on the page was modified or not.
        /// </summary>
        private bool m_bIsPageDirty = false;

        /// <summary>
        /// Instance of AVConfiguration class.
        /// </summary>
        private AVConfiguration m_avPolicyConfig;

        /// <summary>
        /// Numeric text box for the randomize minutes.
        /// </summary>
        private NumericTextBox ntbRandomize;

        /// <summary>
        /// Numeric text box for the missed quick scan minutes.
        /// </summary>
        private NumericTextBox ntbQuickScanMinutes;

        /// <summary>
        /// Time controls for Quick scan and Deep scan.
        /// </summary>
        private TimeUserControl QuickScanStartUserCtrl;
        /// <summary>
        /// Stop-time picker for the quick scan; it is enabled only while quick scan is enabled and
        /// "stop at time" is chosen.
        /// </summary>
        private TimeUserControl QuickScanStopUserCtrl;
        /// <summary>
        /// Start-time picker for the deep scan, placed in panelDeepScan at the same offset as the
        /// quick-scan start picker.
        /// </summary>
        private TimeUserControl DeepScanStartUserCtrl;
        /// <summary>
        /// Stop-time picker for the deep scan, enabled under the same rule as the quick-scan stop
        /// picker.
        /// </summary>
        private TimeUserControl DeepScanStopUserCtrl;

        /// <summary>
        /// Deep scan start time.
        /// </summary>
        private DateTime m_dtDeepScanStartTime;

        /// <summary>
        /// Deep scan stop time.
        /// </summary>
        private DateTime m_dtDeepScanStopTime;

        /// <summary>
        /// Weeks selected for Deep scan
        /// </summary>
        private DaysOfTheWeek m_deepScanDaysOftheWeek;

        /// <summary>
        /// Quick scan start time
        /// </summary>
        private DateTime m_dtQuickScanStartTime;

        /// <summary>
        /// Quick scan stop time
        /// </summary>
        private DateTime m_dtQuickScanStopTime;

        /// <summary>
        /// Weeks selected for Quick scan.
        /// </summary>
        private DaysOfTheWeek m_quickScanDaysOftheWeek;

        /// <summary>
        /// Required for 24hr format
        /// </summary>
        bool m_bIs24HourFormat = false;

        #region Properties

        /// <summary>
        /// This and the other five time/day properties are filled by ValidatePage while it checks
        /// an enabled scan; the overlap check reads them back. Each DateTime comes from
        /// DateTime.Parse on a time-only string, so it carries the date of the call and only its
        /// time of day matters.
        /// </summary>
        public DateTime DeepScanStartTime
        {
            get { return m_dtDeepScanStartTime; }
            set { m_dtDeepScanStartTime = value; }
        }

        public DaysOfTheWeek DeepScanDaysOftheWeek
        {
            get { return m_deepScanDaysOftheWeek; }
            set { m_deepScanDaysOftheWeek = value; }
        }

        public DateTime DeepScanStopTime
        {
            get { return m_dtDeepScanStopTime; }
            set { m_dtDeepScanStopTime = value; }
        }

        public DateTime QuickScanStartTime
        {
            get { return m_dtQuickScanStartTime; }
            set { m_dtQuickScanStartTime = value; }
        }

        public DaysOfTheWeek QuickScanDaysOftheWeek
        {
            get { return m_quickScanDaysOftheWeek; }
            set { m_quickScanDaysOftheWeek = value; }
        }

        public DateTime QuickScanStopTime
        {
            get { return m_dtQuickScanStopTime; }
            set { m_dtQuickScanStopTime = value; }
        }

        /// <summary>
        /// Reads the checkbox live rather than any stored value, so it reflects unsaved edits.
        /// </summary>
        public bool IsDeepScanEnable
        {
            get { return chkbxEnableDeepScan.Checked; }
        }

        public bool IsQuickScanEnable
        {
            get { return chkbxEnableQuickScan.Checked; }
        }
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="i_avPolicyConfig"> Instance of AVConfiguration class."</param>
        public SchedulingOptionsDlg(AVConfiguration i_avPolicyConfig)
        {
            // The configuration is kept by reference; LoadConfigSettings reads from it and
            // SaveConfigSettings writes into the same objects.
            m_avPolicyConfig = i_avPolicyConfig;

            // Must run first because every later step touches designer-created controls.
            InitializeComponent();
            // The numeric boxes are created in code and then take over the place of the designer
            // text boxes (see the Parent/Location swaps below).
            ntbRandomize = new NumericTextBox();
            ntbQuickScanMinutes = new NumericTextBox();
            // The LostFocus handlers clamp typed values into range as the user leaves each box.
            ntbRandomize.LostFocus += ntbRandomize_LostFocus;
            ntbQuickScanMinutes.LostFocus += ntbQuickScanMinutes_LostFocus;
            // Text edits in the replacement boxes mark the page as changed, just as the hidden
            // designer boxes would have.
            this.ntbRandomize.TextChanged += this.txtbx_TextChanged;
            this.ntbQuickScanMinutes.TextChanged += this.txtbx_TextChanged;
            // Any UI language other than English ("en") uses 24-hour time; English uses hours 1-12
            // with an AM/PM part.
            m_bIs24HourFormat = AntiVirusResourceMgr.TwoLetterLanguageName.Equals("en") ? false : true;
            // Localized text must be set before layout, because SetControlsLocation and
            // SetSizeOfControls position controls from label and radio-button widths that depend
            // on that text.
            this.SetLocalizedStrings();
            // The time pickers need m_bIs24HourFormat, so this call comes after the flag is set.
            this.AddUserControls();
            SetControlsLocation();
            // The numeric box is placed in the same parent at the same bounds and tab position as
            // the designer box, which is then hidden, so the user only ever sees and edits the
            // numeric box.
            ntbRandomize.Parent = txtbxMinutes.Parent;
            ntbRandomize.Location = txtbxMinutes.Location;
            ntbRandomize.Size = txtbxMinutes.Size;
            ntbRandomize.TabIndex = txtbxMinutes.TabIndex;
            txtbxMinutes.Hide();
            ntbRandomize.Show();

            ntbQuickScanMinutes.Parent = txtbxQuickScanMinutes.Parent;
            ntbQuickScanMinutes.Location = txtbxQuickScanMinutes.Location;
            ntbQuickScanMinutes.Size = txtbxQuickScanMinutes.Size;
            ntbQuickScanMinutes.TabIndex = txtbxQuickScanMinutes.TabIndex;
            txtbxQuickScanMinutes.Hide();
            ntbQuickScanMinutes.Show();

            // Two digits are enough for the largest allowed value of 60.
            ntbRandomize.MaxLength = 2;
            ntbQuickScanMinutes.MaxLength = 2;
            ntbRandomize.Max = 60;
            ntbRandomize.Min = 1;
            ntbQuickScanMinutes.Min = 0;
            ntbQuickScanMinutes.Max = 60;
            // Runs after the quick-scan minutes box has been moved into panelOption, because it
            // repositions that box.
            SetSizeOfControls();
        }


        /// <summary>
        /// Creates the four time pickers with the chosen 12/24-hour mode and adds them to the two
        /// scan panels. The stop pickers sit at (220, 53), just right of the small time radio
        /// button at x 201, so the radio and picker read as one choice.
        /// </summary>
        private void AddUserControls()
        {
            QuickScanStartUserCtrl = new TimeUserControl(m_bIs24HourFormat);
            QuickScanStartUserCtrl.Location = new Point(72, 30);
            this.panelQuickScan.Controls.Add(QuickScanStartUserCtrl);

            QuickScanStopUserCtrl = new TimeUserControl(m_bIs24HourFormat);
            QuickScanStopUserCtrl.Location = new Point(220, 53);
            this.panelQuickScan.Controls.Add(QuickScanStopUserCtrl);

            DeepScanStartUserCtrl = new TimeUserControl(m_bIs24HourFormat);
            DeepScanStartUserCtrl.Location = new Point(72, 30);
            this.panelDeepScan.Controls.Add(DeepScanStartUserCtrl);

            DeepScanStopUserCtrl = new TimeUserControl(m_bIs24HourFormat);
            DeepScanStopUserCtrl.Location = new Point(220, 53);
            this.panelDeepScan.Controls.Add(DeepScanStopUserCtrl);
        }

        /// <summary>
        /// Sets the controls corresponding to Quick Scan and Deep scan based on the setting.
        /// </summary>
        private void SetQuickAndDeepScanControlsStatus()
        {
            // Order matters here: the enable checkboxes are set first and the dependent controls
            // are enabled to match; after that the time pickers and the stop-mode radios are
            // filled.
            QuickScanSchedule quickScanSchedule = m_avPolicyConfig.ScanSettings.QuickScanSchedule;
            chkbxEnableQuickScan.Checked = quickScanSchedule.Enable;
            // Called directly as well as through the checkbox's CheckedChanged handler, because
            // that event only fires when the value actually changes.
            UpdateQuickScanControlState(this.chkbxEnableQuickScan.Checked);

            DeepScanSchedule deepScanSchedule = m_avPolicyConfig.ScanSettings.DeepScanSchedule;
            chkbxEnableDeepScan.Checked = deepScanSchedule.Enable;
            UpdateDeepScanControlState(this.chkbxEnableDeepScan.Checked);

            // Start is skipped when empty, leaving the picker at its default. A value with no ':'
            // leaves tokensStart with one element, so tokensStart[1] throws, and
            // LoadConfigSettings catches the exception.
            if (String.IsNullOrEmpty(quickScanSchedule.Start) == false)
            {
                string[] tokensStart = (quickScanSchedule.Start).Split(new char[] { ':' });
                int hours = int.Parse(tokensStart[0]);

                // Converts a 0-23 hour to 12-hour form. For example, "14:30" becomes hour 2 PM
                // with minutes "30", "12:05" stays 12 PM, and "00:15" becomes 12 AM.
                if (m_bIs24HourFormat == false)
                {
                    QuickScanStartUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_AM");
                    if (hours >= 12)
                    {
                        if (hours > 12)
                            hours -= 12;
                        QuickScanStartUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_PM");
                    }
                    else if (hours <= 0)
                        hours = 12;
                }

                QuickScanStartUserCtrl.HoursPart = hours.ToString();

                // The minutes text is passed through unchanged, so "09:05" shows minutes "05".
                QuickScanStartUserCtrl.MinutesPart = tokensStart[1];
            }

            // Same conversion as the quick-scan start above, applied to the deep-scan start
            // picker.
            if (String.IsNullOrEmpty(deepScanSchedule.Start) == false)
            {
                string[] tokensStart = (deepScanSchedule.Start).Split(new char[] { ':' });
                int hours = int.Parse(tokensStart[0]);

                if (m_bIs24HourFormat == false)
                {
                    DeepScanStartUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_AM");
                    if (hours >= 12)
                    {
                        if (hours > 12)
                            hours -= 12;
                        DeepScanStartUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_PM");
                    }
                    else if (hours <= 0)
                        hours = 12;
                }

                DeepScanStartUserCtrl.HoursPart = hours.ToString();

                DeepScanStartUserCtrl.MinutesPart = tokensStart[1];
            }

            // Exactly one radio of each pair is checked. Checking the time radio raises its
            // CheckedChanged handler, which updates the stop picker's enabled state.
            rbtnQuickScanComplete.Checked = quickScanSchedule.StopOnComplete;
            rbtnQuickTime.Checked = !quickScanSchedule.StopOnComplete;
            rbtnDeepScanComplete.Checked = deepScanSchedule.StopOnComplete;
            rbtnDeepTime.Checked = !deepScanSchedule.StopOnComplete;

            // Unlike Start, Stop has no empty check before parsing; an empty value makes
            // Int32.Parse throw. The exception goes to the catch in LoadConfigSettings, and the
            // controls below it are left unset.
            string[] stopTokens = (quickScanSchedule.Stop).Split(new char[] { ':' });
            Int32 stopHours = Int32.Parse(stopTokens[0]);

            // Same 12-hour conversion as for the start times, for example "17:00" becomes 5 PM.
            if (m_bIs24HourFormat == false)
            {
                stopHours = Int32.Parse(stopTokens[0]);
                QuickScanStopUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_AM");
                if (stopHours >= 12)
                {
                    if (stopHours > 12)
                        stopHours -= 12;
                    QuickScanStopUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_PM");
                }
                else if (stopHours <= 0)
                    stopHours = 12;
            }

            QuickScanStopUserCtrl.HoursPart = stopHours.ToString();

            QuickScanStopUserCtrl.MinutesPart = stopTokens[1];
            // The day checkboxes are filled once the quick-scan stop time has been shown.
            SetQuickScanDaysControlStatus();

            // Repeats the stop-time conversion for the deep-scan picker, reusing the same token
            // and hour variables.
            stopTokens = (deepScanSchedule.Stop).Split(new char[] { ':' });
            stopHours = Int32.Parse(stopTokens[0]);

            if (m_bIs24HourFormat == false)
            {
                DeepScanStopUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_AM");
                if (stopHours >= 12)
                {
                    if (stopHours > 12)
                        stopHours -= 12;
                    DeepScanStopUserCtrl.AMPMPart = AntiVirusResourceMgr.GetString("tag_PolicyDlg_PM");
                }
                else if (stopHours <= 0)
                    stopHours = 12;
            }

            DeepScanStopUserCtrl.HoursPart = stopHours.ToString();

            DeepScanStopUserCtrl.MinutesPart = stopTokens[1];
            SetDeepScanDaysControlStatus();
        }


        /// <summary>
        /// Sets the status of the Quick scan days of the week controls.
        /// </summary>
        private void SetQuickScanDaysControlStatus()
        {
            // DaysOfTheWeek is used as a bit set. Each checkbox is checked when its day's bit is
            // present, so a value of Sunday | Wednesday checks only Sun and Wed.
            DaysOfTheWeek quickScanDaysStr = m_avPolicyConfig.ScanSettings.QuickScanSchedule.DaysOfWeeks;

            chkbxQuickSunday.Checked = ((quickScanDaysStr & DaysOfTheWeek.Sunday) == DaysOfTheWeek.Sunday) ? true : false;
            chkbxQuickMonday.Checked = ((quickScanDaysStr & DaysOfTheWeek.Monday) == DaysOfTheWeek.Monday) ? true : false;
            chkbxQuickTuesday.Checked = ((quickScanDaysStr & DaysOfTheWeek.Tuesday) == DaysOfTheWeek.Tuesday) ? true : false;
            chkbxQuickWednesday.Checked = ((quickScanDaysStr & DaysOfTheWeek.Wednesday) == DaysOfTheWeek.Wednesday) ? true : false;
            chkbxQuickThursday.Checked = ((quickScanDaysStr & DaysOfTheWeek.Thursday) == DaysOfTheWeek.Thursday) ? true : false;
            chkbxQuickFriday.Checked = ((quickScanDaysStr & DaysOfTheWeek.Friday) == DaysOfTheWeek.Friday) ? true : false;
            chkbxQuickSaturday.Checked = ((quickScanDaysStr & DaysOfTheWeek.Saturday) == DaysOfTheWeek.Saturday) ? true : false;
        }


        /// <summary>
        /// Sets the status of the Deep scan days of the week controls
        /// </summary>
        private void SetDeepScanDaysControlStatus()
        {
            // Same mapping as SetQuickScanDaysControlStatus, applied to the deep-scan checkboxes.
            DaysOfTheWeek deepScanDaysStr = m_avPolicyConfig.ScanSettings.DeepScanSchedule.DaysOfWeeks;

            chkbxDeepSunday.Checked = ((deepScanDaysStr & DaysOfTheWeek.Sunday) == DaysOfTheWeek.Sunday) ? true : false;
            chkbxDeepMonday.Checked = ((deepScanDaysStr & DaysOfTheWeek.Monday) == DaysOfTheWeek.Monday) ? true : false;
            chkbxDeepTuesday.Checked = ((deepScanDaysStr & DaysOfTheWeek.Tuesday) == DaysOfTheWeek.Tuesday) ? true : false;
            chkbxDeepWednesday.Checked = ((deepScanDaysStr & DaysOfTheWeek.Wednesday) == DaysOfTheWeek.Wednesday) ? true : false;
            chkbxDeepThursday.Checked = ((deepScanDaysStr & DaysOfTheWeek.Thursday) == DaysOfTheWeek.Thursday) ? true : false;
            chkbxDeepFriday.Checked = ((deepScanDaysStr & DaysOfTheWeek.Friday) == DaysOfTheWeek.Friday) ? true : false;
            chkbxDeepSaturday.Checked = ((deepScanDaysStr & DaysOfTheWeek.Saturday) == DaysOfTheWeek.Saturday) ? true : false;
        }


        /// <summary>
        /// Returns Quick scan weedays string
        /// </summary>
        /// <returns> Quick scan days of week string</returns>
        private DaysOfTheWeek GetQuickScanWeekDaysString()
        {
            // Builds the reverse of SetQuickScanDaysControlStatus by OR-ing one flag per checked
            // day. With no box checked the result is 0, which ValidatePage rejects when quick scan
            // is enabled.
            DaysOfTheWeek retVal = 0;

            if (chkbxQuickSunday.Checked == true)
                retVal |= DaysOfTheWeek.Sunday;

            if (chkbxQuickMonday.Checked == true)
                retVal |= DaysOfTheWeek.Monday;

            if (chkbxQuickTuesday.Checked == true)
                retVal |= DaysOfTheWeek.Tuesday;

            if (chkbxQuickWednesday.Checked == true)
                retVal |= DaysOfTheWeek.Wednesday;

            if (chkbxQuickThursday.Checked == true)
                retVal |= DaysOfTheWeek.Thursday;

            if (chkbxQuickFriday.Checked == true)
                retVal |= DaysOfTheWeek.Friday;

            if (chkbxQuickSaturday.Checked == true)
                retVal |= DaysOfTheWeek.Saturday;

            return retVal;
        }


        /// <summary>
        /// Returns Deep scan weedays string
        /// </summary>
        /// <returns> Deep scan days of week string</returns>
        private DaysOfTheWeek GetDeepScanWeekDaysString()
        {
            // Same as GetQuickScanWeekDaysString for the deep-scan checkboxes. For example, Mon
            // and Fri checked gives Monday | Friday.
            DaysOfTheWeek retVal = 0;

            if (chkbxDeepSunday.Checked == true)
                retVal |= DaysOfTheWeek.Sunday;

            if (chkbxDeepMonday.Checked == true)
                retVal |= DaysOfTheWeek.Monday;

            if (chkbxDeepTuesday.Checked == true)
                retVal |= DaysOfTheWeek.Tuesday;

            if (chkbxDeepWednesday.Checked == true)
                retVal |= DaysOfTheWeek.Wednesday;

            if (chkbxDeepThursday.Checked == true)
                retVal |= DaysOfTheWeek.Thursday;

            if (chkbxDeepFriday.Checked == true)
                retVal |= DaysOfTheWeek.Friday;

            if (chkbxDeepSaturday.Checked == true)
                retVal |= DaysOfTheWeek.Saturday;

            return retVal;
        }


        /// <summary>
        /// Sets the Quick scan control states.
        /// </summary>
        /// <param name="bEnabled"></param>
        private void UpdateQuickScanControlState(bool bEnabled)
        {
            // Enables or disables every quick-scan schedule control together with the enable
            // checkbox.
            this.QuickScanStartUserCtrl.Enabled = bEnabled;
            this.chkbxQuickSunday.Enabled = bEnabled;
            this.chkbxQuickMonday.Enabled = bEnabled;
            this.chkbxQuickTuesday.Enabled = bEnabled;
            this.chkbxQuickWednesday.Enabled = bEnabled;
            this.chkbxQuickThursday.Enabled = bEnabled;
            this.chkbxQuickFriday.Enabled = bEnabled;
            this.chkbxQuickSaturday.Enabled = bEnabled;
            this.rbtnQuickScanComplete.Enabled = bEnabled;
            this.rbtnQuickTime.Enabled = bEnabled;

            // The stop picker follows a stricter rule: it is enabled only when the time radio is
            // itself enabled and checked. So "stop when complete" keeps the picker disabled even
            // while quick scan is enabled.
            this.QuickScanStopUserCtrl.Enabled = this.rbtnQuickTime.Enabled && this.rbtnQuickTime.Checked;
        }


        /// <summary>
        /// Sets the Deep scan control states
        /// </summary>
        /// <param name="bEnabled"></param>
        private void UpdateDeepScanControlState(bool bEnabled)
        {
            // Deep-scan counterpart of UpdateQuickScanControlState, with the same rule for the
            // stop picker.
            DeepScanStartUserCtrl.Enabled = bEnabled;
            chkbxDeepSunday.Enabled = bEnabled;
            chkbxDeepMonday.Enabled = bEnabled;
            chkbxDeepTuesday.Enabled = bEnabled;
            chkbxDeepWednesday.Enabled = bEnabled;
            chkbxDeepThursday.Enabled = bEnabled;
            chkbxDeepFriday.Enabled = bEnabled;
            chkbxDeepSaturday.Enabled = bEnabled;
            rbtnDeepScanComplete.Enabled = bEnabled;
            rbtnDeepTime.Enabled = bEnabled;

            DeepScanStopUserCtrl.Enabled = rbtnDeepTime.Enabled && rbtnDeepTime.Checked;
        }

        /// <summary>
        /// Places each section's divider line (a 1-pixel-high dark group box) 15 px right of its
        /// bold header label and 5 px lower, and stretches it to end at x 550. For example, a
        /// header 73 px wide puts the line at x 88 with width 462.
        /// </summary>
        private void SetControlsLocation()
        {
            // Header widths come from the localized text, so the divider widths differ by
            // language.
            int minGroupWidth = 550;
            //int stop quick location
            int labelX = lblQuickScan.Width + 15;
            this.gbQuickScan.Location = new Point(labelX, lblQuickScan.Location.Y + 5);
            this.gbQuickScan.Width = minGroupWidth - labelX;

            //int deep location
            labelX = lblDeepScan.Width + 15;
            this.gbDeepScan.Location = new Point(labelX, lblDeepScan.Location.Y + 5);
            this.gbDeepScan.Width = minGroupWidth - labelX;

            //int option location
            labelX = lblOptions.Width + 15;
            this.gbOptions.Location = new Point(labelX, lblOptions.Location.Y + 5);
            this.gbOptions.Width = minGroupWidth - labelX;

            // The culture is matched by substring of its English name, so any French, Spanish or
            // German variant takes the matching branch.
            string curCultureName = CultureInfo.CurrentCulture.EnglishName;
            if (!String.IsNullOrEmpty(curCultureName))
            {
                if (curCultureName.Contains("French"))
                {
                    // French and Spanish move both the Start and Stop labels; German moves only
                    // the Stop labels.
                    this.lblQuickStart.Location = new Point(18, 32);
                    this.lblQuickStop.Location = new Point(155, 32);
                    this.lblDeepStart.Location = new Point(18, 32);
                    this.lblDeepStop.Location = new Point(155, 32);
                }
                else if (curCultureName.Contains("Spanish"))
                {
                    this.lblQuickStart.Location = new Point(25, 32);
                    this.lblQuickStop.Location = new Point(152, 32);
                    this.lblDeepStart.Location = new Point(25, 32);
                    this.lblDeepStop.Location = new Point(152, 32);
                }
                else if (curCultureName.Contains("German"))
                {
                    this.lblQuickStop.Location = new Point(152, 32);
                    this.lblDeepStop.Location = new Point(152, 32);
                }
                else if (curCultureName.Contains("Chinese (People's Republic of China)"))
                {
                    // For this culture all day checkboxes move down to y 95 and their
                    // left-to-right order is reversed: Saturday sits at x 40 and Sunday at x 436.
                    this.chkbxQuickSunday.Location = new Point(436, 95);
                    this.chkbxQuickMonday.Location = new Point(369, 95);
                    this.chkbxQuickTuesday.Location = new Point(302, 95);
                    this.chkbxQuickWednesday.Location = new Point(236, 95);
                    this.chkbxQuickThursday.Location = new Point(170, 95);
                    this.chkbxQuickFriday.Location = new Point(105, 95);
                    this.chkbxQuickSaturday.Location = new Point(40, 95);
                    this.chkbxDeepSunday.Location = new Point(436, 95);
                    this.chkbxDeepMonday.Location = new Point(369, 95);
                    this.chkbxDeepTuesday.Location = new Point(302, 95);
                    this.chkbxDeepWednesday.Location = new Point(236, 95);
                    this.chkbxDeepThursday.Location = new Point(170, 95);
                    this.chkbxDeepFriday.Location = new Point(105, 95);
                    this.chkbxDeepSaturday.Location = new Point(40, 95);
                }
            }
        }

        /// <summary>
        /// Puts the minutes box 10 px past the right edge of the "perform quick scan" radio (the
        /// radio is at x 11, plus 21), and the trailing label 15 px after the box. With the
        /// designer radio width of 186, the box starts at 207 and the label at 252.
        /// </summary>
        private void SetSizeOfControls()
        {
            ntbQuickScanMinutes.Left = rbtnPerformQuickScan.Width + 21;
            lblMinutesAfter.Left = ntbQuickScanMinutes.Location.X + ntbQuickScanMinutes.Width + 15;
        }

        /// <summary>
        /// Sets localized strings loaded from the resource file.
        /// </summary>
        private void SetLocalizedStrings()
        {
            //Main Panel
            lblSchedule.Text = AntiVirusResourceMgr.GetString("tag_Schedule_btnSchOptions");
            // lblSchedule uses the resource key that ApplyEnabled compares with the host's current
            // tree-node name.
            lblRandomScanStart.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_lblRandomScanStart");
            lblMinutes.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_lblMinutes");
            lblMissedScanOptions.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_lblMissedScanOptions");
            rbtnDoNotPerformQuickScan.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_rbtnDoNotPerformQuickScan");
            rbtnPerformQuickScan.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_rbtnPerformQuickScan");
            lblMinutesAfter.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_lblMinutesAfter");
            rbtnPromptUser.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_rbtnPromptUser");
            lblQuickScan.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_lblQuickScan");
            lblDeepScan.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_lblDeepScan");
            lblOptions.Text = AntiVirusResourceMgr.GetString("tag_SchOptions_lblOptions");

            //Quick scan panel
            chkbxEnableQuickScan.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxEnableQuickScan");
            // The Start and Stop labels get their text here; SetControlsLocation may then move
            // them for some languages.
            lblQuickStart.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_lblStart");
            lblQuickStop.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_lblStop");
            chkbxQuickSunday.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxSunday");
            chkbxQuickMonday.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxMonday");
            chkbxQuickTuesday.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxTuesday");
            chkbxQuickWednesday.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxWednesday");
            chkbxQuickThursday.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxThursday");
            chkbxQuickFriday.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxFriday");
            chkbxQuickSaturday.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_chkbxSaturday");
            rbtnQuickScanComplete.Text = AntiVirusResourceMgr.GetString("tag_QckScanSch_rbtnScanComplete");

            //Deep scan panel
            chkbxEnableDeepScan.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxEnableDeepScan");
            lblDeepStop.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_lblStop");
            lblDeepStart.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_lblStart");
            chkbxDeepSunday.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxSunday");
            chkbxDeepMonday.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxMonday");
            chkbxDeepTuesday.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxTuesday");
            chkbxDeepWednesday.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxWednesday");
            chkbxDeepThursday.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxThursday");
            chkbxDeepFriday.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxFriday");
            chkbxDeepSaturday.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_chkbxSaturday");
            rbtnDeepScanComplete.Text = AntiVirusResourceMgr.GetString("tag_DeepScanSch_rbtnScanComplete");
        }

        /// <summary>
        /// Sets controls depending on configurations file data.
        /// </summary>
        private void SetControlsStatus()
        {
            // Other Options panel
            ScheduleOption scheduleOption = m_avPolicyConfig.ScanSettings.ScheduleOption;

            // Disabled by default and re-enabled only for the "perform quick scan at a time"
            // option, so the minutes entry is available only when it applies.
            ntbQuickScanMinutes.Enabled = false;
            // Setting Text fires txtbx_TextChanged, which goes through ApplyEnabled. That setter
            // changes nothing unless the host is showing this page's node.
            ntbRandomize.Text = scheduleOption.Randomize.ToString();
            ntbQuickScanMinutes.Text = scheduleOption.PerformScanAfter.ToString();
            // Any MissedScanOption other than the two named values is shown as "prompt user".
            if (scheduleOption.MissedScanOption == MissedScanOption.DoNotPerformQuickScan)
                rbtnDoNotPerformQuickScan.Checked = true;
            else if (scheduleOption.MissedScanOption == MissedScanOption.PerformQuickScanAtSpecifiedTime)
            {
                rbtnPerformQuickScan.Checked = true;
                ntbQuickScanMinutes.Enabled = true;
            }
            else
                rbtnPromptUser.Checked = true;
        }

        /// <summary>
        /// Event raised when the Quick scan enable checkbox is checked.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event argument</param>
        private void chkbxEnableQuickScan_CheckedChanged(object sender, EventArgs e)
        {
            // Re-derives the enabled state of every quick-scan control from the checkbox,
            // including the stop-picker rule.
            bool bEnable = chkbxEnableQuickScan.Checked;
            this.UpdateQuickScanControlState(bEnable);
            ApplyEnabled = true;
        }

        /// <summary>
        /// Event raised when the Stop on Quick scan time radio button is checked
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event argument</param>
        private void rbtnQuickTime_CheckedChanged(object sender, EventArgs e)
        {
            // Both conditions are needed: choosing "stop at time" while quick scan is disabled
            // must not enable the stop picker.
            this.QuickScanStopUserCtrl.Enabled = rbtnQuickTime.Checked && chkbxEnableQuickScan.Checked;
            ApplyEnabled = true;
        }

        /// <summary>
        /// Event raised when the Deep scan enable checkbox is checked.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event argument</param>
        private void chkbxEnableDeepScan_CheckedChanged(object sender, EventArgs e)
        {
            bool bEnable = chkbxEnableDeepScan.Checked;
            this.UpdateDeepScanControlState(bEnable);
            ApplyEnabled = true;
        }

        /// <summary>
        /// Event raised when the Stop on Deep scan time radio button is checked
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event argument</param>
        private void rbtnDeepTime_CheckedChanged(object sender, EventArgs e)
        {
            // Deep-scan version of rbtnQuickTime_CheckedChanged.
            DeepScanStopUserCtrl.Enabled = rbtnDeepTime.Checked && chkbxEnableDeepScan.Checked;
            ApplyEnabled = true;
        }

        private void rbtnPerformQuickScan_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the minutes box usable only while its own option is selected. Leaving that
            // option disables the box and keeps its text.
            ntbQuickScanMinutes.Enabled = rbtnPerformQuickScan.Checked;
            ApplyEnabled = true;
        }

        private void ntbQuickScanMinutes_LostFocus(object sender, EventArgs e)
        {
            // An empty box falls back to the stored configuration value. The result is then
            // clamped to 5-60, matching the "(5-60)" range in the label text. For example, "3"
            // becomes "5" and "90" becomes "60".
            int iQuickScanMinutes = String.IsNullOrEmpty(ntbQuickScanMinutes.Text) ? m_avPolicyConfig.ScanSettings.ScheduleOption.PerformScanAfter : Int32.Parse(ntbQuickScanMinutes.Text);
            if (iQuickScanMinutes < 5)
                iQuickScanMinutes = 5;
            else if (iQuickScanMinutes > 60)
                iQuickScanMinutes = 60;
            // Writing the clamped text back fires TextChanged, so correcting a value also goes
            // through ApplyEnabled.
            ntbQuickScanMinutes.Text = iQuickScanMinutes.ToString();
        }

        private void ntbRandomize_LostFocus(object sender, EventArgs e)
        {
            // Same rule for the randomize box, clamped to 1-60. An empty box falls back to the
            // stored Randomize value, and "0" becomes "1".
            int ntbRandomizeVal = String.IsNullOrEmpty(ntbRandomize.Text) ? m_avPolicyConfig.ScanSettings.ScheduleOption.Randomize : Int32.Parse(ntbRandomize.Text);
            if (ntbRandomizeVal < 1)
                ntbRandomizeVal = 1;
            else if (ntbRandomizeVal > 60)
                ntbRandomizeVal = 60;
            ntbRandomize.Text = ntbRandomizeVal.ToString();
        }

        /// <summary>
        /// Shared handler for the missed-scan radios other than "perform quick scan", which has its
        /// own handler.
        /// </summary>
        private void rbtn_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        /// <summary>
        /// Shared handler for all fourteen day checkboxes.
        /// </summary>
        private void chkbx_CheckedChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        /// <summary>
        /// Shared handler for the designer text boxes and the numeric boxes that replace them.
        /// </summary>
        private void txtbx_TextChanged(object sender, EventArgs e)
        {
            ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members
        /// <summary>
        /// Missed-scan options are loaded before the scan schedules. An exception from either step
        /// is reported only through Debug.Assert, and the method returns true in every case, so
        /// controls after the failing step keep whatever values they had.
        /// </summary>
        bool IAVConfigFormBase.LoadConfigSettings()
        {
            try
            {
                this.SetControlsStatus();
                this.SetQuickAndDeepScanControlsStatus();
            }
            catch (Exception)
            {
                Debug.Assert(false);
            }

            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            try
            {
                // Writes every control's value into the configuration objects held in
                // m_avPolicyConfig. Start and Stop take whatever text TimeUserControl.ToString
                // returns.
                QuickScanSchedule quickScanSchedule = m_avPolicyConfig.ScanSettings.QuickScanSchedule;
                quickScanSchedule.Enable = chkbxEnableQuickScan.Checked;
                quickScanSchedule.Start = QuickScanStartUserCtrl.ToString();
                quickScanSchedule.Stop = QuickScanStopUserCtrl.ToString();
                // Stores the "when complete" radio, so a stop time set under "stop at time" is
                // still saved alongside it.
                quickScanSchedule.StopOnComplete = rbtnQuickScanComplete.Checked;
                quickScanSchedule.DaysOfWeeks = GetQuickScanWeekDaysString();

                DeepScanSchedule deepScanSchedule = m_avPolicyConfig.ScanSettings.DeepScanSchedule;
                deepScanSchedule.Enable = chkbxEnableDeepScan.Checked;
                deepScanSchedule.Start = DeepScanStartUserCtrl.ToString();
                deepScanSchedule.Stop = DeepScanStopUserCtrl.ToString();
                deepScanSchedule.StopOnComplete = rbtnDeepScanComplete.Checked;
                deepScanSchedule.DaysOfWeeks = GetDeepScanWeekDaysString();

                ScheduleOption scheduleOption = m_avPolicyConfig.ScanSettings.ScheduleOption;
                // Falls through to PerformQuickScanAtSpecifiedTime when neither of the other two
                // radios is checked.
                if (this.rbtnDoNotPerformQuickScan.Checked)
                    scheduleOption.MissedScanOption = MissedScanOption.DoNotPerformQuickScan;
                else if (this.rbtnPromptUser.Checked)
                    scheduleOption.MissedScanOption = MissedScanOption.PromptUser;
                else
                    scheduleOption.MissedScanOption = MissedScanOption.PerformQuickScanAtSpecifiedTime;

                // An empty box is saved as 0, with no clamping; the clamps run only on LostFocus
                // and in ValidatePage.
                scheduleOption.PerformScanAfter = string.IsNullOrEmpty(ntbQuickScanMinutes.Text) ? 0 : int.Parse(ntbQuickScanMinutes.Text);
                scheduleOption.Randomize = string.IsNullOrEmpty(ntbRandomize.Text) ? 0 : int.Parse(ntbRandomize.Text);
            }
            catch (Exception)
            {
                Debug.Assert(false);
            }

            // Like LoadConfigSettings, it returns true even after an exception has stopped the
            // writes partway.
            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            // Applies the same 5-60 clamp as ntbQuickScanMinutes_LostFocus, because the user may
            // confirm without ever leaving the box.
            int iQuickScanMinutes = String.IsNullOrEmpty(ntbQuickScanMinutes.Text) ? m_avPolicyConfig.ScanSettings.ScheduleOption.PerformScanAfter : Int32.Parse(ntbQuickScanMinutes.Text);
            if (iQuickScanMinutes < 5)
                iQuickScanMinutes = 5;
            else if (iQuickScanMinutes > 60)
                iQuickScanMinutes = 60;
            ntbQuickScanMinutes.Text = iQuickScanMinutes.ToString();
            // Only an enabled scan is checked; a disabled scan's times and days are not validated
            // and its properties are not refreshed.
            if (chkbxEnableQuickScan.Checked)
            {
                String strStartTime = null;
                String strStopTime = null;
                // In 12-hour mode the text looks like "2:30 PM"; in 24-hour mode it looks like
                // "14:30". DateTime.Parse reads it with the current culture and today's date.
                if (!m_bIs24HourFormat)
                {
                    strStartTime = String.Format("{0}:{1} {2}", QuickScanStartUserCtrl.HoursPart, QuickScanStartUserCtrl.MinutesPart, QuickScanStartUserCtrl.AMPMPart);
                    strStopTime = String.Format("{0}:{1} {2}", QuickScanStopUserCtrl.HoursPart, QuickScanStopUserCtrl.MinutesPart, QuickScanStopUserCtrl.AMPMPart);
                }
                else
                {
                    strStartTime = String.Format("{0}:{1}", QuickScanStartUserCtrl.HoursPart, QuickScanStartUserCtrl.MinutesPart);
                    strStopTime = String.Format("{0}:{1}", QuickScanStopUserCtrl.HoursPart, QuickScanStopUserCtrl.MinutesPart);
                }
                
                QuickScanStartTime = DateTime.Parse(strStartTime);
                QuickScanStopTime = DateTime.Parse(strStopTime);
                QuickScanDaysOftheWeek = this.GetQuickScanWeekDaysString();

                // With "stop at time", the stop time must be strictly later than the start, so a
                // window that crosses midnight (for example 11:00 PM to 1:00 AM) is rejected.
                // Focus moves to the stop picker so the user can correct it.
                if (this.rbtnQuickTime.Checked && DateTime.Compare(QuickScanStopTime, QuickScanStartTime) <= 0)
                {
                    MessageBox.Show( AntiVirusResourceMgr.GetString("tag_wlv_StopTimeGreaterStartTimeErr"),
                                        AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error );

                    this.QuickScanStopUserCtrl.Focus();
                    return false;
                }
                // An enabled scan with no day checked fails validation.
                if (QuickScanDaysOftheWeek == 0)
                {
                    MessageBox.Show( AntiVirusResourceMgr.GetString("tag_wlv_ScanDayNotSelectedErr"),
                                        AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error );

                    return false;
                }
            }

            // Same checks as the quick-scan block, for the deep-scan pickers and days.
            if (chkbxEnableDeepScan.Checked)
            {
                String strStartTime = null;
                String strStopTime = null;
                if (!m_bIs24HourFormat)
                {
                    strStartTime = String.Format("{0}:{1} {2}", DeepScanStartUserCtrl.HoursPart, DeepScanStartUserCtrl.MinutesPart, DeepScanStartUserCtrl.AMPMPart);
                    strStopTime = String.Format("{0}:{1} {2}", DeepScanStopUserCtrl.HoursPart, DeepScanStopUserCtrl.MinutesPart, DeepScanStopUserCtrl.AMPMPart);
                }
                else
                {
                    strStartTime = String.Format("{0}:{1}", DeepScanStartUserCtrl.HoursPart, DeepScanStartUserCtrl.MinutesPart);
                    strStopTime = String.Format("{0}:{1}", DeepScanStopUserCtrl.HoursPart, DeepScanStopUserCtrl.MinutesPart);
                }
                DeepScanStartTime = DateTime.Parse(strStartTime);
                DeepScanStopTime = DateTime.Parse(strStopTime);
                DeepScanDaysOftheWeek = this.GetDeepScanWeekDaysString();

                if (this.rbtnDeepTime.Checked && DateTime.Compare(DeepScanStopTime, DeepScanStartTime) <= 0)
                {
                    MessageBox.Show( AntiVirusResourceMgr.GetString("tag_wlv_StopTimeGreaterStartTimeErr"),
                                        AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error );

                    this.DeepScanStopUserCtrl.Focus();
                    return false;
                }

                if (DeepScanDaysOftheWeek == 0)
                {
                    MessageBox.Show( AntiVirusResourceMgr.GetString("tag_wlv_ScanDayNotSelectedErr"),
                                        AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error );

                    return false;
                }
            }

            // check if both quick and deep scans are enabled and scheduled on same days of the weeks
            if (IsQuickScanEnable && IsDeepScanEnable && (QuickScanDaysOftheWeek & DeepScanDaysOftheWeek) > 0)
            {
                // Only reached when both scans are enabled and share at least one day. Identical
                // start times are rejected whatever stop mode is chosen.
                if (QuickScanStartTime.Equals(DeepScanStartTime))
                {
                    // Same start time set

                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_wlv_SameScanTimeErr"),
                                        AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
                else if ((rbtnQuickTime.Checked && (DateTime.Compare(DeepScanStartTime, QuickScanStartTime) > 0 && DateTime.Compare(DeepScanStartTime, QuickScanStopTime) <= 0)) ||
                                (rbtnDeepTime.Checked && (DateTime.Compare(QuickScanStartTime, DeepScanStartTime) > 0) && DateTime.Compare(QuickScanStartTime, DeepScanStopTime) <= 0))
                {
                    // Start time falls during the other scan, for scans stopping on time

                    MessageBox.Show(AntiVirusResourceMgr.GetString("tag_wlv_SameScanTimeErr"),
                                        AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The overlap test only asks whether one scan starts inside a window that
                    // stops at a set time. For example, quick 9:00-11:00 and deep starting 10:00
                    // on a shared day fails. A scan that stops when complete has no window, so
                    // nothing can be found to start inside it.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Set to true by ApplyEnabled; this class never sets it back to false.
        /// </summary>
        bool IAVConfigFormBase.IsPageDirty
        {
            get { return m_bIsPageDirty; }
            set { m_bIsPageDirty = value; }
        }
        #endregion
        #region Enable/Disable Apply button

        /// <summary>
        /// Enables/Disables Apply Button contained in the Property Sheet Page.
        /// </summary>
        private bool ApplyEnabled
        {
            // Reaches the host dialog three parent levels up and casts it to
            // PolicyControlCenterDlg. The page must be embedded at that depth, or the cast fails.
            get { return ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled; }
            set
            {
                // Acts only when the host's selected tree node has the same localized caption as
                // lblSchedule. Changes raised while another node is selected then neither touch
                // Apply nor mark this page dirty.
                string schOption = AntiVirusResourceMgr.GetString("tag_Schedule_btnSchOptions");
                if (((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).CurrentTreeNodeName == schOption)
                {
                    ((PolicyControlCenterDlg)(this.Parent.Parent.Parent)).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Signals that a time value has changed and enables the "Apply" button
        /// </summary>
        public bool TimeValueChanged
        {
            // Any assignment, true or false, has the same effect. It does nothing when the
            // application has no active form, so changes while the console is not active do not
            // enable Apply.
            set
            {
                if (Form.ActiveForm != null)
                {
                    ApplyEnabled = true;
                }
            }
        }
    }
}
