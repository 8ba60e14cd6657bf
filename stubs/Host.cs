// Stand-in for the Obvilix Console host program (server and console): a plain host that lets the plug-in run.
// The server keeps the workstations' status and events (DataStore), groups evaluated against that status,
// tasks run by the plug-in's processors on a thread per workstation, alerts (printed), event subscriptions
// and the saved Velmeto configurations (files in the data folder). The console shows the plug-in's dialogs
// as real windows, or hands them to DialogHandler when one is set, and keeps reports as files.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;

namespace Obvilix.Console.SDK
{
    /// <summary>What the server and the console share: the data folder, the data store, groups and tasks.</summary>
    public class CoreHost
    {
        private readonly Dictionary<ProductId, XmlSerializerComparable> m_configurations = new Dictionary<ProductId, XmlSerializerComparable>();
        private readonly Dictionary<string, LockId> m_locks = new Dictionary<string, LockId>();

        public CoreHost(string dataDir)
        {
            DataDir = dataDir;
            Directory.CreateDirectory(DataDir);
            Store = new DataStore();
            Groups = new GroupsManager(Store);
            Tasks = new TaskProcessor(this);
            Output = System.Console.Out;
        }

        public string DataDir { get; private set; }
        public DataStore Store { get; private set; }
        public GroupsManager Groups { get; private set; }
        public TaskProcessor Tasks { get; private set; }
        public TextWriter Output { get; set; }

        public Velmeto Velmeto { get; private set; }

        /// <summary>The plug-in whose processors run the tasks.</summary>
        public IActionHandler ActionHandler { get; private set; }

        /// <summary>Loads a plug-in: its processors run the tasks and its product gets its own group.</summary>
        public void Register(Velmeto velmeto)
        {
            Velmeto = velmeto;
            ActionHandler = (IActionHandler)velmeto;
            ProductId productId = velmeto.ProductInfo.ProductId;
            Groups.AddGroup(new GroupInfo(new GroupId(productId.Guid), productId, velmeto.ProductInfo.DisplayName, null));
        }

        /// <summary>A lock on the named configuration; null while another holds it.</summary>
        public LockId Lock(string name)
        {
            lock (m_locks)
            {
                return m_locks.ContainsKey(name) ? null : (m_locks[name] = new LockId());
            }
        }

        public void Unlock(LockId lockId, string name)
        {
            lock (m_locks)
            {
                LockId held;
                if (m_locks.TryGetValue(name, out held) && held == lockId)
                {
                    m_locks.Remove(name);
                }
            }
        }

        /// <summary>Keeps a copy of the configuration and writes it to the data folder.</summary>
        public void Save(XmlSerializerComparable configuration)
        {
            string xml = configuration.ToXml();
            File.WriteAllText(Path.Combine(DataDir, configuration.GetType().Name + ".xml"), xml);
            lock (m_configurations)
            {
                m_configurations[ProductOf(configuration)] = Copy(configuration, xml);
            }
        }

        public XmlSerializerComparable Load(ProductId productId, Type type)
        {
            lock (m_configurations)
            {
                XmlSerializerComparable configuration;
                if (m_configurations.TryGetValue(productId, out configuration))
                {
                    return Copy(configuration, configuration.ToXml());
                }
            }
            string file = Path.Combine(DataDir, type.Name + ".xml");
            return File.Exists(file) ? Copy((XmlSerializerComparable)Activator.CreateInstance(type), File.ReadAllText(file)) : null;
        }

        private static XmlSerializerComparable Copy(XmlSerializerComparable configuration, string xml)
        {
            XmlSerializerComparable copy = (XmlSerializerComparable)Activator.CreateInstance(configuration.GetType());
            copy.FromXml(xml);
            return copy;
        }

        private static ProductId ProductOf(XmlSerializerComparable configuration)
        {
            ServerVelmetoConfiguration server = configuration as ServerVelmetoConfiguration;
            return server != null ? server.Product : ((ConsoleVelmetoConfiguration)configuration).Product;
        }
    }

