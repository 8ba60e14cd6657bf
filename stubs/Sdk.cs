// Stand-in for the Obvilix Console host SDK (Obvilix.Console.SDK): the types the plug-in calls, with only
// the members it uses. The console and server objects themselves are in Host.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;

namespace Obvilix.Console.SDK
{
    #region Ids and values

    [Serializable]
    public class ActionId : ProductItemId
    {
        public ActionId(ProductId product, string name) : base(product, name) { }
    }

    [Serializable]
    public class StatusItemId : ProductItemId
    {
        public StatusItemId(ProductId product, string name) : base(product, name) { }

        /// <summary>The item's name, as the plug-in compares it ("Version", "LastEvent").</summary>
        public override string ToString()
        {
            return Name;
        }
    }

    [Serializable]
    public class TaskId : UniqueId
    {
        public TaskId() : base(Guid.NewGuid().ToString()) { }
    }

    [Serializable]
    public class ReportId : UniqueId
    {
        public ReportId() : base(Guid.NewGuid().ToString()) { }
    }

    /// <summary>Major.Minor.Hotfix.Build; a missing or bad part counts as 0.</summary>
    [Serializable]
    public class VersionNumber
    {
        public VersionNumber(string version)
        {
            string[] parts = (version ?? "").Split('.');
            int[] values = new int[4];
            for (int i = 0; i < 4 && i < parts.Length; i++)
            {
                int.TryParse(parts[i], out values[i]);
            }
            Major = values[0];
            Minor = values[1];
            Hotfix = values[2];
            Build = values[3];
        }

        public int Major { get; set; }
        public int Minor { get; set; }
        public int Hotfix { get; set; }
        public int Build { get; set; }

        public static bool LessThan(VersionNumber a, VersionNumber b, bool compareBuild)
        {
            int[] x = { a.Major, a.Minor, a.Hotfix, compareBuild ? a.Build : 0 };
            int[] y = { b.Major, b.Minor, b.Hotfix, compareBuild ? b.Build : 0 };
            for (int i = 0; i < 4; i++)
            {
                if (x[i] != y[i])
                {
                    return x[i] < y[i];
                }
            }
            return false;
        }

        public override string ToString()
        {
            return Major + "." + Minor + "." + Hotfix + "." + Build;
        }
    }

    public enum EReleaseType { Beta, Stable }

    public static class Enums
    {
        public enum FirewallProtectionState { FW_Disabled = 0, FW_Enabled = 1, FW_Not_Applicable = 2, FW_Novell_NA = 3 }
    }

    /// <summary>Host result codes; success is the plug-in's no_failure code, the one its results report.</summary>
    public enum CoreActionResult { Success = 9001 }

    public enum TaskResultCode { eSucceeded = 9001, eCommunicationFailed = 1 }

    #endregion

    #region Product, privileges, icons, help

    public class ProductInfo
    {
        public ProductInfo(ProductId productId, string displayName, EReleaseType releaseType, DateTime releaseDate, VersionNumber version,
            VersionNumber secondVersion, string buildId, string farLabsId, string description, string iconPath, string workstationProductName)
        {
            ProductId = productId;
            DisplayName = displayName;
            Version = version;
            Description = description;
            WorkstationProductName = workstationProductName;
        }

        public ProductId ProductId { get; private set; }
        public string DisplayName { get; private set; }
        public VersionNumber Version { get; private set; }
        public string Description { get; private set; }
        public string WorkstationProductName { get; private set; }
        public string Motto { get; private set; }

        public void SetMotto(string motto)
        {
            Motto = motto;
        }
    }

