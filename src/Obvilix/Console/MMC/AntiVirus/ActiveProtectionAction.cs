using System;
using System.Collections.Generic;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Parameters of the Active Protection enable and disable tasks.
    /// </summary>
    [Serializable]
    class ActiveProtectionActionParams : TaskActionParams
    {
        public ActiveProtectionActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public ActiveProtectionActionParams(ActiveProtectionActionParams src)
            : base((TaskActionParams)src)
        {
        }

        public override Obvilix.Console.SDK.TaskActionParams Clone()
        {
            return new ActiveProtectionActionParams(this);
        }
    }

    /// <summary>
    /// Sends the Active Protection enable or disable request to the workstation agent and waits for its APStatus.
    /// </summary>
    class ActiveProtectionActionProcessor : ActionProcessor
    {
        private ActionId m_thisActionId = null;
        ICoreServer m_OwnerServer;
        int m_taskTimeOutInMinutes;

        Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("AntiVirusVelmeto", "ActiveProtectionActionProcessor");

        public ActiveProtectionActionProcessor(ActionId actionId, INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
            : base(netComm)
        {
            m_thisActionId = actionId;
            m_OwnerServer = i_coreServer;
            m_taskTimeOutInMinutes = taskTimeOutInMinutes;
        }

        public override ActionId ActionId
        {
            get
            {
                return m_thisActionId;
            }
        }

        private static int GetDisableMinutes(ActionId i_actionId)
        {
            if (i_actionId.Equals(AntiVirusConstants.antiVirusDisableAP5Minutes))
                return 5;
            if (i_actionId.Equals(AntiVirusConstants.antiVirusDisableAP15Minutes))
                return 15;
            if (i_actionId.Equals(AntiVirusConstants.antiVirusDisableAP30Minutes))
                return 30;
            if (i_actionId.Equals(AntiVirusConstants.antiVirusDisableAP1Hour))
                return 60;
            if (i_actionId.Equals(AntiVirusConstants.antiVirusDisableAPUntilCompRestart))
                return -1;
            if (i_actionId.Equals(AntiVirusConstants.antiVirusDisableAPPermanently))
                return 0;
            throw new ArgumentException("Not an Active Protection action: " + i_actionId);
        }

        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;

            TaskActionResult result = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);

            ActiveProtectionActionParams actionParams = (ActiveProtectionActionParams)actionThreadProcInfo.TaskActionParams;
            m_tracer.Assert(actionParams != null);

            bool bEnable = actionParams.ActionId.Equals(AntiVirusConstants.antiVirusEnableAP);
            int iDisableMinutes = bEnable ? 0 : GetDisableMinutes(actionParams.ActionId);
            int iDesiredAPStatus = bEnable ? 1 : 0;

            List<WorkstationId> arrWorkstationId = new List<WorkstationId>();
            arrWorkstationId.Add(actionThreadProcInfo.WorkstationId);

            Obvilix.Console.SDK.Datastore.DataStoreAccessHelper dataHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);
            Obvilix.Console.SDK.Datastore.StatusDataResult statusResult = dataHelper.GetStatusData(arrWorkstationId);

            Obvilix.Console.SDK.StatusItemId statItemId = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "APStatus");
            try
            {
                Obvilix.Console.SDK.WorkstationStatus wsStatus;
                statusResult.Data.TryGetValue(actionThreadProcInfo.WorkstationId, out wsStatus);

                int iAPStatus = Int32.Parse(wsStatus.GetStatusItemValue(statItemId).ToString());
                if (bEnable && iAPStatus != 0)
                {
                    actionThreadProcInfo.Done(result);
                    return;
                }
            }
            catch (Exception e)
            {
                m_tracer.Trace("ActiveProtectionActionProcessor::ProcessActionThreadProc Error Message : " + e.Message + " - Was unable to retrieve or Parse AP Status");
            }

            object[] outputParams;
            object[] inputParams = new object[] { "Enable", "boolean", bEnable, "DisableMinutes", "sint32", iDisableMinutes };

            CommunicationResult comResult = NetComm.InvokeRemoteMethod(actionThreadProcInfo.WorkstationId, actionThreadProcInfo.ConnectionInfo, "root\\Obvilix|AntiVirusBD_v1|", "EnableActiveProtection", inputParams, out outputParams);

            if (comResult.Failed)
            {
                result = TaskActionResult.CreateTaskCommunicationResult(comResult);
            }
            else
            {
                int resultCode = 0;
                if (outputParams != null)
                {
                    resultCode = (int)NetComm.RetrieveParamValue(outputParams, "ResultCode");
                }

                AntiVirusActionFailureCode failureCode;
                switch (resultCode)
                {
                    case 0: failureCode = AntiVirusActionFailureCode.no_failure; break;
                    case 2: failureCode = AntiVirusActionFailureCode.errorFixNowInProgress; break;
                    case 5: failureCode = AntiVirusActionFailureCode.trialExpired; break;
                    case 6: failureCode = AntiVirusActionFailureCode.error_purchaseAVE_License; break;
                    default: failureCode = AntiVirusActionFailureCode.failed; break;
                }
                result = new AntiVirusActionResult(failureCode);
            }

            if (result.ResultCode == (int)AntiVirusActionFailureCode.no_failure)
            {
                TaskSynchronisationHelper syncHelper = new TaskSynchronisationHelper(dataHelper, actionThreadProcInfo, NetComm);

                Dictionary<Obvilix.Console.SDK.StatusItemId, StatusItemParam> desiredStat = new Dictionary<Obvilix.Console.SDK.StatusItemId, StatusItemParam>();
                desiredStat.Add(statItemId, new StatusItemParam(iDesiredAPStatus, OperationEnum.Equals));

                if (syncHelper.WaitForStatusChanged(desiredStat, m_taskTimeOutInMinutes) == RefreshStatus.TIMEDOUT)
                {
                    result = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                }
            }
            actionThreadProcInfo.Done(result);
        }
    }
}
