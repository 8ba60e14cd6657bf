using System;
using System.Collections.Generic;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Initialises a newly installed client: sends its policy, the licence key and the threat definitions, then waits for its policy status.
    /// </summary>
    class ApplyAllActionProcessor : ActionProcessor
    {
        private ActionId m_thisActionId = null;
        private AntiVirusServerConfiguration m_avServerConfig;
        private ICoreServer m_OwnerServer;
        private int m_taskTimeOutInMinutes;

        Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("AntiVirusVelmeto", "ApplyAllActionProcessor");

        public ApplyAllActionProcessor(ActionId actionId, INetworkCommunication netComm, AntiVirusServerConfiguration avServerConfig, ICoreServer i_coreServer, int taskTimeOutInMinutes)
            : base(netComm)
        {
            m_thisActionId = actionId;
            m_avServerConfig = avServerConfig;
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

        private AVConfiguration GetWorkstationPolicy(StatusDataResult i_statusResult, WorkstationId i_wksId)
        {
            AVConfiguration avConfig = null;
            try
            {
                WorkstationStatus wsStatus;
                if (i_statusResult != null && i_statusResult.Data.TryGetValue(i_wksId, out wsStatus) && wsStatus != null)
                {
                    object objPolicyId = wsStatus.GetStatusItemValue(new StatusItemId(AntiVirusConstants.ProductId, "PolicyId"));
                    if (objPolicyId != null)
                    {
                        string strPolicyName = m_avServerConfig.GetPolicyNameFromId(Int32.Parse(objPolicyId.ToString()));
                        if (!string.IsNullOrEmpty(strPolicyName))
                        {
                            m_avServerConfig.PolicyNameToPolicyConfigList.TryGetValue(strPolicyName, out avConfig);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_tracer.Trace("ApplyAllActionProcessor::GetWorkstationPolicy Error Message : " + e.Message);
            }
            if (avConfig == null)
            {
                m_avServerConfig.PolicyNameToPolicyConfigList.TryGetValue(AntiVirusConstants.defaultPolicyName, out avConfig);
            }
            return avConfig;
        }

        private TaskActionResult ApplyPolicy(ActionThreadProcInfo i_info, AVConfiguration i_avConfig)
        {
            object[] outputParams;
            CommunicationResult comResult = NetComm.InvokeRemoteMethod(i_info.WorkstationId, i_info.ConnectionInfo, "root\\Obvilix|AntiVirusBD_v1|", "SetConfig", new object[] { "ConfigXml", "string", i_avConfig.ToXmlString() }, out outputParams);
            if (comResult.Failed)
            {
                return TaskActionResult.CreateTaskCommunicationResult(comResult);
            }
            if (outputParams == null || outputParams.Length == 0 || (int)NetComm.RetrieveParamValue(outputParams, "ReturnValue") <= 0)
            {
                int resultCode = (outputParams == null || outputParams.Length == 0) ? -1 : (int)NetComm.RetrieveParamValue(outputParams, "ResultCode");
                switch (resultCode)
                {
                    case 1: return new AntiVirusActionResult(AntiVirusActionFailureCode.errorActionNotAllowedScanInProgress);
                    case 2: return new AntiVirusActionResult(AntiVirusActionFailureCode.errorFixNowInProgress);
                    case 3: return new AntiVirusActionResult(AntiVirusActionFailureCode.errorThreatDefsUpdateInProgress);
                    default: return new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                }
            }
            return new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
        }

        private TaskActionResult ApplyLicense(ActionThreadProcInfo i_info, string i_strLicenseKey)
        {
            object[] outputParams;
            CommunicationResult comResult = NetComm.InvokeRemoteMethod(i_info.WorkstationId, i_info.ConnectionInfo, "root\\Obvilix|AntiVirusBD_v1|", "SetLicense", new object[] { "LicenseKey", "string", i_strLicenseKey }, out outputParams);
            if (comResult.Failed)
            {
                return TaskActionResult.CreateTaskCommunicationResult(comResult);
            }
            if (outputParams != null && outputParams.Length > 0 && (Int32)NetComm.RetrieveParamValue(outputParams, "ResultCode") == 0)
            {
                return new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
            }
            return new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
        }

        private TaskActionResult ApplyDefinitions(ActionThreadProcInfo i_info)
        {
            object[] outputParams;
            CommunicationResult comResult = NetComm.InvokeRemoteMethod(i_info.WorkstationId, i_info.ConnectionInfo, "root\\Obvilix|AntiVirusBD_v1|", "UpdateThreatDefination", new object[] { "ThreatDefFilePath", "string", "1" }, out outputParams);
            if (comResult != null && comResult.Failed)
            {
                return TaskActionResult.CreateTaskCommunicationResult(comResult);
            }
            if (outputParams == null || outputParams.Length == 0)
            {
                return new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
            }
            object returnValue = NetComm.RetrieveParamValue(outputParams, "ReturnValue");
            switch ((int)NetComm.RetrieveParamValue(outputParams, "ResultCode"))
            {
                case 0: return new AntiVirusActionResult((returnValue != null && (int)returnValue == 1) ? AntiVirusActionFailureCode.no_failure : AntiVirusActionFailureCode.failed);
                case 1: return new AntiVirusActionResult(AntiVirusActionFailureCode.trialExpired);
                case 2: return new AntiVirusActionResult(AntiVirusActionFailureCode.errorThreatDefsUpdateInProgress);
                case 3: return new AntiVirusActionResult(AntiVirusActionFailureCode.errorActionNotAllowedScanInProgress);
                default: return new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
            }
        }

        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;
            ApplyAllActionParams actionParams = (ApplyAllActionParams)actionThreadProcInfo.TaskActionParams;
            m_tracer.Assert(actionParams != null);

            List<WorkstationId> arrWorkstationId = new List<WorkstationId>();
            arrWorkstationId.Add(actionThreadProcInfo.WorkstationId);
            DataStoreAccessHelper dataHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);
            StatusDataResult statusResult = dataHelper.GetStatusData(arrWorkstationId);

            AVConfiguration avConfig = GetWorkstationPolicy(statusResult, actionThreadProcInfo.WorkstationId);
            if (avConfig == null)
            {
                actionThreadProcInfo.Done(new AntiVirusActionResult(AntiVirusActionFailureCode.failed));
                return;
            }

            TaskActionResult result = ApplyPolicy(actionThreadProcInfo, avConfig);

            if (result.ResultCode == (int)AntiVirusActionFailureCode.no_failure && !string.IsNullOrEmpty(m_avServerConfig.LicenseInfo.Key))
            {
                result = ApplyLicense(actionThreadProcInfo, m_avServerConfig.LicenseInfo.Key);
            }

            if (result.ResultCode == (int)AntiVirusActionFailureCode.no_failure)
            {
                result = ApplyDefinitions(actionThreadProcInfo);
            }

            if (result.ResultCode == (int)AntiVirusActionFailureCode.no_failure)
            {
                TaskSynchronisationHelper syncHelper = new TaskSynchronisationHelper(dataHelper, actionThreadProcInfo, NetComm);

                Dictionary<StatusItemId, StatusItemParam> desiredStat = new Dictionary<StatusItemId, StatusItemParam>();
                desiredStat.Add(new StatusItemId(AntiVirusConstants.ProductId, "PolicyName"), new StatusItemParam(avConfig.PolicyName, OperationEnum.Equals));

                if (syncHelper.WaitForStatusChanged(desiredStat, m_taskTimeOutInMinutes) == RefreshStatus.TIMEDOUT)
                {
                    result = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                }
            }
            actionThreadProcInfo.Done(result);
        }
    }
}