    /// <summary>The server side of the stand-in host.</summary>
    public class CoreServer : ICoreServer, IEventFilterManager, IEventNotificationManager, IAlertsManager, IAdvancedWorkstationStatusProvider
    {
        private readonly CoreHost m_host;
        private readonly List<KeyValuePair<EventFilter, EventNotificationHandler>> m_subscriptions = new List<KeyValuePair<EventFilter, EventNotificationHandler>>();
        private int m_iDelivered;

        public CoreServer(CoreHost host)
        {
            m_host = host;
            Alerts = new List<AlertInfo>();
            host.Store.StatusChanged += (sender, args) =>
            {
                Action<IAdvancedWorkstationStatusProvider, StatusChangedArgs> handler = ComputedStatusChanged;
                if (handler != null)
                {
                    handler(this, args);
                }
            };
        }

        public List<AlertInfo> Alerts { get; private set; }
        public IWorkstationGroupsManager GroupsManager { get { return m_host.Groups; } }
        public ITaskProcessor TaskProcessor { get { return m_host.Tasks; } }
        public IEventFilterManager EventFilterManager { get { return this; } }
        public IEventNotificationManager EventNotificationManager { get { return this; } }
        public IAlertsManager AlertsManager { get { return this; } }
        public IAdvancedWorkstationStatusProvider AdvancedWorkstationStatus { get { return this; } }
        public event Action<IAdvancedWorkstationStatusProvider, StatusChangedArgs> ComputedStatusChanged;

        public DataStoreAccessHelper CreateDataStoreAccessHelper(bool recent) { return new DataStoreAccessHelper(m_host.Store); }
        public LockId Lock(XmlSerializerComparable configuration) { return m_host.Lock(configuration.GetType().Name); }
        public void SaveConfiguration(LockId lockId, XmlSerializerComparable configuration) { m_host.Save(configuration); }
        public void Unlock(LockId lockId, XmlSerializerComparable configuration) { m_host.Unlock(lockId, configuration.GetType().Name); }

        public Dictionary<WorkstationId, WorkstationStatus> GetStatus(List<StatusItemId> statusItemIds)
        {
            return CreateDataStoreAccessHelper(false).GetStatusData(statusItemIds).Data;
        }

        public EventFilter CreateFilter(List<ProductEventId> events) { return new EventFilter(events); }

        public void Subscribe(EventFilter filter, EventNotificationHandler handler, TimeSpan window)
        {
            lock (m_subscriptions)
            {
                m_subscriptions.Add(new KeyValuePair<EventFilter, EventNotificationHandler>(filter, handler));
            }
        }

        public void Unsubscribe(EventFilter filter, EventNotificationHandler handler)
        {
            lock (m_subscriptions)
            {
                m_subscriptions.RemoveAll(s => s.Key == filter && s.Value == handler);
            }
        }

        /// <summary>Hands the events stored since the last call to the subscribers whose filter names them.</summary>
        public void DeliverEvents()
        {
            List<ProductEvent> events;
            lock (m_host.Store.SyncRoot)
            {
                events = m_host.Store.Events.Skip(m_iDelivered).ToList();
                m_iDelivered = m_host.Store.Events.Count;
            }
            List<KeyValuePair<EventFilter, EventNotificationHandler>> subscriptions;
            lock (m_subscriptions)
            {
                subscriptions = m_subscriptions.ToList();
            }
            foreach (KeyValuePair<EventFilter, EventNotificationHandler> subscription in subscriptions)
            {
                List<WorkstationProductEvent> matching = events.Where(e => subscription.Key.Events.Contains(e.EventId))
                    .Select(e => new WorkstationProductEvent(e.Workstation, e.EventId, e.LogTime, e.XmlData)).ToList();
                if (matching.Count > 0)
                {
                    subscription.Value(this, subscription.Key, matching);
                }
            }
        }

        public void AddAlert(AlertInfo alertInfo)
        {
            lock (Alerts)
            {
                Alerts.Add(alertInfo);
            }
            m_host.Output.WriteLine("ALERT {0} on {1}: {2}", alertInfo.ModelId.Id,
                string.Join(", ", alertInfo.Workstations.Select(w => w.ToString())), alertInfo.Details);
        }
    }

