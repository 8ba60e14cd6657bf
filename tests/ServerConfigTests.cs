using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Example;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Xunit;

namespace Tests
{
    /// <summary>Configure (Updates and Proxy tabs, proxy test, Update Now) and the server property page.</summary>
    public class ServerConfigTests
    {
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        /// <summary>Pumps the dialog's messages until the condition holds (or 15 s pass).</summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(15); !condition() && DateTime.Now < end; )
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Shuts the session down and finalizes its closed dialogs now: Mono's finalizer thread otherwise takes them out
        /// of Application.OpenForms while a later test's ShowDialog walks that list.
        /// </summary>
        private static void Finish(Session session)
        {
            session.Shutdown();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private static AntiVirusServerConfiguration Saved(Session session)
        {
            return (AntiVirusServerConfiguration)session.Plugin.ServerConfiguration;
        }

        [Fact]
        public void ConfigureSavesHoursAndProxyAndTheRelayReceivesTheHours()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Console.DialogHandler = form =>
                {
                    Find<TextBox>(form, "Hourstxtbx").Text = "12";
                    Find<CheckBox>(form, "chkbxUseProxy").Checked = true;
                    Find<TextBox>(form, "txtbxAddress").Text = "127.0.0.1";
                    Find<TextBox>(form, "txtbxPort").Text = "8080";
                    ((Button)form.AcceptButton).PerformClick();
                    return form.DialogResult;
                };

                session.Perform("antiVirusConfigure", new List<string>());

                AVConfigSettings settings = Saved(session).AVConfigSettings;
                Assert.Equal(12, settings.UpdateHours);
                Assert.True(settings.UseProxy);
                Assert.Equal("127.0.0.1", settings.Address);
                Assert.Equal(8080, settings.Port);
                WaitFor(() => session.Relay.UpdateInterval == 12);
                Assert.Equal(12, session.Relay.UpdateInterval);
            }
            finally
            {
                Finish(session);
            }
        }

        [Fact]
        public void UpdatesTabShowsTheRelayVersionsAndDates()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.Relay.PackageVersion = 7654321;
                session.Relay.ReleaseDate = new DateTime(2026, 11, 30, 8, 15, 0);
                string[] shown = null;
                session.Console.DialogHandler = form =>
                {
                    shown = new[] { "lblVirusDefVerValue", "lblVirusDefVer64bitValue", "lblLastUpdateDateValue", "lblNextUpdateDateValue" }
                        .Select(name => Find<Label>(form, name).Text).ToArray();
                    return DialogResult.Cancel;
                };

                session.Perform("antiVirusConfigure", new List<string>());

