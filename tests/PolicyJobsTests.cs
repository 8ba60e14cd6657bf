using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Example;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Xunit;

namespace Tests
{
    /// <summary>The policy node's jobs, performed from the example start as the console does.</summary>
    public class PolicyJobsTests
    {
        private static Dictionary<string, AVConfiguration> Policies(Session i_session)
        {
            return ((AntiVirusServerConfiguration)i_session.Plugin.ServerConfiguration).PolicyNameToPolicyConfigList;
        }

        private static T Find<T>(Control i_form, string i_strName) where T : Control
        {
            return (T)i_form.Controls.Find(i_strName, true)[0];
        }

        private static bool GroupExists(Session i_session, string i_strName)
        {
            return i_session.Host.Groups.GetAllGroups().Any(g => i_session.Host.Groups.GetGroupInfo(g).Name == i_strName);
        }

        /// <summary>Performs New policy with the given name typed in.</summary>
        private static void NewPolicy(Session i_session, string i_strName)
        {
            i_session.Console.DialogHandler = form =>
            {
                Find<TextBox>(form, "txtbxPolicyName").Text = i_strName;
                form.AcceptButton.PerformClick();
                return form.DialogResult;
            };
            i_session.Perform("antiVirusNewPolicy", new List<string>());
        }

        /// <summary>The policy XML with every 0/1 flag turned over (but the ones a page checks or sets itself), so that no
        /// page finds its controls' initial values in it; the catch-all application rule last, where its page keeps it.</summary>
        private static string Flip(string i_strXml)
        {
            XDocument doc = XDocument.Parse(i_strXml);
            string[] kept = { "PolicyId", "DaysOfWeeks", "CheckForUpdateBeforeScan" };
            foreach (XElement e in doc.Descendants().Where(e => e.Name != "AP" && e.Parent != null && e.Parent.Name != "Proxy"))
            {
                if (!e.HasElements && (e.Value == "0" || e.Value == "1") && !kept.Contains(e.Name.LocalName))
                {
                    e.Value = e.Value == "0" ? "1" : "0";
                }
                foreach (XAttribute a in e.Attributes().Where(a => a.Value == "0" || a.Value == "1"))
                {
                    a.Value = a.Value == "0" ? "1" : "0";
                }
            }
            XElement any = doc.Descendants("ApplicationException").First(e => (string)e.Attribute("Name") == "Any other application");
            XElement parent = any.Parent;
            any.Remove();
            parent.Add(any);
            return doc.ToString();
        }

        private static string WithoutTimeStamp(string i_strXml)
        {
            return Regex.Replace(i_strXml, "<PolicyTimeStamp>[0-9]*</PolicyTimeStamp>", "");
        }

