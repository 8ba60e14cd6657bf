/*
 * Modal prompt that lets the user pick a quick or deep scan before a fix-now action. Each scan
 * button records its choice in the scan-type field and closes the dialog with OK. Cancel closes
 * through the designer's DialogResult.Cancel and leaves the field at FixNow_NoScan. The caller
 * reads the choice from FixNowScanTypeValue after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class FixNowScanPerformDlg : CoreForm
    {
        private FixNowScanType m_enumScanType;

        public FixNowScanPerformDlg()
        {
            InitializeComponent();
            SetLocalizedStrings();
            // Set after the controls are built, so a cancelled or closed dialog reports no scan.
            m_enumScanType = FixNowScanType.FixNow_NoScan;
        }

        private void SetLocalizedStrings()
        {
            lblSelectWorkStation.Text = AntiVirusResourceMgr.GetString("tag_FixNow_RequiredScanMessage");
            lblClick.Text = AntiVirusResourceMgr.GetString("tag_FixNowScanPerformDlg_lblClick");
            btnQuickScan.Text = AntiVirusResourceMgr.GetString("tag_FixNowScanPerformDlg_btnQuickScan");
            btnDeepScan.Text = AntiVirusResourceMgr.GetString("tag_FixNowScanPerformDlg_btnDeepScan");
            bntCancel.Text = AntiVirusResourceMgr.GetString("tag_avConfigDlg_btnCancel");
            Text = AntiVirusResourceMgr.GetString("tag_av_ProductMotto");
            // The buttons are laid out again after their localized texts are set, chaining each
            // one from the right edge of the one before it. The gap is 10 pixels when the
            // culture's English name contains "German" and 15 otherwise. If Quick Scan keeps its
            // 91-pixel width at x = 48, Deep Scan moves to 48 + 91 + 15 = 154. An empty name keeps
            // the designer positions.
            string strMMCLangName = CultureInfo.CurrentCulture.EnglishName;

            if(!String.IsNullOrEmpty(strMMCLangName ))
            {
                if(strMMCLangName.Contains("German"))
                {
                    btnDeepScan.Left = btnQuickScan.Location.X + btnQuickScan.Width +10;
                    bntCancel.Left = btnDeepScan.Location.X + btnDeepScan.Width + 10;
                }
                else
                {
                    btnDeepScan.Left = btnQuickScan.Location.X + btnQuickScan.Width + 15;
                    bntCancel.Left = btnDeepScan.Location.X + btnDeepScan.Width + 15;
                }
            }
            
        }

        private void btnQuickScan_Click(object sender, EventArgs e)
        {
            m_enumScanType = FixNowScanType.FixNow_QuickScan;
            DialogResult = DialogResult.OK;
        }

        private void btnDeepScan_Click(object sender, EventArgs e)
        {
            m_enumScanType = FixNowScanType.FixNow_DeepScan;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Read by the caller after ShowDialog; the setter lets the caller preset the value.
        /// </summary>
        public FixNowScanType FixNowScanTypeValue
        {
            get
            { return m_enumScanType; }
            set
            { m_enumScanType = value; }
        }
    }
}
