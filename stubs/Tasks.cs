// Stand-in for the Obvilix Console host's tasks (Obvilix.Console.SDK): task parameters and results, the
// processor base class, the agent channel and the task processor's interface. The engine is in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Obvilix.Console.Common;
using Obvilix.Console.SDK.Datastore;

namespace Obvilix.Console.SDK
{
    /// <summary>One spelling a meaning: the names the plug-in uses for the same tense share a value.</summary>
    public enum ETaskTense
    {
        Present = 0, ePresent = 0, ETaskPresent = 0, RunNow = 0, ExecuteImmediately = 0,
        LongTerm = 1, FireAndForget = 2
    }

    [Flags]
    public enum ETaskEventType
    {
        Completed = 1, TaskCompleted = 1, eTaskCompleted = 1, TASK_EVENT_COMPLETED = 1,
        TaskPreservationPointAchieved = 2, TaskFailed = 4, TaskCompletionWithFailure = 4, TaskCanceled = 8, TaskStatusReady = 16
    }

    public enum EDisplayOptions { ProgressAndResults, DisplayAfterCompletion, DoNotDisplayOnConsole }

    public enum EObvilixDataLocation { eObvilixDataLocationCommon }

    [Serializable]
    public abstract class TaskActionParams
    {
        protected TaskActionParams(ActionId actionId)
        {
            ActionId = actionId;
        }

        protected TaskActionParams(TaskActionParams src)
        {
            ActionId = src.ActionId;
            TaskName = src.TaskName;
        }

        public ActionId ActionId { get; private set; }
        public string TaskName { get; set; }

        public abstract TaskActionParams Clone();
    }

    /// <summary>What a call to a workstation's agent came to.</summary>
    [Serializable]
    public class CommunicationResult
    {
        public CommunicationResult(bool failed, string message)
        {
            Failed = failed;
            Message = message;
        }

        public bool Failed { get; private set; }
        public bool Succeeded { get { return !Failed; } }
        public string Message { get; private set; }
    }

    public interface ICoreActionResult
    {
        int ResultCode { get; }
        bool Succeeded { get; }
        bool Failed { get; }
        string FailureMessage { get; }
    }

    [Serializable]
    public abstract class TaskActionResult : ICoreActionResult
    {
        public abstract int ResultCode { get; }
        public abstract bool Succeeded { get; }
        public abstract string FailureMessage { get; }
        public bool Failed { get { return !Succeeded; } }
        public abstract TaskActionResult Clone();

        public static TaskActionResult CreateTaskCommunicationResult(CommunicationResult result)
        {
            return new CommunicationFailedResult(result.Message);
        }

        [Serializable]
        private class CommunicationFailedResult : TaskActionResult
        {
            private readonly string m_strMessage;

            public CommunicationFailedResult(string message)
            {
                m_strMessage = message;
            }

            public override int ResultCode { get { return (int)TaskResultCode.eCommunicationFailed; } }
            public override bool Succeeded { get { return false; } }
            public override string FailureMessage { get { return m_strMessage; } }
            public override TaskActionResult Clone() { return this; }
        }
    }

    /// <summary>The channel to the workstations' agents (WMI classes reached by "root\\ns|Class|").</summary>
    public interface INetworkCommunication
    {
        CommunicationResult InvokeRemoteMethod(WorkstationId workstation, object connectionInfo, string wmiPath, string method,
            object[] inputParams, out object[] outputParams);

        CommunicationResult SendFile(WorkstationId workstation, object connectionInfo, string localFile, bool overwrite,
            EObvilixDataLocation location, out string remoteFile);

        object RetrieveParamValue(object[] outputParams, string name);
    }

    /// <summary>What the host hands a processor for one workstation.</summary>
    public class ActionThreadProcInfo
    {
        private readonly Action<TaskActionResult> m_done;

        public ActionThreadProcInfo(WorkstationId workstation, TaskActionParams taskActionParams, DataStoreAccessHelper helper, Action<TaskActionResult> done)
        {
            WorkstationId = workstation;
            TaskActionParams = taskActionParams;
            DataStoreAccessHelper = helper;
            m_done = done;
        }

        public WorkstationId WorkstationId { get; private set; }
        public object ConnectionInfo { get { return WorkstationId; } }
        public TaskActionParams TaskActionParams { get; private set; }
        public DataStoreAccessHelper DataStoreAccessHelper { get; private set; }

        public void Done(TaskActionResult result)
        {
            m_done(result);
        }
    }

    public abstract class ActionProcessor
    {
        protected ActionProcessor(INetworkCommunication netComm)
        {
            NetComm = netComm;
        }

        public INetworkCommunication NetComm { get; private set; }
        public abstract ActionId ActionId { get; }
        public abstract void ProcessActionThreadProc(object actionThreadProcInfo);
    }

    public class TaskWorkstations
    {
        public TaskWorkstations(List<WorkstationId> workstations)
        {
            WorkstationIds = new List<WorkstationId>(workstations);
        }

