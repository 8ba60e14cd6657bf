using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Example;
using Obvilix.Console.Common;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Xunit;

namespace Tests
{
    /// <summary>Workstation actions from the console through the task, the server's processor and the agent.</summary>
    public class WorkstationTaskJobsTests
    {
        private const string Current = "4.40.2100.120";

        /// <summary>Performs the action on the workstations; returns each workstation's result of that action.</summary>
        private static Dictionary<string, ICoreActionResult> Perform(Session session, string action, params string[] targets)
        {
            Dictionary<string, ICoreActionResult> results = new Dictionary<string, ICoreActionResult>();
            Action<TaskStatus> collect = status =>
            {
                lock (results)
                {
                    if (status.TaskActionParams.ActionId.Name == action)
                    {
                        status.Workstations.All.ForEach(w => results[w.WorkstationDisplayName] = w.ActionResult);
                    }
                }
            };
            session.Host.Tasks.TaskCompleted += collect;
            session.Perform(action, targets.ToList());
            SpinWait.SpinUntil(() => { lock (results) { return results.Count > 0; } }, 2000);
            session.Host.Tasks.TaskCompleted -= collect;
            return results;
        }

        private static string Column(Session session, string workstation, string column)
        {
            return session.StatusColumns()[new WorkstationId(workstation)][column];
        }

        /// <summary>Performs the action with every dialog accepted: WKS-01 (1.0.0.0, in the group of clients too old for it) is offered the upgrade, which installs over it instead.</summary>
        internal static void AssertUpgradeInstalledOverWks01(Session session, string action, params string[] targets)
        {
            List<string> dialogs = new List<string>();
            session.Console.DialogHandler = form =>
            {
                dialogs.Add(form.GetType().Name);
                return DialogResult.OK;
            };
            Assert.Empty(Perform(session, action, targets));
            Assert.Equal(new[] { "UpgradeDlg", "FAVEInstallerOptions" }, dialogs);
            Assert.Equal(Current, Column(session, "WKS-01", "Version"));
        }

        private static int Code(AntiVirusActionFailureCode code)
        {
            return (int)code;
        }

