using System;
using System.ComponentModel;
using Obvilix.Console.SDK;
namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class FixNowActionParams : TaskActionParams
    {
        protected FixNowScanType m_fixNowScanType;
        
        public FixNowScanType FixNowScanTypeValue
        {
            get { return m_fixNowScanType; }
            set { m_fixNowScanType = value; }
        }

        public FixNowActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public FixNowActionParams(FixNowActionParams src)
            : base((TaskActionParams)src)
        {
            m_fixNowScanType = src.FixNowScanTypeValue;
        }

        public override Obvilix.Console.SDK.TaskActionParams Clone()
        {
            return new FixNowActionParams(this);
        }
    }

    // Main Requester class for handling Fix Now actions
    class FixNowActionProcessor : ActionProcessor
    {
        private ActionId m_thisActionId = null;        
        Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("AntiVirusVelmeto", "FixNowActionProcessor");

        public FixNowActionProcessor( ActionId actionId, INetworkCommunication netComm ) : 
            base( netComm )
        {
            m_thisActionId = actionId;  // base.ActionId overrided already to return m_thisActionId
        }

        public override ActionId ActionId
        {
            get
            {
                return m_thisActionId;
            }
        }

        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;

            // This app does not use the Results image index or text that is carried in the CommunicationResult object
            //   It uses the Failure Code to determine the failure, and as such had to be overrided with its own custom 
            //   TaskActionResult-based class
            TaskActionResult result = 
                new FixNowActionResult( AntiVirusActionFailureCode.failed );

            FixNowActionParams actionParams = 
                (FixNowActionParams)actionThreadProcInfo.TaskActionParams;
            m_tracer.Assert( actionParams != null );

            if( actionParams != null )
            {
                object[] outputParams;

                object[] inputParams = new object[] 
                {   
                    "ScanType", "int", (int) actionParams.FixNowScanTypeValue
                };

                // Make the Remote WMI method InvokeRemoteMethod
                CommunicationResult comResult = 
                    NetComm.InvokeRemoteMethod
                    ( 
                        actionThreadProcInfo.WorkstationId,
                        actionThreadProcInfo.ConnectionInfo,                        
                        "root\\Obvilix|AntiVirusBD_v1|",
                        "FixNow",
                        inputParams,
                        out outputParams
                    );
 
                if( comResult.Failed )
                {
                    result = TaskActionResult.CreateTaskCommunicationResult( comResult );
                }
                else
                {
                    int resultCode = -1;
                    bool returnValue = false;
                    if (outputParams != null && outputParams.Length != 0)
                    {
                        resultCode = (int)NetComm.RetrieveParamValue(outputParams, "ResultCode");
                        returnValue = ((int)NetComm.RetrieveParamValue(outputParams, "ReturnValue")) > 0;
                    }

                    AntiVirusActionFailureCode failureCode;

                    if (returnValue)
                    {
                        failureCode = AntiVirusActionFailureCode.no_failure;
                    }
                    else
                    {
                        // Set the failure code to what was returned from the WMI call
                        switch (resultCode)
                        {
                            case 0: failureCode = AntiVirusActionFailureCode.no_failure; break;         //AV_NO_FAILURE                            
                            case 1: failureCode = AntiVirusActionFailureCode.trialExpired; break;   //AV_TRIAL_EXPIRED
                            case 2: failureCode = AntiVirusActionFailureCode.apDisbaledInPolicy; break; //AP_DISABLED
                            case 3: failureCode = AntiVirusActionFailureCode.manualScanNotAllowed; break;   //MANUAL_SCAN_NOT_ALLOWED
                            case 4: failureCode = AntiVirusActionFailureCode.errorThreatDefsUpdateInProgress; break;//DU_IN_PROGRESS
                            case 5: failureCode = AntiVirusActionFailureCode.errorActionNotAllowedScanInProgress; break;//SCAN_IN_PROGRESS
                            case 6: failureCode = AntiVirusActionFailureCode.errorFixNowInProgress; break;
                            case 7: failureCode = AntiVirusActionFailureCode.fixNowSuccessButAPDisabledInPolicy; break; // fixnow success = + Disable AP with fix now
                            default: failureCode = AntiVirusActionFailureCode.failed; break;
                        }
                    }
                    result = new FixNowActionResult( failureCode );
                }
            }

            // Marks the action thread processing as completed
            actionThreadProcInfo.Done( result );
        }

    }

    [Serializable]
    class FixNowActionResult : TaskActionResult
    {
        private int m_resultCode;

        public FixNowActionResult()
        {
            m_resultCode = 0;
        }
        public FixNowActionResult( AntiVirusActionFailureCode resultCode )
        {
            m_resultCode = (int)resultCode;
        }
        public FixNowActionResult( FixNowActionResult src )
        {
            m_resultCode = src.ResultCode;
        }
        
        public override int ResultCode
        {
            get
            {
                return m_resultCode;
            }
        }
        public override bool Succeeded
        {
            get
            {
                return ( m_resultCode == 9001 || m_resultCode == 9038);
            }
        }

        /// <summary>
        /// Failure message for the current FixNow action Result Code
        /// </summary>
        public override string FailureMessage
        {
            get
            {
                AntiVirusActionFailureCode resultCode = (AntiVirusActionFailureCode)m_resultCode;

                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    resultCode.GetType().GetField( resultCode.ToString() ).
                        GetCustomAttributes( typeof( DescriptionAttribute ), false );

                // If the field does not have the description attribute then return the name of the enum
                // instead. This attribute is allowed to be left out from the AntiVirusActionFailureCode enum
                // where a separate non-localized String is not required to be returned
                if( attributes.Length == 0 )
                {
                    return resultCode.ToString();
                }

                return AntiVirusResourceMgr.GetString( attributes[0].Description );
            }
        }

        public override Obvilix.Console.SDK.TaskActionResult Clone()
        {
            return new FixNowActionResult( this );
        }
    }
}