    public class Privilege
    {
        public Privilege(ProductId productId, string name, string displayName, string description)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; private set; }
        public string DisplayName { get; private set; }
    }

    public class PrivilegeGroup
    {
        public PrivilegeGroup(string name, string product, string displayName)
        {
            Name = name;
            Privileges = new List<Privilege>();
        }

        public string Name { get; private set; }
        public List<Privilege> Privileges { get; private set; }
    }

    public struct IconInfo
    {
        public Icon icon;
        public string tag;
    }

    public enum HelpContextId { Root }

    public class HelpContexts : Dictionary<HelpContextId, string>
    {
        private readonly Dictionary<ConsoleNode, string> m_contextMap = new Dictionary<ConsoleNode, string>();

        public Dictionary<ConsoleNode, string> ContextMap { get { return m_contextMap; } }
    }

    public class VelmetoUser
    {
        public VelmetoUser(ProductInfo productInfo)
        {
            ProductInfo = productInfo;
        }

        public ProductInfo ProductInfo { get; private set; }
        public string Name { get { return ProductInfo.DisplayName; } }
    }

    #endregion

    #region Actions and console nodes

    public enum ConsoleNode
    {
        Root, ScopeActionCenter, ReportsNode, ReportCenter,
        File_Protection_AllRestriction, File_Protection_TimedRestriction, File_Protection_UninstallRestriction, File_Protection_Report,
        File_Protection_ImmediateRestart_Completed, File_Protection_ImmediateRestart_Pending, File_Protection_OnNextRestart_Pending,
        File_Protection_OnNextActive_Pending, File_Protection_TimedRestriction_Pending, File_Protection_UninstallRestriction_Pending,
        File_Protection_UnknownStatus_Pending,
        Registry_Protection_AllRestriction, Registry_Protection_TimedRestriction, Registry_Protection_UninstallRestriction,
        Registry_Protection_Report, Registry_Protection_ImmediateRestart_Completed, Registry_Protection_ImmediateRestart_Pending,
        Registry_Protection_OnNextRestart_Pending, Registry_Protection_OnNextActive_Pending, Registry_Protection_TimedRestriction_Pending,
        Registry_Protection_UninstallRestriction_Pending,
        Scope, Workstation, ScopeReportCenter
    }

    public enum ActionMenu { MENU_ACTION = 0, TASKPAD_ACTION = 1, REPORT_ACTION = 2, PROPERTIES_ACTION = 3, ContentCenter = 4, ReportCenter = 5 }

    [Flags]
    public enum ActionAttributes
    {
        None = 0, NONE = 0, OPERATION_LOCAL = 1, OPERATION_LAUNCHED = 2, STATUS_UPDATED = 4, CHANGE_SERVER_STATUS = 8, CONFIRM_MESSAGE = 16,
        COMPUTER_CONTEXT = 32, USER_CONTEXT = 64, MULTISELECT_ALLOWED = 128, GUEST_ALLOWED = 256, POWER_USER_ALLOWED = 512
    }

    [Flags]
    public enum ReportAttributes { None = 0, NONE = 0 }

    public class ActionBehaviour
    {
        public ActionBehaviour() { }
        public ActionBehaviour(TimeSpan activeTime) { ActiveTime = activeTime; }
        public ActionBehaviour(ActionBehaviour src)
        {
            ActiveTime = src.ActiveTime;
            ShowActiveTime = src.ShowActiveTime;
            EnableActiveTime = src.EnableActiveTime;
            RecommendedParallelWorkstations = src.RecommendedParallelWorkstations;
        }

        public TimeSpan ActiveTime { get; set; }
        public bool ShowActiveTime { get; set; }
        public bool EnableActiveTime { get; set; }
        public bool AlwaysShowBehaviourPrompt { get; set; }
        public bool ShowAlwaysPrompt { get; set; }
        public bool EnableAutomaticWOL { get; set; }
        public bool ShowAutomaticWOL { get; set; }
        public bool EnableCustomActionBehaviour { get; set; }
        public int RecommendedParallelWorkstations { get; set; }

        public static ActionBehaviour CreateReportActionBehaviour()
        {
            return new ActionBehaviour();
        }
    }

    public class ActionInfo
    {
        public ActionInfo(ProductId productId, ActionId actionId, string displayName, string toolTip, ActionMenu menu, ActionAttributes attributes,
            ActionBehaviour behaviour, List<ConsoleNode> affectedNodes, ReportAttributes reportAttributes, string iconTag, List<Privilege> privileges)
        {
            ActionId = actionId;
            DisplayName = displayName;
            ToolTip = toolTip;
            ActionMenu = menu;
            IconTag = iconTag;
        }

        public ActionInfo(ProductId productId, ActionId actionId, string displayName, string toolTip, ActionMenu menu, ActionAttributes attributes,
            ActionBehaviour behaviour, List<ConsoleNode> affectedNodes, ReportAttributes reportAttributes, string iconTag, Privilege privilege)
            : this(productId, actionId, displayName, toolTip, menu, attributes, behaviour, affectedNodes, reportAttributes, iconTag, new List<Privilege> { privilege })
        {
        }

        public ActionId ActionId { get; private set; }
        public string DisplayName { get; private set; }
        public string ToolTip { get; private set; }
        public ActionMenu ActionMenu { get; private set; }
        public string IconTag { get; private set; }
        public string SubmenuPath { get; private set; }

        public void SetSubmenuPath(string path)
        {
            SubmenuPath = path;
        }
    }

    public interface IConsoleScopeNode
    {
        string DisplayName { get; }
        bool HasGroupInfo { get; }
        GroupInfo GroupInfo { get; }
        IEnumerable<IConsoleScopeNode> ScopeNodeChildren { get; }
    }

    public enum RepositoryLocation { ReportManager }

    public class ReportInfo
    {
        public ReportInfo(ProductId productId, VersionNumber version, bool isGlobalReport, string displayName, string description, RepositoryLocation location)
        {
            ReportId = new ReportId();
            IsGlobalReport = isGlobalReport;
            DisplayName = displayName;
            Attributes = new Dictionary<string, string>();
            Actions = new List<ActionId>();
        }

        public ReportId ReportId { get; private set; }
        public bool IsGlobalReport { get; private set; }
        public string DisplayName { get; private set; }
        public Dictionary<string, string> Attributes { get; private set; }
        public List<ActionId> Actions { get; private set; }
        public string RawDataFilename { get; set; }
        public string BaseHtmlFilename { get; set; }
    }

    public enum ReportStatus { eBeingFilled, eFinalized }

    public class ReportCancelledEventArgs : EventArgs
    {
    }

    #endregion

    #region Status

    [Flags]
    public enum StatusItemOptions { NONE = 0, FORCE_LOOKUP = 1, ALLOW_EMPTY = 2, COMPUTED = 4, GROUP_FILTERING = 8, LOOKUP_IN_DS = 16 }

    public enum StatusItemType { stString, stInt, stDateTime, stBool, Integer = stInt, stTime, stUShort }

    public class StatusItemInfo
    {
        public StatusItemInfo(StatusItemId id, StatusItemOptions options, string displayName, string description, string format, StatusItemType type, int maxLength)
        {
            StatusItemId = id;
            DisplayName = displayName;
        }

        public StatusItemId StatusItemId { get; private set; }
        public string DisplayName { get; private set; }
    }

    [Serializable]
    public class StatusItem
    {
        public StatusItem(StatusItemId id, object value)
        {
            StatusItemId = id;
            Value = value;
        }

        public StatusItem(StatusItemId id, StatusItemType type, object value) : this(id, value) { }

        public StatusItemId StatusItemId { get; private set; }
        public object Value { get; set; }

        public bool IsNull()
        {
            return Value == null || Value is DBNull;
        }
    }

    /// <summary>The status items one workstation reported.</summary>
    [Serializable]
    public class WorkstationStatus
    {
        public WorkstationStatus(WorkstationId id) : this(id, new List<StatusItem>()) { }

        public WorkstationStatus(WorkstationId id, List<StatusItem> items)
        {
            WorkstationId = id;
            StatusItems = items;
        }

        public WorkstationId WorkstationId { get; private set; }
        public List<StatusItem> StatusItems { get; private set; }

        public object GetStatusItemValue(StatusItemId id)
        {
            StatusItem item = StatusItems.Find(s => s.StatusItemId == id);
            return item == null ? null : item.Value;
        }

        public StatusItem this[StatusItemId id]
        {
            get { return StatusItems.Find(s => s.StatusItemId == id); }
        }
    }

    public class StatusChangedArgs : EventArgs
    {
        public StatusChangedArgs(WorkstationStatus status)
        {
            Status = status;
        }

        public WorkstationStatus Status { get; private set; }
    }

    public class WorkstationInfo
    {
        public WorkstationInfo(WorkstationId id, string name)
        {
            Id = id;
            Name = name;
        }

        public WorkstationId Id { get; private set; }
        public string Name { get; private set; }
    }

    public interface IWorkstationStatusProvider
    {
        Dictionary<WorkstationId, WorkstationStatus> GetStatus(List<StatusItemId> statusItemIds);
    }

    #endregion

    #region Events and alerts

    [Serializable]
    public class ProductEvent
    {
        public ProductEvent(WorkstationId workstation, ProductEventId eventId, DateTime logTime, System.Xml.XmlDocument xmlData)
        {
            Workstation = workstation;
            EventId = eventId;
            LogTime = logTime;
            XmlData = xmlData;
        }

        public WorkstationId Workstation { get; private set; }
        public ProductEventId EventId { get; private set; }
        public DateTime LogTime { get; private set; }
        public System.Xml.XmlDocument XmlData { get; private set; }
    }

    public class WorkstationProductEvent : ProductEvent
    {
        public WorkstationProductEvent(WorkstationId workstation, ProductEventId eventId, DateTime logTime, System.Xml.XmlDocument xmlData)
            : base(workstation, eventId, logTime, xmlData) { }
    }

    public class EventFilter
    {
        public EventFilter(List<ProductEventId> events)
        {
            Events = events;
        }

        public List<ProductEventId> Events { get; private set; }
    }

    public class AlertBehaviour
    {
        public enum EActionType { EmailServer, ShowOnConsole }

        public bool EmailServer { get; set; }
        public bool ShowOnConsole { get; set; }

        public void AddAction(EActionType actionType, string parameter)
        {
            if (actionType == EActionType.EmailServer)
            {
                EmailServer = true;
            }
            else
            {
                ShowOnConsole = true;
            }
        }
    }

    public class AlertModel
    {
        public enum ESeverity { Critical, Major, Warning, Information }

        public AlertModel(ProductId productId, int id, VelmetoUser user, ESeverity severity, string shortName, string longDescription, AlertBehaviour behaviour)
        {
            Id = new AlertModelId(productId, id);
            Severity = severity;
            ShortName = shortName;
            LongDescription = longDescription;
        }

        public AlertModelId Id { get; private set; }
        public AlertModelId AlertModelId { get { return Id; } }
        public ESeverity Severity { get; private set; }
        public string ShortName { get; private set; }
        public string LongDescription { get; private set; }
    }

    public class AlertInfo
    {
        public AlertInfo(AlertModelId modelId, List<WorkstationId> workstations, string details)
        {
            ModelId = modelId;
            Workstations = workstations;
            Details = details;
        }

        public AlertModelId ModelId { get; private set; }
        public List<WorkstationId> Workstations { get; private set; }
        public string Details { get; private set; }
    }

    #endregion

    #region Forms

    /// <summary>Base of the plug-in's dialogs: a plain WinForms form.</summary>
    public class CoreForm : Form
    {
    }

    /// <summary>A page of a property sheet the console shows.</summary>
    public class CorePropertyPage : UserControl
    {
    }

    #endregion

    public enum EOnlineOfflineStatusValues { Online = 2, Offline = 3 }
}
