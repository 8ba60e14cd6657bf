using System;
using System.Collections.Generic;

using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.Common;
using System.Diagnostics;

namespace Obvilix.Console.MMC.AntiVirus
{
	/// <summary>
	/// This class implements the ActionProcessor to process Refresh action.
	/// </summary>
	class RefreshActionProcessor : ActionProcessor
    {
        #region Member Variables
        /// <summary>
        /// Variable holds an object of ActionId corresponding to this action
        /// </summary>
        ActionId m_thisActionId;

		/// <summary>
		/// The tracer for the AntiVirus
		/// </summary>
        Tracing m_tracer = new Tracing("AntiVirusVelmeto", "RefreshActionProcessor");

        /// <summary>
        /// The core server that uses this RefreshActionProcessor
        /// </summary>
        ICoreServer m_OwnerServer;

        /// <summary>
        /// Task Time out value
        /// </summary>
        private int m_taskTimeOutInMinutes;

        #endregion
        
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the RefreshActionProcessor class.
		/// </summary>
        public RefreshActionProcessor(ActionId actionId, INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
            : base(netComm)
		{
            m_thisActionId = actionId;
            m_OwnerServer = i_coreServer;
            m_taskTimeOutInMinutes = taskTimeOutInMinutes;
		}

        #endregion

        #region Public Functions
        /// <summary>
		/// The ActionId property holds the id of the Action being processed by the ActionProcessor object. 
		/// </summary>
		/// <value>The ID of the Action being processed.</value>
		public override ActionId ActionId
		{
			get
			{
				return m_thisActionId;
			}
		}
        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo threadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;
            TaskActionResult actionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
            RefreshActionParams refreshActionParams = (RefreshActionParams)threadProcInfo.TaskActionParams;

            m_tracer.Assert(refreshActionParams != null);            
            
            List<WorkstationId> refWksIdLst = new List<WorkstationId>();
            refWksIdLst.Add(threadProcInfo.WorkstationId);

            DataStoreAccessHelper dataStoreAccessHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);
            StatusDataResult statusDataResult = dataStoreAccessHelper.GetStatusData(refWksIdLst);

            StatusItemId apStatus = new StatusItemId(AntiVirusConstants.ProductId, "APStatus");

            int ap_currentState = 0;
            try
            {
                WorkstationStatus workstationStatus;
                statusDataResult.Data.TryGetValue(threadProcInfo.WorkstationId, out workstationStatus);
                ap_currentState = int.Parse(workstationStatus.GetStatusItemValue(apStatus).ToString());
            }
            catch (Exception ex)
            {
                m_tracer.Trace("RefreshActionProcessor::ProcessActionThreadProc Error Message : " + ex.Message
                    + " - Was unable to retrieve or Parse AP Status to Integer");
            }


            if (refreshActionParams != null)
            {
                object[] aInputParams = new Object[]
			    {
				    "wmiClassName", "string", refreshActionParams.WMIClassName
			    };
                object[] aRefOutParams;

                CommunicationResult communicationResult;

                //Invoke the WMI method on Client through the SDK
                //The SDK handles the case of actions that are to be invoked on users as well, so no special care is required.
                communicationResult = this.NetComm.InvokeRemoteMethod(threadProcInfo.WorkstationId, threadProcInfo.ConnectionInfo,
                                                            m_obvilixNamespaceAndObvilixEwi, "SendStatusSynchronous",
                                                             aInputParams, out aRefOutParams);

                if (communicationResult.Failed)
                {
                    actionResult = TaskActionResult.CreateTaskCommunicationResult(communicationResult);
                }
                else
                {
                    actionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);

                    //check out argument value
                    if (aRefOutParams != null && aRefOutParams.Length != 0)
                    {
                        int iReturnValue = (int)NetComm.RetrieveParamValue(aRefOutParams, "ReturnValue");

                        //check return value
                        if (iReturnValue == 0) //success case
                        {
                            actionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
                        }
                        else//failure case
                        {
                            actionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                        }
                    }
                    else
                    {
                        //fail case, out parameter is not came correctly
                        actionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                    }
                }
            }
            if (actionResult.ResultCode == 9001)
            {
                TaskSynchronisationHelper taskSyncHelper = new TaskSynchronisationHelper(dataStoreAccessHelper, threadProcInfo, NetComm);
                Dictionary<StatusItemId, StatusItemParam> dictStatusItem = new Dictionary<StatusItemId, StatusItemParam>();

                // Need to check for the busy state as well as it can take a while for AP to check to see if last scan still running or not.
                StatusItemParam param = new StatusItemParam( ap_currentState, OperationEnum.Equals);
                dictStatusItem.Add(apStatus, param);

                // Wait the status to be changed.
                int returnValue = taskSyncHelper.WaitForStatusChanged(dictStatusItem, m_taskTimeOutInMinutes);
                if (returnValue == RefreshStatus.TIMEDOUT)
                {
                    actionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                }
            }
            threadProcInfo.Done(actionResult);
        }
        #endregion

        private const string m_obvilixNamespaceAndObvilixEwi = "root\\Obvilix|ObvilixEwi|";
    }
}