        public TaskWorkstations(List<WorkstationInfo> workstations) : this(workstations.ConvertAll(w => w.Id))
        {
            workstations.ForEach(w => m_names[w.Id] = w.Name);
        }

        private readonly Dictionary<WorkstationId, string> m_names = new Dictionary<WorkstationId, string>();

        public List<WorkstationId> WorkstationIds { get; private set; }
        public int Count { get { return WorkstationIds.Count; } }

        public IEnumerable<WorkstationTaskStatus> All
        {
            get
            {
                foreach (WorkstationId id in WorkstationIds)
                {
                    string name;
                    yield return new WorkstationTaskStatus(id, m_names.TryGetValue(id, out name) ? name : id.ToString());
                }
            }
        }

        public void Add(WorkstationId id)
        {
            WorkstationIds.Add(id);
        }
    }

    public class Task
    {
        public Task(TaskActionParams taskActionParams, TaskWorkstations workstations, ETaskTense tense, ActionBehaviour behaviour)
        {
            Id = new TaskId();
            TaskActionParams = taskActionParams;
            Workstations = workstations;
            Tense = tense;
            Behaviour = behaviour;
        }

        public TaskId Id { get; private set; }
        public TaskActionParams TaskActionParams { get; private set; }
        public TaskWorkstations Workstations { get; private set; }
        public ETaskTense Tense { get; private set; }
        public ActionBehaviour Behaviour { get; set; }
        public EDisplayOptions DisplayOptions { get; set; }
    }

    public class WorkstationTaskStatus
    {
        public WorkstationTaskStatus(WorkstationId id, string displayName)
        {
            WorkstationId = id;
            WorkstationDisplayName = displayName;
        }

        public WorkstationId WorkstationId { get; private set; }
        public string WorkstationDisplayName { get; private set; }
        public ICoreActionResult ActionResult { get; set; }

        public EWksState WksState
        {
            get { return ActionResult == null ? EWksState.EWksState_Running : (ActionResult.Succeeded ? EWksState.EWksState_Succeeded : EWksState.EWksState_Failed); }
        }
    }

    public enum EWksState { EWksState_Running, EWksState_Succeeded, EWksState_Failed }

    public class WorkstationTaskStatusCollection : List<WorkstationTaskStatus>
    {
    }

    /// <summary>The workstations of a task and how each one ended.</summary>
    public class TaskStatusWorkstations
    {
        public TaskStatusWorkstations(WorkstationTaskStatusCollection all)
        {
            All = all;
        }

        public WorkstationTaskStatusCollection All { get; private set; }
        public int Count { get { return All.Count; } }
        public bool AllWorkstationsFailed { get { return All.TrueForAll(w => w.WksState == EWksState.EWksState_Failed); } }
        public bool AllWorkstationsSucceeded { get { return All.TrueForAll(w => w.WksState == EWksState.EWksState_Succeeded); } }
        public IEnumerable<WorkstationId> WorkstationIds { get { return All.Select(w => w.WorkstationId); } }
    }

    public class TaskStatus
    {
        public TaskStatus(Task task, WorkstationTaskStatusCollection workstations)
        {
            Task = task;
            Workstations = new TaskStatusWorkstations(workstations);
        }

        public Task Task { get; private set; }
        public TaskActionParams TaskActionParams { get { return Task.TaskActionParams; } }
        public ETaskTense Tense { get { return Task.Tense; } }
        public TaskStatusWorkstations Workstations { get; private set; }
        public bool Completed { get { return Workstations.All.TrueForAll(w => w.ActionResult != null); } }
    }

    public interface ITaskEventSubscriber
    {
        void OnTaskEvent(TaskId taskId, Task task, ETaskEventType taskEventType);
    }

    public class TaskFactory
    {
        public Task CreateTask(TaskActionParams taskActionParams, TaskWorkstations workstations, ETaskTense tense)
        {
            return new Task(taskActionParams, workstations, tense, null);
        }

        public Task CreateTask(TaskActionParams taskActionParams, TaskWorkstations workstations, ETaskTense tense, ActionBehaviour behaviour)
        {
            return new Task(taskActionParams, workstations, tense, behaviour);
        }

        public TaskWorkstations CreateTaskWorkstations(List<WorkstationId> workstations)
        {
            return new TaskWorkstations(workstations);
        }

        public TaskWorkstations CreateTaskWorkstations(IEnumerable<WorkstationId> workstations)
        {
            return new TaskWorkstations(workstations.ToList());
        }
    }

    public interface ITaskProcessor
    {
        TaskFactory Factory { get; }
        void EnqueueTask(Task task);
        TaskStatus GetTaskStatus(TaskId taskId);
        IEnumerable<TaskStatus> GetTaskStatus(ActionId actionId);
        IEnumerable<TaskStatus> GetTaskStatus(WorkstationId workstation);
        void SubscribeToTaskEvents(TaskId taskId, ETaskEventType eventType, ITaskEventSubscriber subscriber);
    }
}
