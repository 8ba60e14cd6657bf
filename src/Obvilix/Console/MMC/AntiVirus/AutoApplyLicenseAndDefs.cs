/*
 * Applies the server's anti-virus license and then all definitions to a chosen set of
 * workstations, by queueing tasks on the server's task processor. When a license key is present,
 * EnqueueTask queues a set-license task, stores its id and subscribes to its completion.
 * OnTaskEvent then queues the apply-all task once that license task completes. Without a key, the
 * apply-all task is queued directly. m_currentTaskId holds only the latest license task this
 * instance queued.
 */
using System;
using Obvilix.Console.SDK;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    class AutoApplyLicenseAndDefs : ITaskEventSubscriber
    {
        private ICoreServer m_ownerServer;
        private AntiVirusServerConfiguration m_avServerConfig;
        private TaskWorkstations m_selectedWorkstation;
        private TaskId m_currentTaskId;
        private Tracing m_Tracer;

        public AutoApplyLicenseAndDefs(ICoreServer i_coreServer, AntiVirusServerConfiguration avServerConfig, TaskWorkstations i_selectedWorkstation)
        {
            m_Tracer = new Tracing("Anti Virus", "Anti Virus Velmeto");
            m_ownerServer = i_coreServer; 
            m_avServerConfig = avServerConfig;
            m_selectedWorkstation = i_selectedWorkstation;
        }

        /// <summary>
        /// Returns after a warning when no server is set. LicenseInfo must be non-null here, which
        /// the server configuration's default constructor provides.
        /// </summary>
        public void EnqueueTask()
        {
            if (m_ownerServer == null)
            {
                m_Tracer.Warning("Unbale to apply license and defs as OwnerServer object is null.");
                return;
            }

            //Apply License First and then the sig. package
            if (!string.IsNullOrEmpty(m_avServerConfig.LicenseInfo.Key))
            {
                EnqueueLicenseTask();
            }
            else
            {
                EnqueueApplyAllTask();
            }
        }

        private void EnqueueApplyAllTask()
        {
            // Only this task gets an agent behaviour, built with a one-hour TimeSpan; the license
            // task uses the factory overload without one.
            ActionBehaviour agentBehavior = new ActionBehaviour(new TimeSpan(1,0,0));
            ApplyAllActionParams applyAllParams = new ApplyAllActionParams(AntiVirusConstants.antiVirusApplyAll);
            applyAllParams.TaskName = "AutoApplyDefs";
            Task applyAllTask = m_ownerServer.TaskProcessor.Factory.CreateTask(applyAllParams, m_selectedWorkstation, ETaskTense.ePresent,agentBehavior);

            // A null task from the factory is neither queued nor logged.
            if (applyAllTask != null)
            {
                m_Tracer.Trace("AutoApplyDefs Task is enqueued for : " + m_selectedWorkstation.Count);
                m_ownerServer.TaskProcessor.EnqueueTask(applyAllTask); 
            }
        }

        private void EnqueueLicenseTask()
        {
            SetLicenseActionParams licenseActionParams = new SetLicenseActionParams(AntiVirusConstants.antiVirusSetLicense);
            licenseActionParams.LicenseKey = m_avServerConfig.LicenseInfo.Key;
            licenseActionParams.TaskName = "AutoApplyLicense";

            Task setLicenseTask = m_ownerServer.TaskProcessor.Factory.CreateTask(licenseActionParams,
                                                                    m_selectedWorkstation,
                                                                    ETaskTense.ePresent);

            if(setLicenseTask != null)
            {
                // The id is stored so OnTaskEvent can recognise the completion of this particular
                // task.
                m_currentTaskId = setLicenseTask.Id;
                m_ownerServer.TaskProcessor.EnqueueTask(setLicenseTask);
                //subscribe to the task to get the event on succesful completion of the task
                //of applying license to all the selected workstations.
                m_ownerServer.TaskProcessor.SubscribeToTaskEvents(setLicenseTask.Id, ETaskEventType.TASK_EVENT_COMPLETED,this);
            }
        }

        #region ITaskEventSubscriber Members

        public void OnTaskEvent(TaskId taskId, Task task, ETaskEventType taskEventType)
        {
            // The event type is tested as a flag, so a combined value that includes completion
            // still starts the apply-all step. Events for any other task id are ignored.
            if ((m_currentTaskId == taskId) && (ETaskEventType.TASK_EVENT_COMPLETED & taskEventType) == ETaskEventType.TASK_EVENT_COMPLETED)
            {
                EnqueueApplyAllTask();
            }
            
        }

        #endregion
    }
}
