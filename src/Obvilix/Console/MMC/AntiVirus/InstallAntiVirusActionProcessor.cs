/*
 * Installs the antivirus client on one workstation and waits for the outcome.
 * ProcessActionThreadProc reads the target's OS and refuses unsupported platforms. It then picks
 * the 32- or 64-bit installer beside the running assembly and copies it to the workstation's
 * common data location. Next it calls a remote install method with an encrypted install date, this
 * machine's IPv4 address and the driver flag. After that it polls status every five seconds for an
 * install-failure event or one of two core event codes, and on success waits for service start and
 * install completion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Net;
using System.Resources;

using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;

namespace Obvilix.Console.MMC.AntiVirus
{
    class InstallAntiVirusActionProcessor : ActionProcessor
    {
        /// <summary>
        /// Static, so one tracer is shared by every instance of this processor.
        /// </summary>
        private static Obvilix.Console.Common.Tracing m_tracer
            = new Obvilix.Console.Common.Tracing("AntiVirusloadin", "InstallAntiVirusActionProcessor");

        #region "Constructor and start method"
        ICoreServer m_OwnerServer;
        /// <summary>
        /// Minutes allowed to WaitForWksInstall once the install call has gone through without a
        /// failure event.
        /// </summary>
        private int m_taskTimeOutInMinutes;

        public InstallAntiVirusActionProcessor(INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
            : base(netComm)
        {
            m_OwnerServer = i_coreServer;
            m_taskTimeOutInMinutes = taskTimeOutInMinutes;
        }

        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            // The classes in this method can be considered as from WKS Agent
            // all the code is written from that perspective.

            // Receive action params from the parent class
            ActionThreadProcInfo info = (ActionThreadProcInfo)actionThreadProcInfoObj;
            // The cast assumes only InstallAntiVirusActionParams reach this processor; any other
            // type throws InvalidCastException here.
            InstallAntiVirusActionParams actionParam = (InstallAntiVirusActionParams)info.TaskActionParams;

            // Pre-set success code for this action in case it doesn't get overwritten later.
            TaskActionResult taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);

            /* Get target WKS information                                                       */
            WorkstationStatusItemHelper helper = new WorkstationStatusItemHelper(info.DataStoreAccessHelper);
            WksOsInfo osInfo = helper.GetWorkstationOsInfo(info.WorkstationId);

            m_tracer.Trace(String.Format("***### In InstallAntiVirusActionProcessor::ProcessActionThreadProc, OsType: {0}, OsBit: {1}.", osInfo.OsType, osInfo.OsBit));

            // Rejected platforms are any Win2K, an OS whose type and bitness are both unknown, and
            // 32-bit XP below service pack 3. For example, 32-bit XP with iServicePack 2 gives 2 <
            // 3 and fails with errorPlatformNotSupported, while 64-bit XP passes whatever its
            // service pack.
            if ((  osInfo.OsType == OsType.Win2K)
                    ||
                (  
                    osInfo.OsType == OsType.InvalidOSType
                      &&
                    osInfo.OsBit == OsBit.InvalidOSBit
                    )
                    ||
                (
                    osInfo.OsType == OsType.WinXp
                      &&
                    osInfo.OsBit == OsBit.Bit32
                      &&
                    osInfo.iServicePack < 3
                )
               )
            {
                taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.errorPlatformNotSupported);
                // Done is reported before this return because the info.Done call at the end of the
                // method is skipped.
                info.Done(taskResult);
                return;
            }

            // A separate datastore helper from the server, used for polling recent status and
            // writing StatusFlags; the helper in info only serves the OS lookup.
            DataStoreAccessHelper AccessHelper = m_OwnerServer.CreateDataStoreAccessHelper(false);
            // Bit32 selects the 32-bit MSI; every other bitness, including an unknown one paired
            // with a known OS type, selects the 64-bit MSI.
            String sMSIPath = GetWksInstallerFilePath(osInfo.OsBit);

            StatusItemId lastEventStatusItemId = new StatusItemId(AntiVirusConstants.ProductId, "LastEvent");
            StatusItemId statusFlagsStatusItemId = new StatusItemId(AntiVirusConstants.ProductId, "StatusFlags");
            // Filled by either the failure branch in the loop or the WAITING branch after it. At
            // most one of those runs, so the list holds a single StatusFlags item when written.
            List<StatusItem> itemList = new List<StatusItem>();

            if (String.IsNullOrEmpty(sMSIPath))
            {
                taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
            }
            else
            {
                /*  First, copy file to the worksation + publicdata   */
                CommunicationResult cr;
                // Receives the name under which the file was stored on the workstation; that name
                // is what the remote install is told to run.
                String strSofFileName;

                // Copy the file to the default folder
                cr = NetComm.SendFile(
                                      info.WorkstationId,
                                      info.ConnectionInfo,
                                      sMSIPath,
                                      true,
                                      EObvilixDataLocation.eObvilixDataLocationCommon,
                                      out strSofFileName
                                     );
                // A failed copy skips the install call and the polling, and its communication
                // result becomes the task result.
                if (cr.Failed)
                {
                    taskResult = TaskActionResult.CreateTaskCommunicationResult(cr);
                }
                else
                {
                    /*  execute the file at the target    */
                    String strDateString = actionParam.InstalledDate.ToString("yyyyMMddHHmmss");
                    String strEncryptedDate = "";
                    // Encryption works on the fixed-width 14-digit timestamp text built just
                    // above.
                    Obvilix.Console.Common.MsiHelper.EncryptString(strDateString, ref strEncryptedDate);

                    // Three quoted MSI properties separated by spaces: INSTALLEDDATE, FCSIPADDRESS
                    // and INSTALLFWEPDRIVERS.
                    String strCmdLineParams = "INSTALLEDDATE=\"" + strEncryptedDate + "\"";
                    strCmdLineParams += " FCSIPADDRESS=\"" + GetLocalhostIpAddress() + "\""; //Write ip address into a property.
                    strCmdLineParams += " INSTALLFWEPDRIVERS=\"" + actionParam.InstallFWEPDrivers + "\"";

                    object[] outVars;
                    // Parameters are passed as flat name, type, value triples. outVars is never
                    // read, so the install outcome is learned only from the status polling below.
                    cr = NetComm.InvokeRemoteMethod(info.WorkstationId, info.ConnectionInfo,
                                            "root\\Obvilix|ProductUpdater_2|", "InstallAsync",
                                            new object[] {
                                                "msiFilenameAndPath", "string", strSofFileName,
                                                "commandLineOptions", "string", strCmdLineParams },
                                            out outVars);
                    // On failure the loop is skipped by its !cr.Failed condition, and the
                    // completion wait is skipped because the result is no longer Success.
                    if (cr.Failed)
                    {
                        taskResult = TaskActionResult.CreateTaskCommunicationResult(cr);
                    }

                    List<WorkstationId> wksIdList = new List<WorkstationId>();
                    wksIdList.Add(info.WorkstationId);
                    // Status is requested for just this workstation before the loop reads
                    // GetStatusDataRecent.
                    AccessHelper.GetStatusData(wksIdList);
                                
                    int staleStatusCount = 0;
                    // Runs at most 31 times, with counts 0 through 30, sleeping 5 seconds after
                    // each pass: about 155 seconds before falling through with the result
                    // unchanged.
                    while (!cr.Failed && staleStatusCount <= 30) 
                    {
                        // Stays 0 when the workstation has no status entry or LastEvent is null or
                        // empty.
                        int istatusFlags = 0;

                        StatusDataResult recentStatus = AccessHelper.GetStatusDataRecent();
                        WorkstationStatus ws = new WorkstationStatus(info.WorkstationId);
                        // TryGetValue sets ws to null when the id is missing, replacing the
                        // instance built above, hence the null check.
                        recentStatus.Data.TryGetValue(info.WorkstationId, out ws);
                        if (ws != null)
                        {
                            object oStatusFlags = ws.GetStatusItemValue(lastEventStatusItemId);
                            if ((oStatusFlags != null) && !String.IsNullOrEmpty(oStatusFlags.ToString()))
                            {
                                // LastEvent is stored as text and parsed for comparison with the
                                // event enum; non-numeric text throws FormatException out of this
                                // method.
                                istatusFlags = int.Parse(oStatusFlags.ToString());
                            }
                        }

                        // Either install-failure event ends polling with its own failure code and
                        // a StatusFlags reset.
                        if ((istatusFlags == (int)EAntiVirusEvent.EAntiVirusEvent_InstFail_AnotherAVInstalled)
                            || istatusFlags == (int)EAntiVirusEvent.EAntiVirusEvent_InstFail_FailedToUninstAV)
                        {
                            if (istatusFlags == (int)EAntiVirusEvent.EAntiVirusEvent_InstFail_AnotherAVInstalled)
                            {
                                taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.error_InstFail_AnotherAVInstalled);
                            }
                            else if (istatusFlags == (int)EAntiVirusEvent.EAntiVirusEvent_InstFail_FailedToUninstAV)
                            {
                                taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.error_InstFail_FailedToUninstAV);
                            }

                            //We are done here..set the statusflags back to 0 and proceed..
                            itemList.Add(new StatusItem(statusFlagsStatusItemId, StatusItemType.Integer, 0));
                            WorkstationStatus ss = new WorkstationStatus(info.WorkstationId, itemList);
                            AccessHelper.UpdateStatus(ss);

                            break;
                        }

                        int lastCoreEvent = helper.GetLastCoreEvent(info.WorkstationId);
                        // Either of these two core event codes also ends polling but leaves the
                        // result at Success, so the completion wait below runs.
                        if (lastCoreEvent == 1212 || lastCoreEvent == 1301)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(5000);
                        ++staleStatusCount;
                    }
                }
                
                // Success here means the copy and remote call worked and no failure event was
                // seen; the poll simply running out also lands here.
                if (taskResult.ResultCode == (int)CoreActionResult.Success)
                {
                    TaskSynchronisationHelper syncHelper = new TaskSynchronisationHelper(AccessHelper, info, NetComm);

                    /*  wait until we get the NetMessage from the workstation ride polling */
                    syncHelper.WaitForNextServiceStartCoreEvent(5);

                    // Blocks for up to m_taskTimeOutInMinutes. TIMEDOUT and WAITING become failure
                    // codes, and any other value keeps Success.
                    int waitResult = syncHelper.WaitForWksInstall(m_taskTimeOutInMinutes);

                    if (waitResult == RefreshStatus.TIMEDOUT)
                    {
                            taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                    }
                    else if (waitResult == RefreshStatus.WAITING)
                    { 
                        // We are done here..set the statusflags back to 0 and proceed..
                        taskResult = new AntiVirusActionResult(AntiVirusActionFailureCode.error_InstFail_FailedToUninstAV);
                        // Same StatusFlags reset as in the polling loop; itemList is still empty
                        // here, because that branch sets a failure result and this block needs
                        // Success.
                        itemList.Add(new StatusItem(statusFlagsStatusItemId, StatusItemType.Integer, 0));
                        WorkstationStatus ss = new WorkstationStatus(info.WorkstationId, itemList);
                        AccessHelper.UpdateStatus(ss);
                    }
                }
            }

            // The single completion report for every path that got past the platform check.
            info.Done(taskResult);
        }

        public override ActionId ActionId
        {
            get { return AntiVirusConstants.installAntiVirusClient; }
        }
        #endregion "Constructor and start method"

        #region "Utility methods"

        /* Lookup the correct file path for the installer MSI to be installed                   */
        private String GetWksInstallerFilePath(OsBit i_osbit)
        {
            String strFilePath = "";
            String strFolderPath;
            String strFileNameWithoutPath = "";

            // Create the filename based on the Agent/Workstation-bit match
            if (i_osbit == OsBit.Bit32)
            {
                strFileNameWithoutPath = "Anti-Virus_Ent_32-bit"; 
            }
            else
            {
                strFileNameWithoutPath = "Anti-Virus_Ent_64-bit";
            }

            // Get the folder in which the console exe resides
            strFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            strFolderPath += "\\";

            // append the workstation installer folder name
            strFolderPath += "Workstation Installers";
            strFolderPath += "\\";

            // append filename of the MSI to the path
            strFilePath = strFolderPath + strFileNameWithoutPath+".msi";

            // The result is <assembly folder>\Workstation Installers\<name>.msi; the file's
            // existence is not checked here.
            return strFilePath;
        }

        String GetLocalhostIpAddress()
        {
            //Retrieve IP address
            string strIp= "";
            // Resolves this machine's own host name to get its address list.
            IPAddress[] IPaddresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            foreach (IPAddress ip in IPaddresses)
            {
                // InterNetwork is IPv4. The loop keeps overwriting, so it returns the last IPv4
                // address in the list, or an empty string if there is none.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strIp = ip.ToString();
                }
            }        
            return strIp;
        }
        #endregion "Utility methods"
    }
}
