/*
 * Shows one logged anti-virus scan in a read-only dialog: the constructor builds the designer
 * controls, replaces their placeholder text with localized strings, rebuilds the grid columns and
 * then copies the given scan log into labels, an icon and one grid row per threat. FillData
 * depends on InitializeListView having run first, because each row's cells are created from the
 * grid's current columns. The selection handler keeps the grid without a highlighted row, so it
 * works as a plain list. The two bitmap helpers compose a text tile and an image into one picture.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GenericDataGridView;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class ScanEventDetailDlg : Form
    {
        #region Constructor

        /// <summary>
        /// The order matters: the controls must exist before any text is set, and the columns must
        /// be rebuilt before rows are added.
        /// </summary>
        public ScanEventDetailDlg(ScanLogDetails scanLogDetails)
        {
            InitializeComponent();

            // Overwrites the sample values and English captions that InitializeComponent put on
            // the labels.
            SetLocalizeStrings();

            InitializeListView();

            FillData(scanLogDetails);
        }

        #endregion Constructor

        private void InitializeListView()
        {
            // Drops the designer's columns so the headers can come from the resource manager;
            // after this, columns are reached by index 0 to 3 and not by name.
            dgvScanDetail.Columns.Clear();

            dgvScanDetail.Columns.Add("CleanActionTaken", AntiVirusResourceMgr.GetString("tag_CleanActionTaken"));
            dgvScanDetail.Columns.Add("RiskName", AntiVirusResourceMgr.GetString("tag_Report_RiskName"));
            dgvScanDetail.Columns.Add("RiskCategory", AntiVirusResourceMgr.GetString("tag_Report_RiskCategory"));
            dgvScanDetail.Columns.Add("Risk Traces", AntiVirusResourceMgr.GetString("tag_RiskTraces"));

            dgvScanDetail.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvScanDetail.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvScanDetail.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvScanDetail.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

            dgvScanDetail.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleLeft;
            // Only the traces count is centered; the other three columns keep the grid-wide left
            // alignment set just above.
            dgvScanDetail.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvScanDetail.Columns[0].Width = 180;
            dgvScanDetail.Columns[1].Width = 300;
            dgvScanDetail.Columns[2].Width = 200;
            dgvScanDetail.Columns[3].Width = 120;

            dgvScanDetail.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Paints the whole width by height area with the background brush, then draws the text in
        /// black or the given colour starting 10 pixels from the left and 5 from the top, using an
        /// 11-pixel font with the form's font family.
        /// </summary>
        public Bitmap ConvertTextToBitmap(int width, int height, string str, Color textColor, Brush Color)
        {
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                Font font = new Font(this.Font.Name, 11, FontStyle.Regular, GraphicsUnit.Pixel);

                g.FillRectangle(Color, new Rectangle(0, 0, image.Width, image.Height));
                g.FillRectangle(Color, 0, 0, width, height);
                g.DrawString(str, font, new SolidBrush(textColor), 10, 5);

                return image;
            }
        }

        /// <summary>
        /// Builds a strip 41 pixels high whose width is 140 plus the image's width: a 120-pixel
        /// text tile at the left, then the image at x = 120, y = 5. For a 16-pixel-wide image the
        /// result is 156 by 41.
        /// </summary>
        private Bitmap GetStringImage(string strLevel, Image imLevel, Brush color)
        {
            Bitmap bImLevel = new Bitmap(imLevel);
            Bitmap image = new Bitmap(140 + bImLevel.Size.Width, 41);

            Graphics g = Graphics.FromImage(image);
            GraphicsUnit Units = GraphicsUnit.Point;
            // Fills the whole canvas first, so the 20 pixels to the right of the image also show
            // the background brush.
            g.FillRegion(color, new Region(image.GetBounds(ref Units)));

            try
            {
                // The text tile is passed through an HBITMAP and back into a new Image before
                // being drawn onto the canvas.
                Image Ico1 = Image.FromHbitmap(ConvertTextToBitmap(120, 41, strLevel, Color.Black, color).GetHbitmap());
                g.DrawImage(Ico1, new Point(0, 0));

                g.DrawImage(bImLevel, new Point(120, 5));

                g.Dispose();
            }
            catch (Exception e)
            {
                // Any drawing failure is reported in a message box instead of being thrown, and
                // the partly drawn bitmap is still returned.
                MessageBox.Show("Unable to Merge due to err:- " + e.Message, "Validation Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                bImLevel.Dispose();
                g.Dispose();
            }

            return image;
        }

        private void FillData(ScanLogDetails scanLogDetails)
        {
            foreach(Threat threat in scanLogDetails.Threats)
            {
                // The values must stay in the same order as the columns from InitializeListView:
                // action, name, category, traces.
                string[] row = {threat.CleanAction.GetDescription(), threat.Name,threat.RiskCategory,
                               threat.RiskTraces.ToString()};
                DataGridViewRow doctorRow = new DataGridViewRow();
                doctorRow.CreateCells(dgvScanDetail, row);
                dgvScanDetail.Rows.Add(doctorRow);
            }
            
            // Starts with the custom-scan picture, so a scan type not matched below still gets an
            // icon.
            Image sttLogo = Image.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Obvilix\Obvilix Core 3\Loadins\Anti-Virus 4\Images\LargebmpCustomScan.bmp");

            switch (scanLogDetails.ScanType)
            {
                case LogScanType.Quick:
                    sttLogo= Image.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Obvilix\Obvilix Core 3\Loadins\Anti-Virus 4\Images\LargebmpQuickScan.bmp");
                    break;
                case LogScanType.Deep:
                    sttLogo = Image.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Obvilix\Obvilix Core 3\Loadins\Anti-Virus 4\Images\LargebmpDeepScan.bmp");
                    break;
                case LogScanType.Custom:
                    sttLogo = Image.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Obvilix\Obvilix Core 3\Loadins\Anti-Virus 4\Images\LargebmpCustomScan.bmp");
                    break;
            }

            pbScanType.Image = sttLogo;

            lblDateTimeVal.Text = scanLogDetails.ScannerResult.ScanStart.ToString();
            // An aborted scan gets the localized aborted text, a space and the scan type's
            // description in front; a finished scan shows only the description.
            lblScanTypeVal.Text = scanLogDetails.IsScanAborted ? AntiVirusResourceMgr.GetString("tag_ScanAborted") + " " + scanLogDetails.ScanType.GetDescription() : 
                scanLogDetails.ScanType.GetDescription();

            switch (scanLogDetails.RunType)
            {
                case RunType.Manual:
                    lblRunTypeVal.Text = AntiVirusResourceMgr.GetString("tag_System_Software_Downloaded_Manual");
                    break;

                case RunType.Scheduled:
                    lblRunTypeVal.Text = AntiVirusResourceMgr.GetString("tag_System_Software_Downloaded_Scheduled");
                    break;

                case RunType.Auto:
                    lblRunTypeVal.Text = AntiVirusResourceMgr.GetString("tag_System_Software_Downloaded_Auto");
                    break;

                // Any run type other than the three listed is shown with the manual text.
                default:
                    lblRunTypeVal.Text = AntiVirusResourceMgr.GetString("tag_System_Software_Downloaded_Manual");
                    break;
            }

            lblDefVersionVal.Text = scanLogDetails.ThreatDB;
         
            // The duration is end minus start, shown in TimeSpan's default form; a scan from
            // 16:15:00 to 16:16:30 shows "00:01:30".
            TimeSpan duration = scanLogDetails.ScannerResult.ScanEnd - scanLogDetails.ScannerResult.ScanStart;
            lblDurationVal.Text = duration.ToString();


            lblProcessScannedCnt.Text = scanLogDetails.ScannerResult.Processes.ToString();
            lblProcessThreatCnt.Text = scanLogDetails.ScannerResult.ProcessesTraces.ToString();
            lblFilesScannedCnt.Text = scanLogDetails.ScannerResult.Files.ToString();
            lblFilesThreatCnt.Text = scanLogDetails.ScannerResult.FilesTraces.ToString();
            lblRegScannedCnt.Text = scanLogDetails.ScannerResult.Registry.ToString();
            lblRegThreatCnt.Text = scanLogDetails.ScannerResult.RegistryTraces.ToString();

            // Only the cleaner's total is shown; per-category cleaned counts are not.
            lblCleanedCnt.Text = scanLogDetails.CleanerResult.Total.ToString();
            // Adding rows can select the first one, so the selection is cleared once loading is
            // done.
            dgvScanDetail.ClearSelection();

        }

        private void SetLocalizeStrings()
        {
            lblScanDetails.Text = AntiVirusResourceMgr.GetString("tag_ScanDetails");
            lblScanDetailsReport.Text = AntiVirusResourceMgr.GetString("tag_ScanDetailsReport");
            lblReviewInfo.Text = AntiVirusResourceMgr.GetString("tag_ReviewTheInfo");

            lblScanAndCleanSummary.Text = AntiVirusResourceMgr.GetString("tag_ScanAndCleanSummary");
            lblDateTime.Text = AntiVirusResourceMgr.GetString("tag_DateTime");
            lblScanType.Text = AntiVirusResourceMgr.GetString("tag_ScanType");
            lblRunType.Text = AntiVirusResourceMgr.GetString("tag_RunType");
            lblDefVersion.Text = AntiVirusResourceMgr.GetString("tag_DefVersion");
            lblDuration.Text = AntiVirusResourceMgr.GetString("tag_Duration");

            lblProcessScanned.Text = AntiVirusResourceMgr.GetString("tag_ProcessScanned");
            lblFilesScanned.Text = AntiVirusResourceMgr.GetString("tag_FileScanned");
            lblRegScanned.Text = AntiVirusResourceMgr.GetString("tag_RegistryScanned");

            lblSecurityRisksDetectedAndCleaned.Text = AntiVirusResourceMgr.GetString("tag_SecurityRisksDetectedAndCleaned");
            lblRisksCleaned.Text = AntiVirusResourceMgr.GetString("tag_RisksCleaned");
            // The three labels are one per row of the summary box (processes, files, registry) and
            // share a single resource string.
            lblTracesDetected1.Text = AntiVirusResourceMgr.GetString("tag_TracesDetected");
            lblTracesDetected2.Text = AntiVirusResourceMgr.GetString("tag_TracesDetected");
            lblTracesDetected3.Text = AntiVirusResourceMgr.GetString("tag_TracesDetected");

            btnClose.Text = AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_btnClose");

            // The window title uses a string whose key belongs to the quarantine view, replacing
            // the title set by the designer.
            Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_TitleText");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog, and the
            // caller gets OK back.
            DialogResult = DialogResult.OK;
        }

        private void dgvScanDetail_SelectionChanged(object sender, EventArgs e)
        {
            // Any click that selects a row is undone at once, so the grid never keeps a
            // highlighted row; the check stops the handler from running again on an already empty
            // selection.
            if (dgvScanDetail.SelectedRows.Count > 0)
            {
                dgvScanDetail.ClearSelection();
            }
        }
    }
}
