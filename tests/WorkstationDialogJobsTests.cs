using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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

        /// <summary>Closes the next window of type T that opens (the detail windows are shown modally by the dialog itself), after handing it to inspect.</summary>
        private static void CloseWhenShown<T>(Action<T> inspect) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, args) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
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

        [Fact]
        public void CustomScanOfTwoBrowsedFolders()
        {
            Session session = ExampleStart.Start();
            try
            {
                List<TaskStatus> completed = new List<TaskStatus>();
                session.Host.Tasks.TaskCompleted += status => { lock (completed) { completed.Add(status); } };
                bool bScanNowWithoutFolder = true;
                session.Console.DialogHandler = form =>
                {
                    TreeView tree = Find<TreeView>(form, t => true);
                    Button scanNow = Button(form, "tag_CustomScanScrnDlg_btnScanNow");
                    Button(form, "tag_CustomScanScrnDlg_btnBrowse").PerformClick();
                    PumpUntil(() => tree.Nodes.Count == 2);
                    bScanNowWithoutFolder = scanNow.Enabled;
                    TreeNode drive = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "C:");
                    drive.Expand();
                    PumpUntil(() => drive.Nodes.Count == 2 && drive.Nodes[0].Text != "");
                    foreach (TreeNode folder in drive.Nodes)
                    {
                        folder.Checked = true;
                    }
                    scanNow.PerformClick();
                    return form.DialogResult;
                };
                session.Perform(AntiVirusConstants.antiVirusScan_Custom.Name, new List<string> { "WKS-01" });

                Assert.False(bScanNowWithoutFolder);
                TaskStatus scan = completed.Single(s => s.TaskActionParams.ActionId.Equals(AntiVirusConstants.antiVirusScan_Custom));
                Assert.True(scan.Workstations.AllWorkstationsSucceeded);
                Assert.Contains("<SCANTYPE>2</SCANTYPE>", ((ScanActionParams)scan.TaskActionParams).OptionalParamString);
                Assert.Contains(@"<FILELIST><PATHNAME>C:\Users</PATHNAME><PATHNAME>C:\Temp</PATHNAME></FILELIST>", ((ScanActionParams)scan.TaskActionParams).OptionalParamString);
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
