/*
 * Pushes a license key to one workstation through a remote SetLicense call and reports whether the
 * workstation accepted it. A ResultCode of 0 counts as success; any other code, or no output at
 * all, is failed. On success the key is decrypted locally, and if that yields a non-empty string
 * the processor waits, within the configured timeout, for the workstation's License status item to
 * equal it.
 */
using System;
using System.Collections.Generic;

using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    class SetLicenseActionProcessor : ActionProcessor
    {
        private ActionId m_thisActionId;

        public SetLicenseActionProcessor(ActionId actionId, INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
            : base(netComm)
        {
            m_thisActionId = actionId;
            m_OwnerServer = i_coreServer;
            m_taskTimeOutInMinutes = taskTimeOutInMinutes;
        }

        public override ActionId ActionId
        {
            get { return m_thisActionId; }
        }

        private Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing
            ("AntiVirusVelmeto", "ScanActionProcessor");

        private ICoreServer m_OwnerServer;
        private int m_taskTimeOutInMinutes;

        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo info = (ActionThreadProcInfo)actionThreadProcInfoObj;
            TaskActionResult taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);

            // Stays null if the params are null; otherwise it becomes the decrypted key, or an
            // empty string when decryption fails, and either empty case skips the status wait.
            string attemptedLicenseKey = null;

            SetLicenseActionParams actionParam = (SetLicenseActionParams)info.TaskActionParams;
            m_tracer.Assert(actionParam != null);

            List<WorkstationId> wksIdList = new List<WorkstationId>();
            wksIdList.Add(info.WorkstationId);
            DataStoreAccessHelper AccessHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);
            AccessHelper.GetStatusData(wksIdList);

            if (actionParam != null)
            {
                object[] outVars;
 
                //  Invoke the method as it needs to the license key          
                CommunicationResult cr = NetComm.InvokeRemoteMethod(
                                            info.WorkstationId,
                                            info.ConnectionInfo,
                                            "root\\Obvilix|AntiVirusBD_v1|",
                                            "SetLicense",
                                            new object[] { "LicenseKey", "string", actionParam.LicenseKey },
                                            out outVars);

                // Semantically this event represents trying a key ... not necessarily successful.
                if (!MsiHelper.DecryptString(actionParam.LicenseKey, ref attemptedLicenseKey))
                    attemptedLicenseKey = string.Empty;

                // The decryption above runs even when the call failed; its result is used only
                // when the task ends in success.
                if (cr.Failed)
                {
                    taskResult = TaskActionResult.CreateTaskCommunicationResult(cr);
                }
                else
                {
                    // Both branches below overwrite this, so the outcome rests only on outVars.
                    taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
                    if (outVars != null && outVars.Length > 0)
                    {
                        // Only an Int32 ResultCode of exactly 0 is success; for example 1 or -1
                        // gives failed, and a non-Int32 value throws InvalidCastException.
                        if ((Int32)NetComm.RetrieveParamValue(outVars, "ResultCode") == 0)
                        {
                            taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
                        }
                        else
                        {
                            taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                        }
                    }
                    else
                    {
                        // A null or empty output array means no ResultCode came back, which counts
                        // as failure.
                        taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                    }
                }
            }

            // With null params taskResult is still the initial no_failure, so this check and
            // info.Done still run, but the wait is skipped because the key is null.
            if (taskResult.ResultCode == (int)CoreActionResult.Success)
            {
                // An empty decrypted key leaves nothing to compare against, so the task succeeds
                // without waiting.
                if (!string.IsNullOrEmpty(attemptedLicenseKey))    
                {
                    TaskSynchronisationHelper helper = new TaskSynchronisationHelper(
                                    AccessHelper, info, NetComm);

                    //Workstation status
                    StatusItemId StatusWithLicenseKeyInStatus = new StatusItemId(AntiVirusConstants.ProductId, "License");

                    Dictionary<StatusItemId, StatusItemParam> statusMap =
                                new Dictionary<StatusItemId, StatusItemParam>();

                    // Compares the decrypted key, not the encrypted form that was sent, with what
                    // the workstation reports as License.
                    StatusItemParam param = new StatusItemParam(attemptedLicenseKey, OperationEnum.Equals);
                    statusMap.Add(StatusWithLicenseKeyInStatus, param);

                    // Only TIMEDOUT turns into a failure; any other wait outcome keeps the success
                    // result.
                    int waitResult = helper.WaitForStatusChanged(statusMap, m_taskTimeOutInMinutes);
                    if (waitResult == RefreshStatus.TIMEDOUT)
                    {
                        taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                    } 
                }
            }

            info.Done(taskResult);
        }
    }
}
