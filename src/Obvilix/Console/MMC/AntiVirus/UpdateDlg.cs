/*
 * Shows virus-definition update status reported by a relay server, and lets the user set the
 * automatic update interval or start an update at once. The constructor builds the controls and
 * swaps the designer's hours box for a NumericTextBox limited to 1–72 hours. It then queries the
 * relay once and starts a 10-second timer if an update-now request is already pending. Each tick
 * queries the relay again; when the status is no longer downloading, ShowUpdateStatus clears the
 * request flags and saves them, and the same tick stops the timer. LoadConfigSettings and
 * SaveConfigSettings copy values between the screen and the shared AVConfigSettings, while
 * SaveConfiguration persists them under a console lock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class UpdateDlg : Obvilix.Console.SDK.CoreForm, IAVConfigFormBase
    {
        /// <summary>
        /// Both bounds are enforced twice: as Min/Max on Hourstxtbx and by the clamp in
        /// Hourstxtbx_LostFocus.
        /// </summary>
        private const int UpdateHoursMin = 1;
        private const int UpdateHoursMax = 72;

        /// <summary>
        /// Replaces the designer's txtbxHours on screen; it is the only hours box the rest of the
        /// class reads or writes.
        /// </summary>
        private NumericTextBox Hourstxtbx;
        /// <summary>
        /// Shared configuration object; this page writes into its AVConfigSettings directly rather
        /// than into a copy.
        /// </summary>
        AntiVirusServerConfiguration m_avServerConfig;
        /// <summary>
        /// Set by edits to the checkbox or hours box, and read or cleared by the host through
        /// IsPageDirty.
        /// </summary>
        bool m_bIsPageDirty;
        Obvilix.Console.SDK.ICoreConsole m_console;
        /// <summary>
        /// Polls the relay every 10 seconds while AVConfigSettings.UpdateNow stays true.
        /// </summary>
        Timer m_Timer;
        /// <summary>
        /// Set in btnUpdateNow_Click to true when the user answers No to saving changed proxy
        /// settings, then passed to RestoreProxySettings.
        /// </summary>
        bool m_bResotreOldSettings;
        private System.ComponentModel.IContainer components = null;
        private Label lblUpdateStatusMsg;
        private Button btnUpdateNow;
        private Label lblNextUpdateDateTime;
        private Label lblLastUpdateDateTime;
        private Label lblUpdateStatus;
        private Label lblHours;
        private TextBox txtbxHours;
        private CheckBox chkbxAutoUpdate;
        private Label lblUpdateSettings;
        private Label lblVirusDefVersion;
        private Label lblAntiVirusVersions;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label lblVirusDefVerValue;
        private Label lblLastUpdateDateValue;
        private Label lblNextUpdateDateValue;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private Label lblVirusDef64Bit;
        private Label lblVirusDefVer64bitValue;

        public bool ResotreOldSettings
        {
            get
            {
                return m_bResotreOldSettings;
            }

            set
            {
                m_bResotreOldSettings = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because AddCustomControls copies txtbxHours' parent,
        /// location and size. SetSizeOfControls runs after SetLocalizedStrings because it reads the
        /// widths of the heading labels whose text that call sets.
        /// </summary>
        public UpdateDlg(AntiVirusServerConfiguration avServerConfig,
                                ICoreConsole console)
        {
            InitializeComponent();
            Hourstxtbx = new NumericTextBox();
            this.m_avServerConfig = avServerConfig;
            this.m_console = console;
            Hourstxtbx.LostFocus += new EventHandler(Hourstxtbx_LostFocus);
            Hourstxtbx.TextChanged += new EventHandler(Hourstxtbx_TextChanged);
            AddCustomControls();
            SetLocalizedStrings();
            ShowRelayServerUpdateStatus();
            SetSizeOfControls();
            // The button stays disabled while an update-now request is pending, so a second
            // request cannot be issued until the relay stops reporting downloading.
            this.btnUpdateNow.Enabled = !m_avServerConfig.AVConfigSettings.UpdateNow;
            this.m_Timer = new Timer();
            this.m_Timer.Interval = 10000;
            this.m_Timer.Tick += new EventHandler(Timer_Tick);
            // The timer starts here only when a request was already pending when the page opened;
            // otherwise btnUpdateNow_Click starts it.
            if (m_avServerConfig.AVConfigSettings.UpdateNow)
            {
                this.m_Timer.Start();
            }

            Hourstxtbx.Min = UpdateHoursMin ;
            Hourstxtbx.Max = UpdateHoursMax ;
        }

        /// <summary>
        /// Places the numeric box in the same parent, at the same spot and tab index, as the
        /// designer box, and then hides the designer box.
        /// </summary>
        private void AddCustomControls()
        {
            this.Hourstxtbx.Name = "Hourstxtbx";
            this.Hourstxtbx.Parent = this.txtbxHours.Parent;
            this.Hourstxtbx.Location = this.txtbxHours.Location;
            this.Hourstxtbx.Size = this.txtbxHours.Size;
            this.Hourstxtbx.TabIndex = this.txtbxHours.TabIndex;

            this.txtbxHours.Hide();
            this.Hourstxtbx.Show();
        }

        /// <summary>
        /// Assigning Text raises TextChanged when the value differs, and changing Checked raises
        /// CheckedChanged, so loading can itself set m_bIsPageDirty.
        /// </summary>
        private void SetControlsStatus()
        {
            AVConfigSettings avConfigSettings = m_avServerConfig.AVConfigSettings;
            bool isAutoUpdateEnabled = avConfigSettings.AutoUpdate;

            Hourstxtbx.Enabled = isAutoUpdateEnabled;

            Hourstxtbx.Text = (avConfigSettings.UpdateHours).ToString();
            this.chkbxAutoUpdate.Checked = isAutoUpdateEnabled;
        }

        /// <summary>
        /// The value labels are blanked so the designer's placeholder text never shows before relay
        /// data arrives.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.lblVirusDefVerValue.Text = String.Empty;
            this.lblVirusDefVer64bitValue.Text = String.Empty;
            this.lblAntiVirusVersions.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblVirusDefVersion");
            this.lblVirusDefVersion.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblVirusDef32bitVersion");
            this.lblUpdateSettings.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblUpdateSettings");
            this.chkbxAutoUpdate.Text = AntiVirusResourceMgr.GetString("tag_Updates_chkbxAutoUpdate");
            this.lblHours.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblHours");
            this.lblUpdateStatus.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblCheckForUpdateSettings");
            this.lblVirusDef64Bit.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblVirusDef64bitVersion");

            this.lblLastUpdateDateTime.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblLastUpdateDateTime");
            this.btnUpdateNow.Text = AntiVirusResourceMgr.GetString("tag_Updates_btnUpdateNow");
            this.lblNextUpdateDateTime.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblNextUpdateDateTime");
        }

        /// <summary>
        /// When the relay query succeeds, its last and next check times are copied into the
        /// settings; otherwise the settings keep their old dates. The status label is reset to its
        /// prefix here, and ShowUpdateStatus then appends to it.
        /// </summary>
        private void ShowRelayServerUpdateStatus()
        {
            AVConfigSettings avConfigSettings = m_avServerConfig.AVConfigSettings;
            AntiVirusVelmeto.RelayWebResponse relayWebResponse = new AntiVirusVelmeto.RelayWebResponse(m_avServerConfig.VirusDefServerInfo);
            if (relayWebResponse.GetRelayServerConfigSettings())
            {
                avConfigSettings.LastUpdateDate = relayWebResponse.LastUpdateCheckTime;
                avConfigSettings.NextUpdateDate = relayWebResponse.NextUpdateCheckTime;
            }

            this.lblUpdateStatusMsg.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblUpdateStatusMsg");
            this.lblVirusDefVerValue.Text = String.Empty;
            this.lblVirusDefVer64bitValue.Text = String.Empty;
            // A version of 0 leaves the label blank; otherwise it shows the version followed by
            // the release date in parentheses, e.g. 5 becomes "5 (" + date + ")".
            this.lblVirusDefVerValue.Text = (relayWebResponse.PackageVersion32bit != 0) ? relayWebResponse.PackageVersion32bit.ToString() + " (" + relayWebResponse.ReleaseDate32bit.ToString() + ")" : "";
            this.lblVirusDefVer64bitValue.Text = (relayWebResponse.PackageVersion64bit != 0) ? relayWebResponse.PackageVersion64bit.ToString() + " (" + relayWebResponse.ReleaseDate64bit.ToString() + ")" : "";
            // DateTime.MinValue means the relay gave no time, so the label is left blank.
            this.lblLastUpdateDateValue.Text = (relayWebResponse.LastUpdateCheckTime != DateTime.MinValue) ? relayWebResponse.LastUpdateCheckTime.ToString() : String.Empty;
            this.lblNextUpdateDateValue.Text = (relayWebResponse.NextUpdateCheckTime != DateTime.MinValue) ? relayWebResponse.NextUpdateCheckTime.ToString() : String.Empty;
            ShowUpdateStatus(relayWebResponse);
        }

        /// <summary>
        /// Appends exactly one message to the status prefix. Any code not listed falls through to
        /// the generic not-updated text.
        /// </summary>
        private void ShowUpdateStatus(AntiVirusVelmeto.RelayWebResponse relayWebResponse)
        {
            VirusDefUpdateErrorCode errorCode = relayWebResponse.GetErrorCode();
            if (VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_Success == errorCode)
            {
                this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_VirusDefUpdateErrorCodeSuccess");
            }
            else if (VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_NoDefs == errorCode)
            {
                this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_VirusDefUpdateErrorCodeNodefs");
            }
            else if (VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_FailedToSave == errorCode)
            {
                this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_VirusDefUpdateErrorCodeFailedToSave");
            }
            else if (VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_FailedToConnectServer == errorCode)
            {
                this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_VirusDefUpdateErrorFailedToConnectServer");
            }
            else if (VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_DownLoading == errorCode)
            {
                // DefinitionType 2 and 3 pick the resource strings tagged 32-bit and 64-bit; any
                // other value picks the generic downloading text.
                if (relayWebResponse.DefinitionType == 2)
                {
                    this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_Downloading32BitVirusDefUpdate");
                }
                else if (relayWebResponse.DefinitionType == 3)
                {
                    this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_Downloading64BitVirusDefUpdate");
				}
                else
                {
                    this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_DownloadingVirusDefUpdate");
                }
            }
            else if (VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_Failed == errorCode)
            {
                this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_VirusDef_DownloadFailedCheckNet");
            }
            else if (VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_LicExpired == errorCode)
            {
                this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_LicExpired_UpdateNotAllowed");
            }
            else
            {
                this.lblUpdateStatusMsg.Text += AntiVirusResourceMgr.GetString("tag_tar_VirusDefNotUpdated");
            }
            // Any result other than downloading, failures included, ends a pending request. Both
            // flags are cleared and saved, so Timer_Tick then finds UpdateNow false and stops.
            if ((VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_DownLoading != errorCode) &&
                m_avServerConfig.AVConfigSettings.UpdateNow)
            {
                m_avServerConfig.AVConfigSettings.UpdateNow = false;
                m_avServerConfig.AVConfigSettings.UpdateNowRelay = false;
                SaveConfiguration();                
            }
        }

        /// <summary>
        /// Moves each line-style group box to the right of its heading label (Left = label width +
        /// 30) and shrinks it as the label grows past its designer width. For example, a label
        /// width of 139 gives Left 169 and Width 385 − (139 − 116) = 362.
        /// </summary>
        private void SetSizeOfControls()
        {
            groupBox1.Left = lblAntiVirusVersions.Width + (500 - 470);
            groupBox1.Width = 385 - (lblAntiVirusVersions.Width - 116);
            groupBox2.Left = lblUpdateSettings.Width + (500 - 470);
            groupBox2.Width = 395 - (lblUpdateSettings.Width - 107);
            groupBox3.Left = lblUpdateStatus.Width + (500 - 470);
            groupBox3.Width = 333 - (lblUpdateStatus.Width - 169);
        }

        /// <summary>
        /// The interval box is editable only while automatic update is checked.
        /// </summary>
        private void chkbxAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            bool isAutoUpdateEnabled = this.chkbxAutoUpdate.Checked;
            this.Hourstxtbx.Enabled = isAutoUpdateEnabled;
            m_bIsPageDirty = true;
        }

        #region IAVConfigFormBase Members

        /// <summary>
        /// Copy Values from Screen to the AVConfigSettings
        /// </summary>
        bool IAVConfigFormBase.SaveConfigSettings()
        {
            // TryParse leaves iHours at 0 for empty or non-numeric text. The method only changes
            // the in-memory settings; it never calls SaveConfiguration itself.
            int iHours = 0;
            int.TryParse(Hourstxtbx.Text, out iHours);
            AVConfigSettings settings = m_avServerConfig.AVConfigSettings;
            if ((this.chkbxAutoUpdate.Checked != settings.AutoUpdate) || (iHours != settings.UpdateHours))
            {
                settings.UpdateHours = iHours;
                settings.AutoUpdate = this.chkbxAutoUpdate.Checked;

                // The next update is rescheduled from now; for example, 6 hours entered at 10:00
                // gives 16:00. When automatic update is turned off, NextUpdateDate is left
                // unchanged.
                if (settings.AutoUpdate)
                    settings.NextUpdateDate = DateTime.Now + new TimeSpan(settings.UpdateHours, 0, 0);

            }

            // It reports success in every case.
            return true;
        }

        private void Hourstxtbx_LostFocus(object sender, EventArgs e)
        {
            // Empty text falls back to the stored interval. Out-of-range values are clamped, so 0
            // becomes 1 and 100 becomes 72.
            int hours = string.IsNullOrEmpty(Hourstxtbx.Text) ? m_avServerConfig.AVConfigSettings.UpdateHours : int.Parse(Hourstxtbx.Text);

            if (hours < UpdateHoursMin)
            {
                hours = UpdateHoursMin ;
            }

            if (hours > UpdateHoursMax)
            {
                hours = UpdateHoursMax ;
            }

            Hourstxtbx.Text = hours.ToString();
        }

        private void Hourstxtbx_TextChanged(object sender, EventArgs e)
        {
            m_bIsPageDirty = true;
        }

        /// <summary>
        /// Copy Values from AVConfigSettings to Sccreen
        /// </summary>
        bool IAVConfigFormBase.LoadConfigSettings()
        {
            SetControlsStatus();
            return true;
        }

        /// <summary>
        /// ShowRelayServerUpdateStatus may clear UpdateNow through ShowUpdateStatus, so the check
        /// below sees the result of this tick's query.
        /// </summary>
        private void Timer_Tick(Object o, EventArgs e)
        {
            ShowRelayServerUpdateStatus();
            if (!m_avServerConfig.AVConfigSettings.UpdateNow)
            {
                this.m_Timer.Stop();
                this.btnUpdateNow.Enabled = !m_avServerConfig.AVConfigSettings.UpdateNow;
            }
        }
       
        #region IAVConfigFormBase Members


        /// <summary>
        /// Every page state is accepted, whether or not the dialog is being cancelled.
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
        #endregion

        #endregion

        /// <summary>
        /// With an expired license, only a warning is shown and no flags change. Otherwise both
        /// update flags are set, the button is disabled, and the downloading text appears before
        /// the relay confirms anything.
        /// </summary>
        private void btnUpdateNow_Click(object sender, EventArgs e)
        {
             string title  = AntiVirusResourceMgr.GetString("tag_av_ProductMotto");
            if (m_avServerConfig.LicenseInfo.HasExpiryDate == true && m_avServerConfig.LicenseInfo.ExpiryDate < DateTime.Now)
            {
                string msg = AntiVirusResourceMgr.GetString("tag_LicExpired_UpdateNotAllowed");
                m_console.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
               
            }
            this.m_avServerConfig.AVConfigSettings.UpdateNow = true;
            this.m_avServerConfig.AVConfigSettings.UpdateNowRelay = true;
            this.btnUpdateNow.Enabled = !m_avServerConfig.AVConfigSettings.UpdateNow;
            this.lblUpdateStatusMsg.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblUpdateStatusMsg") +
                                        AntiVirusResourceMgr.GetString("tag_tar_DownloadingVirusDefUpdate");
            // The control four parents up is cast to AntiVirusConfigurationDlg; the cast throws
            // InvalidCastException if the page is hosted anywhere else.
            if (((AntiVirusConfigurationDlg)(this.Parent.Parent.Parent.Parent)).IsProxySettingsChanged())
            {
                m_bResotreOldSettings = (DialogResult.No == m_console.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_SaveProxySettings_ForUpdate"), title,
                                                                                     MessageBoxButtons.YesNo,MessageBoxIcon.Warning));
                ((AntiVirusConfigurationDlg)(this.Parent.Parent.Parent.Parent)).RestoreProxySettings(m_bResotreOldSettings);
            }
            // The pending request is saved before polling starts, so the first tick after 10
            // seconds can observe the relay's response.
            SaveConfiguration();
            this.m_Timer.Start();
        }

        /// <summary>
        /// Makes up to 5 lock attempts and sleeps 5 seconds on the calling thread after each
        /// failure, so when called from a UI handler it can block the page for 25 seconds. It
        /// returns false if no lock was obtained, and the configuration is then not saved.
        /// </summary>
        private bool SaveConfiguration()
        {
            int iNumberOfretries = 5;//retry for 25 seconds=5*5000 milliseconds
            int iRetryCounter = 0;
            bool bResult = false;

            while (iRetryCounter < iNumberOfretries)
            {
                Obvilix.Console.Common.LockId lockID = m_console.Lock(m_avServerConfig);
                if (lockID != null)
                {
                    m_console.SaveConfiguration(lockID, m_avServerConfig);
                    // The lock is released right after the save, so the console holds it only for
                    // that one write.
                    m_console.Unlock(lockID, m_avServerConfig);
                    bResult = true;
                    break;
                }
                iRetryCounter++;
                System.Threading.Thread.Sleep(5000);
            }

            return bResult;
        }

        /// <summary>
        /// Disposes the designer component container, if there is one, before the base form
        /// cleanup.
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
        /// Designer layout: the headings sit in table panels with thin group boxes as rule lines,
        /// and txtbxHours is created here only to be hidden and replaced by AddCustomControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUpdateStatusMsg = new Label();
            this.btnUpdateNow = new Button();
            this.lblNextUpdateDateTime = new Label();
            this.lblLastUpdateDateTime = new Label();
            this.lblUpdateStatus = new Label();
            this.lblHours = new Label();
            this.txtbxHours = new TextBox();
            this.chkbxAutoUpdate = new CheckBox();
            this.lblUpdateSettings = new Label();
            this.lblVirusDefVersion = new Label();
            this.lblAntiVirusVersions = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.lblVirusDefVerValue = new Label();
            this.lblLastUpdateDateValue = new Label();
            this.lblNextUpdateDateValue = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.lblVirusDef64Bit = new Label();
            this.lblVirusDefVer64bitValue = new Label();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUpdateStatusMsg
            // 
            this.lblUpdateStatusMsg.BorderStyle = BorderStyle.FixedSingle;
            this.lblUpdateStatusMsg.Location = new Point(12, 228);
            this.lblUpdateStatusMsg.Name = "lblUpdateStatusMsg";
            this.lblUpdateStatusMsg.Size = new Size(520, 42);
            this.lblUpdateStatusMsg.TabIndex = 9;
            this.lblUpdateStatusMsg.Text = "Update Status";
            // 
            // btnUpdateNow
            // 
            this.btnUpdateNow.Anchor = AnchorStyles.Left;
            this.btnUpdateNow.AutoSize = true;
            this.btnUpdateNow.BackColor = SystemColors.Control;
            this.btnUpdateNow.Location = new Point(422, 3);
            this.btnUpdateNow.Name = "btnUpdateNow";
            this.btnUpdateNow.Size = new Size(77, 23);
            this.btnUpdateNow.TabIndex = 2;
            this.btnUpdateNow.Text = "Update Now";
            this.btnUpdateNow.UseVisualStyleBackColor = false;
            this.btnUpdateNow.Click += new EventHandler(this.btnUpdateNow_Click);
            // 
            // lblNextUpdateDateTime
            // 
            this.lblNextUpdateDateTime.Anchor = AnchorStyles.Left;
            this.lblNextUpdateDateTime.AutoSize = true;
            this.lblNextUpdateDateTime.Location = new Point(3, 33);
            this.lblNextUpdateDateTime.Name = "lblNextUpdateDateTime";
            this.lblNextUpdateDateTime.Size = new Size(149, 13);
            this.lblNextUpdateDateTime.TabIndex = 3;
            this.lblNextUpdateDateTime.Text = "Next update check date/time:";
            // 
            // lblLastUpdateDateTime
            // 
            this.lblLastUpdateDateTime.Anchor = AnchorStyles.Left;
            this.lblLastUpdateDateTime.AutoSize = true;
            this.lblLastUpdateDateTime.Location = new Point(3, 8);
            this.lblLastUpdateDateTime.Name = "lblLastUpdateDateTime";
            this.lblLastUpdateDateTime.Size = new Size(147, 13);
            this.lblLastUpdateDateTime.TabIndex = 0;
            this.lblLastUpdateDateTime.Text = "Last update check date/time:";
            // 
            // lblUpdateStatus
            // 
            this.lblUpdateStatus.Anchor = AnchorStyles.Left;
            this.lblUpdateStatus.AutoSize = true;
            this.lblUpdateStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateStatus.Location = new Point(3, 4);
            this.lblUpdateStatus.Name = "lblUpdateStatus";
            this.lblUpdateStatus.Size = new Size(160, 13);
            this.lblUpdateStatus.TabIndex = 6;
            this.lblUpdateStatus.Text = "Check For Update Settings";
            // 
            // lblHours
            // 
            this.lblHours.Anchor = AnchorStyles.Left;
            this.lblHours.AutoSize = true;
            this.lblHours.Location = new Point(218, 6);
            this.lblHours.Name = "lblHours";
            this.lblHours.Size = new Size(33, 13);
            this.lblHours.TabIndex = 2;
            this.lblHours.Text = "hours";
            // 
            // txtbxHours
            // 
            this.txtbxHours.Anchor = AnchorStyles.Left;
            this.txtbxHours.Location = new Point(182, 3);
            this.txtbxHours.Name = "txtbxHours";
            this.txtbxHours.Size = new Size(30, 20);
            this.txtbxHours.TabIndex = 1;
            // 
            // chkbxAutoUpdate
            // 
            this.chkbxAutoUpdate.Anchor = AnchorStyles.Left;
            this.chkbxAutoUpdate.AutoSize = true;
            this.chkbxAutoUpdate.Location = new Point(3, 4);
            this.chkbxAutoUpdate.Name = "chkbxAutoUpdate";
            this.chkbxAutoUpdate.Size = new Size(173, 17);
            this.chkbxAutoUpdate.TabIndex = 0;
            this.chkbxAutoUpdate.Text = "Automatically update (in hours):";
            this.chkbxAutoUpdate.UseVisualStyleBackColor = true;
            this.chkbxAutoUpdate.CheckedChanged += new EventHandler(this.chkbxAutoUpdate_CheckedChanged);
            // 
            // lblUpdateSettings
            // 
            this.lblUpdateSettings.Anchor = AnchorStyles.Left;
            this.lblUpdateSettings.AutoSize = true;
            this.lblUpdateSettings.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateSettings.Location = new Point(3, 4);
            this.lblUpdateSettings.Name = "lblUpdateSettings";
            this.lblUpdateSettings.Size = new Size(98, 13);
            this.lblUpdateSettings.TabIndex = 3;
            this.lblUpdateSettings.Text = "Update Settings";
            // 
            // lblVirusDefVersion
            // 
            this.lblVirusDefVersion.Anchor = AnchorStyles.Left;
            this.lblVirusDefVersion.AutoSize = true;
            this.lblVirusDefVersion.Location = new Point(3, 6);
            this.lblVirusDefVersion.Name = "lblVirusDefVersion";
            this.lblVirusDefVersion.Size = new Size(95, 13);
            this.lblVirusDefVersion.TabIndex = 0;
            this.lblVirusDefVersion.Text = "Anti Virus (32 BIT):";
            // 
            // lblAntiVirusVersions
            // 
            this.lblAntiVirusVersions.Anchor = AnchorStyles.Left;
            this.lblAntiVirusVersions.AutoSize = true;
            this.lblAntiVirusVersions.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblAntiVirusVersions.Location = new Point(3, 4);
            this.lblAntiVirusVersions.Name = "lblAntiVirusVersions";
            this.lblAntiVirusVersions.Size = new Size(139, 13);
            this.lblAntiVirusVersions.TabIndex = 0;
            this.lblAntiVirusVersions.Text = "Virus Definition Version";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Left;
            this.groupBox1.BackColor = SystemColors.ControlText;
            this.groupBox1.ForeColor = SystemColors.ControlText;
            this.groupBox1.Location = new Point(148, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(385, 1);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Left;
            this.groupBox2.BackColor = SystemColors.ControlText;
            this.groupBox2.ForeColor = SystemColors.ControlText;
            this.groupBox2.Location = new Point(107, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(395, 1);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Left;
            this.groupBox3.BackColor = SystemColors.ControlText;
            this.groupBox3.ForeColor = SystemColors.ControlText;
            this.groupBox3.Location = new Point(169, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(333, 1);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // lblVirusDefVerValue
            // 
            this.lblVirusDefVerValue.Anchor = AnchorStyles.Left;
            this.lblVirusDefVerValue.AutoSize = true;
            this.lblVirusDefVerValue.Location = new Point(104, 6);
            this.lblVirusDefVerValue.Name = "lblVirusDefVerValue";
            this.lblVirusDefVerValue.Size = new Size(143, 13);
            this.lblVirusDefVerValue.TabIndex = 1;
            this.lblVirusDefVerValue.Text = "Virus Definition version value";
            // 
            // lblLastUpdateDateValue
            // 
            this.lblLastUpdateDateValue.Anchor = AnchorStyles.Left;
            this.lblLastUpdateDateValue.AutoSize = true;
            this.lblLastUpdateDateValue.Location = new Point(158, 8);
            this.lblLastUpdateDateValue.Name = "lblLastUpdateDateValue";
            this.lblLastUpdateDateValue.Size = new Size(0, 13);
            this.lblLastUpdateDateValue.TabIndex = 1;
            // 
            // lblNextUpdateDateValue
            // 
            this.lblNextUpdateDateValue.Anchor = AnchorStyles.Left;
            this.lblNextUpdateDateValue.AutoSize = true;
            this.lblNextUpdateDateValue.Location = new Point(158, 33);
            this.lblNextUpdateDateValue.Name = "lblNextUpdateDateValue";
            this.lblNextUpdateDateValue.Size = new Size(0, 13);
            this.lblNextUpdateDateValue.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnUpdateNow, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblNextUpdateDateValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLastUpdateDateTime, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblLastUpdateDateValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblNextUpdateDateTime, 0, 1);
            this.tableLayoutPanel1.Location = new Point(10, 164);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(502, 50);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.chkbxAutoUpdate, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtbxHours, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblHours, 2, 0);
            this.tableLayoutPanel2.Location = new Point(13, 109);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(519, 26);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.lblVirusDef64Bit, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblVirusDefVersion, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblVirusDefVerValue, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblVirusDefVer64bitValue, 1, 1);
            this.tableLayoutPanel3.Location = new Point(10, 30);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(522, 50);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // lblVirusDef64Bit
            // 
            this.lblVirusDef64Bit.Anchor = AnchorStyles.Left;
            this.lblVirusDef64Bit.AutoSize = true;
            this.lblVirusDef64Bit.Location = new Point(3, 31);
            this.lblVirusDef64Bit.Name = "lblVirusDef64Bit";
            this.lblVirusDef64Bit.Size = new Size(95, 13);
            this.lblVirusDef64Bit.TabIndex = 3;
            this.lblVirusDef64Bit.Text = "Anti Virus (64 BIT):";
            // 
            // lblVirusDefVer64bitValue
            // 
            this.lblVirusDefVer64bitValue.Anchor = AnchorStyles.Left;
            this.lblVirusDefVer64bitValue.AutoSize = true;
            this.lblVirusDefVer64bitValue.Location = new Point(104, 31);
            this.lblVirusDefVer64bitValue.Name = "lblVirusDefVer64bitValue";
            this.lblVirusDefVer64bitValue.Size = new Size(143, 13);
            this.lblVirusDefVer64bitValue.TabIndex = 2;
            this.lblVirusDefVer64bitValue.Text = "Virus Definition version value";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.lblAntiVirusVersions, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel4.Location = new Point(10, 9);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.Size = new Size(536, 21);
            this.tableLayoutPanel4.TabIndex = 10;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.lblUpdateSettings, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel5.Location = new Point(10, 83);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel5.Size = new Size(522, 21);
            this.tableLayoutPanel5.TabIndex = 11;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.lblUpdateStatus, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.groupBox3, 1, 0);
            this.tableLayoutPanel6.Location = new Point(10, 138);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.Size = new Size(522, 22);
            this.tableLayoutPanel6.TabIndex = 12;
            // 
            // UpdateDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(545, 290);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblUpdateStatusMsg);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateDlg";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