        [Fact]
        public void QuickScanStartsOnBothAndASecondScanIsRefused()
        {
            Session session = ExampleStart.Start();
            try
            {
                Dictionary<string, ICoreActionResult> first = Perform(session, "antiVirusScan_Quick", "WKS-01", "WKS-02");
                Assert.True(first["WKS-01"].Succeeded && first["WKS-02"].Succeeded);
                Assert.Equal("Protecting Now", Column(session, "WKS-02", "Status"));

                Dictionary<string, ICoreActionResult> second = Perform(session, "antiVirusScan_Quick", "WKS-01");
                Assert.Equal(Code(AntiVirusActionFailureCode.errorScanFailedScanAlreadyActive), second["WKS-01"].ResultCode);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void AbortStopsTheDeepScanAndLogsItAborted()
        {
            Session session = ExampleStart.Start();
            try
            {
                int iQuarantined = session.Agents["WKS-01"].Quarantine.Count;
                session.PerformInTurn("antiVirusScan_Deep WKS-01 WKS-02 --then antiVirusScan_Abort WKS-01 WKS-02".Split(' '));

                Assert.False(session.Agents["WKS-01"].ScanRunning);
                Assert.Equal("1", (string)session.Agents["WKS-02"].Logs.Last().Attribute("ScanAborted"));
                Assert.Equal(iQuarantined, session.Agents["WKS-01"].Quarantine.Count);
                Assert.Equal("Protected", Column(session, "WKS-02", "Status"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void RefreshBringsTheAgentsUnreportedStateIntoTheColumns()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Agents["WKS-01"].Firewall = 0;
                Assert.Equal("Enabled", Column(session, "WKS-01", "FirewallStatus"));

                Dictionary<string, ICoreActionResult> results = Perform(session, "antiVirusRefresh", "WKS-01", "WKS-02");
                Assert.True(results["WKS-01"].Succeeded && results["WKS-02"].Succeeded);
                Assert.Equal("Disabled", Column(session, "WKS-01", "FirewallStatus"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void UpdateAndForcedUpdateBringTheAvailableDefinitions()
        {
            Session session = ExampleStart.Start();
            try
            {
                Assert.True(Perform(session, "antiVirusFullUpdate", "WKS-01")["WKS-01"].Succeeded);
                Assert.Equal("72", Column(session, "WKS-01", "DefinitionsVersion"));

                Assert.True(Perform(session, "antiVirusForceFullDefsUpdate", "WKS-02")["WKS-02"].Succeeded);
                Assert.Equal("72", Column(session, "WKS-02", "DefinitionsVersion"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void FixNowOnAStaleScanAsksQuickOrDeep()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Agents.DelayMs = 60000;
                List<string> dialogs = new List<string>();
                session.Console.DialogHandler = form =>
                {
                    dialogs.Add(form.GetType().Name);
                    ((Button)form.Controls.Find("btnQuickScan", true)[0]).PerformClick();
                    return form.DialogResult;
                };

                Dictionary<string, ICoreActionResult> results = Perform(session, "antiVirusFixNow", "WKS-02");
                Assert.Equal(new[] { "FixNowScanPerformDlg" }, dialogs);
                Assert.True(results["WKS-02"].Succeeded);
                Assert.Equal(0, session.Agents["WKS-02"].ScanType);
                Assert.Equal("72", Column(session, "WKS-02", "DefinitionsVersion"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void InstallAsksTheOptionsAndInstallsTheClientOnWks03()
        {
            Session session = ExampleStart.Start();
            try
            {
                List<string> dialogs = new List<string>();
                session.Console.DialogHandler = form =>
                {
                    dialogs.Add(form.GetType().Name);
                    return DialogResult.OK;
                };

                Assert.True(Perform(session, "installAntiVirusClient", "WKS-03")["WKS-03"].Succeeded);
                Assert.Equal(new[] { "FAVEInstallerOptions" }, dialogs);
                Assert.Equal(Current, Column(session, "WKS-03", "Version"));
                Assert.True(session.Agents["WKS-03"].Installed);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void FixNowOnAClientOlderThan12PromptsTheUpgradeAndInstallsOverIt()
        {
            Session session = ExampleStart.Start();
            try
            {
                AssertUpgradeInstalledOverWks01(session, "antiVirusFixNow", "WKS-01", "WKS-02");
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void InstallOverANewerClientIsRefusedByTheGate()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Agents["WKS-01"].Version = "4.40.2100.200";
                session.Agents["WKS-01"].Report();
                session.Console.DialogHandler = form => DialogResult.OK;

                Dictionary<string, ICoreActionResult> results = Perform(session, "installAntiVirusClient", "WKS-01");
                Assert.Equal(Code(AntiVirusActionFailureCode.wksHasHigherVersion), results["WKS-01"].ResultCode);
                Assert.Equal("4.40.2100.200", session.Agents["WKS-01"].Version);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void UninstallRemovesTheClientFromBoth()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Console.MessageBoxHandler = (text, buttons) => DialogResult.OK;

                Dictionary<string, ICoreActionResult> results = Perform(session, "uninstallAntiVirusClient", "WKS-01", "WKS-02");
                Assert.True(results["WKS-01"].Succeeded && results["WKS-02"].Succeeded);
                Assert.False(session.Agents["WKS-02"].Installed);
                Assert.Equal("", Column(session, "WKS-02", "PolicyName"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ReassignPolicySendsTheChosenPolicy()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Console.DialogHandler = form =>
                {
                    ((ComboBox)form.Controls.Find("comboBox1", true)[0]).SelectedItem = "Default";
                    ((Button)form.AcceptButton).PerformClick();
                    return DialogResult.OK;
                };

                Dictionary<string, ICoreActionResult> results = Perform(session, "antiVirusReassignPolicy", "WKS-01", "WKS-02");
                Assert.True(results["WKS-01"].Succeeded && results["WKS-02"].Succeeded);
                AVConfiguration policy = ((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).PolicyNameToPolicyConfigList["Default"];
                Assert.Equal(policy.TimeStamp, session.Agents["WKS-02"].PolicyTimeStamp);
                Assert.Equal("Disabled", Column(session, "WKS-01", "FirewallStatus"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void EnableFirewallIsRefusedWhenNoPolicyAllowsItAndDisableTurnsItOff()
        {
            Session session = ExampleStart.Start();
            try
            {
                List<string> messages = new List<string>();
                session.Console.MessageBoxHandler = (text, buttons) => { messages.Add(text); return DialogResult.OK; };

                Assert.Empty(Perform(session, "antiVirusEnableFirewallProtection", "WKS-02"));
                Assert.Equal(new[] { AntiVirusResourceMgr.GetString("tag_Firewall_FWEnableMessage") }, messages);

                Assert.True(Perform(session, "antiVirusDisableFirewallProtection", "WKS-01", "WKS-02")["WKS-01"].Succeeded);
                Assert.Equal("Disabled", Column(session, "WKS-01", "FirewallStatus"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void EnableFirewallTurnsItOnWhereThePolicyAllowsIt()
        {
            Session session = ExampleStart.Start();
            try
            {
                ((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).PolicyNameToPolicyConfigList["Default"].FirewallProtection.GeneralSettings.FWEnabled = true;

                Assert.True(Perform(session, "antiVirusEnableFirewallProtection", "WKS-02")["WKS-02"].Succeeded);
                Assert.Equal("Enabled", Column(session, "WKS-02", "FirewallStatus"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ActiveProtectionIsDisabledForAWhileAndEnabledAgain()
        {
            Session session = ExampleStart.Start();
            try
            {
                Dictionary<string, ICoreActionResult> off = Perform(session, "antiVirusDisableAP15Minutes", "WKS-01", "WKS-02");
                Assert.True(off["WKS-01"].Succeeded && off["WKS-02"].Succeeded);
                Assert.Equal("Disabled", Column(session, "WKS-01", "APStatus"));
                Assert.Equal("Not Protected", Column(session, "WKS-02", "Status"));

                Assert.True(Perform(session, "antiVirusEnableActiveProtection", "WKS-02")["WKS-02"].Succeeded);
                Assert.Equal("Enabled", Column(session, "WKS-02", "APStatus"));
                AssertUpgradeInstalledOverWks01(session, "antiVirusEnableActiveProtection", "WKS-01");
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ServerSetsItsLicenceKeyOnClientsWithoutIt()
        {
            Session session = ExampleStart.Start();
            try
            {
                Dictionary<string, ICoreActionResult> results = new Dictionary<string, ICoreActionResult>();
                session.Host.Tasks.TaskCompleted += status =>
                {
                    lock (results)
                    {
                        if (status.TaskActionParams.ActionId.Equals(AntiVirusConstants.antiVirusSetLicense))
                        {
                            status.Workstations.All.ForEach(w => results[w.WorkstationDisplayName] = w.ActionResult);
                        }
                    }
                };
                // A client that reports a policy of the server and a key the server (on its evaluation licence) has not.
                session.Agents["WKS-01"].License = "OTHER-SERVER-KEY";
                session.Agents["WKS-01"].PolicyTimeStamp = ((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).PolicyNameToPolicyConfigList["Default"].TimeStamp;
                session.Agents["WKS-01"].Report();

                Assert.True(SpinWait.SpinUntil(() => { lock (results) { return results.Count > 0; } }, 30000));
                Assert.True(results["WKS-01"].Succeeded);
                Assert.Equal("", ((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).LicenseInfo.Key);
                Assert.Equal("", session.Agents["WKS-01"].License);
                Assert.False(results.ContainsKey("WKS-02"));
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
