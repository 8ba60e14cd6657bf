// Stand-in for the Obvilix Console host SDK (Obvilix.Console.SDK): the Velmeto base class a plug-in derives
// from and the console and server interfaces the host hands it. The objects behind them are in Host.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;

namespace Obvilix.Console.SDK
{
    public class ConsoleException : Exception
    {
        public ConsoleException(string message) : base(message) { }
    }

    public static class ObvilixCoreConstants
    {
        public static readonly ProductId CoreProductId = new ProductId(new Guid("{88561F19-F5FE-4551-B29B-181B8E281D38}"));
        public static readonly ActionId printReportActionId = new ActionId(CoreProductId, "printReport");
        public static readonly ActionId emailReportActionId = new ActionId(CoreProductId, "emailReport");
    }

    /// <summary>The host's report store.</summary>
    public interface IReportManager
    {
        void CreateReport(ref ReportInfo reportInfo);
        void AddFile(ReportId reportId, string file, string folder);
        void AddFileContents(ReportId reportId, string contents, string name);
        void CheckinReport(ref ReportInfo reportInfo, bool finalize);
        void UpdateReportInfo(ReportInfo reportInfo);
        IList<string> GetReportFiles(ReportId reportId);
        void ExtractFile(ReportId reportId, string file, string folder);
    }

    public interface IAlertsManager
    {
        void AddAlert(AlertInfo alertInfo);
    }

    public interface IEventFilterManager
    {
        EventFilter CreateFilter(List<ProductEventId> events);
    }

    public delegate void EventNotificationHandler(object sender, EventFilter filter, List<WorkstationProductEvent> events);

    public interface IEventNotificationManager
    {
        void Subscribe(EventFilter filter, EventNotificationHandler handler, TimeSpan window);
        void Unsubscribe(EventFilter filter, EventNotificationHandler handler);
    }

    public interface IAdvancedWorkstationStatusProvider : IWorkstationStatusProvider
    {
        event Action<IAdvancedWorkstationStatusProvider, StatusChangedArgs> ComputedStatusChanged;
    }

    public interface ICoreBase
    {
        IWorkstationGroupsManager GroupsManager { get; }
        ITaskProcessor TaskProcessor { get; }
        DataStoreAccessHelper CreateDataStoreAccessHelper(bool recent);
        LockId Lock(XmlSerializerComparable configuration);
        void SaveConfiguration(LockId lockId, XmlSerializerComparable configuration);
        void Unlock(LockId lockId, XmlSerializerComparable configuration);
    }

    public interface ICoreConsole : ICoreBase
    {
        string CoreServerNodeName { get; }
        IReportManager ReportManager { get; }
        IEnumerable<ReportInfo> CurrentReports { get; }
        bool InvokeRequired { get; }
        DataStoreAccessHelper CreateDataStoreAccessHelper();
        DialogResult ShowDialog(Form form);
        DialogResult ShowCommonDialog(CommonDialog dialog);
        DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
        object Invoke(Delegate method, object[] args);
        ServerVelmetoConfiguration GetServerVelmetoConfiguration(ProductId productId);
        ReportId BeginNewReport(string name, ReportInfo reportInfo, string taskName, string taskDescription);
        bool HasVelmeto(ProductId productId);
        void UpdateReportStatus(ReportId reportId, ReportStatus status);
        void FinalizeReport(ReportId reportId);
        IConsoleScopeNode GetConsoleScopeNode(ConsoleNode node);
        void SelectScopeNode(IConsoleScopeNode node);
    }

    public interface ICoreConsoleMultiServer
    {
        IList<ICoreConsole> CurrentServerConnections { get; }
    }

    public interface ICoreServer : ICoreBase
    {
        IEventFilterManager EventFilterManager { get; }
        IEventNotificationManager EventNotificationManager { get; }
        IAlertsManager AlertsManager { get; }
        IAdvancedWorkstationStatusProvider AdvancedWorkstationStatus { get; }
    }

    public interface IActionHandler
    {
        void Initialize(CultureInfo culture, INetworkCommunication netComm);
        ActionProcessor GetActionProcessor(ActionId actionId);
        bool OkToProcessAction(TaskActionParams taskActionParams, WorkstationId workstationId, WorkstationStatus workstationLKS, out TaskActionResult failureResult);
        string GetTaskResultMessage(int taskResultCode);
    }

    /// <summary>The base of a plug-in the console and the server load.</summary>
    public abstract class Velmeto
    {
        protected Velmeto()
        {
        }