        [Fact]
        public void NewPolicyAddsAPolicyAndItsGroup()
        {
            Session session = ExampleStart.Start();
            try
            {
                NewPolicy(session, "Sales Team");

                AVConfiguration policy = Policies(session)["Sales_Team"];
                Assert.Equal("Sales_Team", policy.PolicyName);
                Assert.Equal(1, policy.PolicyId);
                Assert.True(GroupExists(session, "Sales_Team"));
                Assert.True(GroupExists(session, "FAVEHPG-1"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void RenamePolicyKeepsItsIdUnderTheNewName()
        {
            Session session = ExampleStart.Start();
            try
            {
                NewPolicy(session, "Sales");
                session.Console.DialogHandler = form =>
                {
                    Assert.Equal("Sales", Find<Label>(form, "lblCurrentName").Text);
                    Find<TextBox>(form, "txtbxPolicyName").Text = "Marketing";
                    form.AcceptButton.PerformClick();
                    return form.DialogResult;
                };
                session.Perform("antiVirusRenamePolicy", new List<string> { "Sales" });

                Assert.False(Policies(session).ContainsKey("Sales"));
                Assert.Equal(1, Policies(session)["Marketing"].PolicyId);
                Assert.Equal("Marketing", Policies(session)["Marketing"].PolicyName);
                Assert.False(GroupExists(session, "Sales"));
                Assert.True(GroupExists(session, "Marketing"));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void TheStartCancelsARenameThatTheDialogsCheckKeepsOpen()
        {
            Session session = ExampleStart.Start();
            try
            {
                session.AcceptDialogs(new Dictionary<string, string> { { "txtbxPolicyName", "Sales" } });
                session.Perform("antiVirusNewPolicy", new List<string>());
                session.AcceptDialogs(new Dictionary<string, string> { { "txtbxPolicyName", "" } });
                session.Perform("antiVirusRenamePolicy", new List<string> { "Sales" });

                Assert.Equal(new[] { "Default", "Sales" }, Policies(session).Keys.OrderBy(k => k));
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void CopyPolicyIntoANewAndAnExistingPolicy()
        {
            Session session = ExampleStart.Start();
            try
            {
                NewPolicy(session, "Finance");
                Policies(session)["Default"].ScanSettings.MaxArchiveFileSize = 42;
                foreach (string dest in new[] { "Sales", "finance" })
                {
                    session.Console.DialogHandler = form =>
                    {
                        Find<ComboBox>(form, "cmbDestPolicy").Text = dest;
                        form.AcceptButton.PerformClick();
                        return form.DialogResult;
                    };
                    session.Perform("antiVirusCopyPolicy", new List<string> { "Default" });
                }

                Assert.Equal(42, Policies(session)["Sales"].ScanSettings.MaxArchiveFileSize);
                Assert.Equal(2, Policies(session)["Sales"].PolicyId);
                Assert.True(GroupExists(session, "Sales"));
                Assert.Equal(42, Policies(session)["Finance"].ScanSettings.MaxArchiveFileSize);
                Assert.Equal("Finance", Policies(session)["Finance"].PolicyName);
                Assert.Equal(1, Policies(session)["Finance"].PolicyId);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void DeletePolicyGivesItsWorkstationsTheDefaultPolicy()
        {
            Session session = ExampleStart.Start();
            try
            {
                NewPolicy(session, "Sales");
                Agent agent = session.Agents["WKS-01"];
                agent.PolicyName = "Sales";
                agent.PolicyId = 1;
                agent.Report();
                session.Console.DialogHandler = form =>
                {
                    Find<Button>(form, "btnYes").PerformClick();
                    return form.DialogResult;
                };
                session.Perform("antiVirusDeletePolicy", new List<string> { "Sales" });

                Assert.False(Policies(session).ContainsKey("Sales"));
                Assert.False(GroupExists(session, "Sales"));
                Assert.Equal("Default", agent.PolicyName);
                Assert.Equal(0, agent.PolicyId);
                Assert.Equal(Policies(session)["Default"].TimeStamp, agent.PolicyTimeStamp);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void EditPolicyLoadsEveryPageSavesTheChangeAndPushesIt()
        {
            Session session = ExampleStart.Start();
            try
            {
                AVConfiguration policy = Policies(session)["Default"];
                policy.FromXmlString(Flip(policy.ToXmlString()));
                string expected = WithoutTimeStamp(policy.ToXmlString()).Replace("<AP Enabled=\"1\"", "<AP Enabled=\"0\"");
                bool bApplyEnabled = false;
                session.Console.DialogHandler = form =>
                {
                    TreeView tree = Find<TreeView>(form, "tvPolicyDetails");
                    foreach (TreeNode node in tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())))
                    {
                        tree.SelectedNode = node;
                    }
                    tree.SelectedNode = tree.Nodes.Find("ActiveProtection", true)[0];
                    Find<CheckBox>(form, "chkbxEnableActiveProtection").Checked = false;
                    bApplyEnabled = Find<Button>(form, "btnApply").Enabled;
                    form.AcceptButton.PerformClick();
                    return form.DialogResult;
                };
                session.Perform("antiVirusPolicyControlCenter", new List<string> { "Default" });

                Assert.True(bApplyEnabled);
                Assert.Equal(expected, WithoutTimeStamp(policy.ToXmlString()));
                AntiVirusServerConfiguration saved = (AntiVirusServerConfiguration)session.Host.Load(session.Plugin.ProductInfo.ProductId, typeof(AntiVirusServerConfiguration));
                Assert.Equal(policy.ToXmlString(), saved.PolicyNameToPolicyConfigList["Default"].ToXmlString());
                foreach (string name in new[] { "WKS-01", "WKS-02" })
                {
                    Assert.Equal(policy.TimeStamp, session.Agents[name].PolicyTimeStamp);
                    Assert.False(session.Agents[name].PolicyAPEnabled);
                }
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ViewPolicyShowsTheDefaultPolicyReadOnly()
        {
            Session session = ExampleStart.Start();
            try
            {
                string before = Policies(session)["Default"].ToXmlString();
                session.Console.DialogHandler = form =>
                {
                    Assert.False(Find<Button>(form, "btnOK").Enabled);
                    Assert.False(Find<SplitContainer>(form, "splitContPolicySettings").Panel2.Enabled);
                    Assert.True(Find<CheckBox>(form, "chkbxEnableActiveProtection").Checked);
                    return DialogResult.Cancel;
                };
                session.Perform("antiVirusViewPolicyControlCenter", new List<string> { "Default" });

                Assert.Equal(before, Policies(session)["Default"].ToXmlString());
                Assert.True(session.Agents["WKS-01"].PolicyAPEnabled);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ExportPolicyWritesItsXml()
        {
            Session session = ExampleStart.Start();
            string file = Path.Combine(Path.GetTempPath(), "av-export-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Policies(session)["Default"].ScanSettings.MaxArchiveFileSize = 42;
                session.Console.MessageBoxHandler = (text, buttons) => DialogResult.OK;
                session.Console.DialogHandler = form => DialogResult.OK;
                session.Console.CommonDialogFiles.Enqueue(file);
                session.Perform("antiVirusExportPolicy", new List<string> { "Default" });

                AVConfiguration exported = new AVConfiguration();
                Assert.True(exported.FromXmlPath(file));
                Assert.Equal(Policies(session)["Default"].ToXmlString(), exported.ToXmlString());
                Assert.Equal(42, exported.ScanSettings.MaxArchiveFileSize);
            }
            finally
            {
                session.Shutdown();
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportPolicyReplacesItsSettingsAndPushesThem()
        {
            Session session = ExampleStart.Start();
            string file = Path.Combine(Path.GetTempPath(), "av-import-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                AVConfiguration fileConfig = new AVConfiguration();
                fileConfig.FromXmlString(Policies(session)["Default"].ToXmlString());
                fileConfig.PolicyName = "Elsewhere";
                fileConfig.PolicyId = 7;
                fileConfig.APEnabled = false;
                fileConfig.ScanSettings.MaxArchiveFileSize = 42;
                fileConfig.ToXmlFile(file);
                session.Console.MessageBoxHandler = (text, buttons) => DialogResult.Yes;
                session.Console.DialogHandler = form => DialogResult.OK;
                session.Console.CommonDialogFiles.Enqueue(file);
                session.Perform("antiVirusImportPolicy", new List<string> { "Default" });

                AVConfiguration policy = Policies(session)["Default"];
                Assert.Equal(42, policy.ScanSettings.MaxArchiveFileSize);
                Assert.Equal("Default", policy.PolicyName);
                Assert.Equal(0, policy.PolicyId);
                Assert.False(session.Agents["WKS-01"].PolicyAPEnabled);
                Assert.Equal(policy.TimeStamp, session.Agents["WKS-02"].PolicyTimeStamp);
            }
            finally
            {
                session.Shutdown();
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportIntoDefaultAsPowerUserIsRefused()
        {
            Session session = ExampleStart.Start();
            try
            {
                string before = Policies(session)["Default"].ToXmlString();
                List<string> messages = new List<string>();
                session.Console.MessageBoxHandler = (text, buttons) => { messages.Add(text); return DialogResult.Yes; };
                session.Console.CommonDialogFiles.Enqueue("/nonexistent/policy.xml");
                session.Perform("antiVirusImportPolicyForPowerUser", new List<string> { "Default" });

                Assert.Single(messages);
                Assert.Contains("Default", messages[0]);
                Assert.Single(session.Console.CommonDialogFiles);
                Assert.Equal(before, Policies(session)["Default"].ToXmlString());
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
