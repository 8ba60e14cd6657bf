using System.Reflection;
using System.Windows.Forms;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs;
using Xunit;

namespace Tests
{
    public class PolicyPagesTests
    {
        private static T Page<T>(PolicyControlCenterDlg i_dlg, string i_strField)
        {
            return (T)typeof(PolicyControlCenterDlg).GetField(i_strField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(i_dlg);
        }

        private static T Find<T>(Form i_page, string i_strName) where T : Control
        {
            return (T)i_page.Controls.Find(i_strName, true)[0];
        }

        [Fact]
        public void PolicyControlCenterPagesLoadAndSaveThePolicy()
        {
            ResourcesTests.InitResources();
            AVConfiguration policy = new AVConfiguration();
            policy.PolicyName = "Sales";
            policy.WksSettings.Updates.AutoCheckFrequency = 24;
            policy.FirewallProtection.NetworkException.Add(new NetworkException { NetworkName = "LAN", NetworkDescription = "Office LAN" });
            policy.FirewallProtection.TrustedZones.Add(new TrustedZones { AddressName = "Office", IPStart = "10.0.0.1", Trusted = false });
            AdvanceExceptions rule = new AdvanceExceptions { AppName = "Web", ApplicationPath = "C:\\web.exe", ActionEnum = RuleAction.Block, DirectionEnum = AdvanceRuleDirection.Out };
            rule.Protocols.Add(new Protocols { ValueEnum = ProtocolValue.TCP });
            rule.LocalPorts.Add(new Ports { PortType = PortType.Range, PortStart = 80, PortEnd = 90 });
            policy.FirewallProtection.AdvanceExceptions.Add(rule);
            policy.FirewallProtection.ApplicationExceptions.Add(new ApplicationExceptions { AppName = "Any other application", AppPath = "" });

            using (PolicyControlCenterDlg dlg = new PolicyControlCenterDlg(policy, false, "Admin", null))
            {
                Form updates = Page<Form>(dlg, "updateDlg");
                Assert.Equal(24m, Find<NumericUpDown>(updates, "nudAutoCheckFrequency").Value);
                Find<CheckBox>(updates, "chkbxAutoUpdate").Checked = true;
                Find<NumericUpDown>(updates, "nudAutoCheckFrequency").Value = 6;

                Form proxy = Page<Form>(dlg, "proxyDlg");
                Find<CheckBox>(proxy, "chkbxEnableProxy").Checked = true;
                Find<TextBox>(proxy, "txtbxProxyAddress").Text = "proxy.local";
                Find<NumericUpDown>(proxy, "nudPort").Value = 8080;

                Form network = Page<Form>(dlg, "networkExceptionsDlg");
                Find<DataGridView>(network, "dgvNetworkException").Rows[0].Cells[2].Value = AntiVirusConstants.GetEnumDisplayString(RuleAction.Block);

                Form zones = Page<Form>(dlg, "trustedZonesDlg");
                Find<ListView>(zones, "lvTrustedZones").Items[0].Checked = true;

                Form advance = Page<Form>(dlg, "advanceExceptionsDlg");
                Find<DataGridView>(advance, "dgvAdvException").Rows[0].Cells[0].Value = "Web2";

                Form applications = Page<Form>(dlg, "applicationExceptionsDlg");
                DataGridView programs = Find<DataGridView>(applications, "dgvAppException");
                using (ApplicationRuleDlg ruleDlg = new ApplicationRuleDlg((GenericDataGridView.GenericDataGridView)programs, "Rule"))
                {
                    ruleDlg.Show();
                    Find<TextBox>(ruleDlg, "txtbxName").Text = "Notepad";
                    Find<TextBox>(ruleDlg, "txtbxFilePathOrName").Text = "notepad.exe";
                    Find<Button>(ruleDlg, "btnAdd").PerformClick();
                }
                Assert.Equal("notepad.exe", programs.Rows[programs.Rows.Count - 2].Cells[1].Value);

                foreach (Form page in new Form[] { updates, proxy, network, zones, advance })
                {
                    Assert.True(((IAVConfigFormBase)page).ValidatePage(false));
                    Assert.True(((IAVConfigFormBase)page).SaveConfigSettings());
                }
            }

            Assert.True(policy.WksSettings.Updates.Enable);
            Assert.Equal(6, policy.WksSettings.Updates.AutoCheckFrequency);
            Assert.True(policy.ProxySettings.Enabled);
            Assert.Equal("proxy.local", policy.ProxySettings.Address);
            Assert.Equal(8080, policy.ProxySettings.Port);
            Assert.Equal(RuleAction.Block, policy.FirewallProtection.NetworkException[0].TrustedIn);
            Assert.Equal(RuleAction.Allow, policy.FirewallProtection.NetworkException[0].TrustedOut);
            Assert.True(policy.FirewallProtection.TrustedZones[0].Trusted);
            AdvanceExceptions saved = policy.FirewallProtection.AdvanceExceptions[0];
            Assert.Equal("Web2", saved.AppName);
            Assert.Equal(RuleAction.Block, saved.ActionEnum);
            Assert.Equal(AdvanceRuleDirection.Out, saved.DirectionEnum);
            Assert.Equal(ProtocolValue.TCP, saved.Protocols[0].ValueEnum);
            Assert.Equal(PortType.Range, saved.LocalPorts[0].PortType);
            Assert.Equal(90, saved.LocalPorts[0].PortEnd);
            Assert.Empty(saved.RemotePorts);
        }
    }
}