        [ThreadStatic]
        private static bool t_bConsoleSideStarting;
        private ICoreServer m_ownerServer;

        protected Velmeto(CultureInfo localeToUse, bool bAllowUI)
        {
            Locale = localeToUse;
            AllowUI = bAllowUI;
        }

        protected CultureInfo Locale { get; private set; }
        protected bool AllowUI { get; private set; }
        protected ICoreConsole OwnerConsole { get; private set; }
        protected ICoreServer OwnerServer { get { return t_bConsoleSideStarting ? null : m_ownerServer; } private set { m_ownerServer = value; } }
        protected ICoreConsoleMultiServer MultiServerOwnerConsole { get; private set; }
        public ConsoleVelmetoConfiguration ConsoleConfiguration { get; set; }
        public virtual ServerVelmetoConfiguration ServerConfiguration
        {
            get { return m_serverConfiguration; }
            set { m_serverConfiguration = value; }
        }

        /// <summary>
        /// Host side: puts back the server's own copy of the configuration without handing it on. The console and the
        /// server are one plug-in object here, so a dialog that edits the configuration in place edits the server's too.
        /// </summary>
        internal void KeepServerConfiguration(ServerVelmetoConfiguration configuration)
        {
            m_serverConfiguration = configuration;
        }

        private ServerVelmetoConfiguration m_serverConfiguration;

        public abstract ProductInfo ProductInfo { get; }
        public abstract ICollection<ActionInfo> Actions { get; }
        public abstract IEnumerable<IconInfo> ActionIcons { get; }
        public abstract IEnumerable<IconInfo> ProductIcons { get; }
        public abstract IList<PrivilegeGroup> DefaultPrivilegeGroups { get; }
        public abstract IList<Privilege> ProductPrivileges { get; }
        public abstract IList<StatusItemInfo> StatusInfo { get; }
        public abstract IList<AlertModel> AlertModels { get; }
        public abstract HelpContexts HelpContexts { get; }
        public abstract string HelpFilepath { get; }
        protected abstract IList<CorePropertyPage> PropertyPages { get; }

        public IList<CorePropertyPage> GetPropertyPages()
        {
            return PropertyPages;
        }

        public virtual void Initialize(ICoreServer ownerServer)
        {
            OwnerServer = ownerServer;
        }

        public virtual void Initialize(ICoreConsole ownerConsole)
        {
            OwnerConsole = ownerConsole;
            MultiServerOwnerConsole = ownerConsole as ICoreConsoleMultiServer;
        }

        /// <summary>
        /// The real host loads the plug-in twice, in the server's process and in each console's, so the console side
        /// starts without a server. Here one instance plays both sides: while its console side starts, the thread
        /// starting it does not see the server.
        /// </summary>
        public void InitializeConsoleSide(ICoreConsole ownerConsole)
        {
            t_bConsoleSideStarting = true;
            try
            {
                Initialize(ownerConsole);
            }
            finally
            {
                t_bConsoleSideStarting = false;
            }
        }

        public virtual void Shutdown(int maxWaitMs) { }
        public abstract void HandleProductAction(ActionInfo action, IConsoleScopeNode scopeNode);
        public abstract void HandleProductAction(ActionId actionId);
        public abstract void HandleWorkstationAction(ActionInfo actionInfo, TaskWorkstations selectedWorkstations, ETaskTense tense);
        public abstract void HandleReportAction(ActionId actionId, ReportInfo reportInfo);
        public abstract void GenerateReport(ActionId reportType, List<WorkstationInfo> selectedWorkstations);
        public abstract IList<ActionInfo> GetScopeNodeActions(ConsoleNode nodeType, IList<ActionId> requestedActions, GroupId group);
        public abstract IList<ActionInfo> GetScopeNodeActions(ConsoleNode nodeType, IList<ActionId> requestedActions);
        public abstract IList<ActionInfo> GetSelectedWorkstationActions(StatusDataResult workstationStatus, bool containsManaged, bool containsUnmanaged);
        public abstract string GetStatusItemDisplayString(StatusItemInfo columnInfo, WorkstationStatus workstationStatus);
        public abstract string GetEventDescription(int eventId);
        public abstract string GetAlertModelShortNameDisplayString(AlertModelId alertModelId);
        public abstract string GetAlertModelDescriptionDisplayString(AlertModelId alertModelId);
        public abstract bool ConfigureAlertDetection(Dictionary<AlertModelId, bool> alertModelsToEnableDisable);
    }
}