                string release = " (" + session.Relay.ReleaseDate + ")";
                Assert.Equal(new[] { "7654321" + release, "7654321" + release, session.Relay.LastUpdateCheckTime.ToString(),
                                     session.Relay.LastUpdateCheckTime.AddHours(session.Relay.UpdateInterval).ToString() }, shown);
            }
            finally
            {
                Finish(session);
            }
        }

        [Fact]
        public void UpdateNowReachesTheRelay()
        {
            Session session = ExampleStart.Start();
            try
            {
                DateTime before = session.Relay.LastUpdateCheckTime;
                bool disabledWhileUpdating = false;
                session.Console.DialogHandler = form =>
                {
                    Button updateNow = Find<Button>(form, "btnUpdateNow");
                    updateNow.PerformClick();
                    disabledWhileUpdating = !updateNow.Enabled;
                    // The tab asks the relay again every 10 s until the update is over, then offers Update Now again.
                    WaitFor(() => updateNow.Enabled);
                    WaitFor(() => session.Relay.LastUpdateCheckTime != before);
                    return DialogResult.Cancel;
                };

                session.Perform("antiVirusConfigure", new List<string>());

                Assert.True(disabledWhileUpdating);
                Assert.True(session.Relay.LastUpdateCheckTime > before);
            }
            finally
            {
                Finish(session);
            }
        }

        [Fact]
        public void TestProxySucceedsThroughTheProxyAndFailsOnAWrongPort()
        {
            Session session = ExampleStart.Start();
            ProxyServer proxy = new ProxyServer(0);
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int wrongPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            try
            {
                List<string> results = new List<string>();
                session.Console.DialogHandler = form =>
                {
                    if (form is TestProxySettingsResultsDlg)
                    {
                        Label result = Find<Label>(form, "lbValidationString");
                        WaitFor(() => result.Text.Contains("\n"));
                        results.Add(result.Text);
                        return DialogResult.Cancel;
                    }
                    Find<TabControl>(form, "tcConfigureAntiVirus").SelectedIndex = 1;
                    Find<CheckBox>(form, "chkbxUseProxy").Checked = true;
                    Find<TextBox>(form, "txtbxAddress").Text = "127.0.0.1";
                    foreach (int port in new[] { proxy.Port, wrongPort })
                    {
                        Find<TextBox>(form, "txtbxPort").Text = port.ToString();
                        Find<Button>(form, "btnTest").PerformClick();
                    }
                    return DialogResult.Cancel;
                };

                session.Perform("antiVirusConfigure", new List<string>());

                Assert.Equal(2, results.Count);
                Assert.StartsWith(AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_TestSucceed"), results[0]);
                Assert.StartsWith(AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_TestFailed"), results[1]);
                Assert.Equal(1, proxy.Requests);
            }
            finally
            {
                proxy.Stop();
                Finish(session);
            }
        }

        [Fact]
        public void ConfigureClampsHoursToSeventyTwoAndRefusesAnEmptyProxyPort()
        {
            Session session = ExampleStart.Start();
            try
            {
                List<string> messages = new List<string>();
                session.Console.MessageBoxHandler = (text, buttons) => { messages.Add(text); return DialogResult.OK; };
                bool closedWithEmptyPort = true;
                session.Console.DialogHandler = form =>
                {
                    Find<TextBox>(form, "Hourstxtbx").Text = "99";
                    Find<CheckBox>(form, "chkbxUseProxy").Checked = true;
                    Find<TextBox>(form, "txtbxAddress").Text = "127.0.0.1";
                    Find<TextBox>(form, "txtbxPort").Text = "";
                    ((Button)form.AcceptButton).PerformClick();
                    closedWithEmptyPort = form.DialogResult == DialogResult.OK;
                    Find<TextBox>(form, "txtbxPort").Text = "3128";
                    ((Button)form.AcceptButton).PerformClick();
                    return form.DialogResult;
                };

                session.Perform("antiVirusConfigure", new List<string>());

                Assert.False(closedWithEmptyPort);
                Assert.Equal(new[] { AntiVirusResourceMgr.GetString("tag_avPortTxtBox_InvalidPort") }, messages);
                Assert.Equal(72, Saved(session).AVConfigSettings.UpdateHours);
                Assert.Equal(3128, Saved(session).AVConfigSettings.Port);
            }
            finally
            {
                Finish(session);
            }
        }

        [Fact]
        public void PropertyPageShowsTheEvaluationLicenceAndRefusesAnEnteredKey()
        {
            Session session = ExampleStart.Start();
            try
            {
                List<string> messages = new List<string>();
                session.Console.MessageBoxHandler = (text, buttons) => { messages.Add(text); return DialogResult.OK; };
                string before = Saved(session).LicenseInfo.ToXml();
                string[] shown = null;
                session.Console.DialogHandler = form =>
                {
                    shown = new[] { Find<Label>(form, "lblLicenseTypeValue").Text, Find<Label>(form, "lblLicenseExpiryValue").Text };
                    Find<TextBox>(form, "txtbxLicenseKey").Text = "ABCD-EFGH-IJKL-MNOP";
                    Find<Button>(form, "btnEdit").PerformClick();
                    return DialogResult.OK;
                };

                session.Perform(Session.ServerPropertiesAction, new List<string>());

                Assert.Equal(new[] { AntiVirusConstants.GetEnumDisplayString(AntiVirusLicnseType.LicenseType_Eval),
                                     Saved(session).LicenseInfo.ExpiryDate.ToShortDateString() }, shown);
                Assert.Equal(new[] { AntiVirusResourceMgr.GetString("tag_tar_InvalidLicenseKey") }, messages);
                Assert.Equal(before, Saved(session).LicenseInfo.ToXml());
            }
            finally
            {
                Finish(session);
            }
        }
    }
}
