/*
 * Turns firewall protection on or off on one workstation and waits until the workstation reports
 * the new state. The processor first reads the stored FirewallStatus for the workstation from the
 * data store and completes at once if that state already matches the request. Otherwise it calls
 * the remote EnableFirewall method with a boolean and maps the ResultCode to a failure code. On
 * success, TaskSynchronisationHelper waits up to the configured minutes for FirewallStatus to
 * equal 1 or 0. The data store helper created for the first read is reused for that wait.
 */
using System;
using System.Collections.Generic;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Carries no data beyond the ActionId, which alone decides between enabling and disabling.
    /// </summary>
    [Serializable]
    class FirewallProtectionActionParams : TaskActionParams
    {
        public FirewallProtectionActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public FirewallProtectionActionParams(FirewallProtectionActionParams src)
            : base((TaskActionParams)src)
        {
        }

        public override Obvilix.Console.SDK.TaskActionParams Clone()
        {
            return new FirewallProtectionActionParams(this);
        }
    }
    // Main Requester class for handling the Firewall Action
    class FirewallProtectionActionProcessor : ActionProcessor
    {
        private ActionId m_thisActionId = null;
        /// <summary>
        /// Supplies the data store helper used both for the initial status read and for the wait
        /// after success.
        /// </summary>
        ICoreServer m_OwnerServer;
        /// <summary>
        /// Passed to WaitForStatusChanged as the limit on waiting for the reported status.
        /// </summary>
        int m_taskTimeOutInMinutes;

        Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("AntiVirusVelmeto", "FirewallProtectionActionProcessor");

        public FirewallProtectionActionProcessor(ActionId actionId, INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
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
        /// The result starts as no_failure, because the early return for an already matching state
        /// reports that value unchanged.
        /// </summary>
        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;

            // This app does not use the Results image index or text that is carried in the CommunicationResult object
            //   It uses the Failure Code to determine the failure, and as such had to be overrided with its own custom 
            //   TaskActionResult-based class
            TaskActionResult result = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);

            FirewallProtectionActionParams actionParams = (FirewallProtectionActionParams)actionThreadProcInfo.TaskActionParams;
            // The desired status for the wait: it stays 0 for disable and becomes 1 for enable.
            int firewallStatus = 0;
            
            // True only for the enable action id; any other id, including disable, leaves it
            // false.
            bool boolFirewallStatus = false;

            if(actionParams.ActionId.Equals(AntiVirusConstants.antiVirusEnableFirewallProtection))
                boolFirewallStatus = true;

            m_tracer.Assert(actionParams != null);

            List< WorkstationId >
                arrWorkstationId = new List< WorkstationId >();

            arrWorkstationId.Add( actionThreadProcInfo.WorkstationId );

            Obvilix.Console.SDK.Datastore.DataStoreAccessHelper dataHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);

            Obvilix.Console.SDK.Datastore.StatusDataResult statusResult = dataHelper.GetStatusData(arrWorkstationId);

            // The same status item id is read here and waited on after a successful call.
            Obvilix.Console.SDK.StatusItemId statItemId = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "FirewallStatus");
            try
            {                
                Obvilix.Console.SDK.WorkstationStatus wsStatus;
                // When the workstation has no entry, wsStatus stays null and the status read
                // throws; the catch below traces this and processing continues to the remote call.
                statusResult.Data.TryGetValue(actionThreadProcInfo.WorkstationId, out wsStatus);
                
                int iFirewallStatus = Int32.Parse(wsStatus.GetStatusItemValue(statItemId).ToString());
                
                // 2 =FW_N/A 
                // 3 =.FW_NOVELL_N/A 
                // *NOTE* - If the Firewall Protection state returned from any check in is N/A (2 or 3) then the task will be sent down as above always
                
                if (iFirewallStatus != (int)Obvilix.Console.SDK.Enums.FirewallProtectionState.FW_Not_Applicable && iFirewallStatus != (int)Obvilix.Console.SDK.Enums.FirewallProtectionState.FW_Novell_NA)
                {
                    // Every value other than 0 and the two not-applicable states counts as
                    // enabled. For example, a stored 1 with an enable request skips the remote
                    // call and completes with no_failure.
                    bool boolCurrentFiewallStatus = (iFirewallStatus == 0) ? false : true;

                    // if the result of task is same as the current firewall protection then just dont execute the task. 
                    if (boolFirewallStatus == boolCurrentFiewallStatus)
                    {
                        actionThreadProcInfo.Done(result);
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                // A read or parse failure is only traced; the task then goes on as if the current
                // state were unknown.
                m_tracer.Trace("FirewallProtectionActionProcessor::ProcessActionThreadProc Error Message : " + e.Message + " - Was unable to retrieve or Parse FW Status to bool");
            }
            
            if (actionParams != null)
            {
                object[] outputParams;
                CommunicationResult comResult;
                

                // Only the enable and disable ids are accepted; any other id throws before Done is
                // called.
                if (actionParams.ActionId.Equals(AntiVirusConstants.antiVirusEnableFirewallProtection) 
                    || actionParams.ActionId.Equals(AntiVirusConstants.antiVirusDisableFirewallProtection))
                {
                    if (boolFirewallStatus)
                        firewallStatus = 1;

                    // The remote method takes one boolean named Enable, true for enabling and
                    // false for disabling.
                    object[] inputParams = new object[] {  "Enable", "boolean",boolFirewallStatus};

                    // Make the Remote WMI method InvokeRemoteMethod
                    comResult = NetComm.InvokeRemoteMethod(actionThreadProcInfo.WorkstationId, actionThreadProcInfo.ConnectionInfo, "root\\Obvilix|AntiVirusBD_v1|", "EnableFirewall", inputParams, out outputParams);
                }
                else
                {
                    throw new Exception();
                }

                if (comResult.Failed)
                {
                    result = TaskActionResult.CreateTaskCommunicationResult(comResult);
                }
                else
                {
                    
                    
                    int resultCode = 0;

                    // With no output parameters, the result code stays 0 and the call counts as
                    // success.
                    if (outputParams != null)
                    {
                        resultCode = (int)NetComm.RetrieveParamValue(outputParams, "ResultCode");
                    }

                    AntiVirusActionFailureCode failureCode;

                    // Example: ResultCode 4 gives errorFirewallDriversNotInstalled, and any value
                    // outside 0 to 6 gives failed.
                    switch (resultCode)
                    {
                        case 0: failureCode = AntiVirusActionFailureCode.no_failure; break;        //AV_NO_FAILURE
                        case 1: failureCode = AntiVirusActionFailureCode.errorFirewallPolicyDisabled; break;                 
                        case 2: failureCode = AntiVirusActionFailureCode.errorFixNowInProgress; break;
                        case 3: failureCode = AntiVirusActionFailureCode.errorNovellZenworksDetected; break;
                        case 4: failureCode = AntiVirusActionFailureCode.errorFirewallDriversNotInstalled; break;                 
                        case 5: failureCode = AntiVirusActionFailureCode.trialExpired; break;                     //AV_TRIAL_EXPIRED
                        case 6: failureCode = AntiVirusActionFailureCode.error_purchaseAVE_License; break;                     //AV_LICENSE_EXPIRED
                        default: failureCode = AntiVirusActionFailureCode.failed; break;
                    }

                    result = new AntiVirusActionResult(failureCode);
                    
                }
            }

            // **** careful, Applying changes to AVEP doesnt mean AVEP is updated and this is a async change.
            // Hence explicitly wait for the status that gets reported within timeout limits
            if ( result.ResultCode == (int)AntiVirusActionFailureCode.no_failure)
            {
                // Reuses the same data store helper to poll for the state the workstation reports.
                TaskSynchronisationHelper syncHelper = new TaskSynchronisationHelper(dataHelper, actionThreadProcInfo, NetComm);

                Dictionary<Obvilix.Console.SDK.StatusItemId, StatusItemParam > desiredStat = new Dictionary<Obvilix.Console.SDK.StatusItemId, StatusItemParam  >();
                // Waits for FirewallStatus to equal firewallStatus, which is 1 after enabling or 0
                // after disabling.
                StatusItemParam EnableFirewallSuccess = new StatusItemParam(firewallStatus, OperationEnum.Equals);
                desiredStat.Add(statItemId, EnableFirewallSuccess);

                // Only a TIMEDOUT outcome changes the result; any other outcome keeps no_failure.
                if (syncHelper.WaitForStatusChanged(desiredStat, m_taskTimeOutInMinutes) == RefreshStatus.TIMEDOUT)
                {
                    result = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime );
                }

            }
            // The early return above calls Done itself, so each run that does not throw calls Done
            // once.
            actionThreadProcInfo.Done(result);
        }
    }
}
