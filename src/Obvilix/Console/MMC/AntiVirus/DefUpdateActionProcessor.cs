/*
 * Requests a threat definition update on one workstation through a remote method call and turns
 * the reply into an AntiVirusActionResult. ProcessActionThreadProc casts its thread argument,
 * sends the call through the inherited NetComm, and passes Done either a communication result or
 * the output parameters mapped by GetTaskActionResultFromResultCode. That mapping reads ResultCode
 * and ReturnValue from the reply. The ActionId given to the constructor is kept and returned by
 * the ActionId override.
 */
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    // Main Requester class for handling DU actions
    class DefUpdateActionProcessor : ActionProcessor
    {
        /// <summary>
        /// Set once by the constructor and returned unchanged by the ActionId property.
        /// </summary>
        private ActionId m_thisActionId = null;
        Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("AntiVirusVelmeto", "DefUpdateActionProcessor");

        public DefUpdateActionProcessor( ActionId actionId, INetworkCommunication netComm ) :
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

        /// <summary>
        /// Runs on the action thread and expects an ActionThreadProcInfo carrying
        /// DefUpdateActionParams. Done is called once, at the end, on every path.
        /// </summary>
        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;

            // Stays failed when the parameters are null, so Done still receives a result in that
            // case.
            TaskActionResult result = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);

            DefUpdateActionParams actionParams = (DefUpdateActionParams)actionThreadProcInfo.TaskActionParams;
            // Whatever the assert does, the explicit check below still decides whether the call is
            // made.
            m_tracer.Assert(actionParams != null);

            if (actionParams != null)
            {
                object[] ObutInputParams;
                // Inputs are flat triples of name, type and value; here there is a single string
                // parameter.
                object[] inputParams = new object[] {    "ThreatDefFilePath", "string",
                                                         "1" };

                // Make the Remote WMI method InvokeRemoteMethod       
                CommunicationResult comResult = NetComm.InvokeRemoteMethod(actionThreadProcInfo.WorkstationId, actionThreadProcInfo.ConnectionInfo, "root\\Obvilix|AntiVirusBD_v1|", "UpdateThreatDefination", inputParams, out ObutInputParams);

                // A null communication result does not count as failed, so the output parameters
                // are read instead.
                if (comResult!=null && comResult.Failed )
                {
                    result = TaskActionResult.CreateTaskCommunicationResult(comResult);
                }
                else
                {
                    result = GetTaskActionResultFromResultCode(ObutInputParams);
                }
            }

            actionThreadProcInfo.Done(result);
        }

        /// <summary>
        /// Maps the remote ResultCode to a failure code, and looks at ReturnValue only when
        /// ResultCode is 0. Null or empty output, or a null ReturnValue, leaves the result failed.
        /// </summary>
        private TaskActionResult GetTaskActionResultFromResultCode(
            object[] outputParams)
        {
            TaskActionResult result = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);

            int resultCode = -1;

            if (outputParams != null && outputParams.Length != 0)
            {
                object returnValue = NetComm.RetrieveParamValue(outputParams, "ReturnValue");
                resultCode = (int)NetComm.RetrieveParamValue(outputParams, "ResultCode");

                if (returnValue != null)
                {
                    switch (resultCode)
                    {
                        // Example: ResultCode 0 with ReturnValue 1 gives no_failure, while
                        // ResultCode 0 with ReturnValue 0 gives failed.
                        case 0:
                            if ((int)returnValue == 1)
                            {
                                result = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
                            }
                            else
                            {
                                result = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                            }
                            break;
                        case 1:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.trialExpired);
                            break;
                        case 2:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.errorThreatDefsUpdateInProgress);
                            break;
                        case 3:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.errorActionNotAllowedScanInProgress);
                            break;
                        case 4:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.errorFixNowInProgress);
                            break;
                        // Code 5 is also reported as success, without checking ReturnValue.
                        case 5:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
                            break;
                        case 6:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.errorInvalidSgnFile);
                            break;
                        case 7:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.errorSBAMFailed);
                            break;
                        // Any code outside 0 to 7 maps to failed.
                        default:
                            result = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                            break;
                    }
                }
            }

            return result;
        }
    }
}
