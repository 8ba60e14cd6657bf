/*
 * Runs one scan action on a workstation: starting a deep, quick or custom scan, or stopping the
 * current one. The params' action id decides which remote method is called. The returned
 * ResultCode is mapped onto an antivirus failure code, while bSuccess marks accepted results that
 * still need a status wait. Only an abort that maps to success then waits, within the configured
 * timeout, for the ScanComplete status item to equal 0. The outcome goes back through info.Done.
 */
using System;
using System.Collections.Generic;

using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;

namespace Obvilix.Console.MMC.AntiVirus
{
    class ScanActionProcessor : ActionProcessor
    {
        /// <summary>
        /// The id passed in at construction and returned by ActionId; the branching below looks at
        /// the params' action id instead.
        /// </summary>
        private ActionId m_thisActionId;

        public ScanActionProcessor(ActionId actionId, INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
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
            ScanActionParams actionParam = (ScanActionParams)info.TaskActionParams;
            m_tracer.Assert(actionParam != null);

            List<WorkstationId> wksIdList = new List<WorkstationId>();
            wksIdList.Add(info.WorkstationId);
            DataStoreAccessHelper AccessHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);
            AccessHelper.GetStatusData(wksIdList);

            // Only the abort path uses this item, waiting until ScanComplete reports 0.
            StatusItemId statusItemId = new StatusItemId(AntiVirusConstants.ProductId, "ScanComplete");

            // The value an abort waits for in ScanComplete; nothing changes it, so the target is
            // always 0.
            int scancepmpleted = 0;

            if (actionParam != null)
            {
                object[] outVars;
                CommunicationResult cr;
                // Cleared by result codes that count as success but must not lead to the status
                // wait.
                bool bSuccess = true;
                if (actionParam.ActionId.Equals(AntiVirusConstants.antiVirusScan_Abort))
                {
                    // StopScan takes no arguments, so null is passed as the parameter array.
                    cr = NetComm.InvokeRemoteMethod(
                                        info.WorkstationId,
                                        info.ConnectionInfo,
                                        "root\\Obvilix|AntiVirusBD_v1|",
                                        "StopScan",
                                        null,
                                        out outVars);
                }
                else if (actionParam.ActionId.Equals(AntiVirusConstants.antiVirusScan_Deep) ||
                         actionParam.ActionId.Equals(AntiVirusConstants.antiVirusScan_Quick) ||
                         actionParam.ActionId.Equals(AntiVirusConstants.antiVirusScan_Custom))
                {
                    // All three scan ids call the same StartScan method with one name, type, value
                    // triple; the optional string is the only input that differs between them
                    // here.
                    cr = NetComm.InvokeRemoteMethod(
                        info.WorkstationId,
                        info.ConnectionInfo,
                        "root\\Obvilix|AntiVirusBD_v1|",
                        "StartScan",
                        new object[] { "ScanSetting", "string", actionParam.OptionalParamString },
                        out outVars);
                }
                else
                {
                    // Any other action id in the params ends here, with a bare Exception thrown
                    // out of the thread procedure.
                    throw new Exception();
                }

                if (cr.Failed)
                {
                    taskResult = TaskActionResult.CreateTaskCommunicationResult(cr);
                }
                else
                {
                    int resultCode = 0;
                    // With no output values resultCode stays 0, which falls to the default case
                    // and maps to failed.
                    if (outVars != null && outVars.Length > 0)
                    {
                        // The cast assumes ResultCode comes back as a boxed Int32; another boxed
                        // type throws InvalidCastException.
                        resultCode = (Int32)NetComm.RetrieveParamValue(outVars, "ResultCode");
                    }

                    AntiVirusActionFailureCode res;

                    // Codes 1 to 4 are plain success; 6, 7, 9 and 15 count as success without a
                    // wait; 5, 8, 10, 12 and 14 map to specific errors; anything else, such as 0,
                    // 11 or 13, maps to failed.
                    switch (resultCode)
                    {
                        case 1:     // AVE_ERR_SUCCESS
                        case 2:     // AVE_ERR_START_SCAN_SUFFCESS_SCAN_PAUSED
                        case 3:     // AVE_ERR_BDID_NOT_SUBSCRIBED_SCAN_STARTED_WITH_DEFAULT
                        case 4:     // AVE_ERR_NO_ACTIVE_SCAN_SCAN_STARTED
                            res = AntiVirusActionFailureCode.no_failure;
                            break;
                        case 5:     // AVE_ERR_SCAN_ALREADY_ACTIVE
                            res = AntiVirusActionFailureCode.errorScanFailedScanAlreadyActive;
                            break;
                        case 6:     // AVE_ERR_NO_ACTIVE_SCAN_RESUMED
                        case 7:     // AVE_ERR_NO_ACTIVE_SCAN_ABORTED
                        case 9:     // AVE_ERR_SCAN_PAUSED                
                            res = AntiVirusActionFailureCode.no_failure;
                            bSuccess = false;
                            break;
                        case 8:     // AVE_ERR_NO_PAUSED_SCAN_RESUMED
                            res = AntiVirusActionFailureCode.errorInvalidActionNoPausedScanToResume;
                            break;
                        case 10:    // AVE_ERR_DEFSDIR_NONEXISTENT
                            res = AntiVirusActionFailureCode.errorNoDefs;
                            break;
                        case 12:    // AVE_ERR_THREATDEFS_UPDATE_IN_PROGRESS
                            res = AntiVirusActionFailureCode.errorThreatDefsUpdateInProgress;
                            break;
                        case 14:    // AVE_ERR_FIX_NOW_IN_PROGRESS
                            res = AntiVirusActionFailureCode.errorFixNowInProgress;
                            break;                      
                        case 15:    // AVE_ERR_NO_ACTIVE_SCAN_TO_PROCESS
                            res = AntiVirusActionFailureCode.no_failure;
                            //Do not wait for the scan status.
                            bSuccess = false;
                            break;
                        default:
                            res = AntiVirusActionFailureCode.failed;
                            break;
                    }

                    taskResult = new AntiVirusActionResult(res);
                }

                // A wait only happens when the mapped code is success and bSuccess is still set.
                // For example, code 1 on an abort waits, but code 7 on an abort does not.
                if ((taskResult.ResultCode == (int)CoreActionResult.Success) && bSuccess)
                {
                    //workstation status
                    Dictionary<StatusItemId, StatusItemParam> statusMap =
                        new Dictionary<StatusItemId, StatusItemParam>();

                    // Start-scan actions add nothing to the map, so they finish as soon as the
                    // call succeeds.
                    if (actionParam.ActionId.Equals(AntiVirusConstants.antiVirusScan_Abort))
                    {
                        StatusItemParam param = new StatusItemParam(scancepmpleted, OperationEnum.Equals);
                        statusMap.Add(statusItemId, param);
                    }

                    if (statusMap.Count > 0)
                    {
                        TaskSynchronisationHelper helper = new TaskSynchronisationHelper(
                            AccessHelper, info, NetComm);
                        // Waits up to m_taskTimeOutInMinutes for ScanComplete to equal 0; only
                        // TIMEDOUT changes the result, and other wait outcomes keep success.
                        int waitResult = helper.WaitForStatusChanged(statusMap, m_taskTimeOutInMinutes);
                        if (waitResult == RefreshStatus.TIMEDOUT)
                        {
                            taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                        }
                    }
                }

                info.Done(taskResult);
                return;
            }
        }
    }
}
