// The start: does the console host's part and no more. It builds the stand-in host from a data folder,
// loads the plug-in as the console does, performs the action named on the command line and prints what
// the tasks, the workstations' status and the alerts became.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;

namespace Example
{
    public static class Program
    {
        /// <summary>Example.exe [--data DIR] [--accept] [--wait SECONDS] [--set Control=Value (a button: click; a tree: node; tabs: index)]... [--file PATH]... [--proxy PORT] [ACTION [TARGET...] [--then ACTION [TARGET...]]...]</summary>
        [MTAThread]
        public static int Main(string[] args)
        {
            string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "data");
            bool bAccept = false;
            int iWaitSeconds = 0;
            Dictionary<string, string> settings = new Dictionary<string, string>();
            List<string> files = new List<string>();
            List<string> words = new List<string>();
            ProxyServer proxy = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data") dataDir = args[++i];
                else if (args[i] == "--accept") bAccept = true;
                else if (args[i] == "--wait") iWaitSeconds = int.Parse(args[++i]);
                else if (args[i] == "--set") { string[] pair = args[++i].Split(new[] { '=' }, 2); settings[pair[0]] = pair[1]; }
                else if (args[i] == "--file") files.Add(args[++i]);
                else if (args[i] == "--then") words.Add(args[i]);
                else if (args[i] == "--proxy") proxy = new ProxyServer(int.Parse(args[++i]));
                else words.Add(args[i]);
            }

