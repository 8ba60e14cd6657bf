using Obvilix.Console.SDK;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;

using Obvilix.Console.SDK.Groups;
using Obvilix.Console.Common;

using Microsoft.Win32;
using AVServerConfigData = Obvilix.Console.MMC.AntiVirus.AntiVirusServerConfiguration;


namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Class to implement Anti-Virus 4 Velmeto
    ///
    /// Anti-Virus 4 configures multiple policies on the same anti virus server and its these policies
    /// that are actually responsible for configuring clients with the required anti virus settings and features.
    /// 
    /// Since Anti-Virus 4 manages multiple FAVE policies, the clients pertaining to policies are eventually put into the 
    /// relevant groups, that are named as "FAVEHPG-&lt;policy-id&gt;". For example, all clients conforming to the policy
    /// with policyId 5 end up in a group named "FAVEHPG-5".
    /// 
    /// There is also another group named "FAVEInstalled", that the clients with the FAVE installed on them
    /// will eventually end up in.
    ///
    /// AntiVirusVelmeto provides the product information, privileges, icons and property pages to the console,
    /// keeps the license data and the relay server proxy settings up to date and enqueues the policy and
    /// license tasks for the workstations.
    /// </summary>
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
    {
        /// <summary>
        /// Save the License related data
        /// </summary>
        private void SaveLicenseDetails()
        {
            bool bFromREgistry = false;
            DateTime dtInstDate = GetInstallDate(out bFromREgistry);

            //Run the following block of code, only if License.txt does not already have this InstallDate data ... This way, this data needs to run only once.
            if ((bFromREgistry) || (string.IsNullOrEmpty(AntiVirusServerConfiguration.LicenseInfo.InstalledDate))
                                || (!dtInstDate.ToLongDateString().Equals(AntiVirusServerConfiguration.LicenseInfo.InstalledDate)))
            {
                m_AVPublicResources.EnsureAVPublicResourcesExist(true);

                //Check if the DefaultPolicyConfig has Firewall Data. Fix it if it is not there.
                FirewallProtection fwProt = AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[AntiVirusConstants.defaultPolicyName].FirewallProtection;
                if (fwProt == null || fwProt.ApplicationExceptions == null || fwProt.ApplicationExceptions.Count == 0)
                {
                    string strfwAppDataPath = m_AVPublicResources.AVDataDir + "DefaultPolicy\\DefaultPolicyConfig.xml";
                    AVConfiguration avConfig = new AVConfiguration();
                    avConfig.FromXmlPath(strfwAppDataPath);

                    //Update the PolicyNameToPolicyConfigList
                    foreach (AVConfiguration pConfig in AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Values)
                    {
                        pConfig.WksSettings.LogActions.DeleteOlderQuarantineItemDays = 3;
                        pConfig.FirewallProtection = avConfig.FirewallProtection;
                        pConfig.TimeStamp = DateTime.Now.Ticks.ToString();
                        pConfig.WksSettings.Updates.AutoCheckFrequency = 24;
                    }
                }

                if (AntiVirusConstants.AssemblyVersion.Substring(0, 4).Equals("3.10"))
                {
                    foreach (AVConfiguration pConfig in AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Values)
                    {
                        pConfig.WksSettings.Updates.AutoCheckFrequency = 24;
                    }
                }
                if (AntiVirusConstants.AssemblyVersion.Substring(0, 3).Equals("3.0"))
                {
                    AntiVirusServerConfiguration.AVConfigSettings.UpdateHours = 12;
                    AntiVirusServerConfiguration.ConCurrentWksCount = 50;
                }

                string strlicenseEncKey = "";
                string license_key = "";
                if (!string.IsNullOrEmpty(AntiVirusServerConfiguration.LicenseInfo.Key))
                {
                    MsiHelper.DecryptString(AntiVirusServerConfiguration.LicenseInfo.Key, ref license_key);
                }

                DateTime dtExpiry = new DateTime(1970, 02, 1); //dont store previous expirty date in license.txt.

                //Check if LicenseKey exists under licences Subkey. If so, then retain it.
                RegistryKey loadins = Registry.LocalMachine.OpenSubKey(@"Software\Obvilix\Obvilix Core 3 Console\Loadins\Anti-Virus 4", false);
                if(loadins != null)
                {
                    object licKeyObj = loadins.GetValue("LicenseKey");
                    if(licKeyObj != null)
                    {
                        license_key = licKeyObj.ToString();
                    }
                }

                AntiVirusLicnseType type = AntiVirusLicnseType.LicenseType_None;
                if (!string.IsNullOrEmpty(license_key))
                {
                    bool bValidFromDate = false;
                    int days = 0;
                    int license_type = 0;
                    DateTime today = dtInstDate.Subtract(new TimeSpan(1, 0, 0, 0));
                    if (AntiVirusLiscenseValidater._ValidateLicense(license_key, today.ToString(), ref bValidFromDate, ref license_type, ref days))
                    {
                        if (!bValidFromDate)
                        {
                            type = (AntiVirusLicnseType)license_type;
                            MsiHelper.EncryptString(license_key, ref strlicenseEncKey);
                            if (type != AntiVirusLicnseType.LicenseType_NotForResale && type != AntiVirusLicnseType.LicenseType_Standard)
                            {
                                dtExpiry = DateTime.Now.AddDays(days);
                            }
                        }
                        else
                        {
                            dtExpiry = dtInstDate.AddDays(29); // evaluation period
                            type = AntiVirusLicnseType.LicenseType_Eval;
                            strlicenseEncKey = "";
                        }
                    }
                    else
                    {
                        dtExpiry = dtInstDate.AddDays(29); // evaluation period
                        type = AntiVirusLicnseType.LicenseType_Eval;
                        strlicenseEncKey = "";
                    }
                }
                else
                {
                    dtExpiry = dtInstDate.AddDays(29); // evaluation period
                    type = AntiVirusLicnseType.LicenseType_Eval;
                    strlicenseEncKey = "";
                }

                LicenseInfo info = new LicenseInfo();
                info.Key = strlicenseEncKey;
                info.Type = (int)type;
                info.InstalledDate = dtInstDate.ToLongDateString();
                info.ExpiryDate = dtExpiry;
                info.HasExpiryDate = !(dtExpiry.Year == 1970);
                info.InstalledDateTime = dtInstDate;
                AntiVirusServerConfiguration.LicenseInfo = info;

                AntiVirusServerConfiguration.SyncWksSettingsPeriod = new TimeSpan(2, 0, 0);
                SaveConfiguration(OwnerServer);
            }
        }

        /*
         * This method checks if the FAVE license is now valid
         */
        private bool IsCurrLicenseValid(DateTime installedDate)
        {
            if (string.IsNullOrEmpty(AntiVirusServerConfiguration.LicenseInfo.Key))
                return true;

            string license_key = "";
            MsiHelper.DecryptString(AntiVirusServerConfiguration.LicenseInfo.Key, ref license_key);
            bool bValidFromDate = false;
            int days = 0;
            int license_type = 0;
            DateTime today = installedDate.Subtract(new TimeSpan(1, 0, 0, 0));
            return (AntiVirusLiscenseValidater._ValidateLicense(license_key, today.ToString(), ref bValidFromDate, ref license_type, ref days) && !bValidFromDate);
        }

        /// <summary>
        /// Sets the product information into the { <see cref="ProductInfo"/> } so that it can be queried by the { <see cref="CoreConsole"/> }.
        /// </summary>
        void SetProductInfo()
        {
            VersionNumber antivirusConsoleServerVersion = new VersionNumber("3.20.3220.0");

            LicenseInfo info = AntiVirusServerConfiguration.LicenseInfo;
            if (String.IsNullOrEmpty(info.InstalledDate))
                return;
            DateTime expiryDate = Convert.ToDateTime(info.ExpiryDate);
            EReleaseType licenseType = (EReleaseType)info.Type;

            //Get the product name from the resource manager
            string ProductName = AntiVirusResourceMgr.GetString("tag_av_ProductName");
            string productDescription = AntiVirusResourceMgr.GetString("tag_av_ProductDescription");
            string productLogo = m_AVPublicResources.AVDataDir + "Images\\FAVELOGO.gif";

            VersionNumber FARVersion = new VersionNumber(AntiVirusConstants.AssemblyVersion);

            string AntivirusConsoleDetails = "Obvilix Anti-Virus Enterprise Workstation";
            m_antiVirusVelmetoInfo = new ProductInfo(AntiVirusConstants.ProductId,
                ProductName,
                licenseType,
                expiryDate,
                FARVersion,
                antivirusConsoleServerVersion,
                null,
                AntiVirusConstants.FarLabsId,
                productDescription,
                productLogo,
                AntivirusConsoleDetails);

            //Set the motto that the user will see
            m_antiVirusVelmetoInfo.SetMotto(AntiVirusResourceMgr.GetString("tag_AntiVirusProductMotto"));
        }

        /**
         * This private method is called initially when FAVE console is loaded.
         * It creates the policy groups that do not exist yet, as well as the FAVEInstalled and the
         * anti virus version subgroups, and subscribes to the group events.
         */
        private void InitializeCustomGroups()
        {
            // Check and create the policy specific groups if they do not exist.
            foreach (string policy in AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys)
            {
                CreatePolicyGroupIfRequired(OwnerServer.GroupsManager, policy);                
            }

            //There should also be a subgroup called 'FAVEInstalled' under the FAVEInstalledGroup.
            //Create it if it is missing.
            CreateFAVEInstalledSubGroup(OwnerServer.GroupsManager);

            CreateAntiVirusVersionNotEmptySubGroup(OwnerServer.GroupsManager);

            //Subscribe to the group events so that when a client joins the FAVE Installed group, this can be
            //detected and the apply all task be enqueued in the taskProcessor.
            OwnerServer.GroupsManager.SubscribeGroupEvents(EWorkstationGroupsEvents.WorkstationsJoining, MembershipChangedGroupEventHandler);
        }

        /**
         * Following event handler is registered to listen to group events so that when a client joins a
         * group, this handler will be called. If workstations have joined the FAVE Installed group,
         * a task initializing the FAVE client is enqueued from the console for those workstations.
         */
        public void MembershipChangedGroupEventHandler(object sender, GroupEventArgs args)
        {
            if (args.AffectedGroup == m_FAVEInstalledGroupId)
            {
                TaskWorkstations  tasksTargetWorkstations = OwnerServer.TaskProcessor.Factory.CreateTaskWorkstations(args.WorkstationsJoining);
                m_tracer.Trace(tasksTargetWorkstations.Count.ToString() + " workstations are joined to FAVE Installed Group. GroupId : " + m_FAVEInstalledGroupId.ToString());
                if (tasksTargetWorkstations.Count > 0)
                {
                   Thread.Sleep(5000);
                   ApplyAllActionParams param = new ApplyAllActionParams(AntiVirusConstants.antiVirusApplyAll);
                    param.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_initializingFAVEClient");


                    Task MyTask = OwnerServer.TaskProcessor.Factory.CreateTask(param, tasksTargetWorkstations, ETaskTense.LongTerm);
                    if (MyTask != null)
                     {
                         m_tracer.Trace(param.TaskName + " Task is enqueued for : " + tasksTargetWorkstations.Count.ToString());
                         OwnerServer.TaskProcessor.EnqueueTask(MyTask);
                     }
                }
            }
        }

        /// <summary>
        /// This property provides access to help contexts
        /// </summary>
        public override HelpContexts HelpContexts
        {
            get { return m_helpContexts; }
        }

        /// <summary>
        /// This property provides access to help file path
        /// </summary>
        public override string HelpFilepath
        {
            get { return m_helpFilepath; }
        }

        /// <summary>
        /// Provide product icons that will appear in the console's taskpad.
        /// </summary>
        public override IEnumerable<IconInfo> ProductIcons { get { return m_antiVirusProductIcons; } }

        /// <summary>
        /// Get or sets the server configuration
        /// Overrides the ServerConfiguration to load AntiVirus specific server configuration
        /// </summary>
        public override ServerVelmetoConfiguration ServerConfiguration
        {
            set
            {
                if (OwnerServer != null)
                {
                    //Keep a persistent store of the autoupdate data --- remember it.
                    bool bAutoUpdate;
                    int iAutoUpdateHours;
                    string prevProxyPassword;
                    GetPrevAutoUpdateSettings(out bAutoUpdate, out iAutoUpdateHours, out prevProxyPassword);

                    //Initialize the v4 xml config
                    base.ServerConfiguration = value;

                    SetRelayServerSettingsIfRequired(bAutoUpdate, iAutoUpdateHours, prevProxyPassword);
                }
                else
                {
                    base.ServerConfiguration = value;
                }
            }

            get
            {
                return base.ServerConfiguration;
            }
        }

        //
        // This method updates the proxy settings of the local relay server.
        // This is required to download the virus signatures from the update service over a proxy network.
        // The updated proxy info is saved in the relay server configuration file.
        void SetRelayServerProxySettings(bool bforceUpdate = false)
        {
            string savedLocation = AntiVirusConstants.RelayServerConfigFilePath;
            ProxySettings OldProxyInfo = new ProxySettings();
            OldProxyInfo.LoadSettings(savedLocation);
            
            AVConfigSettings avConfigSetting = null;
            ProxySettings newProxyInfo = null;
            if (AntiVirusServerConfiguration != null)
            {
                avConfigSetting = AntiVirusServerConfiguration.AVConfigSettings;

                if (avConfigSetting != null)
                {
                    newProxyInfo = new ProxySettings();
                    newProxyInfo.LoadSettings(avConfigSetting);
                }
            }

            //If available, save new proxy info to config file.
            bool bEqual = false;
            if(newProxyInfo != null)
                bEqual = newProxyInfo.Equals(OldProxyInfo);

            if (!bEqual || bforceUpdate)
            {
                try
                {
                    lock (saveRelayServerConfig)
                    {
                        newProxyInfo.SaveToFile(savedLocation);
                    }

                    AntiVirusVelmeto.RelayWebResponse rs = new RelayWebResponse(AntiVirusServerConfiguration.VirusDefServerInfo);
                    rs.SetRelayServerProxySettings((newProxyInfo.UseProxy));
                   
                }
                catch (System.Exception e)
                {
                    m_tracer.Trace("Got an exception in AntiVirusVelmeto::SetRelayServerProxySettings()", e);
                }
            }
        }

        /// <summary>
        /// Do a backup for previous proxy settings to later determine if there is any change
        /// If there is a change, the local relay server configuration file needs to be updated
        /// and the local relay will update the virus definitions according to the new config changes.
        /// </summary>
        private void GetPrevAutoUpdateSettings(out bool bAutoUpdate, out int iAutoUpdateHours, out string prevProxyPassword)
        {
            bAutoUpdate = false;
            iAutoUpdateHours = 1;
            prevProxyPassword = string.Empty;

            AVConfigSettings avConfigSetting = null;
            if (AntiVirusServerConfiguration != null)
            {
                avConfigSetting = AntiVirusServerConfiguration.AVConfigSettings;

                if (avConfigSetting != null)
                {
                    bAutoUpdate = avConfigSetting.AutoUpdate;
                    iAutoUpdateHours = avConfigSetting.UpdateHours;
                    prevProxyPassword = avConfigSetting.Password;
                }
            }
        }

        private bool IsLicenseExpired()
        {
            //Licenses without an expiry date never expire.
            if (!AntiVirusServerConfiguration.LicenseInfo.HasExpiryDate) return false;

            //If the System date is greater than license expiry date, then it must have expired.
            if (System.DateTime.Now > AntiVirusServerConfiguration.LicenseInfo.ExpiryDate) return true;

            return false;
        }

        /// <summary>
        /// Callback when the def server status changes
        /// </summary>
        /// <param name="state"></param>
        /// <param name="timedOut"></param>
        private void Callback_DefRelayServerStatusChanged(object state, bool timedOut)
        {
            if (timedOut)
            {
                EnsureFarDefServerIsRunning();
                SetRelayServerLicenseExpire(IsLicenseExpired());
            }

            AntiVirusVelmeto.RelayWebResponse rs = new RelayWebResponse(AntiVirusServerConfiguration.VirusDefServerInfo);
            rs.GetRelayServerDownloadStatus();
            VirusDefUpdateErrorCode errcode = rs.GetErrorCode();
            m_tracer.Trace(string.Format("***### In AntiVirusVelmeto::Callback_DefRelayServerStatusChanged, downloadStatus:{0}, forceUpdateStatus: {1}, ErrorCode: {2}", rs.DownLoadStatus, rs.ForceUpdateNow, errcode));
            switch (errcode)
            {
                //Downloading of defs is still going on ....
                case VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_DownLoading:
                    {
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNow = true;
                        if (rs.GetRelayServerConfigSettings())
                        {
                            AntiVirusServerConfiguration.AVConfigSettings.LastUpdateDate = rs.LastUpdateCheckTime;
                            AntiVirusServerConfiguration.AVConfigSettings.NextUpdateDate = rs.NextUpdateCheckTime;
                        }
                    }
                    break;
                case VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_Success:
                case VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_NoDefs:
                    {
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNow = false;
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNowRelay = false;

                        if (rs.GetRelayServerConfigSettings())
                        {
                            AntiVirusServerConfiguration.AVConfigSettings.LastUpdateDate = rs.LastUpdateCheckTime;
                            AntiVirusServerConfiguration.AVConfigSettings.NextUpdateDate = rs.NextUpdateCheckTime;
                        }
                    }
                    break;
                case VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_Failed:
                    {
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNowRelay = false;
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNow = false;
                    }
                    break;
                case VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_FailedToSave:
                    {
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNowRelay = false;
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNow = false;
                    }
                    break;
                case VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_FailedToConnectServer:
                    {
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNowRelay = false;
                        AntiVirusServerConfiguration.AVConfigSettings.UpdateNow = false;
                    }
                    break;
            }

            AntiVirusServerConfiguration.AVConfigSettings.UpdateErrorCode = (int)errcode;
            SaveConfiguration(OwnerServer);
        }

        /// <summary>
        /// Create WebClient from data available in AVConfigSettings
        /// </summary>
        /// <returns></returns>
        private System.Net.WebClient CreateWebClient(string strURI)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            AVConfigSettings info = this.AntiVirusServerConfiguration.AVConfigSettings;
            if (info.UseProxy)
            {
                System.Net.WebProxy Proxy = new System.Net.WebProxy(info.Address, info.Port);
                wc.Proxy = Proxy;

                if (info.UseCread)
                {
                    System.Net.NetworkCredential ProxyCredentials = new System.Net.NetworkCredential(info.UserName,
                        info.Password, info.Domain);

                    System.Net.CredentialCache Myptoxy = new System.Net.CredentialCache();
                    Myptoxy.Add(new System.Uri(strURI), info.AuthType, ProxyCredentials);

                    Proxy.Credentials =
                        Myptoxy.GetCredential(new System.Uri(strURI), info.AuthType);

                    wc.Proxy = Proxy;
                }
            }

            return wc;
        }

        /// <summary>
        /// Check for valid SB & P2P artifacts rules
        /// </summary>
        /// <param name="strRule"></param>
        /// <returns></returns>
        private bool CheckIfValidRule(string strRule)
        {
            bool bRetVal = false;
            try
            {
                //build the regex
                if (!string.IsNullOrEmpty(strRule))
                {
                    if (strRule[0] == '#')   //It's a comment, not a rule.
                    {
                        return bRetVal;
                    }

                    Regex r = new Regex("SBRuleId.*;", RegexOptions.IgnoreCase);
                    Match m = r.Match(strRule);
                    if (m.Success)
                    {
                        Regex r1 = new Regex("[:;]");
                        string strSbRuleid = m.Value;
                        string[] split = r1.Split(strSbRuleid); //lets check of SbRuleid is something like: SBRuleId=;
                        if (!string.IsNullOrEmpty(split[1]))
                        {
                            bRetVal = true;
                        }
                    }
                }

            }
            catch (Exception)
            {
                TraceLog("CheckIfValidRule :: The Following was not a valid rule : " + strRule, EventLogEntryType.Warning);
            }
            return bRetVal;
        }

        /// <summary>
        /// Enqueue SetLicense Task
        /// Issue the set license key task on the workstations to sync that belong to the license
        /// group and do not already have such a task in process.
        /// </summary>
        public void EnqueueSetLicenseKeyTaskIfRequired()
        {
            IWorkstationGroupsManager groupsManager = OwnerServer.GroupsManager;
            GroupId id;
            if (!IsGroupExist(groupsManager, AntiVirusConstants.antiVirusLicenseGroupName, out id))
            {
                return;
            }

            GroupContents licenseEnforceGrp = groupsManager.GetGroupContents(id);
            if (licenseEnforceGrp != null && licenseEnforceGrp.Workstations.Count > 0)
            {
                List<WorkstationId> fireAndForgetWks = m_dictWksToSync.Keys.Where(wksId => licenseEnforceGrp.Workstations.Contains(wksId)).ToList();
                if (fireAndForgetWks.Count == 0)
                    return;

                List<WorkstationId> activeTaskWorkstations = GetWorkstationsWithActionAlreadyInProcess(AntiVirusConstants.antiVirusSetLicense);
                fireAndForgetWks = fireAndForgetWks.Where(wks => !activeTaskWorkstations.Contains(wks)).ToList();
                if (fireAndForgetWks.Count == 0)
                    return;

                TaskWorkstations wksForSetLicense = OwnerServer.TaskProcessor.Factory.CreateTaskWorkstations(fireAndForgetWks);
                SetLicenseActionParams licenseParam = new SetLicenseActionParams(AntiVirusConstants.antiVirusSetLicense);
                licenseParam.LicenseKey = AntiVirusServerConfiguration.LicenseInfo.Key;
                licenseParam.TaskName = "AutoApplyLicense";
                Task t = OwnerServer.TaskProcessor.Factory.CreateTask(licenseParam, wksForSetLicense, ETaskTense.LongTerm);
                if (t != null)
                {
                    OwnerServer.TaskProcessor.EnqueueTask(t);
                }
            }
        }

        /// <summary>
        /// Enqueue  Reassign Policy Task
        /// </summary>
        public void EnqueueRessignTaskIfRequired()
        {
            EDisplayOptions displayOptions = (EDisplayOptions)0;
            Dictionary<int, List<WorkstationId>> policyIdToClient = new Dictionary<int, List<WorkstationId>>();
            foreach (WorkstationId wksId in m_dictWksToSync.Keys)
            {
                if (!policyIdToClient.ContainsKey(m_dictWksToSync[wksId]))
                {
                    policyIdToClient.Add(m_dictWksToSync[wksId], new List<WorkstationId>());
                }

                if (!policyIdToClient[m_dictWksToSync[wksId]].Contains(wksId))
                {
                    policyIdToClient[m_dictWksToSync[wksId]].Add(wksId);
                }
            }

            if (policyIdToClient.Count == 0)
            {
                return;
            }

            foreach (int policyId in policyIdToClient.Keys)
            {
                GroupId policyGroupId;
                
                //If the group does not exist it simply means that there is really no policy to sync for it.
                if(!IsGroupExist(OwnerServer.GroupsManager, "FAVEHPG-" + policyId.ToString(), out policyGroupId))
                    continue;

                //The group may not have wks, only then we should carry forward with this sync task.
                GroupContents gContents = OwnerServer.GroupsManager.GetGroupContents(policyGroupId);
                if ((gContents != null) && (gContents.Workstations.Count > 0))
                {
                    List<WorkstationId> policyGroupWks = policyIdToClient[policyId].Where(wksId => gContents.Workstations.Contains(wksId)).ToList();
                    if(policyGroupWks.Count == 0)
                        continue;

                    List<WorkstationId> wksWithReassignPolicyTaskInProcess = GetWorkstationsWithActionAlreadyInProcess(AntiVirusConstants.antiVirusSyncWksPolicy);
                    List<WorkstationId> wksWithReassignPolicyTaskInProcess2 = GetWorkstationsWithActionAlreadyInProcess(AntiVirusConstants.antiVirusReassignPolicy);
                    if (wksWithReassignPolicyTaskInProcess2 != null && wksWithReassignPolicyTaskInProcess2.Count > 0)
                    {
                        wksWithReassignPolicyTaskInProcess.AddRange(wksWithReassignPolicyTaskInProcess2);
                    }

                    policyGroupWks = policyGroupWks.Where(wksId => !wksWithReassignPolicyTaskInProcess.Contains(wksId)).ToList();
                    if (policyGroupWks.Count == 0)
                    {
                        continue;
                    }

                    ReassignPolicyActionParams param = new ReassignPolicyActionParams(AntiVirusConstants.antiVirusSyncWksPolicy);
                    param.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDisplayName");
                    string policyName = this.AntiVirusServerConfiguration.GetPolicyNameFromId(policyId);
                    param.PolicySettingsXml = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[policyName].ToXmlString();
                    
                    TaskWorkstations wks = OwnerServer.TaskProcessor.Factory.CreateTaskWorkstations(policyGroupWks);

                    Task MyTask = OwnerServer.TaskProcessor.Factory.CreateTask(param, wks, ETaskTense.LongTerm);

                    if (displayOptions != (EDisplayOptions)0)
                    {
                        MyTask.DisplayOptions = displayOptions;
                    }

                    if (MyTask != null)
                    {
                        OwnerServer.TaskProcessor.EnqueueTask(MyTask);
                    }
                }
            }
        }

        /// <summary>
        /// Syncing of policy
        /// </summary>
        /// <param name="policyConfig"></param>
        /// <param name="bPolicyDeleted"></param>
        private void SyncWksPolicySettings(AVConfiguration policyConfig, bool bPolicyDeleted)
        {
            string PolicyName = this.AntiVirusServerConfiguration.GetPolicyNameFromId(policyConfig.PolicyId);

            GroupId id;
            ReassignPolicyActionParams param = new ReassignPolicyActionParams(AntiVirusConstants.antiVirusReassignPolicy);
            param.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDisplayName");
            if (bPolicyDeleted)
            {
                //Use the Default Policy Config
                if (!IsGroupExist(OwnerConsole.GroupsManager, policyConfig.PolicyName, out id))
                    return;

                param.PolicySettingsXml = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[AntiVirusConstants.defaultPolicyName].ToXmlString();
                
            }
            else
            {
                AVConfiguration policySetting = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[PolicyName];
                if (!IsGroupExist(OwnerConsole.GroupsManager, "FAVEHPG-" + policySetting.PolicyId.ToString(), out id))
                    return;
                param.PolicySettingsXml = policySetting.ToXmlString();
            }


            EDisplayOptions displayOptions = (EDisplayOptions)0;
            AddTaskOnAllWksInGroup(OwnerConsole, id, param, displayOptions);
        }

        /// <summary>
        /// This method adds a task on all active workstations in the group
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="groupId"></param>
        /// <param name="param"></param>
        /// <param name="eDisplayOptions"></param>
        private void AddTaskOnAllWksInGroup(ICoreBase owner, GroupId groupId, TaskActionParams param, EDisplayOptions eDisplayOptions)
        {
            //Update all policy wks.
            GroupContents gContents = owner.GroupsManager.GetGroupContents(groupId);
            if ((gContents != null) && (gContents.Workstations.Count > 0))
            {
                TaskWorkstations wksencQuarAction = owner.TaskProcessor.Factory.CreateTaskWorkstations(gContents.Workstations);
                Task MyTask = owner.TaskProcessor.Factory.CreateTask(param, wksencQuarAction, ETaskTense.LongTerm);
                if (eDisplayOptions != (EDisplayOptions)0)
                {
                    MyTask.DisplayOptions = eDisplayOptions;
                }

                if (MyTask != null)
                {
                    owner.TaskProcessor.EnqueueTask(MyTask);
                }
            }
        }

        /// <summary>
        /// Assign the default policy to all the workstations which do not conform to any policy whatsoever!
        /// </summary>
        private void AssignDefaultPolicyToWksIfRequired()
        {
            GroupId id;
            //1. Get the Group & see if it exists.
            if (!IsGroupExist(OwnerServer.GroupsManager, AntiVirusConstants.antiVirusPolicyExistenceClauseGroupName, out id))
            {
                return;
            }

            ReassignPolicyActionParams param = new ReassignPolicyActionParams(AntiVirusConstants.antiVirusSyncWksPolicy);
            param.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDisplayName");
            param.PolicySettingsXml = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[AntiVirusConstants.defaultPolicyName].ToXmlString();
            
            AddTaskOnAllWksInGroup(OwnerServer, id, param, (EDisplayOptions)0);
        }

        #region ICoreVelmeto Members

        /// <summary>
        /// Provides the Antivirus product information
        /// </summary>
        public override ProductInfo ProductInfo
        {
            get
            {
                return m_antiVirusVelmetoInfo;
            }
        }

        /// <summary>
        /// Provide definition of Anti Virus privileges defined by the console extension,
        /// this should include all privileges used
        /// within the console extension.
        /// </summary>
        public override IList<Privilege> ProductPrivileges
        {
            get
            {
                return m_definedAntiVirusPrivileges;
            }
        }

        /// <summary>
        /// Gets the property page for this velmeto.
        /// </summary>
        /// <returns>The CorePropertyPage to register with the console or null if there is no page to register.</returns>
        protected override IList<CorePropertyPage> PropertyPages
        {
            get
            {
                List<CorePropertyPage> myList = new List<CorePropertyPage>();
                try
                {
                    List<Privilege> serverPrivileges = new List<Privilege>();
                    serverPrivileges.Add(m_privCanEditLicense);
                    myList.Add(new AntiVirusServerPropertyPage(OwnerConsole,
                                                               AntiVirusServerConfiguration,
                                                               serverPrivileges));

                    return myList;
                }
                catch (Exception e)
                {
                    string msg = e.Message;
                }
                return myList;
            }
        }

        #endregion

        #region ICoreVelmeto Visitors

        /// <summary>
        /// Get current state variables
        /// </summary>
        public override IList<StatusItemInfo> StatusInfo
        {
            get
            {
                return m_antiVirusStateVariables;
            }
        }



        #endregion
    }
}
