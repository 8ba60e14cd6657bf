/*
 * Keeps antivirus policy configurations, the relay definition server and workstation policy sync
 * in step with the global settings. AddVirusDefServerInPoliciesIfRequired copies the global
 * local-definition-server setting into each policy and adds firewall exceptions where they are
 * missing. It saves once, at the end, if anything changed. The relay methods build a
 * RelayWebResponse from VirusDefServerInfo to push license, update-now and schedule settings, and
 * copy the relay's reported times back into AVConfigSettings. Workstation status events gather
 * online workstations into m_dictWksToSync under a lock, and a one-shot timer later runs
 * SyncWorkstationSettings, which processes that list and clears it. Registry helpers read and
 * write an encrypted date|version value to detect upgrades and to work out an install date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using System.Linq;
using Microsoft.Win32;
using System.Reflection;
using System.Timers;
using System.Data;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
	{
        /// <summary>
        /// Makes each policy's local definition server setting match the global VirusDefServerInfo.
        /// It also adds two firewall advance exceptions and a set of application exceptions where
        /// they are absent, and rewrites the paths of existing application exceptions. bSave
        /// records whether any policy changed, so SaveConfiguration runs at most once at the end.
        /// </summary>
        private void AddVirusDefServerInPoliciesIfRequired()
        {
            m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired(). Going to update virus def config in policies if required.");

            // The server info is refreshed when the port is 0, the server name is empty, or the
            // setting asks for a refresh on every start, so the checks below see the newest
            // values.
            if (AntiVirusServerConfiguration.VirusDefServerInfo.Port == 0 || string.IsNullOrEmpty(AntiVirusServerConfiguration.VirusDefServerInfo.Server) ||
                AntiVirusServerConfiguration.VirusDefServerInfo.UpdateServerIPOnEveryServiceStart)
            {
                SetVirusDefServerConfiguration();
            }

            // Once the policies have been updated, only a refresh needs saving: if the IP is
            // re-read on each start, the configuration is saved so the possibly new server value
            // is kept.
            if (AntiVirusServerConfiguration.VirusDefServerInfo.UpdatedVirusDefInPolicies)
            {
                m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired(). Already updated virus def config in all policies.");
                if (AntiVirusServerConfiguration.VirusDefServerInfo.UpdateServerIPOnEveryServiceStart)
                {
                    SaveConfiguration(OwnerServer);
                }
                return;
            }
            // A zero port after the refresh means no definition server is known. No policy is
            // touched and the flag stays false, so the next call tries again.
            if (AntiVirusServerConfiguration.VirusDefServerInfo.Port == 0)
            {
                return;
            }

            bool bSave = false;
            // The global Enabled flag is the target value for every policy. When it is false, the
            // per-policy server fields are cleared instead of copied.
            bool bVirusDefInAllPolicies = AntiVirusServerConfiguration.VirusDefServerInfo.Enabled;

            // Name-to-path pairs used only to rewrite the AppPath of application exceptions that
            // already exist in a policy; nothing is added from this list. Keys must be unique,
            // because Dictionary.Add throws on a duplicate.
            Dictionary<string, string> dictApplications = new Dictionary<string, string>();
            dictApplications.Add("Obvilix Event Receiver", "%PROGRAMFILES%\\Obvilix\\Obvilix Core 3\\Console\\ObvilixEventReceiver3.exe");
            dictApplications.Add("Obvilix Core Service", "%PROGRAMFILES%\\Obvilix\\Obvilix Core 3\\Console\\ObvilixCoreService.exe");
            dictApplications.Add("Obvilix Core Agent", "%PROGRAMFILES%\\Obvilix\\Obvilix Core\\Workstation Agent\\ObvilixCoreAgent.exe");
            dictApplications.Add("Obvilix Enterprise Workstation Service", "%PROGRAMFILES%\\Obvilix\\Obvilix Core\\Workstation Agent\\EnterpriseWorkstationService.exe");
            dictApplications.Add("Deep Freeze Service", "%PROGRAMFILES%\\Obvilix\\Deep Freeze\\Install C-0\\DFServ.exe");
            dictApplications.Add("Deep Freeze Admin", "%PROGRAMFILES%\\Obvilix\\Deep Freeze Enterprise\\DFAdmin.exe");
            dictApplications.Add("Deep Freeze Console", "%PROGRAMFILES%\\Obvilix\\Deep Freeze Enterprise\\DFConsole.exe");
            dictApplications.Add("Deep Freeze Server Console", "%PROGRAMFILES%\\Obvilix\\Deep Freeze Server Enterprise\\DFServerConsole.exe");
            dictApplications.Add("Deep Freeze Server Service", "%PROGRAMFILES%\\Obvilix\\Deep Freeze Enterprise Server\\DFServerService.exe");
            dictApplications.Add("Deep Freeze Server Service Server Edition", "%PROGRAMFILES%\\Obvilix\\Deep Freeze Enterprise Server\\DFServerServiceSE.exe");
            dictApplications.Add("Deep Freeze", "%PROGRAMFILES%\\Obvilix\\Deep Freeze\\Install C-0\\_$Df\\FrzState2k.exe");

            // Name-to-path pairs added as application exceptions, allowing trusted and untrusted
            // traffic both ways, when a policy has no exception of that name. Existing entries of
            // the same name are left untouched.
            Dictionary<string, string> dictServices = new Dictionary<string, string>();
            dictServices.Add("Deep Freeze Web Relay Ent", "%PROGRAMFILES%\\Obvilix\\Deep Freeze Enterprise\\DFWebRelay.exe");
            dictServices.Add("Deep Freeze Web Relay Cloud", "%PROGRAMFILES%\\Obvilix\\Deep Freeze Cloud Relay\\DFWebRelay.exe");
            dictServices.Add("Anti-Virus Def Relay Agent", "%PROGRAMFILES%\\Obvilix\\Anti-Virus Definition Server\\FARDefServerAgent.exe");
            dictServices.Add("Anti-Virus Def Relay Service", "%PROGRAMFILES%\\Obvilix\\Anti-Virus Definition Server\\FARDefServer.exe");
            dictServices.Add("Obvilix Cloud Agent Service", "%PROGRAMFILES%\\Obvilix\\Obvilix Cloud\\Obvilix Cloud Agent\\FWAService.exe");
            dictServices.Add("Obvilix SA", "%PROGRAMFILES%\\Obvilix\\Obvilix Cloud\\Obvilix Cloud Agent\\ObvilixSA.exe");
            dictServices.Add("Anti-Virus Velmeto Def Relay Service", "%PROGRAMFILES%\\Obvilix\\Obvilix Core 3\\Loadins\\Anti-Virus\\FARDefServer.exe");

            // Policy objects are changed in place through the dictionary values; no keys are added
            // or removed, so the enumeration stays valid.
            foreach (string strPolicyName in AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys)
            {
                AVConfiguration objAvConfig = AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[strPolicyName];
                if (objAvConfig.WksSettings != null && objAvConfig.WksSettings.Updates != null)
                {
                    try
                    {
                        Updates objUpdates = objAvConfig.WksSettings.Updates;
                        // Only a policy whose Enabled differs is rewritten. For example, with
                        // global Enabled true and a policy at false, UseIP, Server and Port are
                        // copied and bSave is set. A policy whose Enabled already matches keeps
                        // its own server fields.
                        if (objUpdates.LocalDefServer.Enabled != bVirusDefInAllPolicies)
                        {
                            m_tracer.Trace("Going to update virus def config in policy: " + strPolicyName);
                            bSave = true;
                            objUpdates.LocalDefServer.Enabled = bVirusDefInAllPolicies;

                            if (bVirusDefInAllPolicies)
                            {
                                objUpdates.LocalDefServer.UseIP = AntiVirusServerConfiguration.VirusDefServerInfo.UseIP;
                                objUpdates.LocalDefServer.Server = AntiVirusServerConfiguration.VirusDefServerInfo.Server;
                                objUpdates.LocalDefServer.Port = AntiVirusServerConfiguration.VirusDefServerInfo.Port;
                            }
                            else
                            {
                                objUpdates.LocalDefServer.UseIP = false;
                                objUpdates.LocalDefServer.Server = string.Empty;
                                objUpdates.LocalDefServer.Port = 0;
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // A failure in one policy is traced and the loop goes on, so the firewall
                        // steps and the remaining policies still run.
                        m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired() Got exception in update policy: " + strPolicyName, exp);
                    }
                }

                if (objAvConfig.FirewallProtection != null) // Advance Exceptions Entries
                {
                    // Add following list of Advance Exceptions for Firewall.
                    // 1. 'ObvilixSA'
                    // 2. 'Obvilix Core 3 Event Receiver'
                    if (objAvConfig.FirewallProtection.AdvanceExceptions == null)
                    {
                        // A null list is replaced and attached to the policy, so the lookups and
                        // additions below work on a list that is kept with the configuration.
                        objAvConfig.FirewallProtection.AdvanceExceptions = new List<AdvanceExceptions>();
                    }

                    List<AdvanceExceptions> advanceExceptionsList = objAvConfig.FirewallProtection.AdvanceExceptions;
                    try
                    {
                        // Presence is checked by an exact, case-sensitive AppName match, so
                        // repeated calls add this rule at most once per policy.
                        string ruleName = "ObvilixSA";
                        // Each existing rule's AppName is dereferenced; a null name throws here
                        // and is caught below, which skips adding this rule for the policy.
                        if (advanceExceptionsList.Where((AdvanceExceptions rule) => { return rule.AppName.Equals(ruleName); }).FirstOrDefault() == null)
                        {
                            AdvanceExceptions createAdvanceExceptionsRule = new AdvanceExceptions();

                            createAdvanceExceptionsRule.AppName = ruleName;
                            createAdvanceExceptionsRule.ApplicationPath = string.Empty;
                            createAdvanceExceptionsRule.ActionEnum = RuleAction.Allow;
                            createAdvanceExceptionsRule.DirectionEnum = AdvanceRuleDirection.Both;

                            Protocols objProtocols = new Protocols();
                            objProtocols.ValueEnum = ProtocolValue.UDP;
                            createAdvanceExceptionsRule.Protocols = new List<Protocols>() { objProtocols };

                            Ports objLocalPorts = new Ports();
                            objLocalPorts.PortType = PortType.Single;
                            // With the Single port type only PortStart carries the port (7726
                            // here), and PortEnd stays 0.
                            objLocalPorts.PortStart = 7726;
                            objLocalPorts.PortEnd = 0;
                            createAdvanceExceptionsRule.LocalPorts = new List<Ports>() { objLocalPorts };

                            Ports objRemotePorts = new Ports();
                            objRemotePorts.PortType = PortType.Range;
                            objRemotePorts.PortStart = 0;
                            objRemotePorts.PortEnd = 0;
                            createAdvanceExceptionsRule.RemotePorts = new List<Ports>() { objRemotePorts };

                            advanceExceptionsList.Add(createAdvanceExceptionsRule);
                            bSave = true;
                        }
                    }
                    catch (Exception exp)
                    {
                        m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired() Got exception in adding 'ObvilixSA' advance exception, policy: " + strPolicyName, exp);
                    }

                    try
                    {
                        // Mirrors the first rule but uses TCP with local port 7752. It has its own
                        // try, so a failure with the first rule does not stop this one.
                        string ruleName = "Obvilix Core 3 Event Receiver";
                        if (advanceExceptionsList.Where((AdvanceExceptions rule) => { return rule.AppName.Equals(ruleName); }).FirstOrDefault() == null)
                        {
                            AdvanceExceptions createAdvanceExceptionsRule = new AdvanceExceptions();

                            createAdvanceExceptionsRule.AppName = ruleName;
                            createAdvanceExceptionsRule.ApplicationPath = string.Empty;
                            createAdvanceExceptionsRule.ActionEnum = RuleAction.Allow;
                            createAdvanceExceptionsRule.DirectionEnum = AdvanceRuleDirection.Both;

                            Protocols objProtocols = new Protocols();
                            objProtocols.ValueEnum = ProtocolValue.TCP;
                            createAdvanceExceptionsRule.Protocols = new List<Protocols>() { objProtocols };

                            Ports objLocalPorts = new Ports();
                            objLocalPorts.PortType = PortType.Single;
                            objLocalPorts.PortStart = 7752;
                            objLocalPorts.PortEnd = 0;
                            createAdvanceExceptionsRule.LocalPorts = new List<Ports>() { objLocalPorts };

                            Ports objRemotePorts = new Ports();
                            objRemotePorts.PortType = PortType.Range;
                            objRemotePorts.PortStart = 0;
                            objRemotePorts.PortEnd = 0;
                            createAdvanceExceptionsRule.RemotePorts = new List<Ports>() { objRemotePorts };

                            advanceExceptionsList.Add(createAdvanceExceptionsRule);
                            bSave = true;
                        }
                    }
                    catch (Exception exp)
                    {
                        m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired() Got exception in adding 'Obvilix Core 3 Event" +
                            " Receiver' advance exception, policy: " + strPolicyName, exp);
                    }
                }

                // Runs after the advance exceptions for the same policy; a null application
                // exception list is replaced before the missing service entries are added.
                if ((objAvConfig.FirewallProtection != null)) // Add Application Exceptions
                {
                    if (objAvConfig.FirewallProtection.ApplicationExceptions == null)
                    {
                        objAvConfig.FirewallProtection.ApplicationExceptions = new List<ApplicationExceptions>();
                    }

                    List<ApplicationExceptions> appExceptionsList = objAvConfig.FirewallProtection.ApplicationExceptions;
                    foreach (KeyValuePair<string, string> pair in dictServices)
                    {
                        try
                        {
                            string ruleName = pair.Key;
                            if (appExceptionsList.Where((ApplicationExceptions rule) => { return rule.AppName.Equals(ruleName); }).FirstOrDefault() == null)
                            {
                                ApplicationExceptions createApplicationExceptionsRule = new ApplicationExceptions();
                                createApplicationExceptionsRule.AppName = ruleName;
                                createApplicationExceptionsRule.AppPath = pair.Value;
                                createApplicationExceptionsRule.TrustedIn = RuleAction.Allow;
                                createApplicationExceptionsRule.TrustedOut = RuleAction.Allow;
                                createApplicationExceptionsRule.NotTrustedIn = RuleAction.Allow;
                                createApplicationExceptionsRule.NotTrustedOut = RuleAction.Allow;
                                createApplicationExceptionsRule.UserCanDelete = false;
                                appExceptionsList.Add(createApplicationExceptionsRule);
                                bSave = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            m_tracer.Trace(string.Format("In AddVirusDefServerInPoliciesIfRequired() Got exception in adding ApplicationExceptions rule, policy: {0}, Rule: {1}.", strPolicyName, pair.Key), exp);
                        }
                    }
                }

                // Existing application exceptions whose names match the application list get their
                // path overwritten. bSave is set for every match, whether or not the path actually
                // changed.
                if ((objAvConfig.FirewallProtection != null) && (objAvConfig.FirewallProtection.ApplicationExceptions != null)) // Update Application Exceptions
                {
                    List<ApplicationExceptions> appExceptionsList = objAvConfig.FirewallProtection.ApplicationExceptions;
                    foreach (KeyValuePair<string, string> pair in dictApplications)
                    {
                        try
                        {
                            string ruleName = pair.Key;
                            // A null AppName in any entry throws inside the lambda; the exception
                            // is traced for that name and the next pair is tried.
                            ApplicationExceptions rule = appExceptionsList.Where((ApplicationExceptions r) => { return r.AppName.Equals(ruleName); }).FirstOrDefault();
                            if (rule != null)
                            {
                                rule.AppPath = pair.Value;
                                bSave = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            m_tracer.Trace(string.Format("In AddVirusDefServerInPoliciesIfRequired(), Got exception in updating ApplicationExceptions rules, for Policy: {0}, Rule: {1}.", strPolicyName, pair.Key), exp);
                        }
                    }
                }
            }

            // When no policy changed, nothing is saved and UpdatedVirusDefInPolicies stays false,
            // so the next call walks the policies again.
            if (bSave)
            {
                try
                {
                    m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired() Going to save velmeto configuration.");
                    // The flag is set before SaveConfiguration so it is saved together with the
                    // policy changes.
                    AntiVirusServerConfiguration.VirusDefServerInfo.UpdatedVirusDefInPolicies = true;
                    SaveConfiguration(OwnerServer);
                }
                catch (Exception exp)
                {
                    m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired() Got exception in save velmeto configuration.", exp);
                }
            }
        }

        /// <summary>
        /// Tells the relay whether the license has expired. A failure building or calling
        /// RelayWebResponse is only traced, so callers carry on regardless.
        /// </summary>
        private void SetRelayServerLicenseExpire(bool bExpired)
        {
            try
            {
                RelayWebResponse defResponse = new RelayWebResponse(AntiVirusServerConfiguration.VirusDefServerInfo);
                defResponse.SetRelayServerLicenseExpire(bExpired);
            }
            catch (Exception exp)
            {
                m_tracer.Trace("Got an exception in AntiVirusVelmeto::SetRelayServerLicenseExpire()", exp);
            }
        }

        /// <summary>
        /// Sends the license state and the current update schedule to the relay, then copies the
        /// relay's reported dates, interval, error code and flags back into the global settings and
        /// saves. If SetUpdateHoursAndAutoUpdate returns false, this counts as a web service error:
        /// UpdateNow is cleared, the error code is set and the configuration is still saved.
        /// </summary>
        private void UpdateFromRelayServerSettings()
        {
            SetRelayServerLicenseExpire(IsLicenseExpired());

            AVConfigSettings GlobalSettings = AntiVirusServerConfiguration.AVConfigSettings;
            RelayWebResponse defResponse = new RelayWebResponse(AntiVirusServerConfiguration.VirusDefServerInfo);
            if (defResponse.SetUpdateHoursAndAutoUpdate(GlobalSettings.UpdateHours, GlobalSettings.AutoUpdate))
            {
                try
                {
                    GlobalSettings.VirusDefReleaseDate = defResponse.ReleaseDate;
                    GlobalSettings.LastUpdateDate = defResponse.LastUpdateCheckTime;
                    GlobalSettings.NextUpdateDate = defResponse.NextUpdateCheckTime;
                    // UpdateHours is overwritten with the interval the relay reports, so the
                    // relay's value replaces the one just sent.
                    GlobalSettings.UpdateHours = defResponse.LastUpdateTimeInterval;
                    GlobalSettings.UpdateErrorCode = (int)defResponse.GetErrorCode();

                    // When the relay reports that updates are disabled, UpdateNow is set true
                    // instead of taking the relay's ForceUpdateNow value.
                    if (GlobalSettings.UpdateErrorCode == (int)UpdateErrorCode.UPDATE_DISABLED)
                    {
                        GlobalSettings.UpdateNow = true;                    
                    }
                    else
                    {
                        GlobalSettings.UpdateNow = defResponse.ForceUpdateNow;
                    }
                    GlobalSettings.AutoUpdate = defResponse.AutoUpdate;
                    AntiVirusServerConfiguration.AVConfigSettings = GlobalSettings;

                    SaveConfiguration(OwnerServer);
                }
                catch (Exception exp)
                {
                    m_tracer.Trace("Go an error in AntiVirusVelmeto::UpdateFromRelayServerSettings() Got exception in save velmeto configuration from relay server settings.", exp);
                }
            }
            else
            {
                m_tracer.Trace("In AntiVirusVelmeto::UpdateFromRelayServerSettings(), Got invalid relayWebResponse.");
                // This branch is outside the try, so an exception from SaveConfiguration here
                // reaches the caller.
                GlobalSettings.UpdateNow = false;
                GlobalSettings.UpdateErrorCode = (int)UpdateErrorCode.WEBSERVICES_GENERAL_ERROR;
                SaveConfiguration(OwnerServer);
            }
        }

        /// <summary>
        /// Sends the license state, then the update-now request, to the relay; a false result
        /// clears the update flags and saves a general web service error code. At the end
        /// UpdateNowRelay and m_bRelayDownloading are reset on every path, so a later settings call
        /// can start another update-now.
        /// </summary>
        private void SetRelayServerUpdateNow(bool bUpdateNow)
        {
            try
            {
                RelayWebResponse defResponse = new RelayWebResponse(AntiVirusServerConfiguration.VirusDefServerInfo);
                defResponse.SetRelayServerLicenseExpire(IsLicenseExpired());
                if (defResponse.SetRelayServerUpdateNow(bUpdateNow))
                {
                    m_tracer.Trace("***### In AntiVirusVelmeto::SetRelayServerUpdateNow(), Success to set UpdateNow.");
                }
                else
                {
                    m_tracer.Trace("***### In AntiVirusVelmeto::SetRelayServerUpdateNow(), Failed to set UpdateNow.");
                    AntiVirusServerConfiguration.AVConfigSettings.UpdateNow = false;
                    AntiVirusServerConfiguration.AVConfigSettings.UpdateNowRelay = false;
                    AntiVirusServerConfiguration.AVConfigSettings.UpdateErrorCode = (int)UpdateErrorCode.WEBSERVICES_GENERAL_ERROR;
                    SaveConfiguration(OwnerServer);
                }
            }
            catch (Exception exp)
            {
                m_tracer.Trace("Got an exception in AntiVirusVelmeto::SetRelayServerUpdateNow()", exp);
            }
            // Runs after success, failure and exception alike, and clears the in-progress flag set
            // in SetRelayServerSettingsThreadProc.
            AntiVirusServerConfiguration.AVConfigSettings.UpdateNowRelay = false;
            m_bRelayDownloading = false;
        }

        /// <summary>
        /// This method sets the relay server configuration from admin console, if required.
        /// </summary>
        private void SetRelayServerSettingsIfRequired(bool bAutoUpdate, int iAutoUpdateHours, string prevProxyPassword)
        {
            // With an expired license, only the expiry flag is sent and no other relay settings
            // are pushed. Otherwise the relay is told the license is valid before the worker
            // thread starts.
            if (IsLicenseExpired())
            {
                SetRelayServerLicenseExpire(true);
                return;
            }
            else
            {
                SetRelayServerLicenseExpire(false);
            }

            // The relay calls run on a background thread, so the caller is not blocked by web
            // requests or by the two-second sleep in the thread procedure. Being a background
            // thread, it does not keep the process alive at shutdown.
            Thread relayConfigThread = new Thread(() =>
            {
                SetRelayServerSettingsThreadProc(bAutoUpdate, iAutoUpdateHours, prevProxyPassword);
            });
            relayConfigThread.IsBackground = true;
            relayConfigThread.Start();
        }

        /// <summary>
        /// Runs any pending update-now first, then the schedule push, then the proxy settings, in
        /// that order. bAutoUpdate and iAutoUpdateHours are only compared with the current global
        /// settings; it is the global values, not these arguments, that are sent to the relay.
        /// </summary>
        private void SetRelayServerSettingsThreadProc(bool bAutoUpdate, int iAutoUpdateHours, string prevProxyPassword)
        {
            AVConfigSettings GlobalSettings = AntiVirusServerConfiguration.AVConfigSettings;

            if (GlobalSettings.UpdateNowRelay)
            {
                // The check and the set of m_bRelayDownloading happen under relayLockExecuted, so
                // of two concurrent threads only one starts an update-now. The other returns at
                // once and also skips the schedule and proxy steps.
                lock (relayLockExecuted)
                {
                    if (m_bRelayDownloading)
                    {
                        return;
                    }

                    m_bRelayDownloading = true;
                }
                // m_bRelayDownloading is cleared inside SetRelayServerUpdateNow when it finishes.
                SetRelayServerUpdateNow(GlobalSettings.UpdateNowRelay);
            }

            if (bAutoUpdate != GlobalSettings.AutoUpdate ||
                iAutoUpdateHours != GlobalSettings.UpdateHours)
            {
                try
                {
                    RelayWebResponse defResponse = new RelayWebResponse(AntiVirusServerConfiguration.VirusDefServerInfo);
                    if (defResponse.SetUpdateHoursAndAutoUpdate(GlobalSettings.UpdateHours, GlobalSettings.AutoUpdate))
                    {
                        m_tracer.Trace(string.Format("In AntiVirusVelmeto::SetRelayServerSettingsThreadProc(), Got valid relayWebResponse, LastUpdateCheckTime: {0}, NextUpdateCheckTime: {1}",
                            defResponse.LastUpdateCheckTime, defResponse.NextUpdateCheckTime));
                        // Give the relay web service time before its update times are read back
                        Thread.Sleep(2000);
                        // The dates are read from the same response object after the sleep, and
                        // only when the relay accepted the schedule.
                        GlobalSettings.LastUpdateDate = defResponse.LastUpdateCheckTime;
                        GlobalSettings.NextUpdateDate = defResponse.NextUpdateCheckTime;
                        AntiVirusServerConfiguration.AVConfigSettings = GlobalSettings;
                        SaveConfiguration(OwnerServer);
                    }
                    else
                    {
                        m_tracer.Trace("In AntiVirusVelmeto::SetRelayServerSettingsThreadProc(), relayWebResponse is invalid.");
                    }
                }
                catch (Exception exp)
                {
                    m_tracer.Trace("Got an exception in AntiVirusVelmeto::SetRelayServerSettingsThreadProc()", exp);
                }
            }

            // The proxy configuration is flagged for sending only when a previous password was
            // given and differs from the current one. For example, a null previous password gives
            // false, and "a" against a current "b" gives true. SetRelayServerProxySettings is
            // called in both cases.
            bool bSendProxyConfigFlag = (prevProxyPassword != null && !prevProxyPassword.Equals(GlobalSettings.Password));
            SetRelayServerProxySettings(bSendProxyConfigFlag);
        }

        /// <summary>
        /// Resets the per-workstation status memory used by AddOnlineWksListPerPolicyId, then hooks
        /// WksStatusChangeHandler to computed status changes.
        /// </summary>
        private void SubscribeForWorkstationStatusChange()
        {
            _SyncTaskWksInfo = new Dictionary<WorkstationId, int>();
            OwnerServer.AdvancedWorkstationStatus.ComputedStatusChanged += new Action<IAdvancedWorkstationStatusProvider, StatusChangedArgs>(WksStatusChangeHandler);
        }

        /// <summary>
        /// This would be invoked any time there's availability or unavailability of policy on any workstation.
        /// This handler would simply update the list of workstations per policy id that would later be processed in SyncWorkstationSettings to sync the configuration
        /// </summary>
        /// <param name="WksStatusChangeProvider">Workstation Status Event Provider</param>
        /// <param name="ChangedStatus">Event Arguments, since this is a global event, it would not be useful</param>
        private void WksStatusChangeHandler(IWorkstationStatusProvider WksStatusChangeProvider, StatusChangedArgs ChangedStatus)
        {
            // The lock on m_dictWksToSync is shared with SyncWorkstationSettings, so gathering new
            // workstations and the timed sync-and-clear never interleave.
            lock (m_dictWksToSync)
            {
                List<StatusItemId> lstStatusItemIdPolicyId = new List<StatusItemId>();
                lstStatusItemIdPolicyId.Add(m_sidAntiVirusPolicyId);
                lstStatusItemIdPolicyId.Add(AntiVirusConstants.m_sidOnlineOfflineStatus);
                lstStatusItemIdPolicyId.Add(m_sidAntiVirusPolicyTimeStamp);
                lstStatusItemIdPolicyId.Add(m_sidAntiVirusStatusFlags);

                // Only these four status items are requested, and AddOnlineWksListPerPolicyId
                // reads exactly these.
                Dictionary<WorkstationId, WorkstationStatus> dictWksStatusInfo = WksStatusChangeProvider.GetStatus(lstStatusItemIdPolicyId);
                AddOnlineWksListPerPolicyId(dictWksStatusInfo, ref m_dictWksToSync);

                //Wait for sometime before processing the workstation configuration synchronization task
                if (m_bEventReceivedRecently == false && m_dictWksToSync.Count > 0)
                {
                    // Only the first qualifying event after a sync starts a timer. Later events,
                    // while the flag is true, just add workstations that the pending run will pick
                    // up. If no workstation qualified, no timer starts and the flag stays false.
                    m_bEventReceivedRecently = true;
                    double dDelay = AntiVirusServerConfiguration.SystemTasksDelay.TotalMilliseconds;
                    m_tracer.Trace(string.Format("***### In AntiVirusVelmeto.WksStatusChangeHandler(), Wating for {0} milliseconds before SyncWorkstationSettings.", dDelay));
                    // With AutoReset false the timer fires once, on a thread-pool thread.
                    // SystemTasksDelay of 30 seconds, for example, gives a delay of 30000 ms.
                    System.Timers.Timer workstationRegisteredTimer = new System.Timers.Timer(dDelay);
                    workstationRegisteredTimer.Elapsed += new ElapsedEventHandler(SyncWorkstationSettings);
                    workstationRegisteredTimer.AutoReset = false;
                    workstationRegisteredTimer.Start();
                }
            }
        }

        /// <summary>
        /// Called once the delay after a workstation status change has elapsed. Re-assigns default policies
        /// and enqueues license key tasks where required, then clears the list of workstations waiting to be synced.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncWorkstationSettings(object sender, ElapsedEventArgs e)
        {
            // Holds the handler's lock for the whole sync, so new status events wait until the
            // list has been cleared.
            lock (m_dictWksToSync)
            {
                try
                {
                    //Enqueue task to re-assign default policy to workstations if required
                    EnqueueRessignTaskIfRequired();

                    //Assign default policy to workstations if required
                    AssignDefaultPolicyToWksIfRequired();

                    //Enqueue Set License Key task if Workstation is missing License Key
                    EnqueueSetLicenseKeyTaskIfRequired();
                }
                catch (Exception exp)
                {
                    m_tracer.Error("SyncWorkstationSettings: Exception raised while Attempting syncing policies. Exception : " + exp.Message);
                }
                finally
                {
                    // Clearing in finally drops the gathered workstations even if a step threw. A
                    // workstation is gathered again only when its recorded online status changes
                    // and then returns to online.
                    m_dictWksToSync.Clear();
                    m_bEventReceivedRecently = false;
                }
            }
        }

        /// <summary>
        /// Collects workstations from every task of the given action whose tense is present; past
        /// and future tasks are ignored. A workstation in several tasks appears more than once, and
        /// on an error the partial list gathered so far is returned.
        /// </summary>
        private List<WorkstationId> GetWorkstationsWithActionAlreadyInProcess(ActionId actionId)
        {
            List<WorkstationId> workstationIds = new List<WorkstationId>();
            try
            {
                IEnumerable<TaskStatus> taskStatuses = OwnerServer.TaskProcessor.GetTaskStatus(actionId);
                // Count() enumerates the sequence once before the foreach enumerates it again; an
                // empty sequence gives an empty list.
                if (taskStatuses.Count() > 0)
                {
                    foreach (TaskStatus taskStatus in taskStatuses)
                    {
                        if (taskStatus.Tense == ETaskTense.ETaskPresent)
                        {
                            workstationIds.AddRange(taskStatus.Workstations.WorkstationIds);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                m_tracer.Trace("GetWorkstationsWithActionAlreadyInProcess - Failed to get the Workstations on which action already running", exp);
            }

            return workstationIds;
        }

        /// <summary>
        /// For given set of status data, filter out only online workstations
        /// </summary>
        /// <param name="dictWksStatusInfo">status data of machines</param>
        /// <param name="dictWksToSync">output parameter, would contain the list of machines that are online with their policy id</param>
        private void AddOnlineWksListPerPolicyId(Dictionary<WorkstationId, WorkstationStatus> dictWksStatusInfo, ref Dictionary<WorkstationId, int> dictWksToSync)
        {
            //Iterate through all the machines of interest and their status
            foreach (WorkstationId wid in dictWksStatusInfo.Keys)
            {
                // Reads the policy id, online status and policy timestamp that the handler
                // requested; a null value for any of them skips the workstation.
                object objPolicyId = dictWksStatusInfo[wid].GetStatusItemValue(m_sidAntiVirusPolicyId);
                object objTimeStamp = dictWksStatusInfo[wid].GetStatusItemValue(AntiVirusConstants.m_sidOnlineOfflineStatus);
                object oPolicyTimeStamp = dictWksStatusInfo[wid].GetStatusItemValue(m_sidAntiVirusPolicyTimeStamp);
                object objAvStatusFlags = null;
                int id = 0, status;
                uint avStatusFlags = 0;

                //If the workstation status has a valid avpolicy assigned to it, proceed...
                //No need to check for PolicyTimeStamp, as it should be updated with PolicyId
                if (oPolicyTimeStamp != null && objTimeStamp != null && int.TryParse(objTimeStamp.ToString(), out status) &&
                    objPolicyId != null && int.TryParse(objPolicyId.ToString(), out id) && id >= 0)
                {
                    // Reached only when the timestamp and status are present, the status parses as
                    // an int, and the policy id parses to 0 or more. For example, a policy id of
                    // "-1" or "abc" skips the workstation.
                    objAvStatusFlags = dictWksStatusInfo[wid].GetStatusItemValue(m_sidAntiVirusStatusFlags);
                    //If velmeto has already sent relevant task to the workstation, no need to do so again...
                    if ((objAvStatusFlags != null) && uint.TryParse(objAvStatusFlags.ToString(), out avStatusFlags) && ((avStatusFlags & 64u) != 0u))
                    {
                        // Reached only when the flags value parses as a uint with bit 64 set:
                        // flags 65 pass, flags 1 do not. A timestamp that fails to parse leaves 0,
                        // which blocks the add below.
                        long lPolicyTimeStamp;
                        long.TryParse(oPolicyTimeStamp.ToString(), out lPolicyTimeStamp);
                        // IV_ONLINE from Obvilix.Console.MMC.IWorkstationStatus
                        int IV_ONLINE = 2;
                        // A workstation is added only on a change into online: its last recorded
                        // status in _SyncTaskWksInfo must be absent or different. So repeated
                        // online events for an already-online workstation add nothing, and
                        // existing entries in dictWksToSync are never overwritten.
                        if (status == IV_ONLINE && (!_SyncTaskWksInfo.ContainsKey(wid) ||
                            _SyncTaskWksInfo[wid] != (int)status) && lPolicyTimeStamp != 0 &&
                            dictWksToSync.ContainsKey(wid) == false)
                        {
                            dictWksToSync.Add(wid, id); //if its true add the workstation to our DS   
                        }
                        // The status is recorded even when nothing is added. An offline event, for
                        // example, stores its status so that the next online event counts as a
                        // change.
                        _SyncTaskWksInfo[wid] = status;
                    }
                }
            }
        }

        /// <summary>
        /// Creates four sub groups in the given server's GroupsManager, in the order listed.
        /// </summary>
        private void CreateVersionSpecificGroups(ICoreServer ownerServer)
        {
            // Create all version specific group instances and save them
            CreatePolicyExistenceCheckSubGroup(ownerServer.GroupsManager);
            CreateVersionLessThan1Point2SubGroup(ownerServer.GroupsManager);
            CreateVersionLessThan2Point0SubGroup(ownerServer.GroupsManager);
            CreateVersionLessThan3Point0SubGroup(ownerServer.GroupsManager);
        }

        /// <summary>
        /// Utility function to get the IP address of localhost. 
        /// This is necessary to ensure that correct virus def server information for self-virus-def server gets 
        /// set from policy, so that it can host its own definitions without any presence of intermediate def server
        /// </summary>
        /// <returns></returns>
        private string GetLocalhostIpAddress(bool bReturnFirst = false)
        {
            // Stays null, and is returned as null, when the host has no IPv4 address.
            string strIpAddress = null;
            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                // Comparing with the enum name "InterNetwork" keeps only IPv4 addresses.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strIpAddress = ip.ToString();
                    //We need to return only the first value
                    if (bReturnFirst == true)
                    {
                        break;
                    }
                }
            }
            return strIpAddress;
        }

        /// <summary>
        /// Same lookup as GetLocalhostIpAddress, but returns every IPv4 address in DNS order, or an
        /// empty list when there are none. DNS exceptions are not caught here.
        /// </summary>
        private List<string> GetLocalhostIpAddressList()
        {
            List<string> ipAddressList = new List<string>();
            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    ipAddressList.Add(ip.ToString());
                }
            }
            return ipAddressList;
        }

        /// <summary>
        /// Reads the encrypted date|version value and reports an upgrade when the current major
        /// version is higher, or the majors are equal and the minor is higher. For example, stored
        /// 2.4 against current 2.5 is an upgrade; 2.5 against 2.5, or 3.0 stored against current
        /// 2.9, is not. Unlike GetInstallDate it never writes the value, and a missing key means no
        /// upgrade.
        /// </summary>
        private bool CheckVelmetoHasUpgraded()
        {
            bool bVelmetoHasUpgraded = false;
            string strRdata = "";

            RegistryKey r2 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\{88DA2E32-3BA1-4879-A813-AEDC7D55CEEE}", true);
            if (r2 != null)
            {
                object obj = r2.GetValue("");
                if (obj != null)
                {
                    strRdata = obj.ToString();
                }

                string strDecryptedData = "";
                if (!MsiHelper.DecryptString(strRdata, ref strDecryptedData))
                {
                    return bVelmetoHasUpgraded; //Something wrong with registry key, assume its no upgrade
                }

                try
                {
                    string[] strData = strDecryptedData.Split('|');
                    // A decrypted value that does not split into exactly two parts counts as an
                    // upgrade.
                    if (strData.Length == 2)
                    {
                        VersionNumber versionNumberPrev = new VersionNumber(strData[1]);
                        VersionNumber versionNumberCurr = new VersionNumber(Obvilix.Console.MMC.AntiVirus.AntiVirusConstants.AssemblyVersion);

                        if (versionNumberCurr.Major > versionNumberPrev.Major ||
                            (versionNumberCurr.Major == versionNumberPrev.Major && versionNumberCurr.Minor > versionNumberPrev.Minor))
                        {
                            bVelmetoHasUpgraded = true;
                        }
                    }
                    else
                    {
                        bVelmetoHasUpgraded = true;
                    }
                }
                catch (Exception exp)
                {
                    // An exception while parsing either version is traced and leaves the result
                    // false.
                    m_tracer.Trace("***### Got an exception in AntiVirusVelmeto::CheckVelmetoHasUpgraded", exp);
                }

                r2.Close();
            }

            return bVelmetoHasUpgraded;
        }

        /// <summary>
        /// This function helps in identifying whether velmeto has got upgraded or not.
        /// Addition to storing install date, we also need to store the velmeto version in 
        /// registry. When velmeto service is started, it shows expiration date as today;s date,
        /// until we get the license.
        /// </summary>
        /// <param name="bVelmetoHasUpgraded"></param>
        /// <returns></returns>
        private DateTime GetInstallDate(out bool bVelmetoHasUpgraded)
        {
            // Returns the stored install date and sets bVelmetoHasUpgraded. It rewrites the value
            // with today's date and the current version when the key is missing or an upgrade is
            // found. The fallback is 31 days before now, so a call on day D with unreadable data
            // returns D minus 31 days.
            string sRdata = "";
            bVelmetoHasUpgraded = false;
            DateTime first = DateTime.Now.Subtract(new TimeSpan(31, 0, 0, 0));

            RegistryKey r2 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\{88DA2E32-3BA1-4879-A813-AEDC7D55CEEE}", true);
            if (r2 != null)
            {
                object obj = r2.GetValue("");
                if (obj != null)
                {
                    sRdata = obj.ToString();
                }

                string strDecryptedData = "";
                if (!MsiHelper.DecryptString(sRdata, ref strDecryptedData))
                {
                    return first; //Something wrong with registry key, assume trial is expired
                }

                try
                {
                    string[] strData = strDecryptedData.Split('|');
                    if (strData.Length == 2)
                    {
                        VersionNumber versionNumberPrev = new VersionNumber(strData[1]);
                        VersionNumber versionNumberCurr = new VersionNumber(Obvilix.Console.MMC.AntiVirus.AntiVirusConstants.AssemblyVersion);

                        // Same version comparison as CheckVelmetoHasUpgraded; the stored date is
                        // parsed only when there is no upgrade.
                        if (versionNumberCurr.Major > versionNumberPrev.Major ||
                            (versionNumberCurr.Major == versionNumberPrev.Major && versionNumberCurr.Minor > versionNumberPrev.Minor))
                        {
                            bVelmetoHasUpgraded = true;
                        }
                        else
                        {
                            // The date was written with ToLongDateString and is parsed with
                            // DateTime.Parse in the current culture. A parse failure lands in the
                            // catch and gives the 31-day fallback.
                            first = DateTime.Parse(strData[0]);
                        }
                    }
                    else
                    {
                        bVelmetoHasUpgraded = true;
                    }

                    // On an upgrade, or a value not in two parts, the install date restarts at now
                    // and the value is rewritten. If encryption fails, the key keeps its old value
                    // but now is still returned.
                    if (bVelmetoHasUpgraded)
                    {
                        first = DateTime.Now;
                        string strData1 = first.ToLongDateString() + "|" + Obvilix.Console.MMC.AntiVirus.AntiVirusConstants.AssemblyVersion;
                        string sFinal = "";
                        if (MsiHelper.EncryptString(strData1, ref sFinal))
                        {
                            r2.SetValue("", sFinal);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception, including a bad date or a failed write, resets the date to 31
                    // days ago; bVelmetoHasUpgraded keeps whatever it held before the failure.
                    first = DateTime.Now.Subtract(new TimeSpan(31, 0, 0, 0));
                }
                r2.Close();
            }
            else
            {
                // With no key, the date is now, the key is created and the encrypted date|version
                // is stored; bVelmetoHasUpgraded stays false on this path.
                first = DateTime.Now;
                string strData1 = first.ToLongDateString() + "|" + Obvilix.Console.MMC.AntiVirus.AntiVirusConstants.AssemblyVersion;
                string sFinal = "";

                r2 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Classes\\{88DA2E32-3BA1-4879-A813-AEDC7D55CEEE}");
                if (r2 != null)
                {
                    if (MsiHelper.EncryptString(strData1, ref sFinal))
                    {
                        r2.SetValue("", sFinal);
                    }
                    r2.Close();
                }
            }

            return first;
        }
    }
}