    /// <summary>The console side of the stand-in host.</summary>
    public class CoreConsole : ICoreConsole, IReportManager, ISynchronizeInvoke
    {
        private readonly CoreHost m_host;
        private readonly Control m_invoker = new Control();
        [ThreadStatic]
        private static bool t_bInvoking;
        private readonly Dictionary<string, ReportInfo> m_reports = new Dictionary<string, ReportInfo>();

        public CoreConsole(CoreHost host)
        {
            m_host = host;
            m_invoker.CreateControl();
            CommonDialogFiles = new Queue<string>();
        }

        /// <summary>When set, a dialog is handed to it (after its Load) instead of being shown; it returns the result.</summary>
        public Func<Form, DialogResult> DialogHandler { get; set; }

        /// <summary>When set, answers a message box instead of showing it.</summary>
        public Func<string, MessageBoxButtons, DialogResult> MessageBoxHandler { get; set; }

        /// <summary>File names the file dialogs take, in turn, when a DialogHandler is set.</summary>
        public Queue<string> CommonDialogFiles { get; private set; }

        public string CoreServerNodeName { get { return "Obvilix Console Server (" + Environment.MachineName + ")"; } }
        public IWorkstationGroupsManager GroupsManager { get { return m_host.Groups; } }
        public ITaskProcessor TaskProcessor { get { return m_host.Tasks; } }
        public IReportManager ReportManager { get { return this; } }
        public IEnumerable<ReportInfo> CurrentReports { get { lock (m_reports) { return m_reports.Values.ToList(); } } }
        public bool InvokeRequired { get { return !t_bInvoking && m_invoker.InvokeRequired; } }

        public DataStoreAccessHelper CreateDataStoreAccessHelper() { return new DataStoreAccessHelper(m_host.Store); }
        public DataStoreAccessHelper CreateDataStoreAccessHelper(bool recent) { return CreateDataStoreAccessHelper(); }
        public LockId Lock(XmlSerializerComparable configuration) { return m_host.Lock(configuration.GetType().Name); }
        public void Unlock(LockId lockId, XmlSerializerComparable configuration) { m_host.Unlock(lockId, configuration.GetType().Name); }
        public bool HasVelmeto(ProductId productId) { return m_host.ActionHandler != null; }

        public ServerVelmetoConfiguration GetServerVelmetoConfiguration(ProductId productId)
        {
            Velmeto velmeto = m_host.ActionHandler as Velmeto;
            return velmeto == null ? null : (ServerVelmetoConfiguration)m_host.Load(productId, velmeto.ServerConfiguration.GetType());
        }

        /// <summary>Saves the configuration; the server's plug-in receives a server configuration as the host hands it on.</summary>
        public void SaveConfiguration(LockId lockId, XmlSerializerComparable configuration)
        {
            ServerVelmetoConfiguration previous = configuration is ServerVelmetoConfiguration
                ? (ServerVelmetoConfiguration)m_host.Load(((ServerVelmetoConfiguration)configuration).Product, configuration.GetType()) : null;
            m_host.Save(configuration);
            if (configuration is ServerVelmetoConfiguration && m_host.Velmeto != null)
            {
                if (previous != null)
                {
                    m_host.Velmeto.KeepServerConfiguration(previous);
                }
                m_host.Velmeto.ServerConfiguration = (ServerVelmetoConfiguration)m_host.Load(((ServerVelmetoConfiguration)configuration).Product, configuration.GetType());
            }
        }

        public DialogResult ShowDialog(Form form)
        {
            m_host.Output.WriteLine("DIALOG {0} \"{1}\"", form.GetType().Name, form.Text);
            form.Shown += (sender, args) => EnableChildForms(form);
            if (DialogHandler == null)
            {
                return form.ShowDialog();
            }
            // A form shown again (a dialog asked anew) raises Shown only once: it is handed over each time it becomes visible.
            DialogResult result = DialogResult.None;
            EventHandler visible = null;
            visible = (sender, args) =>
            {
                if (!form.Visible)
                {
                    return;
                }
                form.VisibleChanged -= visible;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 1 };
                timer.Tick += (o, e) =>
                {
                    timer.Dispose();
                    result = DialogHandler(form);
                    form.DialogResult = result;
                    form.Close();
                };
                timer.Start();
            };
            form.VisibleChanged += visible;
            form.ShowDialog();
            return result;
        }

