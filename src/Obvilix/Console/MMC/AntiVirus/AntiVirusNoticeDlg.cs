/*
 * Shows a notice about moving from the legacy anti-virus to the new one, with a three-step
 * illustration, a help link and a remind-me option. The constructor builds the controls and
 * replaces their text with localized strings. Once a fixed cutoff date has passed, it swaps in a
 * shorter deprecation message and collapses the step area. Continue can write the next reminder
 * day into the shared console configuration and save it under a console lock, retrying while no
 * lock is granted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Obvilix.Console.SDK;
using Obvilix.Console.Common;
using System.Drawing;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class AntiVirusNoticeDlg : CoreForm
    {
        private System.ComponentModel.IContainer components;
        private Label lblNotice2;
        private Label lblNotice3;
        private PictureBox pbUninstallLegacyAV;
        private PictureBox pbConfigureNewAV;
        private PictureBox pbInstallNewAV;
        private CheckBox cbkRemindMe;
        private Button btnContinue;
        private LinkLabel learnMoreLinkLbl;
        private PictureBox pictureBox1;
        private Label lblUninstallLegacy;
        private Label lblConfigureNewAV;
        private Label lblInstallNewAV;

        private AntiVirusConsoleConfiguration m_avConsoleConfig;
        private ICoreConsole m_console;
        /// <summary>
        /// Formatted into the localized second notice line.
        /// </summary>
        private string m_oldAVExpiryDate = "June 30, 2017";
        
        /// <summary>
        /// InitializeComponent must run first because both later calls write to its controls. The
        /// resize runs after localization because it overwrites the notice text that localization
        /// just set.
        /// </summary>
        public AntiVirusNoticeDlg(AntiVirusConsoleConfiguration consoleConfig,ICoreConsole i_console)
        {
            InitializeComponent();
            m_console = i_console;
            m_avConsoleConfig = consoleConfig;
            SetLocalizedStrings();
            ResizeDialogIfLegacyAVDeprecated();
        }

        private void SetLocalizedStrings()
        {
            learnMoreLinkLbl.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_learnMoreLinkLbl");
            lblNotice2.Text = string.Format(AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_lblNotice2"), m_oldAVExpiryDate);
            lblNotice3.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_lblNotice3");
            cbkRemindMe.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_cbkRemindMe");
            btnContinue.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_btnContinue");
            
            //since LinkLabel doesn't have a meaningful property to
            //change link area, this is the easiest way of changing learn more text
            int startIndex = learnMoreLinkLbl.Text.Substring(0,learnMoreLinkLbl.Text.Length-2).LastIndexOf(".") + 1;
            // Example: "Read this. Learn more." has 22 characters, so the search covers the first
            // 20 and finds the period at index 9. The link then runs from index 10 to the end.
            // Dropping the last two characters keeps a final period from being picked. With no
            // period the whole text becomes the link, and text shorter than two characters makes
            // Substring throw.
            learnMoreLinkLbl.LinkArea = new LinkArea(startIndex,learnMoreLinkLbl.Text.Length-startIndex);

            lblUninstallLegacy.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_lblUninstallLegacy");
            lblConfigureNewAV.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_lblConfigureNewAV");
            lblInstallNewAV.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_lblInstallNewAV");            
            Text = AntiVirusResourceMgr.GetString("tag_AVNotice_Title");
        }

        /// <summary>
        /// Up to and including the cutoff day (by local date), the full layout stays. After it, the
        /// steps are hidden and the checkbox (designer y 397) and button (y 393) move up to y 247.
        /// The form then shrinks by 145 pixels to remove the emptied space.
        /// </summary>
        private void ResizeDialogIfLegacyAVDeprecated()
        {
            DateTime deprecatedDate = new DateTime(2017,06,30);
            if (DateTime.Now.Date <= deprecatedDate)
            {
                return;
            }

            lblNotice2.Text = AntiVirusResourceMgr.GetString("tag_AVNoticeDlg_lblDeprecatedNotice");
            lblNotice3.Visible = false;
            pbUninstallLegacyAV.Visible = false;
            lblUninstallLegacy.Visible = false;
            pbConfigureNewAV.Visible = false;
            lblConfigureNewAV.Visible = false;
            pbInstallNewAV.Visible = false;
            lblInstallNewAV.Visible = false;
            cbkRemindMe.Location = new System.Drawing.Point(cbkRemindMe.Location.X,247);
            btnContinue.Location = new System.Drawing.Point(btnContinue.Location.X,247);
            this.Size = new System.Drawing.Size(this.Width, this.Height-145);
        }

        /// <summary>
        /// When the box is ticked, today plus six days is stored as that date's tick count and the
        /// configuration is saved. The dialog closes with OK in every case.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            if (cbkRemindMe.Checked)
            {
                TimeSpan oneWeek = new TimeSpan(6, 0, 0, 0, 0);
                DateTime nextNoticeDate = DateTime.Today + oneWeek;
                m_avConsoleConfig.NextAVNoticeTime = new TimeSpan(nextNoticeDate.Ticks);
                SaveConfiguration();
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Tries up to five times to lock, save and unlock. It waits 5 seconds after each attempt
        /// where Lock returns null, so a lock that is never granted blocks the caller for about 25
        /// seconds before false is returned.
        /// </summary>
        private bool SaveConfiguration()
        {
            int nNoOfTries = 5;
            int i = 0;
            bool bRetVal = false;
            while (i < nNoOfTries)
            {
                LockId lockForConfig = null;
                try
                {
                    lockForConfig = m_console.Lock(m_avConsoleConfig);
                    if (lockForConfig != null)
                    {
                        m_console.SaveConfiguration(lockForConfig, m_avConsoleConfig);
                        m_console.Unlock(lockForConfig, m_avConsoleConfig);
                        // Cleared after the explicit unlock so that the finally block, which also
                        // runs on this break, does not unlock a second time.
                        lockForConfig = null;
                        bRetVal = true;
                        break;
                    }

                }
                finally
                {
                    // Releases the lock if saving throws; the exception then leaves both the loop
                    // and the method.
                    if (lockForConfig != null)
                    {
                        m_console.Unlock(lockForConfig, m_avConsoleConfig);
                    }
                }
                i++;
                Thread.Sleep(5000);
            }
            return bRetVal;
        }

        /// <summary>
        /// Parenting each label to its arrow image lets the Transparent background show the image,
        /// and makes Location relative to that image. Example: the first label's designer position
        /// (33, 324), measured against its image at (17, 271), is (16, 53) relative; here it is set
        /// to (15, 53).
        /// </summary>
        private void AntiVirusNoticeDlg_Load(object sender, EventArgs e)
        {
            //lets move these labels to the arrow images
            lblUninstallLegacy.Parent = pbUninstallLegacyAV;
            lblUninstallLegacy.BackColor = Color.Transparent;
            lblUninstallLegacy.Location = new Point(15, 53);
            lblConfigureNewAV.Parent = pbConfigureNewAV;
            lblConfigureNewAV.BackColor = Color.Transparent;
            lblConfigureNewAV.Location = new Point(39, 53);
            lblInstallNewAV.Parent = pbInstallNewAV;
            lblInstallNewAV.BackColor = Color.Transparent;
            lblInstallNewAV.Location = new Point(32, 53);
            
            
        }

        
        private void learnMoreLinkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The path is built from the help root, the two-letter UI language and the help file
            // name. Any exception from opening it shows an error box instead of propagating.
            string helpFilePath = AntiVirusConstants.HelpfileRootDir + AntiVirusResourceMgr.TwoLetterLanguageName + @"\AVVelmetoHelp.chm";
            try
            {
                Help.ShowHelp(null, helpFilePath, "Chapter.1.26.html");
            }
            catch
            {
                MessageBox.Show(AntiVirusResourceMgr.GetString("tag_Message_UnableToOpenHelpFile"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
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
        /// SetLocalizedStrings overwrites the texts set here, and the link area, right after this
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntiVirusNoticeDlg));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblNotice2 = new System.Windows.Forms.Label();
			this.lblNotice3 = new System.Windows.Forms.Label();
            this.pbUninstallLegacyAV = new System.Windows.Forms.PictureBox();
            this.pbConfigureNewAV = new System.Windows.Forms.PictureBox();
			this.pbInstallNewAV = new System.Windows.Forms.PictureBox();
            this.cbkRemindMe = new System.Windows.Forms.CheckBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.learnMoreLinkLbl = new System.Windows.Forms.LinkLabel();
            this.lblUninstallLegacy = new System.Windows.Forms.Label();
            this.lblConfigureNewAV = new System.Windows.Forms.Label();
            this.lblInstallNewAV = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUninstallLegacyAV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConfigureNewAV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstallNewAV)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(AntiVirusResources.AVNoticeHeader));
            this.pictureBox1.Location = new System.Drawing.Point(5, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(559, 109);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblNotice2
            // 
            this.lblNotice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotice2.Location = new System.Drawing.Point(14, 191);
            this.lblNotice2.Name = "lblNotice2";
            this.lblNotice2.Size = new System.Drawing.Size(546, 40);
            this.lblNotice2.TabIndex = 3;
            this.lblNotice2.Text = "The current version of Obvilix Anti-Virus will be deprecated and you will need t" +
                "o switch to the new version by June 30, 2017.";          
            // 
            // lblNotice3
            // 
            this.lblNotice3.Location = new System.Drawing.Point(14, 238);
            this.lblNotice3.Name = "lblNotice3";
            this.lblNotice3.Size = new System.Drawing.Size(530, 22);
            this.lblNotice3.TabIndex = 4;
            this.lblNotice3.Text = "Switch in 3 easy steps to avoid interruptions.";
            // 
            // pbUninstallLegacyAV
            // 
            this.pbUninstallLegacyAV.Image = ((System.Drawing.Image)(AntiVirusResources.LegacyAVStep1));
            this.pbUninstallLegacyAV.Location = new System.Drawing.Point(17, 271);
            this.pbUninstallLegacyAV.Name = "pbUninstallLegacyAV";
            this.pbUninstallLegacyAV.Size = new System.Drawing.Size(170, 100);
            this.pbUninstallLegacyAV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbUninstallLegacyAV.TabIndex = 5;
            this.pbUninstallLegacyAV.TabStop = false;
            // 
            // pbConfigureNewAV
            // 
            this.pbConfigureNewAV.Image = ((System.Drawing.Image)(AntiVirusResources.LegacyAVStep2));
            this.pbConfigureNewAV.Location = new System.Drawing.Point(198, 271);
            this.pbConfigureNewAV.Name = "pbConfigureNewAV";
            this.pbConfigureNewAV.Size = new System.Drawing.Size(171, 101);
            this.pbConfigureNewAV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbConfigureNewAV.TabIndex = 6;
            this.pbConfigureNewAV.TabStop = false;
            // 
            // pbInstallNewAV
            // 
            this.pbInstallNewAV.Image = ((System.Drawing.Image)(AntiVirusResources.LegacyAVStep3));
            this.pbInstallNewAV.Location = new System.Drawing.Point(381, 271);
            this.pbInstallNewAV.Name = "pbInstallNewAV";
            this.pbInstallNewAV.Size = new System.Drawing.Size(170, 101);
            this.pbInstallNewAV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbInstallNewAV.TabIndex = 7;
            this.pbInstallNewAV.TabStop = false;
            // 
            // cbkRemindMe
            // 
            this.cbkRemindMe.AutoSize = true;
            this.cbkRemindMe.Location = new System.Drawing.Point(17, 397);
            this.cbkRemindMe.Name = "cbkRemindMe";
            this.cbkRemindMe.Size = new System.Drawing.Size(160, 17);
            this.cbkRemindMe.TabIndex = 8;
            this.cbkRemindMe.Text = "Remind me again in a week.";
            this.cbkRemindMe.UseVisualStyleBackColor = true;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(482, 393);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.TabIndex = 9;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // learnMoreLinkLbl
            // 
            this.learnMoreLinkLbl.LinkArea = new System.Windows.Forms.LinkArea(279, 11);
            this.learnMoreLinkLbl.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.learnMoreLinkLbl.Location = new System.Drawing.Point(14, 129);
            this.learnMoreLinkLbl.Name = "learnMoreLinkLbl";
            this.learnMoreLinkLbl.Size = new System.Drawing.Size(546, 53);
            this.learnMoreLinkLbl.TabIndex = 2;
            this.learnMoreLinkLbl.TabStop = true;
            this.learnMoreLinkLbl.Text = resources.GetString("learnMoreLinkLbl.Text");
            this.learnMoreLinkLbl.UseCompatibleTextRendering = true;
            this.learnMoreLinkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.learnMoreLinkLbl_LinkClicked); 
            // 
            // lblUninstallLegacy
            // 
            this.lblUninstallLegacy.ForeColor = System.Drawing.Color.White;
            this.lblUninstallLegacy.Location = new System.Drawing.Point(33, 324);
            this.lblUninstallLegacy.Name = "lblUninstallLegacy";
            this.lblUninstallLegacy.Size = new System.Drawing.Size(141, 42);
            this.lblUninstallLegacy.TabIndex = 10;
            this.lblUninstallLegacy.Text = "Uninstall Legacy Anti-Virus";
            // 
            // lblConfigureNewAV
            // 
            this.lblConfigureNewAV.ForeColor = System.Drawing.Color.White;
            this.lblConfigureNewAV.Location = new System.Drawing.Point(238, 324);
            this.lblConfigureNewAV.Name = "lblConfigureNewAV";
            this.lblConfigureNewAV.Size = new System.Drawing.Size(118, 42);
            this.lblConfigureNewAV.TabIndex = 11;
            this.lblConfigureNewAV.Text = "Configure the new Anti-Virus policy";
            // 
            // lblInstallNewAV
            // 
            this.lblInstallNewAV.ForeColor = System.Drawing.Color.White;
            this.lblInstallNewAV.Location = new System.Drawing.Point(413, 324);
            this.lblInstallNewAV.Name = "lblInstallNewAV";
            this.lblInstallNewAV.Size = new System.Drawing.Size(122, 42);
            this.lblInstallNewAV.TabIndex = 12;
            this.lblInstallNewAV.Text = "Install new Anti-Virus";
            // 
            // AntiVirusNoticeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 426);
            this.Controls.Add(this.lblInstallNewAV);
            this.Controls.Add(this.lblConfigureNewAV);
            this.Controls.Add(this.lblUninstallLegacy);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.cbkRemindMe);
            this.Controls.Add(this.pbInstallNewAV);
            this.Controls.Add(this.pbConfigureNewAV);
            this.Controls.Add(this.pbUninstallLegacyAV);
            this.Controls.Add(this.lblNotice3);
            this.Controls.Add(this.lblNotice2);
            this.Controls.Add(this.learnMoreLinkLbl);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AntiVirusNoticeDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Obvilix Anti-Virus 4 Notice";
            this.Load += new System.EventHandler(this.AntiVirusNoticeDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUninstallLegacyAV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConfigureNewAV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstallNewAV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
