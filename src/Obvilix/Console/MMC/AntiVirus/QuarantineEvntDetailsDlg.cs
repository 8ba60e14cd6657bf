/*
 * Shows one quarantine event in a fixed dialog. The event XML is turned into HTML through an XSLT
 * file for the browser pane, and its TRACES list is copied into a read-only grid of type and
 * information rows. The constructor runs every step in a set order. Both XML paths swallow their
 * own errors, so a bad transform or trace list leaves that pane empty instead of failing the
 * dialog.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class QuarantineEvntDetailsDlg : Form
    {
        /// <summary>
        /// QuarantineItemInfoXml feeds both panes, and ThreatDetailsXsltPath is loaded as a
        /// stylesheet file.
        /// </summary>
        public QuarantineEvntDetailsDlg(string QuarantineItemInfoXml, string ThreatDetailsXsltPath)
        {
            InitializeComponent();
            InitializeWeBrowserControl(QuarantineItemInfoXml, ThreatDetailsXsltPath);
            InitializeDataGridViewControl(QuarantineItemInfoXml);
            SetLocalizedStrings();
            // Runs after SetLocalizedStrings, which overwrites this label. With 3 trace rows the
            // label reads "3 " followed by the localized text, and an unreadable trace list gives
            // a count of 0.
            lblRiskTraces.Text = datagrdvwRiskTraces.RowCount + " " + lblRiskTraces.Text;
            StartPosition = FormStartPosition.CenterParent;
        }

        // On click of the close button, close the dialog.
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeWeBrowserControl(string QuarantineItemInfoXml, string ThreatDetailsXsltPath)
        {
            string strCurrentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The XML string is encoded as UTF-16 bytes so the transform can read it back as a
            // stream.
            Stream ReportStream = new MemoryStream(Encoding.Unicode.GetBytes(QuarantineItemInfoXml));
            MemoryStream htmlFileStream = ParseXmlToHtml(ReportStream, ThreatDetailsXsltPath);
            // Writing leaves the stream position at its end, so without this rewind ReadToEnd
            // would return nothing.
            htmlFileStream.Seek(0, SeekOrigin.Begin);
            using (StreamReader streamReader = new StreamReader(htmlFileStream))
            {
                webbrwsrRiskDetails.DocumentText = streamReader.ReadToEnd();   
            }

        }

        // Finds and Sets Labels from the resource file for this dialog.
        // (Normally just the labels are localized).
        private void SetLocalizedStrings()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_lblQuarEvntDetails");
            lblRiskTraces.Text = AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_lblRiskTraces");
            btnClose.Text = AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_btnClose");
        }

        private void InitializeDataGridViewControl(string QuarantineItemInfoXml)
        {
            try
            {
                // Read info from Quarantine item info xml string
                var quarantineItemInfo = new XmlDocument();
                // A null resolver keeps the loader from fetching any external DTD or entity that
                // the XML refers to.
                quarantineItemInfo.XmlResolver = null;
                quarantineItemInfo.LoadXml(QuarantineItemInfoXml);
                XmlNode nodeQuarantineItemInfo = quarantineItemInfo.DocumentElement;
                if (nodeQuarantineItemInfo == null)
                    return;

                // Without a root element or a TRACES child, the grid is left unbound and shows no
                // rows.
                XmlNode nodeTraces = nodeQuarantineItemInfo.SelectSingleNode("TRACES");
                if (nodeTraces == null)
                    return;

                DataSet dsRiskTrcaes = new DataSet();

                dsRiskTrcaes.Tables.Add("RiskTraces");
                // Column headers are localized strings, so the grid columns are addressed by index
                // below rather than by name.
                dsRiskTrcaes.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_dgvColType"));
                dsRiskTrcaes.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_dgvColInformation"));

                foreach (XmlNode eachTrace in nodeTraces.ChildNodes)
                {
                    XmlNode nodeTraceType = eachTrace.SelectSingleNode("TYPE");
                    XmlNode nodeTraceInfo = eachTrace.SelectSingleNode("INFO");
                    if (nodeTraceType != null && nodeTraceInfo != null)
                    {
                        // TYPE must be a decimal integer. A non-number throws, and the catch below
                        // drops the whole table because DataSource is never set. Any integer is
                        // accepted, even one with no named member, and such a value maps to the
                        // default label.
                        ThreatDefinitionsTraceEnum traceType = (ThreatDefinitionsTraceEnum)Enum.ToObject(typeof(ThreatDefinitionsTraceEnum), int.Parse(nodeTraceType.InnerText));
                        dsRiskTrcaes.Tables[0].Rows.Add(
                                    new object[] { GetThreatTraceEnumString(traceType), nodeTraceInfo.InnerText });
                    }
                }

                datagrdvwRiskTraces.DataSource = dsRiskTrcaes.Tables[0];
                // Widths of 100 and 585 nearly span the 686-pixel grid, and column 1 then fills
                // any leftover space.
                datagrdvwRiskTraces.Columns[0].Width = 100;
                datagrdvwRiskTraces.Columns[1].Width = 585;
                datagrdvwRiskTraces.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                foreach (DataGridViewColumn variable in datagrdvwRiskTraces.Columns)
                {
                    // Sorting is turned off for every column so rows stay in the order the XML
                    // lists them.
                    variable.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                

            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Loads the XSLT from the given file and writes the transform's output into a new
        /// MemoryStream. Any load or transform error is ignored, and the returned stream holds
        /// whatever was written, possibly nothing.
        /// </summary>
        private MemoryStream ParseXmlToHtml(Stream xmlReport, string xsltFileName)
        {
            //Create a stream
            MemoryStream memoryStreamHTML = new MemoryStream();
            XmlWriter xmlWriter = XmlWriter.Create(memoryStreamHTML);

            try
            {
                var xslt = new XslCompiledTransform();
                xslt.Load(xsltFileName);
                //Parse XML & output as HTML
                xmlReport.Seek(0, SeekOrigin.Begin);
                XmlReader xmlReader = XmlReader.Create(xmlReport);
                xslt.Transform(xmlReader, xmlWriter);
            }
            catch
            {
            }
            return memoryStreamHTML;
        }

        /// <summary>
        /// Turns a trace kind into the text shown in the Type column. URL and Cookie are fixed
        /// English words, while process, registry and folder come from the resource manager. Every
        /// other value, including unnamed ones, gets the file full path label.
        /// </summary>
        private string GetThreatTraceEnumString(ThreatDefinitionsTraceEnum threatTraceEnum)
        {
            string strRetVal = "";
            switch (threatTraceEnum)
            {

                case ThreatDefinitionsTraceEnum.ThreatDefinitions_TRACE_URL:
                    strRetVal = "URL";
                    break;

                case ThreatDefinitionsTraceEnum.ThreatDefinitions_TRACE_COOKIE:
                    strRetVal = "Cookie";
                    break;

                case ThreatDefinitionsTraceEnum.ThreatDefinitions_TRACE_PROCESS:
                    strRetVal = AntiVirusResourceMgr.GetString("tag_TDef_TRACE_PROCESS");
                    break;

                case ThreatDefinitionsTraceEnum.ThreatDefinitions_TRACE_REGISTRY:
                    strRetVal = AntiVirusResourceMgr.GetString("tag_TDef_TRACE_REGISTRY");
                    break;

                case ThreatDefinitionsTraceEnum.ThreatDefinitions_TRACE_FOLDER:
                    strRetVal = AntiVirusResourceMgr.GetString("tag_TDef_TRACE_FOLDE");
                    break;

                default:
                    strRetVal = AntiVirusResourceMgr.GetString("tag_TDef_TRACE_FILE_FULL_PATH");
                    break;

            }
            return strRetVal;
        }

    }
}