        /// <summary>
        /// Mono's modal loop disables every open form but the dialog, the forms a dialog holds as pages (TopLevel false)
        /// too; Windows leaves those enabled, as they are no top-level windows.
        /// </summary>
        private static void EnableChildForms(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Form && !((Form)control).TopLevel)
                {
                    control.Enabled = true;
                }
                EnableChildForms(control);
            }
        }

        public DialogResult ShowCommonDialog(CommonDialog dialog)
        {
            if (DialogHandler == null)
            {
                return dialog.ShowDialog();
            }
            if (CommonDialogFiles.Count == 0)
            {
                return DialogResult.Cancel;
            }
            FileDialog fileDialog = (FileDialog)dialog;
            fileDialog.FileName = CommonDialogFiles.Dequeue();
            m_host.Output.WriteLine("FILE {0}", fileDialog.FileName);
            return DialogResult.OK;
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            m_host.Output.WriteLine("MESSAGE {0}: {1}", caption, text);
            return MessageBoxHandler != null ? MessageBoxHandler(text, buttons) : MessageBox.Show(text, caption, buttons, icon);
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return ShowMessageBox(text, caption, buttons, icon);
        }

        /// <summary>The stand-in console has no message loop: Invoke runs the method on the caller's thread as if on the console's (InvokeRequired is false inside).</summary>
        public object Invoke(Delegate method, object[] args)
        {
            bool bWasInvoking = t_bInvoking;
            t_bInvoking = true;
            try
            {
                return method.DynamicInvoke(args);
            }
            finally
            {
                t_bInvoking = bWasInvoking;
            }
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args) { return m_invoker.BeginInvoke(method, args); }
        public object EndInvoke(IAsyncResult result) { return m_invoker.EndInvoke(result); }
        public IConsoleScopeNode GetConsoleScopeNode(ConsoleNode node) { return new ScopeNode(node.ToString(), null); }
        public void SelectScopeNode(IConsoleScopeNode node) { }

        #region Reports (a folder a report in the data folder)

        private string ReportDir(ReportId reportId)
        {
            return Path.Combine(Path.Combine(m_host.DataDir, "Reports"), reportId.ToString());
        }

        public void CreateReport(ref ReportInfo reportInfo)
        {
            string name = reportInfo.DisplayName;
            lock (m_reports)
            {
                if (m_reports.Values.Any(r => r.DisplayName == name))
                {
                    throw new ConsoleException("A report named " + name + " exists already");
                }
                m_reports[reportInfo.ReportId.ToString()] = reportInfo;
            }
            Directory.CreateDirectory(ReportDir(reportInfo.ReportId));
        }

        public ReportId BeginNewReport(string name, ReportInfo reportInfo, string taskName, string taskDescription)
        {
            UpdateReportStatus(reportInfo.ReportId, ReportStatus.eBeingFilled);
            return reportInfo.ReportId;
        }

        public void AddFile(ReportId reportId, string file, string folder)
        {
            string target = Path.Combine(ReportDir(reportId), folder.Replace('\\', '/').Trim('.', '/'));
            Directory.CreateDirectory(target);
            File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
        }

        public void AddFileContents(ReportId reportId, string contents, string name)
        {
            File.WriteAllText(Path.Combine(ReportDir(reportId), name.Replace('\\', '/').TrimStart('/')), contents);
        }

        public void CheckinReport(ref ReportInfo reportInfo, bool finalize) { }
        public void UpdateReportInfo(ReportInfo reportInfo) { }

        public void UpdateReportStatus(ReportId reportId, ReportStatus status)
        {
            File.WriteAllText(Path.Combine(ReportDir(reportId), "status"), status.ToString());
        }

        public void FinalizeReport(ReportId reportId)
        {
            UpdateReportStatus(reportId, ReportStatus.eFinalized);
        }

        public IList<string> GetReportFiles(ReportId reportId)
        {
            string dir = ReportDir(reportId);
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => Path.GetFileName(f) != "status")
                .Select(f => f.Substring(dir.Length + 1).Replace('\\', '/')).ToList();
        }

        /// <summary>
        /// Copies a report's file (e.g. "Images/x.gif") into the folder under its bare name, the folder named as the
        /// plug-in names it (folder + "\\" + name; Mono's InternetCache folder is "", so that is the root).
        /// </summary>
        public void ExtractFile(ReportId reportId, string file, string folder)
        {
            File.Copy(Path.Combine(ReportDir(reportId), file.Replace('\\', '/')), folder + "\\" + Path.GetFileName(file.Replace('\\', '/')), true);
        }

        #endregion
    }

    /// <summary>A node of the console's tree.</summary>
    public class ScopeNode : IConsoleScopeNode
    {
        public ScopeNode(string displayName, GroupInfo groupInfo)
        {
            DisplayName = displayName;
            GroupInfo = groupInfo;
        }

        public string DisplayName { get; private set; }
        public bool HasGroupInfo { get { return GroupInfo != null; } }
        public GroupInfo GroupInfo { get; private set; }
        public IEnumerable<IConsoleScopeNode> ScopeNodeChildren { get { return new IConsoleScopeNode[0]; } }
    }

    /// <summary>Runs each task's processor on a thread per workstation and hands the results to subscribers.</summary>
    public class TaskProcessor : ITaskProcessor
    {
        private readonly CoreHost m_host;
        private readonly List<TaskStatus> m_lstTasks = new List<TaskStatus>();
        private readonly List<KeyValuePair<TaskId, ITaskEventSubscriber>> m_subscribers = new List<KeyValuePair<TaskId, ITaskEventSubscriber>>();
        private readonly TaskFactory m_factory = new TaskFactory();
        private readonly HashSet<TaskStatus> m_completed = new HashSet<TaskStatus>();
        private readonly HashSet<TaskStatus> m_notified = new HashSet<TaskStatus>();

        public TaskProcessor(CoreHost host)
        {
            m_host = host;
        }

        /// <summary>Raised with each task once every workstation of it has a result.</summary>
        public event Action<TaskStatus> TaskCompleted;

        public TaskFactory Factory { get { return m_factory; } }

        public void EnqueueTask(Task task)
        {
            WorkstationTaskStatusCollection workstations = new WorkstationTaskStatusCollection();
            Dictionary<WorkstationId, string> names = new DataStoreAccessHelper(m_host.Store).GetAllWksNames();
            foreach (WorkstationId id in task.Workstations.WorkstationIds)
            {
                string name;
                workstations.Add(new WorkstationTaskStatus(id, names.TryGetValue(id, out name) ? name : id.ToString()));
            }
            TaskStatus status = new TaskStatus(task, workstations);
            lock (m_lstTasks)
            {
                m_lstTasks.Add(status);
            }
            m_host.Output.WriteLine("TASK {0} \"{1}\" on {2}", task.TaskActionParams.ActionId.Name, task.TaskActionParams.TaskName,
                string.Join(", ", workstations.Select(w => w.WorkstationDisplayName)));
            if (workstations.Count == 0)
            {
                Complete(status);
            }
            foreach (WorkstationTaskStatus workstation in workstations)
            {
                WorkstationTaskStatus target = workstation;
                new Thread(() => Run(status, target)) { IsBackground = true }.Start();
            }
        }

        private void Run(TaskStatus status, WorkstationTaskStatus workstation)
        {
            TaskActionParams taskParams = status.TaskActionParams.Clone();
            DataStoreAccessHelper helper = new DataStoreAccessHelper(m_host.Store);
            bool bDone = false;
            Action<TaskActionResult> done = result =>
            {
                bool bLast;
                lock (status)
                {
                    if (bDone)
                    {
                        return;
                    }
                    bDone = true;
                    workstation.ActionResult = result;
                    // Decided under the lock: the last workstation to finish completes the task, once.
                    bLast = status.Completed;
                }
                m_host.Output.WriteLine("RESULT {0} {1}: Succeeded={2} ResultCode={3} FailureMessage={4}", taskParams.ActionId.Name,
                    workstation.WorkstationDisplayName, result.Succeeded, result.ResultCode, result.Succeeded ? "" : result.FailureMessage);
                if (bLast)
                {
                    Complete(status);
                }
            };
            try
            {
                TaskActionResult failure;
                WorkstationStatus lastKnown = m_host.Store.Copy(workstation.WorkstationId);
                if (!m_host.ActionHandler.OkToProcessAction(taskParams, workstation.WorkstationId, lastKnown, out failure))
                {
                    done(failure);
                    return;
                }
                ActionProcessor processor = m_host.ActionHandler.GetActionProcessor(taskParams.ActionId);
                processor.ProcessActionThreadProc(new ActionThreadProcInfo(workstation.WorkstationId, taskParams, helper, done));
            }
            catch (Exception ex)
            {
                m_host.Output.WriteLine("EXCEPTION in task {0}: {1}", taskParams.ActionId.Name, ex);
                done(TaskActionResult.CreateTaskCommunicationResult(new CommunicationResult(true, ex.Message)));
            }
        }

        private void Complete(TaskStatus status)
        {
            // The last two workstations may finish together: the task completes once.
            lock (m_completed)
            {
                if (!m_completed.Add(status))
                {
                    return;
                }
            }
            List<ITaskEventSubscriber> subscribers;
            lock (m_subscribers)
            {
                subscribers = m_subscribers.Where(s => s.Key == status.Task.Id).Select(s => s.Value).ToList();
            }
            ETaskEventType eventType = ETaskEventType.TaskCompleted | ETaskEventType.TaskPreservationPointAchieved | ETaskEventType.TaskStatusReady;
            if (!status.Workstations.AllWorkstationsSucceeded)
            {
                eventType |= ETaskEventType.TaskCompletionWithFailure;
            }
            try
            {
                foreach (ITaskEventSubscriber subscriber in subscribers)
                {
                    // A window shown by the console gets its task events on its own thread, as the console's windows do.
                    Control window = subscriber as Control;
                    if (window != null && window.IsHandleCreated && window.Visible && window.InvokeRequired)
                    {
                        window.Invoke(new MethodInvoker(() => subscriber.OnTaskEvent(status.Task.Id, status.Task, eventType)));
                    }
                    else
                    {
                        subscriber.OnTaskEvent(status.Task.Id, status.Task, eventType);
                    }
                }
                Action<TaskStatus> handler = TaskCompleted;
                if (handler != null)
                {
                    handler(status);
                }
            }
            finally
            {
                // WaitForAll returns once the subscribers (e.g. a report being finished) are done with the task.
                lock (m_notified)
                {
                    m_notified.Add(status);
                }
            }
        }

        /// <summary>Waits until every task enqueued so far has completed.</summary>
        public bool WaitForAll(TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (DateTime.Now < end)
            {
                lock (m_lstTasks)
                {
                    if (m_lstTasks.TrueForAll(t => t.Completed && IsNotified(t)))
                    {
                        return true;
                    }
                }
                Thread.Sleep(100);
            }
            return false;
        }

        private bool IsNotified(TaskStatus status)
        {
            lock (m_notified)
            {
                return m_notified.Contains(status);
            }
        }

        public TaskStatus GetTaskStatus(TaskId taskId)
        {
            lock (m_lstTasks)
            {
                return m_lstTasks.FirstOrDefault(t => t.Task.Id == taskId);
            }
        }

        public IEnumerable<TaskStatus> GetTaskStatus(ActionId actionId)
        {
            lock (m_lstTasks)
            {
                return m_lstTasks.Where(t => !t.Completed && t.TaskActionParams.ActionId == actionId).ToList();
            }
        }

        public IEnumerable<TaskStatus> GetTaskStatus(WorkstationId workstation)
        {
            lock (m_lstTasks)
            {
                return m_lstTasks.Where(t => !t.Completed && t.Task.Workstations.WorkstationIds.Contains(workstation)).ToList();
            }
        }

        public void SubscribeToTaskEvents(TaskId taskId, ETaskEventType eventType, ITaskEventSubscriber subscriber)
        {
            lock (m_subscribers)
            {
                m_subscribers.Add(new KeyValuePair<TaskId, ITaskEventSubscriber>(taskId, subscriber));
            }
        }
    }

    /// <summary>Groups whose members are the workstations their filter matches; raises WorkstationsJoining.</summary>
    public class GroupsManager : IWorkstationGroupsManager
    {
        private readonly DataStore m_store;
        private readonly Dictionary<GroupId, GroupInfo> m_groups = new Dictionary<GroupId, GroupInfo>();
        private readonly Dictionary<GroupId, List<WorkstationId>> m_members = new Dictionary<GroupId, List<WorkstationId>>();
        private readonly Dictionary<GroupId, LockId> m_locks = new Dictionary<GroupId, LockId>();
        private readonly GroupsFactory m_factory = new GroupsFactory();
        private EventHandler<GroupEventArgs> m_joining;

        public GroupsManager(DataStore store)
        {
            m_store = store;
            store.StatusChanged += (sender, args) => UpdateMembership();
        }

        public GroupsFactory Factory { get { return m_factory; } }

        public void AddGroup(GroupInfo group)
        {
            lock (m_groups)
            {
                if (group.Parent == null && !group.Id.isGuid)
                {
                    group.Parent = new GroupId(group.ProductId.Guid);
                }
                m_groups[group.Id] = group;
                m_members[group.Id] = Evaluate(group);
            }
        }

        public void RemoveGroup(LockId key, GroupId group)
        {
            lock (m_groups)
            {
                m_groups.Remove(group);
                m_members.Remove(group);
            }
        }

        public void SetGroupInfo(LockId key, GroupId id, GroupInfo group)
        {
            lock (m_groups)
            {
                m_groups[id] = group;
            }
            UpdateMembership();
        }

        public GroupInfo GetGroupInfo(GroupId group)
        {
            lock (m_groups)
            {
                GroupInfo info;
                return m_groups.TryGetValue(group, out info) ? info : null;
            }
        }

        public IList<GroupId> GetGroupChildren(GroupId group)
        {
            lock (m_groups)
            {
                return m_groups.Values.Where(g => g.Parent == group).Select(g => g.Id).ToList();
            }
        }

        public IList<GroupId> GetAllGroups()
        {
            lock (m_groups)
            {
                return m_groups.Keys.ToList();
            }
        }

        public GroupContents GetGroupContents(GroupId group)
        {
            GroupInfo info = GetGroupInfo(group);
            return new GroupContents(info == null ? new List<WorkstationId>() : Evaluate(info));
        }

        public LockId Lock(GroupId group)
        {
            lock (m_locks)
            {
                group = group ?? m_productNode;
                return m_locks.ContainsKey(group) ? null : (m_locks[group] = new LockId());
            }
        }

        public void Unlock(LockId key, GroupId group)
        {
            lock (m_locks)
            {
                m_locks.Remove(group ?? m_productNode);
            }
        }

        /// <summary>The product's node (no group: the plug-in locks it with a null group id, as for Configure).</summary>
        private readonly GroupId m_productNode = new GroupId();

        public void SubscribeGroupEvents(EWorkstationGroupsEvents events, EventHandler<GroupEventArgs> handler)
        {
            m_joining += handler;
        }

        private List<WorkstationId> Evaluate(GroupInfo group)
        {
            List<WorkstationId> members = new List<WorkstationId>();
            foreach (WorkstationId id in new DataStoreAccessHelper(m_store).GetAllWorkstations())
            {
                if (group.Filter != null && group.Filter.Matches(m_store.Copy(id)))
                {
                    members.Add(id);
                }
            }
            return members;
        }

        /// <summary>Re-evaluates every group and tells the subscribers which workstations joined which group.</summary>
        public void UpdateMembership()
        {
            List<GroupEventArgs> joined = new List<GroupEventArgs>();
            lock (m_groups)
            {
                foreach (GroupInfo group in m_groups.Values)
                {
                    List<WorkstationId> members = Evaluate(group);
                    List<WorkstationId> before;
                    m_members.TryGetValue(group.Id, out before);
                    List<WorkstationId> joining = members.Where(m => before == null || !before.Contains(m)).ToList();
                    m_members[group.Id] = members;
                    if (joining.Count > 0)
                    {
                        joined.Add(new GroupEventArgs(group.Id, joining));
                    }
                }
            }
            EventHandler<GroupEventArgs> handler = m_joining;
            if (handler != null)
            {
                joined.ForEach(args => handler(this, args));
            }
        }
    }
}
