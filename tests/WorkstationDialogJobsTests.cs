using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Example;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Xunit;

namespace Tests
{
    /// <summary>The workstation actions whose dialog fetches the workstation's data through a task, driven from the example start.</summary>
    public class WorkstationDialogJobsTests
    {
        /// <summary>Pumps the dialog's messages until the condition holds (the tasks complete on other threads).</summary>
        private static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition(), "the dialog was not filled in time");
        }

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = (control as T) != null && match((T)control) ? (T)control : Find(control, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static Button Button(Form form, string resourceKey)
        {
            return Find<Button>(form, b => b.Text == AntiVirusResourceMgr.GetString(resourceKey));
        }

        /// <summary>Closes the next window the dialog opens over itself (its detail windows are shown modally by the dialog), after handing it to inspect.</summary>
        private static void CloseWhenShown(Form dialog, Action<Form> inspect)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, args) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f != dialog && f.GetType().Name.Contains("Detail"));
                if (form != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    inspect(form);
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>The texts a window shows: its controls' texts and its grids' cells.</summary>
        private static string Texts(Control parent)
        {
            string text = parent.Text;
            DataGridView grid = parent as DataGridView;
            if (grid != null)
            {
                text += string.Join(" ", grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)));
            }
            foreach (Control control in parent.Controls)
            {
                text += "\n" + Texts(control);
            }
            return text;
        }

        [Fact]
        public void CustomScanOfTwoBrowsedFolders()
        {
            Session session = ExampleStart.Start();
            try
            {
                List<TaskStatus> completed = new List<TaskStatus>();
                session.Host.Tasks.TaskCompleted += status => { lock (completed) { completed.Add(status); } };
                bool bScanNowWithoutFolder = true;
                string[] folders = { "Temp" };
                string drives = null;
                session.Console.DialogHandler = form =>
                {
                    TreeView tree = Find<TreeView>(form, t => true);
                    Button scanNow = Button(form, "tag_CustomScanScrnDlg_btnScanNow");
                    Button(form, "tag_CustomScanScrnDlg_btnBrowse").PerformClick();
                    PumpUntil(() => tree.Nodes.Count > 0);
                    drives = string.Join(" ", tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    bScanNowWithoutFolder = scanNow.Enabled;
                    TreeNode drive = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "C:");
                    drive.Expand();
                    PumpUntil(() => drive.Nodes[0].Text != "");
                    foreach (TreeNode folder in drive.Nodes)
                    {
                        folder.Checked = folders.Contains(folder.Text);
                    }
                    scanNow.PerformClick();
                    return form.DialogResult;
                };
                Agent agent = session.Agents["WKS-01"];
                session.Perform(AntiVirusConstants.antiVirusScan_Custom.Name, new List<string> { "WKS-01" });
                PumpUntil(() => !agent.ScanRunning);
                Assert.False(bScanNowWithoutFolder);
                Assert.Contains(agent.Threats, t => (string)t.Attribute("Name") == "Worm.Mail");

                completed.Clear();
                folders = new[] { "Users", "Temp" };
                session.Perform(AntiVirusConstants.antiVirusScan_Custom.Name, new List<string> { "WKS-01" });
                PumpUntil(() => !agent.ScanRunning);
                Assert.Contains(agent.Quarantine, q => (string)q.Attribute("TNAME") == "Worm.Mail");
                TaskStatus scan = completed.Single(s => s.TaskActionParams.ActionId.Equals(AntiVirusConstants.antiVirusScan_Custom));
                Assert.True(scan.Workstations.AllWorkstationsSucceeded);
                Assert.Contains("<SCANTYPE>2</SCANTYPE>", ((ScanActionParams)scan.TaskActionParams).OptionalParamString);
                Assert.Contains(@"<FILELIST><PATHNAME>C:\Users</PATHNAME><PATHNAME>C:\Temp</PATHNAME></FILELIST>", ((ScanActionParams)scan.TaskActionParams).OptionalParamString);

                folders = new[] { "Temp" };
                Agent other = session.Agents["WKS-02"];
                session.Perform(AntiVirusConstants.antiVirusScan_Custom.Name, new List<string> { "WKS-02" });
                PumpUntil(() => !other.ScanRunning);
                Assert.Equal("C:", drives);
                Assert.False(bScanNowWithoutFolder);
                Assert.Contains(other.Quarantine, q => (string)q.Attribute("TNAME") == "Spyware.Keylog");
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ViewLogsOpensTheDetailWindowOfEachKind()
        {
            Session session = ExampleStart.Start();
            try
            {
                WorkstationTaskJobsTests.AssertUpgradeInstalledOverWks01(session, AntiVirusConstants.antiVirusViewLogs.Name, "WKS-01");
                List<string> messages = new List<string>();
                session.Console.MessageBoxHandler = (text, buttons) => { messages.Add(text); return DialogResult.OK; };
                int iDialogs = 0;
                session.Console.DialogHandler = form => { iDialogs++; return DialogResult.Cancel; };
                session.Perform(AntiVirusConstants.antiVirusViewLogs.Name, new List<string> { "WKS-01", "WKS-02" });
                Assert.Equal(0, iDialogs);

                Dictionary<string, string> details = new Dictionary<string, string>();
                session.Console.DialogHandler = form =>
                {
                    ComboBox kind = Find<ComboBox>(form, c => true);
                    ListView logs = Find<ListView>(form, l => true);
                    Button detailsButton = Button(form, "tag_ViewLogs_btnDetails");
                    PumpUntil(() => kind.Enabled);
                    for (int i = 0; i < 3; i++)
                    {
                        kind.SelectedIndex = i;
                        Assert.Single(logs.Items);
                        logs.Items[0].Selected = true;
                        CloseWhenShown(form, detail => details[detail.GetType().Name] = Texts(detail));
                        detailsButton.PerformClick();
                    }
                    return DialogResult.Cancel;
                };
                session.Perform(AntiVirusConstants.antiVirusViewLogs.Name, new List<string> { "WKS-01" });

                Assert.Empty(messages);
                Assert.Contains("Trojan.Agent", details["ScanEventDetailDlg"]);
                Assert.Contains("Service stopped for shutdown", details["SystemEventDetailDlg"]);
                Assert.Contains("invoice.zip", details["EmailEventDetailsDlg"]);
            }
            finally
            {
                session.Shutdown();
            }
        }

        /// <summary>Selects the one row of the grid whose cells hold the text.</summary>
        private static void SelectRow(DataGridView grid, string text)
        {
            grid.ClearSelection();
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == text));
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            row.Selected = true;
        }

        [Fact]
        public void ViewQuarantineShowsDetailsDeletesOneItemAndRestoresAnother()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Console.MessageBoxHandler = (text, buttons) => DialogResult.OK;
                string strDetails = null;
                bool bDetailsOfSeveral = true;
                session.Console.DialogHandler = form =>
                {
                    DataGridView grid = Find<DataGridView>(form, g => true);
                    PumpUntil(() => grid.Enabled && grid.Rows.Count == 3);
                    Button(form, "tag_ViewQuar_btnSelectAll").PerformClick();
                    bDetailsOfSeveral = Button(form, "tag_ViewQuar_btnDetails").Enabled;
                    SelectRow(grid, "Trojan.Agent");
                    CloseWhenShown(form, detail => strDetails = Texts(detail));
                    Button(form, "tag_ViewQuar_btnDetails").PerformClick();
                    PumpUntil(() => strDetails != null);

                    SelectRow(grid, "Dialer.Cost");
                    Button(form, "tag_ViewQuar_btnDelete").PerformClick();
                    PumpUntil(() => grid.Enabled && grid.Rows.Count == 2);
                    SelectRow(grid, "Adware.Popup");
                    Button(form, "tag_ViewQuar_btnRestore").PerformClick();
                    PumpUntil(() => grid.Enabled && grid.Rows.Count == 1);
                    return DialogResult.Cancel;
                };
                session.Perform(AntiVirusConstants.antiVirusViewQuarantine.Name, new List<string> { "WKS-01", "WKS-02" });

                Assert.False(bDetailsOfSeveral);
                Assert.Contains(@"C:\Temp\bad.exe", strDetails);
                Assert.Empty(session.Agents["WKS-02"].Quarantine);
                Assert.Equal(new[] { "Trojan.Agent" }, session.Agents["WKS-01"].Quarantine.Select(q => (string)q.Attribute("TNAME")));
                Assert.Contains(session.Agents["WKS-01"].Files.Descendants("File"), f => (string)f.Attribute("Name") == "popup.dll");
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ViewScanHistorySortsByDateAndShowsAScansDetails()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Agents["WKS-02"].Logs.Add(XElement.Parse(@"<ScanEvent Version='1.0.0.0' ScanType='Deep' RunType='Manual' ThreatDefinitionVersion='7.0' ScanAborted='0'>
                    <ScannerResults><DateTimeStamp ScanStart='12/20/2025 8:00:00 AM' ScanEnd='12/20/2025 8:30:00 AM' /><NumThreats Found='0' /></ScannerResults></ScanEvent>"));
                List<DateTime> starts = new List<DateTime>();
                string strDetails = null;
                session.Console.DialogHandler = form =>
                {
                    DataGridView grid = Find<DataGridView>(form, g => true);
                    PumpUntil(() => grid.Rows.Count == 3);
                    starts.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDateTime(r.Cells[1].Value)));
                    SelectRow(grid, "Quick");
                    CloseWhenShown(form, detail => strDetails = Texts(detail));
                    Button(form, "tag_BtnDetails").PerformClick();
                    PumpUntil(() => strDetails != null);
                    return DialogResult.Cancel;
                };
                session.Perform(AntiVirusConstants.antiVirusViewScanHistory.Name, new List<string> { "WKS-01", "WKS-02" });

                Assert.Equal(new[] { new DateTime(2026, 12, 1, 10, 0, 0), new DateTime(2026, 10, 1, 10, 0, 0), new DateTime(2025, 12, 20, 8, 0, 0) }, starts);
                Assert.Contains("Trojan.Agent", strDetails);
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
