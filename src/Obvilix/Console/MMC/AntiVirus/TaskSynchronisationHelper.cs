/*
 * Blocks the calling thread while it polls the data store for one workstation, until a condition
 * holds or a time limit passes. The constructor takes that workstation from the
 * ActionThreadProcInfo, which also supplies the connection used to ask the client to resend its
 * status. WaitForStatusChanged checks status items against expected values and requests fresh
 * status after each miss. WaitForWksInstall waits for the reported version to match this
 * assembly's version, and WaitForNextServiceStartCoreEvent waits for a core event 1300 newer than
 * the one seen at the start. Elapsed time is counted from the sleeps alone, and each wait catches
 * exceptions and returns whatever result it held at that moment.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.Common;
using System.Security.AccessControl;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// This class can be used to detect whether last status is this workstation is changed because of given action
    /// </summary>
    class TaskSynchronisationHelper
    {
        /// <summary>
        /// An instance of EPF Common WinTracer
        /// </summary>
        private Obvilix.Console.Common.Tracing m_tracer = null;

        /// <summary>
        /// Helper used to read the workstation status from the data store
        /// </summary>
        private DataStoreAccessHelper m_dataStoreAccessHelper;

        /// <summary>
        /// Workstations whose status is checked
        /// </summary>
        private List<WorkstationId> WorkstationIdLst;

        /// <summary>
        /// constructor
        /// </summary>
        public TaskSynchronisationHelper(DataStoreAccessHelper dataStoreAccessHelper, ActionThreadProcInfo threadProc
            , INetworkCommunication netComm)
        {
            m_tracer = new Obvilix.Console.Common.Tracing("AntiVirusVelmeto", "RebootStatusChecker");
            m_dataStoreAccessHelper = dataStoreAccessHelper;
            // The list holds exactly one workstation. IsStatusChanged and WaitForWksInstall read
            // element 0, and the other checks iterate over the list.
            WorkstationIdLst = new List<WorkstationId>();
            WorkstationIdLst.Add(threadProc.WorkstationId);
            ThreadProc = threadProc;
            NetworkCommunication = netComm;
        }

        /// <summary>
        /// Seconds slept between checks in WaitForStatusChanged. The elapsed-time counter advances
        /// by this amount, not by measured time.
        /// </summary>
        private const int STATUS_PULLING_DELAY_IN_SECONDS = 5;

        /// <summary>
        /// Result meaning the condition is not met yet; WaitForStatusChanged keeps looping while it
        /// sees this value.
        /// </summary>
        private const int WAIT_WAITING = -1;

        /// <summary>
        /// Result meaning the status-item comparisons passed, which ends WaitForStatusChanged.
        /// </summary>
        private const int WAIT_OBJECT_N = 0;

        /// <summary>
        /// Last-event codes per workstation. They are refreshed on every pass of WaitForWksInstall
        /// and handed to IsWksInstall, and no other method writes them.
        /// </summary>
        private Dictionary<WorkstationId, int> dictWksLastEvnts = null;

        /// <summary>
        /// Supplies the workstation id and connection info for the remote status request in
        /// GetAntiVirusStatus.
        /// </summary>
        private ActionThreadProcInfo ThreadProc {get; set;}
        /// <summary>
        /// An Instance of Console NetworkCommunication Class, this creates a method to call the Client Remote Method
        /// </summary>
        private INetworkCommunication NetworkCommunication { get; set; }

        /// <summary>
        /// Target passed to InvokeRemoteMethod together with the method name SendStatusSynchronous;
        /// it is the same value RefreshActionProcessor uses for its own call.
        /// </summary>
        private string m_obvilixNamespaceAndObvilixEwi = "root\\Obvilix|ObvilixEwi|";

        /// <summary>
        /// Wait for the status to change - or time out if the status did not change
        /// </summary>
        /// <param name="dictStatusItem">Status items and the values they are compared with.</param>
        /// <param name="timeOutInMinutes">Time out in minutes</param>
        /// <returns></returns>
         public int WaitForStatusChanged(Dictionary<StatusItemId, StatusItemParam> dictStatusItem, int timeOutInMinutes)
         {
             int iRetVal = WAIT_WAITING;
             int totalTimeInSeconds = 0;
             // Example: timeOutInMinutes 1 gives 60. Checks run at 5, 10, ... 60 counted seconds,
             // twelve in all, and the thirteenth pass reaches 65 and returns TIMEDOUT. A limit of
             // 0 times out after the first sleep with no check.
             int timeOutInSeconds = timeOutInMinutes * 60;
             int noOfAttempt = 1;
             try
             {
                 do
                 {
                     //sleep for five sec
                     System.Threading.Thread.Sleep(STATUS_PULLING_DELAY_IN_SECONDS * 1000);
                     // Only the sleep is counted, so data-store reads, the 15-second retry in
                     // IsStatusChanged and the remote status call all make the real wait longer
                     // than the limit.
                     totalTimeInSeconds = totalTimeInSeconds + STATUS_PULLING_DELAY_IN_SECONDS;
                     if (totalTimeInSeconds > timeOutInSeconds)
                     {
                         iRetVal = RefreshStatus.TIMEDOUT;
                         break;                        
                     }
                     
                     m_tracer.Trace("***### In RebootStatusChecker.WaitForStatusChanged, Goding to check status is changed or not, noOfAttempt: " + noOfAttempt.ToString());
                     // IsStatusChanged returns only WAIT_WAITING or WAIT_OBJECT_N, so the loop
                     // ends either here with WAIT_OBJECT_N or at the timeout break.
                     iRetVal = IsStatusChanged(dictStatusItem);
                     noOfAttempt++;
                 }
                 while (iRetVal == WAIT_WAITING);

                 m_tracer.Trace("***### In RebootStatusChecker.WaitForStatusChanged, Finished to check status is changed or not, iRetVal: " + iRetVal.ToString());
             }
             catch (Exception ex)
             {
                 // An exception leaves iRetVal at its last value, which is WAIT_WAITING (-1) if it
                 // came from a check, so the result is then neither WAIT_OBJECT_N nor TIMEDOUT.
                 m_tracer.Trace("Exception caught: " + ex.Message + ": Exception Ignored. Looks like wks is already uninstalled or never installed. StatusItems is null. Ignoring the Exception");
             }

             return iRetVal;
        }
        

         /// <summary>
         /// Checks if any of the given statuses have changed
         /// </summary>
         /// <param name="dictStatusItem"></param>
         /// <returns></returns>
        private int IsStatusChanged(Dictionary<StatusItemId, StatusItemParam> dictStatusItem)
        {
            int iRetVal = WAIT_WAITING;
            WorkstationStatus wsStastus;                      
            // Reads the recent status of the only workstation. If it is absent, TryGetValue leaves
            // wsStastus null, no item is checked and the result stays WAIT_WAITING, which also
            // triggers a new status request below.
            m_dataStoreAccessHelper.GetStatusDataRecent().Data.TryGetValue(WorkstationIdLst[0], out wsStastus);

            // If the WorkStation Status is Null then the status items are not checked and the result stays waiting
            if (null != wsStastus)
            {
                // Items are combined with AND: the first item that is missing or fails its
                // comparison breaks out with WAIT_WAITING. An empty dictionary never enters the
                // loop, so the result stays waiting until the timeout.
                foreach (StatusItemId statusItemKey in dictStatusItem.Keys)
                {
                    Object wksStatusItem = wsStastus.GetStatusItemValue(statusItemKey);
                    if (wksStatusItem == null || String.IsNullOrEmpty(wksStatusItem.ToString()))
                    {
                        m_tracer.Trace("Warning# Wks ststus returned was empty for Status of " + statusItemKey + ". Retrying to get the status in 15 sec...");
                        // Each item gets one retry. After 15 seconds the status is fetched again
                        // through GetStatusData filtered by product, rather than through the
                        // recent-data call used above.
                        Thread.Sleep(15 * 1000);
                        
                        m_dataStoreAccessHelper.GetStatusData(AntiVirusConstants.ProductId, new List<WorkstationId>(){WorkstationIdLst[0]}).Data.TryGetValue(WorkstationIdLst[0], out wsStastus);
                        // Only read the status item again if the WorkStation Status is available
                        if (null != wsStastus)                        
                        {
                            wksStatusItem = wsStastus.GetStatusItemValue(statusItemKey);
                        }
                    }
                    // An item that is still null or empty after the retry counts as unchanged and
                    // stops the loop.
                    if (wksStatusItem != null && !string.IsNullOrEmpty(wksStatusItem.ToString()))
                    {
                        string strStatus = wksStatusItem.ToString();

                        try
                        {
                            // The expected value is StatusItemParam.wksStatusItem. Equals compares
                            // both sides as strings, so an int 1 matches "1". Each other listed
                            // operator parses both sides with int.Parse; for example, current "3"
                            // against 2 gives WAIT_OBJECT_N with GreaterThan and WAIT_WAITING with
                            // LessThan. An operator not listed leaves iRetVal unchanged.
                            switch (dictStatusItem[statusItemKey].Operator)
                            {
                                case OperationEnum.Equals:
                                    iRetVal = strStatus.Equals(dictStatusItem[statusItemKey].wksStatusItem.ToString()) ? WAIT_OBJECT_N
                                    : WAIT_WAITING;
                                    break;

                                case OperationEnum.GreaterThan:
                                    iRetVal = int.Parse(strStatus) > int.Parse(dictStatusItem[statusItemKey].wksStatusItem.ToString()) ? WAIT_OBJECT_N
                                        : WAIT_WAITING;
                                    break;

                                case OperationEnum.GreaterThanEqualTo:
                                    iRetVal = int.Parse(strStatus) >= int.Parse(dictStatusItem[statusItemKey].wksStatusItem.ToString()) ? WAIT_OBJECT_N
                                        : WAIT_WAITING;
                                    break;

                                case OperationEnum.LessThan:
                                    iRetVal = int.Parse(strStatus) < int.Parse(dictStatusItem[statusItemKey].wksStatusItem.ToString()) ? WAIT_OBJECT_N
                                        : WAIT_WAITING;
                                    break;

                                case OperationEnum.LessThanEqualTo:
                                    iRetVal = int.Parse(strStatus) <= int.Parse(dictStatusItem[statusItemKey].wksStatusItem.ToString()) ? WAIT_OBJECT_N
                                        : WAIT_WAITING;
                                    break;

                                case OperationEnum.NotEquals:
                                    iRetVal = int.Parse(strStatus) != int.Parse(dictStatusItem[statusItemKey].wksStatusItem.ToString()) ? WAIT_OBJECT_N
                                        : WAIT_WAITING;
                                    break;
                            }

                            // A failed comparison stops the remaining items from being checked.
                            if (iRetVal == WAIT_WAITING)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A parse failure or a null expected value is only logged. iRetVal
                            // keeps the value from the previous item (WAIT_WAITING for the first
                            // item), and the loop moves on to the next item.
                            m_tracer.Error("Exception caught: " + ex.Message + ": Looks like there is some issue with the parsing of the values.");
                        }

                                         
                    }
                    else
                    {
                        iRetVal = WAIT_WAITING;

                        m_tracer.Trace("RebootStatusChecker::IsStatusChanged wksStatusItem received was null or empty.");
                        break;
                    }
                }
            }

            // Each poll that ends waiting asks the client to send its status again, so the next
            // poll can see fresher data. The outcome of that call does not change the result.
            if (iRetVal == WAIT_WAITING)
            {
                // Every time the status has not changed we will want to kick off the GetAntiVirusStatus.
                m_tracer.Trace("***### In RebootStatusChecker.IsStatusChanged, Retreive value is WAIT_CONTINUE, So going to call GetAntiVirusStatus().");
                GetAntiVirusStatus();
            }
            
            return iRetVal;
        }


        /// <summary>
        /// Check whether the antivirus install is succeeded
        /// </summary>
        /// <param name="timeOutInMinutes"></param>
        /// <returns></returns>
        public int WaitForWksInstall(int timeOutInMinutes)
        {
            // In this method timeOutInSeconds counts elapsed seconds, while totalTimeInSeconds
            // holds the limit.
            int timeOutInSeconds = 0;
            int rtnVal = RefreshStatus.WAITING;
            int totalTimeInSeconds = timeOutInMinutes * 60;
            try
            {                                
                string currentVersionNumber = AntiVirusConstants.AssemblyVersion.Substring(0, 7);
                
                do
                {
                    //sleep for 1 sec
                    System.Threading.Thread.Sleep(1000);

                    // Last events are read again on every one-second pass.
                    dictWksLastEvnts = GetWksLastEvtLst();
                    

                    // Last event 7020 ends the wait at once with WAITING, before the timeout is
                    // checked.
                    if (dictWksLastEvnts[WorkstationIdLst[0]] == 7020)
                    {
                        rtnVal = RefreshStatus.WAITING;
                        return rtnVal;
                    }

                    // Example: timeOutInMinutes 2 gives a limit of 120. The 121st pass exceeds it
                    // and breaks with TIMEDOUT without calling IsWksInstall.
                    timeOutInSeconds++;
                    if (timeOutInSeconds > totalTimeInSeconds)
                    {
                        rtnVal = RefreshStatus.TIMEDOUT;
                        break;
                    }
                }
                while (!IsWksInstall(currentVersionNumber, dictWksLastEvnts));
                // Leaving the loop without TIMEDOUT means IsWksInstall returned true.
                if (rtnVal != RefreshStatus.TIMEDOUT)
                {
                    // check status is retrieved before timeout
                    rtnVal = RefreshStatus.RECIEVED;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing, Substring or the data store return the value held at
                // that point, which is WAITING.
                m_tracer.Trace("Exception caught: " + ex.Message + ": Exception Ignored. Looks like wks is already uninstalled or never installed. StatusItems is null. Ignoring the Exception");
            }
            return rtnVal;
        }

        /// <summary>
        /// Asks the client, through the stored connection, to run SendStatusSynchronous for a fixed
        /// WMI class name. Success or failure is only traced and exceptions are caught, so this
        /// request never makes a poll fail.
        /// </summary>
        private void GetAntiVirusStatus()
        {
            try
            {
                object[] inputParams = new Object[]
				{
					"wmiClassName", "string", "AntiVirusBD_v1"
				};

                m_tracer.Trace("***### In RebootStatusChecker.GetAntiVirusStatus : Going to callInvokeRemoteMethod for 'SendStatusSynchronous'.");

                object[] refOutParams;               
                if (NetworkCommunication.InvokeRemoteMethod(ThreadProc.WorkstationId, ThreadProc.ConnectionInfo, m_obvilixNamespaceAndObvilixEwi, "SendStatusSynchronous", inputParams, out refOutParams).Succeeded)
                {
                    m_tracer.Trace("***### RebootStatusChecker.GetAntiVirusStatus : InvokeRemoteMethod for 'SendStatusSynchronous' succeed");
                }
                else
                {
                    m_tracer.Trace("***### RebootStatusChecker.GetAntiVirusStatus : InvokeRemoteMethod for 'SendStatusSynchronous' failed");
                }
            }
            catch (Exception ex)
            {
                m_tracer.Trace("***### Got exception in RebootStatusChecker.GetAntiVirusStatus()", ex);
            }
        }


        /// <summary>
        /// Returns true when the first seven characters of the reported version equal
        /// currentVersionNumber and the workstation's last event is not 7013. If the data store
        /// returns no rows, it returns false and the wait goes on.
        /// </summary>
        private bool IsWksInstall(string currentVersionNumber, Dictionary<WorkstationId, int> dictWksLastEvnts)
        {
            bool rtnVal = false;
            foreach (WorkstationStatus wksStatus in m_dataStoreAccessHelper.GetStatusData(AntiVirusConstants.ProductId, WorkstationIdLst).Data.Values)
            {
                Object compStatus = wksStatus.GetStatusItemValue(AntiVirusVelmeto.m_sidAntiVirusVersion);
                if (compStatus == null || string.IsNullOrEmpty(compStatus.ToString()))
                {
                    // A missing version counts as not installed yet, so polling continues.
                    return false;
                }

                bool rtnWksUninstalled = false;

                // dictWksLastEvnts is built from the same WorkstationIdLst, so the key is present.
                rtnWksUninstalled = dictWksLastEvnts[wksStatus.WorkstationId] == 7013;
                // rtnVal is overwritten on each pass, so with several rows only the last one
                // decides. A reported version shorter than seven characters throws here.
                rtnVal = (currentVersionNumber.Equals(compStatus.ToString().Substring(0, 7)) && !rtnWksUninstalled);
            }

            return rtnVal;
        }

        /// <summary>
        /// get the last event status list
        /// </summary>
        /// <returns></returns>
        private Dictionary<WorkstationId, int> GetWksLastEvtLst()
        {
            
            // Maps each listed workstation to its last event code, using 0 when the status or its
            // LastEvent item is missing or empty.
            Dictionary<WorkstationId, int> wksLastEvents = new Dictionary<WorkstationId, int>();

            WorkstationStatusItemHelper statusItemTest = new WorkstationStatusItemHelper(m_dataStoreAccessHelper);
            foreach (WorkstationId refWorkstationId in WorkstationIdLst)
            {
                // The recent status data is fetched again for each workstation in the list.
                StatusDataResult statusDataResult = m_dataStoreAccessHelper.GetStatusDataRecent();
                Obvilix.Console.SDK.WorkstationStatus workstationStatus = new Obvilix.Console.SDK.WorkstationStatus(refWorkstationId);
                // TryGetValue replaces the WorkstationStatus created on the line above, setting it
                // to null when the workstation has no recent status.
                statusDataResult.Data.TryGetValue(refWorkstationId, out workstationStatus);

                int lastEvent = 0;
                if (null != workstationStatus)
                {
                    Object evt = workstationStatus.GetStatusItemValue(new StatusItemId(AntiVirusConstants.ProductId, "LastEvent"));
                    if (evt != null && !string.IsNullOrEmpty(evt.ToString()))
                    {
                        // A non-numeric LastEvent throws a FormatException out to the caller's
                        // catch.
                        lastEvent = int.Parse(evt.ToString());
                    }
                }
                wksLastEvents.Add(refWorkstationId, lastEvent);
            }

            return wksLastEvents;
        }


        /// <summary>
        /// Check whether the core agent is rebooted successfully or not, 
        /// Prior version object's event should be check, otherwise it might be false positive because of endpoint.ini change does not imply reboot.
        /// </summary>
        /// <param name="timeOutInMinutes">Time out in minutes.</param>
        /// <returns></returns>
        public int WaitForNextServiceStartCoreEvent(int timeOutInMinutes)
        {
            // Here totalTimeInSeconds counts elapsed seconds, while totalTimeInSeconds1 holds the
            // limit.
            int totalTimeInSeconds = 0;
            int rtnVal = RefreshStatus.WAITING;
            int totalTimeInSeconds1 = timeOutInMinutes * 60;
            try
            {                
                // The baseline is taken before any waiting, so only an event 1300 reported later
                // than it counts. It is null when the latest core event is not 1300 or has no
                // time.
                DateTime? lastEventDateTime = GetTimeIfLastEventIsServiceStart();

                do
                {
                    //sleep for 5 sec
                    System.Threading.Thread.Sleep(5000);
                    // Example: timeOutInMinutes 1 gives 60. Checks follow the sleeps at 5 through
                    // 60 seconds, and the pass at 65 breaks with TIMEDOUT before checking.
                    totalTimeInSeconds = totalTimeInSeconds + 5;
                    if (totalTimeInSeconds > totalTimeInSeconds1)
                    {
                        rtnVal = RefreshStatus.TIMEDOUT;
                        break;
                    }                    
                }
                while (!IsCoreAgentServiceStarted(lastEventDateTime));
                if (rtnVal != RefreshStatus.TIMEDOUT)
                {
                    // check status is retrieved before timeout
                    rtnVal = RefreshStatus.RECIEVED;
                }
            }
            catch (Exception ex)
            {
                // Parse failures of the event code or the event time end up here and return
                // WAITING.
                m_tracer.Trace("Exception caught: " + ex.Message + ": Exception Ignored. Looks like wks is already uninstalled or never installed. StatusItems is null. Ignoring the Exception");
            }
            return rtnVal;
        }

        /// <summary>
        /// return time if last event of core is service start 
        /// </summary>
        /// <returns></returns>
        private DateTime? GetTimeIfLastEventIsServiceStart()
        {
            // Reads the core product's status items rather than the antivirus product's.
            foreach (WorkstationStatus wksStatus in m_dataStoreAccessHelper.GetStatusData(AntiVirusConstants.CoreProductId, WorkstationIdLst).Data.Values)
            {
                Object coreStatus = wksStatus.GetStatusItemValue(AntiVirusConstants.m_sidLastCoreEventStatus);
                if (coreStatus == null || string.IsNullOrEmpty(coreStatus.ToString()))
                {
                    return null;
                }
                // Only event 1300 yields a time. For any other code the loop moves to the next
                // row, and the method ends with null.
                if (int.Parse(coreStatus.ToString()) == 1300)
                {
                    Object coreTimeStatus = wksStatus.GetStatusItemValue(AntiVirusConstants.m_sidCoreEventDateTimeStatus);

                    if (coreTimeStatus == null || string.IsNullOrEmpty(coreTimeStatus.ToString()))
                    {
                        return null;
                    }
                    // DateTime.Parse uses the current culture; an unparsable time throws to the
                    // caller.
                    return DateTime.Parse(coreTimeStatus.ToString());
                }
            }
                        
            return null;
        }



        /// <summary>
        /// check whether core agent process is executed successfully after 'wts execution time'
        /// </summary>
        /// <param name="lastEventDateTime"></param>
        /// <returns></returns>
        private bool IsCoreAgentServiceStarted(DateTime? lastEventDateTime)
        {
            // Requires event 1300, and when a baseline exists, also requires a reported time later
            // than that baseline.
            bool rtnVal = false;
            foreach (WorkstationStatus wksStatus in m_dataStoreAccessHelper.GetStatusData(AntiVirusConstants.CoreProductId, WorkstationIdLst).Data.Values)
            {
                Object coreStatus = wksStatus.GetStatusItemValue(AntiVirusConstants.m_sidLastCoreEventStatus);
                if (coreStatus == null || string.IsNullOrEmpty(coreStatus.ToString()))
                {
                    return false;
                }

                rtnVal = int.Parse(coreStatus.ToString()) == 1300;
                Object coreTimeStatus = wksStatus.GetStatusItemValue(AntiVirusConstants.m_sidCoreEventDateTimeStatus);

                // A DateTime? with no value gives an empty ToString, so the second test amounts to
                // "no baseline". With no baseline or no reported time, the event code alone
                // decides the result.
                if (coreTimeStatus == null || (!lastEventDateTime.HasValue && string.IsNullOrEmpty(lastEventDateTime.ToString())))
                {
                    return rtnVal;

                }
                if (rtnVal)
                {
                    // Example: with baseline T, a reported time of T gives false because the time
                    // must be strictly later, and any time after T gives true. An empty but
                    // non-null time makes DateTime.Parse throw.
                    rtnVal = DateTime.Parse(coreTimeStatus.ToString()) > lastEventDateTime;
                }
            }
            return rtnVal;
        }
    }
}
