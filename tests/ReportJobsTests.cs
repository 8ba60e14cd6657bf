using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Example;
using Obvilix.Console.SDK;
using Xunit;

namespace Tests
{
    /// <summary>Reports from the start: global and per-workstation reports, and exporting a stored report.</summary>
    public class ReportJobsTests
    {
        private static readonly List<string> s_twoWorkstations = new List<string> { "WKS-01", "WKS-02" };

        /// <summary>The NewReportDialog takes the name and a range from ten days ago, and is accepted.</summary>
        private static void NameReports(Session session, string name)
        {
            session.Console.DialogHandler = form =>
            {
                form.Controls.Find("txtBox_ReportName", true)[0].Text = name;
                ((DateTimePicker)form.Controls.Find("dtPic_ReportFrom", true)[0]).Value = DateTime.Now.AddDays(-10);
                form.AcceptButton.PerformClick();
                return form.DialogResult;
            };
        }

        /// <summary>Quick scans on both workstations find their threats; the reports run a second later (they end on the second).</summary>
        private static void ScanBoth(Session session)
        {
            session.Perform("antiVirusScan_Quick", s_twoWorkstations);
            for (int i = 0; i < 300 && session.Agents.Agents.Any(a => a.ScanRunning); i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(1100);
        }

        /// <summary>The stored report's file (.xml or .htm) in the host's report store.</summary>
        private static string ReportFile(Session session, string name, string extension)
        {
            ReportInfo report = session.Console.CurrentReports.Single(r => r.DisplayName == name);
            return File.ReadAllText(Path.Combine(session.Host.DataDir, "Reports", report.ReportId.ToString(), name + extension));
        }

        [Fact]
        public void GlobalReportsCountTheThreatsTheScansFoundOnTwoWorkstations()
        {
            Session session = ExampleStart.Start();
            try
            {
                ScanBoth(session);
                NameReports(session, "Threats");
                session.Perform("antiVirusReport_ThreatDetections", new List<string>());
                NameReports(session, "Infected");
                session.Perform("antiVirusReport_InfectedMachines", new List<string>());

                string threats = ReportFile(session, "Threats", ".xml");
                Assert.Contains("<item><itemName>Worm.Mail</itemName><value>1</value></item>", threats);
                Assert.Contains("<item><itemName>Spyware.Keylog</itemName><value>1</value></item>", threats);
                Assert.Contains("Spyware.Keylog", ReportFile(session, "Threats", ".htm"));
                string infected = ReportFile(session, "Infected", ".xml");
                Assert.Contains("<Workstation>WKS-01</Workstation><Domain>WORKGROUP</Domain><ThreatCount>1</ThreatCount>", infected);
                Assert.Contains("<Workstation>WKS-02</Workstation><Domain>WORKGROUP</Domain><ThreatCount>1</ThreatCount>", infected);
                Assert.Contains("WKS-02", ReportFile(session, "Infected", ".htm"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void PerWorkstationReportsHoldEachWorkstationsOwnData()
        {
            Dictionary<string, string> expected = new Dictionary<string, string>
            {
                { "WorkstationDetails", "<itemName>Def Version</itemName><itemDesc>70</itemDesc>" },
                { "LastScan", "<itemName>Quarantined</itemName><itemDesc>1</itemDesc>" },
                { "ScanHistory", "<itemDesc>C:\\Temp\\klog.exe</itemDesc>" },
                { "ThreatsHistory", "<Application>C:\\Users\\ann\\AppData\\toolbar.dll</Application>" },
                { "Quarantine", "<RiskName>Spyware.Keylog</RiskName><RiskCategory>Spyware</RiskCategory><Filename>klog.exe</Filename>" },
                { "FirewallDailyNetworkActivity", "<TCPIn>900000</TCPIn><TCPOut>300000</TCPOut>" },
            };
            Session session = ExampleStart.Start();
            try
            {
                ScanBoth(session);
                foreach (KeyValuePair<string, string> report in expected)
                {
                    NameReports(session, report.Key);
                    session.Perform(report.Key, s_twoWorkstations);

                    string xml = ReportFile(session, report.Key, ".xml");
                    Assert.Contains(report.Value, xml);
                    Assert.Contains("<wksName>WKS-01</wksName>", xml);
                    Assert.Contains("<wksName>WKS-02</wksName>", xml);
                    string html = ReportFile(session, report.Key, ".htm");
                    Assert.Contains("WKS-01", html);
                    Assert.Contains("WKS-02", html);
                }
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ExportWritesTheStoredReportToAnHtmAndAnXmlFile()
        {
            Session session = ExampleStart.Start();
            string folder = Path.Combine(Path.GetTempPath(), "av-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                NameReports(session, "Details");
                session.Perform("WorkstationDetails", s_twoWorkstations);
                session.Console.CommonDialogFiles.Enqueue(Path.Combine(folder, "details.htm"));
                session.Perform("antiVirusReport_ExportReport", new List<string> { "Details" });
                session.Console.CommonDialogFiles.Enqueue(Path.Combine(folder, "details.xml"));
                session.Perform("antiVirusReport_ExportReport", new List<string> { "Details" });

                Assert.Equal(ReportFile(session, "Details", ".htm"), File.ReadAllText(Path.Combine(folder, "details.htm")));
                Assert.Contains("<wksName>WKS-02</wksName>", File.ReadAllText(Path.Combine(folder, "details.xml")));
            }
            finally
            {
                session.Shutdown();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AReportNameThatExistsIsRefusedAndAskedAgain()
        {
            Session session = ExampleStart.Start();
            try
            {
                NameReports(session, "Mine");
                session.Perform("LastScan", s_twoWorkstations);
                List<string> names = new List<string> { "Mine", "Mine 2" };
                List<string> messages = new List<string>();
                session.Console.MessageBoxHandler = (text, buttons) => { messages.Add(text); return DialogResult.OK; };
                // The name is typed and the dialog closed with OK: the console's report store refuses the name.
                session.Console.DialogHandler = form =>
                {
                    form.Controls.Find("txtBox_ReportName", true)[0].Text = names[0];
                    names.RemoveAt(0);
                    return DialogResult.OK;
                };
                session.Perform("LastScan", s_twoWorkstations);

                Assert.Contains(messages, m => m.Contains("Mine"));
                Assert.Equal(new[] { "Mine", "Mine 2" }, session.Console.CurrentReports.Select(r => r.DisplayName).OrderBy(n => n).ToArray());
                Assert.Contains("<wksName>WKS-01</wksName>", ReportFile(session, "Mine 2", ".xml"));
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
