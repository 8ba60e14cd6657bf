using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Example;
using Microsoft.Win32;
using Obvilix.Console.Common;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Groups;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsActionsAndStatusColumns()
        {
            Session session = ExampleStart.Start();
            try
            {
                Assert.Contains(session.Plugin.Actions, a => a.ActionId.Name == "antiVirusScan_Quick");
                Dictionary<WorkstationId, Dictionary<string, string>> columns = session.StatusColumns();
                Assert.Equal(3, columns.Count);
                Assert.Equal("Default", columns[new WorkstationId("WKS-01")]["PolicyName"]);
                Assert.Equal("", columns[new WorkstationId("WKS-03")]["Version"]);
                Dictionary<string, List<string>> offered = session.OfferedActions();
                Assert.Contains("antiVirusNewPolicy", offered["product node"]);
                Assert.Contains("antiVirusPolicyControlCenter", offered["policy node Default"]);
                Assert.DoesNotContain("antiVirusDeletePolicy", offered["policy node Default"]);
                Assert.Contains("antiVirusScan_Quick", offered["workstation selection"]);
                Assert.DoesNotContain("antiVirusViewLogs", offered["workstation selection"]);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ServerStartRecordsEvaluationLicenceAndCreatesGroups()
        {
            Session session = ExampleStart.Start();
            try
            {
                LicenseInfo licence = ((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).LicenseInfo;
                Assert.Equal((int)AntiVirusLicnseType.LicenseType_Eval, licence.Type);
                Assert.Equal("", licence.Key);
                Assert.Equal(licence.InstalledDateTime.Date.AddDays(29), licence.ExpiryDate.Date);
                List<string> groups = session.Host.Groups.GetAllGroups().Select(g => session.Host.Groups.GetGroupInfo(g).Name).ToList();
                Assert.Contains(AntiVirusConstants.defaultPolicyName, groups);
                Assert.Contains(AntiVirusConstants.antiVirusInstalledGroupName, groups);
                Assert.Contains(AntiVirusConstants.antiVirusLicenseGroupName, groups);
                Assert.Contains(AntiVirusConstants.antiVirusHiddenPolicyGroupPrefix + "0", groups);
                Assert.Contains(AntiVirusConstants.antiVirusPolicyExistenceClauseGroupName, groups);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void StatusChangeSynchronisesWorkstationsAndInitialisesNewClient()
        {
            Session session = ExampleStart.Start();
            try
            {
                List<TaskStatus> completed = new List<TaskStatus>();
                session.Host.Tasks.TaskCompleted += status => { lock (completed) { completed.Add(status); } };
                string defaultTimeStamp = ((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).PolicyNameToPolicyConfigList["Default"].TimeStamp.ToString();
                Agent stale = session.Agents["WKS-01"], noPolicy = session.Agents["WKS-02"], fresh = session.Agents["WKS-03"];
                foreach (Agent agent in new[] { stale, noPolicy })
                {
                    agent.Online = false;
                    agent.Report();
                    agent.Online = true;
                }
                stale.PolicyTimeStamp = "1";
                stale.License = "OTHER-KEY";
                stale.StatusFlags = noPolicy.StatusFlags = 64;
                noPolicy.PolicyId = 7;
                noPolicy.PolicyTimeStamp = "1";
                fresh.Installed = true;
                fresh.Version = AntiVirusConstants.AssemblyVersion;
                fresh.StatusFlags = 1 << 30;
                foreach (Agent agent in new[] { fresh, stale, noPolicy })
                {
                    agent.Report();
                }
                Func<string, string, TaskStatus> find = (action, wks) => { lock (completed) { return completed.FirstOrDefault(t => t.TaskActionParams.ActionId.Name == action && t.Workstations.All.Any(w => w.WorkstationDisplayName == wks)); } };
                for (int i = 0; i < 300 && (find("antiVirusSyncWksPolicy", "WKS-01") == null || find("antiVirusSyncWksPolicy", "WKS-02") == null
                    || find("antiVirusSetLicense", "WKS-01") == null || find("antiVirusApplyAll", "WKS-03") == null); i++)
                {
                    Thread.Sleep(100);
                }
                session.Host.Tasks.WaitForAll(TimeSpan.FromMinutes(1));
                Assert.Equal(defaultTimeStamp, stale.PolicyTimeStamp);
                Assert.Equal(0, noPolicy.PolicyId);
                Assert.Equal("", ((SetLicenseActionParams)find("antiVirusSetLicense", "WKS-01").TaskActionParams).LicenseKey);
                Assert.Equal("", stale.License);
                Assert.True(find("antiVirusApplyAll", "WKS-03").Workstations.AllWorkstationsSucceeded);
                Assert.Equal("Protected", session.StatusColumns()[fresh.Id]["Status"]);
                Assert.Equal(0, fresh.StatusFlags & (1 << 30));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void AlertsAreRaisedForThreatsDisabledProtectionButNotForTheEvaluationLicence()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Console.MessageBoxHandler = (text, buttons) => buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                session.Console.DialogHandler = form => DialogResult.OK;
                List<string> wks01 = new List<string> { "WKS-01" };
                session.Perform("antiVirusScan_Quick", wks01);
                session.Perform("antiVirusDisableAPPermanently", wks01);
                session.Perform("antiVirusDisableFirewallProtection", wks01);
                // The scan's threat events come when the agent's scan ends; the host delivers events as they arrive.
                Func<bool> threatAlerted = () => { lock (session.Server.Alerts) { return session.Server.Alerts.Exists(a => a.ModelId.Id == 2005); } };
                for (int i = 0; i < 300 && !threatAlerted(); i++)
                {
                    Thread.Sleep(100);
                    session.Server.DeliverEvents();
                }
                // The pending AP / firewall alerts go out on an hourly timer, the licence check once a day: the test fires them.
                Fire(session.Plugin, "m_PendingAPAlertInfo", "DisplayProc", null, null);
                Fire(session.Plugin, "m_pendingFirewallDisabledAlertInfo", "DisplayProc", null, null);
                object manager = Field(session.Plugin, "m_AlertModelManager");
                foreach (AlertModelBase model in ((System.Collections.IDictionary)Field(manager, "_AntiVirusAlertModels")).Values)
                {
                    model.CheckAndAddAlertIfRequired();
                }
                List<AlertInfo> alerts;
                lock (session.Server.Alerts)
                {
                    alerts = session.Server.Alerts.ToList();
                }
                WorkstationId id = new WorkstationId("WKS-01");
                Assert.Single(alerts, a => a.ModelId.Id == 2005 && a.Workstations.Contains(id));
                Assert.Contains(alerts, a => a.ModelId.Id == 2001 && a.Workstations.Contains(id));
                Assert.Contains(alerts, a => a.ModelId.Id == 2011 && a.Workstations.Contains(id));
                Assert.DoesNotContain(alerts, a => a.ModelId.Id == 2000);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void LegacyAntiVirusNoticeShowsOnTheConsole()
        {
            const string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\ObvilixAVVelmetoStartTest";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(uninstallKey))
            {
                key.SetValue("DisplayName", "Obvilix Anti-Virus Velmeto");
            }
            Session session;
            try
            {
                session = ExampleStart.Start(folder =>
                {
                    string file = Path.Combine(folder, "workstations", "WKS-02.xml");
                    XDocument workstation = XDocument.Load(file);
                    workstation.Root.SetAttributeValue("LegacyVersion", "3.5.0.0");
                    workstation.Save(file);
                });
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(uninstallKey, false);
            }
            try
            {
                ManualResetEvent shown = new ManualResetEvent(false);
                string dialog = null;
                session.Console.DialogHandler = form => { dialog = form.GetType().Name; shown.Set(); return DialogResult.OK; };
                Assert.True(((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).OldAVVelmetoInstalled);
                Assert.True(shown.WaitOne(TimeSpan.FromSeconds(20)));
                Assert.Equal("AntiVirusNoticeDlg", dialog);
            }
            finally
            {
                session.Shutdown();
            }
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static void Fire(object target, string field, string method, params object[] args)
        {
            object holder = Field(target, field);
            holder.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(holder, args);
        }
    }
}
