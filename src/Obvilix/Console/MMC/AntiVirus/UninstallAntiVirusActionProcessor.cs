using System;
using System.Collections.Generic;
using System.Linq;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using System.Threading;
using System.IO;
using Obvilix.Console.Common;
using System.Reflection;

namespace Obvilix.Console.MMC.AntiVirus
{
    class UninstallAntiVirusActionProcessor : ActionProcessor
    {
        private static Tracing m_tracer = new Tracing("AntiVirusloadin", "UninstallAntiVirusActionProcessor");

        private ICoreServer m_OwnerServer;

        private int m_taskTimeOutInMinutes;

        private Dictionary<string, MsiProductCodes> m_PrevReleasedProductMsiProductCodes;

        #region Constructor

        public UninstallAntiVirusActionProcessor(INetworkCommunication netComm, ICoreServer i_coreServer, int taskTimeOutInMinutes)
            : base(netComm)
        {
            m_OwnerServer = i_coreServer;
            m_taskTimeOutInMinutes = taskTimeOutInMinutes;

            Init();
        }

        private void Init()
        {
            m_PrevReleasedProductMsiProductCodes = new Dictionary<string, MsiProductCodes>();
            m_PrevReleasedProductMsiProductCodes.Add("2.00", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{A93DE747-1B60-4075-AF7F-935EDA69EC53}", ProductCodeFor64bitInstaller = "{086DB0B3-ACAC-470b-AF89-896D7949789E}" });
            m_PrevReleasedProductMsiProductCodes.Add("2.10", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{B04B8A34-99A8-402F-8FDE-827EC99518E8}", ProductCodeFor64bitInstaller = "{301688D3-E662-4B14-9D0F-C97846DC5509}" });
            m_PrevReleasedProductMsiProductCodes.Add("3.00", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{922330B7-EC29-4A97-A2E6-BBEB3011709F}", ProductCodeFor64bitInstaller = "{2BD7624B-F4A9-4BD3-B702-B4732806BF02}" });
            m_PrevReleasedProductMsiProductCodes.Add("3.10", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{F56E1EA9-B002-476a-935A-C1A4593C4A1C}", ProductCodeFor64bitInstaller = "{7C001A49-C00F-4191-A084-2052B901D243}" });
            m_PrevReleasedProductMsiProductCodes.Add("3.20", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{F9D68796-476E-43D3-9742-C0111CE31555}", ProductCodeFor64bitInstaller = "{BDA6EC3B-DC29-425B-99D9-ADF8C0E9188B}" });
            m_PrevReleasedProductMsiProductCodes.Add("3.21", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{BEAEBB29-61BA-4AD9-9169-2CFA180671DA}", ProductCodeFor64bitInstaller = "{837C5144-4E26-42C4-B8B8-96FB4E4D9D6D}" });
            m_PrevReleasedProductMsiProductCodes.Add("3.30", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{570A51FF-162D-4C4D-B9A5-4841D3618D10}", ProductCodeFor64bitInstaller = "{6851E081-2C96-47F4-8361-F23B04FD2F0B}" });
            m_PrevReleasedProductMsiProductCodes.Add("3.40", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{ED400A08-3670-467E-8B23-E4DB9E828BB7}", ProductCodeFor64bitInstaller = "{7980B924-8939-42C4-9382-368A9F7BE9C6}" });
            m_PrevReleasedProductMsiProductCodes.Add("3.50", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{079EEC72-1AB8-43B4-8ECC-C73A5B9E3CD2}", ProductCodeFor64bitInstaller = "{5C60FB51-9379-461E-809F-5BCE6CD76593}" });

            m_PrevReleasedProductMsiProductCodes.Add("4.00", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{0B61967D-23A8-4471-AD62-6903855A0758}", ProductCodeFor64bitInstaller = "{0B61967D-23A8-4471-AD62-6903855A0758}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.10", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{32239014-05DF-49AB-9A28-F3BC400A0426}", ProductCodeFor64bitInstaller = "{32239014-05DF-49AB-9A28-F3BC400A0426}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.11", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{3C42143B-B5A8-4891-9CF9-71E94EA99594}", ProductCodeFor64bitInstaller = "{3C42143B-B5A8-4891-9CF9-71E94EA99594}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.12", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{5F8CBA5F-8AF7-4A28-B074-54352B9EF65A}", ProductCodeFor64bitInstaller = "{5F8CBA5F-8AF7-4A28-B074-54352B9EF65A}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.13", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{2558B721-A62D-4B8B-86A1-FAECC4E4653A}", ProductCodeFor64bitInstaller = "{2558B721-A62D-4B8B-86A1-FAECC4E4653A}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.20", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{C19E22DA-2564-401F-BD25-9426F1F9ACF4}", ProductCodeFor64bitInstaller = "{C19E22DA-2564-401F-BD25-9426F1F9ACF4}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.21", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{3FF022ED-2C19-45A0-9353-17B1627A8854}", ProductCodeFor64bitInstaller = "{3FF022ED-2C19-45A0-9353-17B1627A8854}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.32", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{5C68F583-3E3D-4191-9C14-DBBEC4FA547B}", ProductCodeFor64bitInstaller = "{5C68F583-3E3D-4191-9C14-DBBEC4FA547B}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.35", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{575F8CF4-6D6C-4231-B7AD-C9C5DE43D648}", ProductCodeFor64bitInstaller = "{575F8CF4-6D6C-4231-B7AD-C9C5DE43D648}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.36", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{B683A3E2-9C9E-43CB-9715-447BE73506D7}", ProductCodeFor64bitInstaller = "{B683A3E2-9C9E-43CB-9715-447BE73506D7}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.37", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{DAE04B44-B475-493A-A28E-141178A95B2A}", ProductCodeFor64bitInstaller = "{DAE04B44-B475-493A-A28E-141178A95B2A}" });
            m_PrevReleasedProductMsiProductCodes.Add("4.38", new MsiProductCodes() { ProductCodeFor32bitInstaller = "{84B900E9-37D8-413F-A0F9-6D108F66B3FE}", ProductCodeFor64bitInstaller = "{84B900E9-37D8-413F-A0F9-6D108F66B3FE}" });

        }
        #endregion Constructor

        #region ActionProcessor Implementation

        public override void ProcessActionThreadProc(object actionThreadProcInfoObj)
        {
            ActionThreadProcInfo actionThreadProcInfo = (ActionThreadProcInfo)actionThreadProcInfoObj;
            TaskActionResult taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);

            // get workstation os bit
            WorkstationStatusItemHelper wksStatusItemHelper = new WorkstationStatusItemHelper(actionThreadProcInfo.DataStoreAccessHelper);
            WksOsInfo wksOsInfo = wksStatusItemHelper.GetWorkstationOsInfo(actionThreadProcInfo.WorkstationId);

            // fetch workstation version
            String state = wksStatusItemHelper.GetWorksationVersion(actionThreadProcInfo.WorkstationId);

            List<WorkstationId> idLst = new List<WorkstationId>();
            idLst.Add(actionThreadProcInfo.WorkstationId);

            DataStoreAccessHelper dataStoreAccessHelper = ((ICoreBase)m_OwnerServer).CreateDataStoreAccessHelper(false);

            StatusDataResult statusDataResult = dataStoreAccessHelper.GetStatusData(idLst);

            VersionNumber wksProdVer = null;
            if (!String.IsNullOrEmpty(state))
                try
                {
                    wksProdVer = new VersionNumber(state);
                }
                catch { }

            if (wksProdVer != null && wksProdVer.Major >= 2)
            {
                String prodMsi = GetMsiProductCode(wksProdVer, wksOsInfo.OsBit);
                if (!String.IsNullOrEmpty(prodMsi))
                {
                    String uninstallCmd = "/q /x " + prodMsi;

                    object[] uninstallInParams = new object[]{
                        "processFilenameAndPath", "string", "Msiexec.exe",
                        "processCommandLineOptions", "string",  uninstallCmd
                    };

                    object[] uninstallOutParams;
                    if (NetComm.InvokeRemoteMethod(actionThreadProcInfo.WorkstationId,
                        actionThreadProcInfo.ConnectionInfo, "root\\Obvilix|ProductUpdater_2|",
                        "CreateProcess", uninstallInParams, out uninstallOutParams).Failed)
                    {
                        taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                    }
                    else
                    {
                        int iCount = 0;
                        do
                        {
                            int eventId = wksStatusItemHelper.GetWorksationLastEvent(actionThreadProcInfo.WorkstationId);

                            if (eventId == 7013)
                                break;

                            Thread.Sleep(15000);
                        } while (++iCount <= 10);
                    }
                }
                else
                {
                    taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                }

            }
            else
            {
                UninstallAntiVirusActionParams uninstallAntiVirusActionParams = (UninstallAntiVirusActionParams)actionThreadProcInfo.TaskActionParams;
                if (uninstallAntiVirusActionParams.EAntiVirusUninstallMethod == EAntiVirusUninstallMethod.byName)
                {
                    object[] uninstallInParams2 = new object[]{
                        "msiProductName", "string", uninstallAntiVirusActionParams.MsiProductName
                    };

                    object[] uninstallOutParams2;
                    if (NetComm.InvokeRemoteMethod(actionThreadProcInfo.WorkstationId,
                        actionThreadProcInfo.ConnectionInfo, "root\\Obvilix|ProductUpdater_2|",
                        "UninstallByName", uninstallInParams2, out uninstallOutParams2).Failed)
                    {
                        taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                    }
                }
                else
                {
                    object[] uninstallInParams2 = new object[]{
                        "msiProductCode", "string", uninstallAntiVirusActionParams.MsiProductCodeForAgent
                    };

                    object[] uninstallOutParams2;
                    if (NetComm.InvokeRemoteMethod(actionThreadProcInfo.WorkstationId,
                        actionThreadProcInfo.ConnectionInfo, "root\\Obvilix|ProductUpdater_2|",
                        "UninstallProductCode", uninstallInParams2, out uninstallOutParams2).Failed)
                    {
                        taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.failed);
                    }
                }
            }

            if (taskActionResult.ResultCode == (int)TaskResultCode.eSucceeded)
            {
                // add the code to wait until the service start action is returned from the workstation
                // the AV will report back the result

                TaskSynchronisationHelper taskSynchronisationHelper = new TaskSynchronisationHelper(dataStoreAccessHelper,
                                      actionThreadProcInfo, NetComm);

                // waiting for next service start stop core event
                int bg_action_result = taskSynchronisationHelper.WaitForNextServiceStartCoreEvent(m_taskTimeOutInMinutes);
                // get the result
                statusDataResult = dataStoreAccessHelper.GetStatusData(idLst);

                WorkstationStatus workstationStatus = null;
                statusDataResult.Data.TryGetValue(actionThreadProcInfo.WorkstationId, out workstationStatus);
                StatusItemId statusFlagsItemId = new StatusItemId(AntiVirusConstants.ProductId, "StatusFlags");
                bool flag = ((uint)uint.Parse(workstationStatus.GetStatusItemValue(statusFlagsItemId).ToString())
                                                       & 64u) != 0u;

                // if result is not return in time.
                if (bg_action_result == RefreshStatus.TIMEDOUT)
                {
                    taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotReportedWithinTime);
                }
                // or if the reseult doesn not match.
                else if (flag)
                {
                    taskActionResult = new AntiVirusActionResult(AntiVirusActionFailureCode.StatusNotMatched);
                }
            }

            actionThreadProcInfo.Done(taskActionResult);
        }

        public override ActionId ActionId
        {
            get { return AntiVirusConstants.uninstallAntiVirusClient; }
        }
        #endregion ActionProcessor Implementation

        private string GetMsiProductCode(VersionNumber installedProductVeserion, OsBit wksOsBit)
        {
            String prodMsi = "";
            String version = String.Format("{0}.{1:00}", installedProductVeserion.Major, ((installedProductVeserion.Minor * 10) + installedProductVeserion.Hotfix));
            if (m_PrevReleasedProductMsiProductCodes.ContainsKey(version))
            {
                MsiProductCodes msiProductCodes = m_PrevReleasedProductMsiProductCodes[version];
                prodMsi = (wksOsBit == OsBit.Bit32) ? msiProductCodes.ProductCodeFor32bitInstaller : msiProductCodes.ProductCodeFor64bitInstaller;
            }
            else
            {
                String msiFileName = "";
                if (wksOsBit == OsBit.Bit32)
                {
                    msiFileName = "Anti-Virus_Ent_32-bit";
                }
                else
                {
                    msiFileName = "Anti-Virus_Ent_64-bit";
                }
                String msiFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + "Workstation Installers" + @"\" + msiFileName + ".msi";
                MsiHelper.GetMsiProperty(msiFile, "ProductCode", ref prodMsi);
            }

            return prodMsi;
        }

    }

    class MsiProductCodes
    {
        public String ProductCodeFor32bitInstaller { get; set; }
        public String ProductCodeFor64bitInstaller { get; set; }
    }
}
