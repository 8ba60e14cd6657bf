/*
 * Shows a fixed dialog with one row per action (allow, report only, quarantine, delete), each with
 * a count of categories, plus a global default action row. Its Edit button opens a threat-actions
 * editor. Construction runs the designer layout first, then resets the four count labels to zero
 * and swaps the captions for localized resource strings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ConsoleSDK = Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public partial class ActionTakingDlg : Form
    {
        /// <summary>
        /// Holds the most recently opened editor; each Edit click replaces it with a new instance.
        /// </summary>
        ThreatActionsDlg threatActionsDlg;

        public ActionTakingDlg()
        {
            // Must run first: it creates the labels and button that the next two calls write to,
            // which would otherwise still be null.
            InitializeComponent();
            InitializeControls();
            SetLocalizedStrings();            
        }

        private void InitializeControls()
        {
            // Replaces the designer's placeholder captions, so every count reads zero until
            // something else sets it.
            lblAllowCount.Text = "0";
            lblReportCount.Text = "0";
            lblDeleteCount.Text = "0";
            lblQuarantineCount.Text = "0";
        }

        private void SetLocalizedStrings()
        {
            /// lblAction
            lblAction.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblAction");

            /// lblCategoryCount
            lblCategoryCount.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblCategoryCount");

            /// lblAllow
            lblAllow.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblAllow");

            /// lblReportOnly
            lblReportOnly.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblReportOnly");

            /// lblQuarantine
            lblQuarantine.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblQuarantine");

            /// lblDelete
            lblDelete.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblDelete");

            /// lblGlobalDefaultAction
            lblGlobalDefaultAction.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_lblGlobalDefaultAction");

            /// btnEdit
            btnEdit.Text = AntiVirusResourceMgr.GetString("tag_ActionTaking_btnEdit");

            //set alignment to Right for Category Counts
            lblAllowCount.TextAlign = ContentAlignment.MiddleRight;
            lblReportCount.TextAlign = ContentAlignment.MiddleRight;
            lblDeleteCount.TextAlign = ContentAlignment.MiddleRight;
            lblQuarantineCount.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Event handler to create threats and actions settings form for editing
        /// upon edit button click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The editor is shown modally, so this handler blocks until it closes; its dialog
            // result is not read here.
            threatActionsDlg = new ThreatActionsDlg();
            threatActionsDlg.ShowDialog();
        }              
    }
}
