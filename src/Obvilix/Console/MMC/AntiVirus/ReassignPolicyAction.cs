/*
 * Pushes a policy, given as settings XML, to one workstation and confirms it by waiting for the
 * workstation to report that policy. The processor sends the XML through the remote SetConfig
 * method, parses the same XML with AVConfiguration to get the policy name and timestamp, and maps
 * ResultCode and ReturnValue to a failure code. On success, TaskSynchronisationHelper polls the
 * data store until PolicyName and PolicyTimeStamp both equal the parsed values or the configured
 * minutes pass. Done is called once with the final result.
 */
using System;
using System.Collections.Generic;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Carries the policy XML; Clone returns a new params object holding the same XML string and
    /// base fields.
    /// </summary>
    [Serializable]
    class ReassignPolicyActionParams : TaskActionParams
    {
        protected string m_PolicySettingsXml;

        public string PolicySettingsXml
        {
            get { return m_PolicySettingsXml; }
            set { m_PolicySettingsXml = value; }
        }

        public ReassignPolicyActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public ReassignPolicyActionParams(ReassignPolicyActionParams src)
            : base((TaskActionParams)src)
        {
            m_PolicySettingsXml = src.PolicySettingsXml;
        }

        public override Obvilix.Console.SDK.TaskActionParams Clone()
        {
            return new ReassignPolicyActionParams(this);
        }
    }

    // Main Requester class for handling Reassign Policy
    class ReassignPolicyActionProcessor : ActionProcessor
    {
        private ActionId m_thisActionId = null;
        /// <summary>
        /// Creates the data store helper that the status wait uses.
        /// </summary>
        ICoreServer m_OwnerServer;
        /// <summary>
        /// Upper bound in minutes passed to WaitForStatusChanged.
        /// </summary>
        int m_taskTimeOutInMinutes;
        Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("AntiVirusVelmeto", "ReassignPolicyActionProcessor");

        public ReassignPolicyActionProcessor(ActionId actionId, INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
            : base(netComm)
        {
            m_thisActionId = actionId;  // base.ActionId overrided already to return m_thisActionId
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

        /// <summary>
        /// Expects an ActionThreadProcInfo carrying ReassignPolicyActionParams. A null params
        /// object leaves the result failed and skips both the call and the wait.
        /// </summary>
        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;

            // This app does not use the Results image index or text that is carried in the CommunicationResult object
            //   It uses the Failure Code to determine the failure, and as such had to be overrided with its own custom 
            //   TaskActionResult-based class
            TaskActionResult result = new AntiVirusActionResult( AntiVirusActionFailureCode.failed );

            // These stay null when the parameters are null, and they are only read on the success
            // path, which needs non-null parameters.
            string policyName = null;
            string policyTimeStamp = null;
            ReassignPolicyActionParams actionParams = (ReassignPolicyActionParams)actionThreadProcInfo.TaskActionParams;
            m_tracer.Assert(actionParams != null);

            List<Obvilix.Console.Common.WorkstationId> arrWorkstationId = new List<WorkstationId>();
            arrWorkstationId.Add(actionThreadProcInfo.WorkstationId);
            // Created before the remote call so the same helper can serve the status wait later.
            Obvilix.Console.SDK.Datastore.DataStoreAccessHelper dataHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);

            Obvilix.Console.SDK.Datastore.StatusDataResult statusResult = dataHelper.GetStatusData(arrWorkstationId);

            if (actionParams != null)
            {
                object[] outputParams;

                // A single string input named ConfigXml holds the whole policy XML.
                object[] inputParams = new object[] 
                {   
                    "ConfigXml", "string", actionParams.PolicySettingsXml,
                };

                // Make the Remote WMI method InvokeRemoteMethod
                CommunicationResult comResult =
                    NetComm.InvokeRemoteMethod
                    (
                        actionThreadProcInfo.WorkstationId,
                        actionThreadProcInfo.ConnectionInfo,
                        "root\\Obvilix|AntiVirusBD_v1|",
                        "SetConfig",
                        inputParams,
                        out outputParams
                    );

                // The XML is parsed after the remote call, whatever its outcome, to learn the name
                // and timestamp the workstation should report.
                AVConfiguration conf = new AVConfiguration();
                conf.FromXmlString(actionParams.PolicySettingsXml);
                policyName = conf.PolicyName;
                policyTimeStamp = conf.TimeStamp;

                if (comResult.Failed)
                {
                    result = TaskActionResult.CreateTaskCommunicationResult(comResult);
                }
                else
                {
                    int resultCode = 0;
                    bool returnValue = false;
                    // Missing output leaves resultCode 0 and returnValue false, which falls
                    // through to failed.
                    if (outputParams != null && outputParams.Length != 0)
                    {
                        resultCode = (int)NetComm.RetrieveParamValue(outputParams, "ResultCode");
                        // Any positive ReturnValue means success, whatever the ResultCode.
                        returnValue = ((int)NetComm.RetrieveParamValue(outputParams, "ReturnValue")) > 0;
                    }

                    AntiVirusActionFailureCode failureCode;

                    if (returnValue)
                    {
                        // Example: ReturnValue 1 with ResultCode 3 gives no_failure, while
                        // ReturnValue 0 with ResultCode 3 gives errorThreatDefsUpdateInProgress.
                        failureCode = AntiVirusActionFailureCode.no_failure;
                    }
                    else
                    {
                        // Set the failure code to what was returned from the WMI call
                        if (resultCode == 1)
                        {
                            failureCode = AntiVirusActionFailureCode.errorActionNotAllowedScanInProgress; //ACTION_NOT_ALLOWED_SCAN_IN_PROGRESS
                        }
                        else if (resultCode == 2)
                        {
                            failureCode = AntiVirusActionFailureCode.errorFixNowInProgress; //FIXNOW_IN_PROGRESS
                        }
                        else if (resultCode == 3)
                        {
                            failureCode = AntiVirusActionFailureCode.errorThreatDefsUpdateInProgress; //DU_IN_PROGRESS
                        }
                        else
                        {
                            // Codes other than 1, 2 and 3 end here, including 0, so a zero
                            // ResultCode without a positive ReturnValue counts as failed.
                            failureCode = AntiVirusActionFailureCode.failed;
                        }
                    }
                    result = new AntiVirusActionResult(failureCode);
                }
            }

            // **** careful, Applying changes to AVEP doesnt mean AVEP is updated and this is a async change.
            // Hence explicitly wait for the status that gets reported within timeout limits
            if (result.ResultCode == (int)AntiVirusActionFailureCode.no_failure)
            {

                // The wait uses the same data store helper and thread info as the rest of the
                // task.
                TaskSynchronisationHelper syncHelper = new TaskSynchronisationHelper(dataHelper, actionThreadProcInfo, NetComm);

                Obvilix.Console.SDK.StatusItemId policyNameStId = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "PolicyName");
                Obvilix.Console.SDK.StatusItemId policyTimeStampStId = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "PolicyTimeStamp");

                Dictionary<Obvilix.Console.SDK.StatusItemId, StatusItemParam> desiredStat = new Dictionary<Obvilix.Console.SDK.StatusItemId, StatusItemParam>();
                // Both the name and the timestamp must match, so a workstation that still reports
                // the same policy name with an older timestamp is not taken as updated.
                StatusItemParam namesucc = new StatusItemParam(policyName, OperationEnum.Equals);
                desiredStat.Add(policyNameStId, namesucc);
                namesucc = new StatusItemParam(policyTimeStamp, OperationEnum.Equals);
                desiredStat.Add(policyTimeStampStId, namesucc);

                // A TIMEDOUT outcome replaces success with StatusNotReportedWithinTime; other
                // outcomes keep no_failure.
                if (syncHelper.WaitForStatusChanged(desiredStat, m_taskTimeOutInMinutes) == RefreshStatus.TIMEDOUT)
                {
                    result = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                }

            }

            // Marks the action thread processing as completed
            actionThreadProcInfo.Done( result );
        }

        
    }   
}
