using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;
using Xunit;

namespace Tests
{
    public class ServerConfigTests
    {
        private class RecordingConsole : ICoreConsole
        {
            public List<string> Messages = new List<string>();
            public int Saves;

            public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Messages.Add(text);
                return DialogResult.OK;
            }

            public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
            {
                return ShowMessageBox(text, caption, buttons, icon);
            }

            public LockId Lock(XmlSerializerComparable configuration) { return new LockId(); }
            public void SaveConfiguration(LockId lockId, XmlSerializerComparable configuration) { Saves++; }
            public void Unlock(LockId lockId, XmlSerializerComparable configuration) { }

            public IWorkstationGroupsManager GroupsManager { get { throw new NotSupportedException(); } }
            public ITaskProcessor TaskProcessor { get { throw new NotSupportedException(); } }
            public DataStoreAccessHelper CreateDataStoreAccessHelper(bool recent) { throw new NotSupportedException(); }
            public string CoreServerNodeName { get { return "Server"; } }
            public IReportManager ReportManager { get { throw new NotSupportedException(); } }
            public IEnumerable<ReportInfo> CurrentReports { get { throw new NotSupportedException(); } }
            public bool InvokeRequired { get { return false; } }
            public DataStoreAccessHelper CreateDataStoreAccessHelper() { throw new NotSupportedException(); }
            public DialogResult ShowDialog(Form form) { throw new NotSupportedException(); }
            public DialogResult ShowCommonDialog(CommonDialog dialog) { throw new NotSupportedException(); }
            public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
            public ServerVelmetoConfiguration GetServerVelmetoConfiguration(ProductId productId) { throw new NotSupportedException(); }
            public ReportId BeginNewReport(string name, ReportInfo reportInfo, string taskName, string taskDescription) { throw new NotSupportedException(); }
            public bool HasVelmeto(ProductId productId) { return false; }
            public void UpdateReportStatus(ReportId reportId, ReportStatus status) { }
            public void FinalizeReport(ReportId reportId) { }
            public IConsoleScopeNode GetConsoleScopeNode(ConsoleNode node) { throw new NotSupportedException(); }
            public void SelectScopeNode(IConsoleScopeNode node) { }
        }

        [Fact]
        public void PropertyPageRefusesAnEnteredKeyAndKeepsTheEvaluationLicence()
        {
            ResourcesTests.InitResources();
            AntiVirusServerConfiguration config = new AntiVirusServerConfiguration();
            DateTime installed = new DateTime(2026, 12, 1);
            config.LicenseInfo = new LicenseInfo { Key = "", Type = (int)AntiVirusLicnseType.LicenseType_Eval, InstalledDateTime = installed,
                                                   ExpiryDate = installed.AddDays(29), HasExpiryDate = true };
            string before = config.LicenseInfo.ToXml();
            RecordingConsole console = new RecordingConsole();
            Privilege license = new Privilege(AntiVirusConstants.ProductId, "License", "License", "Edit licence");

            AntiVirusServerPropertyPage page = new AntiVirusServerPropertyPage(console, config, new List<Privilege> { license });

            Assert.False(page.ApplyLicenseKey("ABCD-EFGH-IJKL-MNOP"));
            Assert.Equal(new[] { AntiVirusResourceMgr.GetString("tag_tar_InvalidLicenseKey") }, console.Messages);
            Assert.Equal(0, console.Saves);
            Assert.Equal(before, config.LicenseInfo.ToXml());
        }
    }
}