            Session session = new Session(dataDir);
            session.AutomaticWorkWait = TimeSpan.FromSeconds(iWaitSeconds);
            if (bAccept)
            {
                session.AcceptDialogs(settings);
            }
            files.ForEach(f => session.Console.CommonDialogFiles.Enqueue(f));
            if (words.Count == 0)
            {
                session.PrintActions();
                System.Console.WriteLine("  {0,-40} {1}", Session.ServerPropertiesAction, "(console) server properties");
                session.PrintOfferedActions();
                session.PrintStatus(null);
            }
            else
            {
                session.PerformInTurn(words);
            }
            session.Shutdown();
            if (proxy != null)
            {
                proxy.Stop();
            }
            Environment.Exit(0);
            return 0;
        }
    }

    /// <summary>The stand-in host with the plug-in loaded on its server and console sides.</summary>
    public class Session
    {
        public Session(string dataDir)
        {
            // The server side runs as a service: no WinForms synchronisation context on its thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Host = new CoreHost(Path.Combine(dataDir, "state"));
            Agents = new AgentNetwork(Host.Store);
            Agents.LoadFolder(Path.Combine(dataDir, "workstations"));
            Server = new CoreServer(Host);
            Console = new CoreConsole(Host);

            Plugin = new AntiVirusVelmeto(CultureInfo.CurrentUICulture, true);
            Host.Register(Plugin);
            string savedConfiguration = Path.Combine(dataDir, "AntiVirusServerConfiguration.xml");
            if (File.Exists(savedConfiguration) && !File.Exists(Path.Combine(Host.DataDir, "AntiVirusServerConfiguration.xml")))
            {
                File.Copy(savedConfiguration, Path.Combine(Host.DataDir, "AntiVirusServerConfiguration.xml"));
            }
            ServerVelmetoConfiguration configuration = (ServerVelmetoConfiguration)Host.Load(Plugin.ProductInfo.ProductId, Plugin.ServerConfiguration.GetType());
            if (configuration != null)
            {
                Plugin.ServerConfiguration = configuration;
            }
            VirusDefServerInfo relay = ((AntiVirusServerConfiguration)Plugin.ServerConfiguration).VirusDefServerInfo;
            Relay = new DefinitionRelay(relay.Port, 72, DateTime.Today);
            Agents.AvailableDefinitionsVersion = Relay.PackageVersion.ToString(CultureInfo.InvariantCulture);
            Plugin.Initialize(CultureInfo.CurrentUICulture, Agents);
            Plugin.Initialize(Server);
            Plugin.InitializeConsoleSide(Console);
            MirrorSavedImages();
        }

        /// <summary>
        /// Under Mono, Bitmap.Save (libgdiplus) writes the plug-in's images under the name with its backslashes kept, while
        /// Image.FromFile first checks the mapped path (MONO_IOMAP) and only then loads the kept name: give each such image
        /// its mapped copy, as the images a Windows host keeps in its data folder.
        /// </summary>
        private static void MirrorSavedImages()
        {
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string parent = Path.GetDirectoryName(common);
            if (Path.DirectorySeparatorChar == '\\' || parent == null || !Directory.Exists(parent))
            {
                return;
            }
            string[] images = { ".gif", ".jpg", ".bmp" };
            foreach (string file in Directory.GetFiles(parent).Where(f => f.StartsWith(common + "\\", StringComparison.Ordinal) && images.Contains(Path.GetExtension(f).ToLowerInvariant())))
            {
                try
                {
                    string mapped = file.Replace('\\', '/');
                    Directory.CreateDirectory(Path.GetDirectoryName(mapped));
                    using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(file))
                    using (FileStream copy = File.Create(mapped))
                    {
                        image.Save(copy, image.RawFormat);
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("IMAGE {0}: {1}", file, ex.Message);
                }
            }
        }

        public CoreHost Host { get; private set; }
        public AgentNetwork Agents { get; private set; }
        public CoreServer Server { get; private set; }
        public CoreConsole Console { get; private set; }
        public AntiVirusVelmeto Plugin { get; private set; }
        public DefinitionRelay Relay { get; private set; }

        /// <summary>How long Perform waits after the action's tasks for the server's automatic work (status-change synchronisation) and its tasks.</summary>
        public TimeSpan AutomaticWorkWait { get; set; }

        /// <summary>Dialogs are filled with the given control values and accepted; message boxes say yes.</summary>
        public void AcceptDialogs(Dictionary<string, string> settings)
        {
            Console.MessageBoxHandler = (text, buttons) => buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
            Console.DialogHandler = form =>
            {
                foreach (KeyValuePair<string, string> setting in settings)
                {
                    foreach (Control control in form.Controls.Find(setting.Key, true))
                    {
                        if (control is CheckBox) ((CheckBox)control).Checked = bool.Parse(setting.Value);
                        else if (control is RadioButton) ((RadioButton)control).Checked = bool.Parse(setting.Value);
                        else if (control is Button) ((Button)control).PerformClick();
                        else if (control is TabControl) ((TabControl)control).SelectedIndex = int.Parse(setting.Value);
                        else if (control is TreeView) ((TreeView)control).SelectedNode = ((TreeView)control).Nodes.Find(setting.Value, true)[0];
                        else if (control is NumericUpDown) ((NumericUpDown)control).Value = decimal.Parse(setting.Value, CultureInfo.InvariantCulture);
                        else if (control is DateTimePicker) ((DateTimePicker)control).Value = DateTime.Parse(setting.Value, CultureInfo.InvariantCulture);
                        else control.Text = setting.Value;
                    }
                }
                IButtonControl accept = form.AcceptButton;
                if (accept != null)
                {
                    accept.PerformClick();
                    // A dialog that its own check keeps open (its accept button disabled, or its message shown) is cancelled, as its user does.
                    return form.DialogResult == DialogResult.None ? DialogResult.Cancel : form.DialogResult;
                }
                return form.DialogResult == DialogResult.None ? DialogResult.OK : form.DialogResult;
            };
        }

        private List<WorkstationInfo> Workstations(IEnumerable<string> names)
        {
            Dictionary<WorkstationId, string> all = Console.CreateDataStoreAccessHelper().GetAllWksNames();
            return all.Where(w => names.Contains(w.Value, StringComparer.OrdinalIgnoreCase)).Select(w => new WorkstationInfo(w.Key, w.Value)).ToList();
        }

        public void PrintActions()
        {
            System.Console.WriteLine("Actions:");
            foreach (ActionInfo action in Plugin.Actions)
            {
                System.Console.WriteLine("  {0,-40} {1}", action.ActionId.Name, action.DisplayName);
            }
        }

        /// <summary>The actions the plug-in offers on its product node, on the "Default" policy node and for all workstations selected.</summary>
        public Dictionary<string, List<string>> OfferedActions()
        {
            Dictionary<string, List<string>> offered = new Dictionary<string, List<string>>();
            GroupId productGroup = new GroupId(Plugin.ProductInfo.ProductId.Guid);
            GroupId policyGroup = Host.Groups.GetAllGroups().FirstOrDefault(g => Host.Groups.GetGroupInfo(g).Visible
                && Host.Groups.GetGroupInfo(g).Parent == productGroup && Host.Groups.GetGroupInfo(g).Name == AntiVirusConstants.defaultPolicyName);
            DataStoreAccessHelper helper = Console.CreateDataStoreAccessHelper();
            Dictionary<string, IList<ActionInfo>> lists = new Dictionary<string, IList<ActionInfo>>();
            lists["product node"] = Plugin.GetScopeNodeActions(ConsoleNode.ScopeActionCenter, null, productGroup);
            lists["policy node " + AntiVirusConstants.defaultPolicyName] = policyGroup == null ? null : Plugin.GetScopeNodeActions(ConsoleNode.ScopeActionCenter, null, policyGroup);
            lists["workstation selection"] = Plugin.GetSelectedWorkstationActions(helper.GetStatusData(helper.GetAllWorkstations()), true, false);
            foreach (KeyValuePair<string, IList<ActionInfo>> list in lists)
            {
                offered[list.Key] = list.Value == null ? new List<string>() : list.Value.Select(a => a.ActionId.Name).ToList();
            }
            return offered;
        }

        public void PrintOfferedActions()
        {
            foreach (KeyValuePair<string, List<string>> list in OfferedActions())
            {
                System.Console.WriteLine("Offered on the {0}: {1}", list.Key, string.Join(", ", list.Value));
            }
        }

        public void PrintStatus(Dictionary<WorkstationId, Dictionary<string, string>> before)
        {
            foreach (KeyValuePair<WorkstationId, Dictionary<string, string>> workstation in StatusColumns())
            {
                System.Console.WriteLine("Workstation {0}:", Host.Store.Names[workstation.Key]);
                foreach (KeyValuePair<string, string> column in workstation.Value)
                {
                    string old = null;
                    if (before == null || !before[workstation.Key].TryGetValue(column.Key, out old) || old != column.Value)
                    {
                        System.Console.WriteLine("  {0,-28} {1}{2}", column.Key, column.Value, before == null ? "" : "   (was " + old + ")");
                    }
                }
            }
        }

        public Dictionary<WorkstationId, Dictionary<string, string>> StatusColumns()
        {
            Dictionary<WorkstationId, Dictionary<string, string>> columns = new Dictionary<WorkstationId, Dictionary<string, string>>();
            DataStoreAccessHelper helper = Console.CreateDataStoreAccessHelper();
            foreach (WorkstationStatus status in helper.GetStatusData(helper.GetAllWorkstations()).Data.Values)
            {
                columns[status.WorkstationId] = Plugin.StatusInfo.ToDictionary(info => info.StatusItemId.Name,
                    info => Plugin.GetStatusItemDisplayString(info, status) ?? "");
            }
            return columns;
        }

        /// <summary>Performs the actions ("--then" separates them) one after the other in the same run.</summary>
        public void PerformInTurn(IEnumerable<string> words)
        {
            List<string> action = new List<string>();
            foreach (string word in words.Concat(new[] { "--then" }))
            {
                if (word != "--then")
                {
                    action.Add(word);
                }
                else if (action.Count > 0)
                {
                    // The next action starts once the agents' scans of this one are over, a second later (reports end on the second);
                    // an abort is pressed while the scans still run.
                    if (action[0] != AntiVirusConstants.antiVirusScan_Abort.Name)
                    {
                        for (int i = 0; i < 600 && Agents.Agents.Any(a => a.ScanRunning); i++)
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    Perform(action[0], action.Skip(1).ToList());
                    action.Clear();
                }
            }
        }

        /// <summary>Performs an action as the console does: on a policy (or the product), on workstations, or as a report.</summary>
        public void Perform(string actionName, List<string> targets)
        {
            ActionInfo action = Plugin.Actions.FirstOrDefault(a => a.ActionId.Name == actionName);
            ActionId actionId = action != null ? action.ActionId : new ActionId(Plugin.ProductInfo.ProductId, actionName);
            Dictionary<WorkstationId, Dictionary<string, string>> before = StatusColumns();
            List<WorkstationInfo> workstations = Workstations(targets);
            if (workstations.Count > 0 && action != null && action.ActionMenu == ActionMenu.REPORT_ACTION)
            {
                Plugin.GenerateReport(actionId, workstations);
            }
            else if (workstations.Count > 0)
            {
                // The console asks for the selection's actions (with its status) before it offers the menu; an action id
                // the menu does not list (the forced definitions update) is handed over by its id.
                Plugin.GetSelectedWorkstationActions(Console.CreateDataStoreAccessHelper().GetStatusData(workstations.Select(w => w.Id).ToList()), true, false);
                Plugin.HandleWorkstationAction(action ?? new ActionInfo(Plugin.ProductInfo.ProductId, actionId, actionName, "", ActionMenu.MENU_ACTION,
                    ActionAttributes.None, new ActionBehaviour(), new List<ConsoleNode>(), ReportAttributes.None, "", new List<Privilege>()),
                    new TaskWorkstations(workstations), ETaskTense.Present);
            }
            else if (actionName == ServerPropertiesAction)
            {
                ShowServerProperties();
            }
            else if (actionName == AntiVirusConstants.antiVirusReport_ExportReport.Name)
            {
                Plugin.HandleReportAction(actionId, Console.CurrentReports.First(r => r.DisplayName == targets[0]));
            }
            else
            {
                GroupInfo group = targets.Count == 0 ? null : Host.Groups.GetAllGroups().Select(g => Host.Groups.GetGroupInfo(g))
                    .FirstOrDefault(g => g.Name.Equals(targets[0], StringComparison.OrdinalIgnoreCase) && g.Visible);
                Plugin.HandleProductAction(action ?? new ActionInfo(Plugin.ProductInfo.ProductId, actionId, actionName, "", ActionMenu.MENU_ACTION,
                    ActionAttributes.None, new ActionBehaviour(), new List<ConsoleNode>(), ReportAttributes.None, "", new List<Privilege>()),
                    new ScopeNode(group == null ? Plugin.ProductInfo.DisplayName : group.Name, group));
            }
            Host.Tasks.WaitForAll(TimeSpan.FromMinutes(5));
            if (AutomaticWorkWait > TimeSpan.Zero)
            {
                System.Threading.Thread.Sleep(AutomaticWorkWait);
                Host.Tasks.WaitForAll(TimeSpan.FromMinutes(5));
            }
            Server.DeliverEvents();
            PrintStatus(before);
        }

        /// <summary>The console's own action on the server node: its properties, holding the plug-in's property pages.</summary>
        public const string ServerPropertiesAction = "serverProperties";

        /// <summary>Shows the server's properties dialog, one tab per property page of the plug-in.</summary>
        public void ShowServerProperties()
        {
            using (Form form = new Form { Text = Console.CoreServerNodeName + " properties", Size = new System.Drawing.Size(460, 340) })
            {
                TabControl tabs = new TabControl { Dock = DockStyle.Fill };
                foreach (CorePropertyPage page in Plugin.GetPropertyPages())
                {
                    TabPage tab = new TabPage(page.Text);
                    tab.Controls.Add(page);
                    tabs.TabPages.Add(tab);
                }
                form.Controls.Add(tabs);
                Console.ShowDialog(form);
            }
        }

        public void Shutdown()
        {
            Plugin.Shutdown(1000);
            Relay.Stop();
        }
    }
}
