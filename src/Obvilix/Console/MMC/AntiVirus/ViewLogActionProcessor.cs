/*
 * Fetches a workstation's log records for a view-log action by calling the remote GetLogData
 * method twice, first for log type 2 and then for type 1, and gathers both into one
 * ViewLogActionResult. ProcessActionThreadProc drives the two calls and passes either the first
 * failure or the filled result to the action's Done callback. GetWksLogs performs one remote call
 * and hands the returned text to FeedEventLog, which splits it on a separator and feeds each piece
 * to the result's log info as an XML string. ViewLogActionResult carries the result code and the
 * gathered log info.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    class ViewLogActionProcessor : ActionProcessor
    {
        /// <summary>
        /// Set once in the constructor and returned by the ActionId override.
        /// </summary>
        private ActionId m_thisActionId;
        /// <summary>
        /// These values are sent as LogDataType in the remote call; ProcessActionThreadProc
        /// requests 2 and then 1.
        /// </summary>
        private const int SYSTEM_LOGS=1;
        private const int ANTIVIRUS_LOGS=2;
        private const int FIREWALL_LOGS=3;
        private const int WEB_FILTER_LOGS=4;

        public ViewLogActionProcessor(ActionId actionId, INetworkCommunication netComm)
            : base(netComm)
        {
            m_thisActionId = actionId;
        }

        public override ActionId ActionId
        {
            get { return m_thisActionId; }
        }

        private Tracing m_tracer = new Tracing("AntiVirusVelmeto", "ViewLogActionProcessor");

        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;

            // Starts as a success; both fetches append their records to this one
            // WorkstationAntiVirusLogInfo.
            ViewLogActionResult viewLogActionResult = new ViewLogActionResult(AntiVirusActionFailureCode.no_failure);
            viewLogActionResult.WorkstationAntiVirusLogInfo.WksId = actionThreadProcInfo.WorkstationId;

            // GetWksLogs returns null on success, so ?? runs the system-log fetch only after the
            // antivirus fetch succeeded; a failure in the first call skips the second and becomes
            // failureResult.
            TaskActionResult failureResult = GetWksLogs(actionThreadProcInfo, viewLogActionResult, ANTIVIRUS_LOGS) ?? GetWksLogs(actionThreadProcInfo, viewLogActionResult, SYSTEM_LOGS);
            // A non-null failure is reported instead; otherwise the combined result holding
            // records from both calls is.
            actionThreadProcInfo.Done(failureResult ?? viewLogActionResult);
        }

        /// <summary>
        /// Returns null when the call succeeds or when no parameters were supplied, and a result
        /// describing the failure otherwise.
        /// </summary>
        private TaskActionResult GetWksLogs(ActionThreadProcInfo threadProcInfo, ViewLogActionResult viewLogActionResult, int iLogType)
        {
            AntiVirusActionResult actionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);            
            ViewLogActionParams taskActionParams = (ViewLogActionParams)threadProcInfo.TaskActionParams;
            m_tracer.Assert(taskActionParams != null);

            if (taskActionParams != null)
            {
                // Name, type name and value of the single input parameter that selects the log
                // type.
                object[] paramValuesIn = new object[]{ "LogDataType", "int", iLogType};
                object[] paramValuesOut;

                CommunicationResult result = 
                        NetComm.InvokeRemoteMethod(threadProcInfo.WorkstationId, 
                        threadProcInfo.ConnectionInfo, 
                        "root\\Obvilix|AntiVirusBD_v1|", 
                        "GetLogData", paramValuesIn, out paramValuesOut);

                // A transport failure becomes a communication result, and no log data is read.
                if (result.Failed)
                {
                    return TaskActionResult.CreateTaskCommunicationResult(result);
                }

                // The remote ReturnValue must be a positive int for success; zero or a negative
                // value goes to the failure branch below.
                bool? retVal = ((int)NetComm.RetrieveParamValue(paramValuesOut, "ReturnValue") > 0);

                if ((retVal == true))
                {
                    if (paramValuesOut != null)
                    {
                        // LogData arrives as one string that holds every record.
                        string strListOfXml = ((object)NetComm.RetrieveParamValue(paramValuesOut, "LogData")).ToString();
                        FeedEventLog(viewLogActionResult.WorkstationAntiVirusLogInfo, strListOfXml);
                    }
                }
                else
                {
                    // This failure result has its own empty log info, so records already gathered
                    // by an earlier call are not reported.
                    return new ViewLogActionResult(AntiVirusActionFailureCode.failed);
                }
            }
            return null;
        }


        /// <summary>
        /// Example: the text &lt;A/&gt;#$#&lt;B/&gt;#$# splits into &lt;A/&gt; and &lt;B/&gt;, and
        /// the empty piece after the last separator is dropped.
        /// </summary>
        private void FeedEventLog(WorkstationAntiVirusLogInfo WorkstationAntiVirusLogInfo, String strListOfXml)
        {
            String seprator = "#$#";
            String[] listOfXmls;

            listOfXmls = strListOfXml.Split(new string[] { seprator }, StringSplitOptions.RemoveEmptyEntries);

            foreach(string str in listOfXmls)
            {
                try
                {
                    // Each trimmed piece is prefixed with a UTF-16 XML declaration, matching the
                    // UTF-16 text a .NET string holds, before it is passed to FeedXmlToData as a
                    // string.
                    string strXml = "<?xml version=\"1.0\" encoding=\"utf-16\"?>" + str.Trim();
                    MemoryStream memoryStreamXml = new MemoryStream(Encoding.Unicode.GetBytes(strXml));
                    // A false return is only traced; the remaining pieces are still fed.
                    if(!WorkstationAntiVirusLogInfo.FeedXmlToData(strXml))
                    {
                        m_tracer.Trace("ViewLogActionProcessor:FeefEventLog - Failed to parse a event Xml");
                    }
                }
                catch(System.Exception e)
                {
                    // A piece that throws is traced and skipped, so one malformed record does not
                    // drop the others.
                    m_tracer.Trace("ViewLogActionProcessor:FeefEventLog - Failed to parse the event logs", e);
                }
            }
        }

        /// <summary>
        /// Reads every node and, for each element named SystemEvent, copies its attributes into one
        /// SystemEventLogDetails; with several such elements the last one's values remain.
        /// Enum.Parse and DateTime.Parse throw on text they cannot parse, and that exception leaves
        /// this method.
        /// </summary>
        private bool FromSystemEventLogsXml(XmlReader reader, out SystemEventLogDetails systemEventLogDetails)
        {
            systemEventLogDetails = new SystemEventLogDetails();

            while (reader.Read())
            {
                    // End elements are passed over, so only opening tags are checked for the
                    // SystemEvent name.
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        if (reader.Name == "SystemEvent")
                        {
                            // Each missing attribute falls back to a default: LowerBound for the
                            // enums, a fixed date for the time, and an empty string for the
                            // message.
                            systemEventLogDetails.EventType = reader.MoveToAttribute("TypeEnum") ?
                                                              (SystemEventTypeEnum)(Enum.Parse(typeof(SystemEventTypeEnum), reader.Value)) :
                                                              SystemEventTypeEnum.LowerBound;

                            // DateTime.Parse reads the text with the current culture, so the
                            // stored date must be in a form that culture accepts.
                            systemEventLogDetails.EventDate = reader.MoveToAttribute("EventDateTime") ?
                                                              DateTime.Parse(reader.Value) :
                                                              new DateTime(1971, 1, 1);

                            systemEventLogDetails.EventDescription = reader.MoveToAttribute("DescriptionEnum") ?
                                                              (SystemEventDescriptionEnum)(Enum.Parse(typeof(SystemEventDescriptionEnum), reader.Value)) :
                                                              SystemEventDescriptionEnum.LowerBound;

                            systemEventLogDetails.SubSystem = reader.MoveToAttribute("SubsystemEnum") ?
                                                              (Service_SubsystemEnum)(Enum.Parse(typeof(Service_SubsystemEnum), reader.Value)) :
                                                              Service_SubsystemEnum.LowerBound;

                            systemEventLogDetails.EventInfo = reader.MoveToAttribute("ErrorMessage") ?
                                                              reader.Value : "";
                        }
                    }
            }
            // Returns true on every path that does not throw.
            return true;
        }
    }

    /// <summary>
    /// Holds the result code as an int together with the log info gathered across both fetches.
    /// </summary>
    [Serializable]
    class ViewLogActionResult : AntiVirusActionResult
    {
        private int m_resultCode;        

        public ViewLogActionResult(AntiVirusActionFailureCode resultCode)
            : base(resultCode)
        {
            m_resultCode = (int)resultCode;
            WorkstationAntiVirusLogInfo = new WorkstationAntiVirusLogInfo();
        }

        /// <summary>
        /// Copies the code but shares the same log info object, so a copy and its source see the
        /// same records.
        /// </summary>
        public ViewLogActionResult(ViewLogActionResult src)
            : base(src)
        {
            m_resultCode = src.ResultCode;
            WorkstationAntiVirusLogInfo = src.WorkstationAntiVirusLogInfo;
        }

        public override int ResultCode
        {
            get { return m_resultCode; }
        }

        /// <summary>
        /// True only for no_failure; every other code counts as a failure.
        /// </summary>
        public override bool Succeeded
        {
            get
            {
                return (m_resultCode == (int)AntiVirusActionFailureCode.no_failure);
            }
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone shares its log info with this result.
        /// </summary>
        public override TaskActionResult Clone()
        {
            return new ViewLogActionResult(this);
        }

        public WorkstationAntiVirusLogInfo WorkstationAntiVirusLogInfo
        {
            get;
            set;
        }
    }
}
