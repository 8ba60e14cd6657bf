/*
 * Runs the anti-virus module's server-side startup: Initialize calls a fixed series of steps that
 * detect an older module install, build groups and license data, and apply one-time policy
 * upgrades stored in AntiVirusServerConfiguration. Each upgrade step checks a flag in
 * AVConfigSettings, edits the per-policy entries in PolicyNameToPolicyConfigList, then sets the
 * flag and calls SaveConfiguration so the work is skipped on later starts. Whether these are
 * upgrades or a fresh install is computed once by CheckVelmetoHasUpgraded and passed to both
 * versioned upgrade methods. Startup also registers a thread-pool wait on a named event so
 * relay-status changes are handled by a callback. On the console side, a notice dialog opens when
 * workstation status data shows a legacy anti-virus still present.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Microsoft.Win32;
using Tracing = Obvilix.Console.Common.Tracing;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusVelmeto : Obvilix.Console.SDK.Velmeto, IActionHandler
    {
        /// <summary>
        /// Shows the anti-virus notice dialog on the console's UI thread, but only when at least
        /// one workstation still reports the legacy anti-virus. When called from a worker thread it
        /// re-invokes itself through OwnerConsole.Invoke, so the 500 ms sleep runs a second time on
        /// the UI thread before the dialog opens.
        /// </summary>
        private void ShowAVNoticeDlgProc(AntiVirusConsoleConfiguration antiVirusConsoleConfiguration)
        {
            // Wait for the AV Control Panel to get opend
            Thread.Sleep(500);
            
            if(OwnerConsole.InvokeRequired)
            {
                // Invoke blocks this worker thread until the UI-thread call, including the modal
                // dialog, returns.
                OwnerConsole.Invoke(new ShowAVNoticeDlgProcDelegate(ShowAVNoticeDlgProc), new object[] { antiVirusConsoleConfiguration });
            }
            else
            {
                // A null console or any failure inside the check counts as no legacy install, so
                // no dialog is shown.
                if(CheckAnyLegacyAVInstalledOnWks(OwnerConsole))
                {
                    var form = new AntiVirusNoticeDlg(antiVirusConsoleConfiguration, OwnerConsole);
                    OwnerConsole.ShowDialog(form);
                }
            }
        }

        /// <summary>
        /// Check for any legacy AV product installed on Workstations 
        /// </summary>
        private bool CheckAnyLegacyAVInstalledOnWks(ICoreConsole ownerConsole)
        {
            if(ownerConsole == null)
                return false;

            try
            {
                // Asks the data store for only the two status items needed, using the ids held in
                // fields, so each returned workstation entry carries the version and last-event
                // values.
                var statusItemIds = new List<StatusItemId>{ m_oldAVLastEventStatusItemId , m_oldAVVersionStatusItemId } ;
                var statusDataResult = ownerConsole.CreateDataStoreAccessHelper().GetStatusData(statusItemIds);

                if(statusDataResult.Data != null && statusDataResult.Data.Any())
                {  
                    // Values are read back with ids built from AntiVirusConstants.OldAVProductId
                    // and the item names "Version" and "LastEvent", so these must match the field
                    // ids used in the request or every lookup returns nothing.
                    var oldAVVersionStatusItemId = new StatusItemId(AntiVirusConstants.OldAVProductId, "Version");
                    var oldAVLastEventStatusItemId = new StatusItemId(AntiVirusConstants.OldAVProductId, "LastEvent");

                    foreach(var workstation in statusDataResult.Data)
                    {
                        // A missing version becomes null, and a workstation with a null or empty
                        // version is treated as having no legacy install whatever its last event
                        // is.
                        var version = workstation.Value.GetStatusItemValue(oldAVVersionStatusItemId);
                        string oldAVProductVersion = version == null ? null : version.ToString();
                        var lastEvent = 0;
                        var tse = workstation.Value.GetStatusItemValue(oldAVLastEventStatusItemId);
                        if(tse != null)
                        {
                            // This is an unboxing cast, so a stored value that is not a boxed int
                            // throws; the catch below then makes the whole method return false.
                            lastEvent = (int)tse;
                        }

                        // if old AV product is installed on WorkstationStatus, return true.
                        if(!string.IsNullOrEmpty(oldAVProductVersion) && lastEvent != (int)OldWorkstationStatus.OldAVNotInstalled && lastEvent != (int)OldWorkstationStatus.OldAVServerUninstalled && lastEvent != (int)OldWorkstationStatus.OldAVNoStatus)
                        {
                            // Stops at the first workstation with a version and a last event other
                            // than the three excluded OldWorkstationStatus values; a missing last
                            // event stays 0 and is compared as that number.
                            return true;
                        }
                    } 
                }
            }
            catch (Exception e)
            {
                m_tracer.Error("***### Got an exception in AntiVirusVelmeto4.CheckAnyLegacyAVInstalledOnWks", e);
            }
            
            return false;
        }

        /// <summary>
        /// Startup sequence for the server side; the order matters because later steps read
        /// configuration flags and groups that earlier steps set or save.
        /// </summary>
        public override void Initialize(ICoreServer ownerServer)
        {
            base.Initialize(ownerServer);

            // Runs before any group or license work so that OldAVVelmetoInstalled is already set
            // and saved when later steps read the configuration.
            CheckOldAntiVirusVelmetoInstalled();
            InitializeCustomGroups();

            // Computed once, before license and group setup, and handed unchanged to both
            // versioned upgrade methods so they agree on fresh install versus upgrade.
            bool velmetoHasUpgraded = CheckVelmetoHasUpgraded();

            SaveLicenseDetails();
            CreateLicenseSubGroup(ownerServer.GroupsManager);
            CreateAutoInstalledSubGroup(ownerServer.GroupsManager);
            CreateVersionSpecificGroups(ownerServer);

            SubscribeForWorkstationStatusChange();
            UnlockAllPolicies();
            InitializeAlertModels();
            EnsureFarDefServerIsRunning();
            // UpgradeToBDAV410 runs before UpgradeToBDAV431, and each guards itself with its own
            // AVConfigSettings flag, so each runs its edits at most until that flag is saved.
            UpgradeToBDAV410(velmetoHasUpgraded);
            UpgradeToBDAV431(velmetoHasUpgraded);
            RemoveLsassRule();
            AddVirusDefServerInPoliciesIfRequired();
            // The wait on the relay-status event is registered before the relay settings are read
            // and applied.
            InitializeWaitHandles();
            UpdateFromRelayServerSettings();
            SetRelayServerProxySettings(false);
        }

        /// <summary>
        /// Check any Old Anti-Virus Velmeto is installed or not.
        /// </summary>
        private void CheckOldAntiVirusVelmetoInstalled()
        {
            // If Old Velmeto is not present on the Server, then we need to check whether uninstall registry key is avilable or not.
            // Older Velmeto uninstalling might not take place through MMC framework.
            if (!AntiVirusServerConfiguration.OldAVVelmetoInstalled)
            {
                // The result is saved even when false, so the registry scan repeats on every start
                // until it finds the entry; once true is stored, this branch is skipped for good.
                AntiVirusServerConfiguration.OldAVVelmetoInstalled = CheckOldAntiVirusVelmetoUnInstallRegKey();
                SaveConfiguration(OwnerServer);
            }
        }

        /// <summary>
        /// Check Old AntiVirus Velmeto is installed or not using UnInstall Reg Key.
        /// </summary>
        /// <returns>True or False</returns>
        private bool CheckOldAntiVirusVelmetoUnInstallRegKey()
        {
            // Matched with string.Equals, which is ordinal and case-sensitive, so the DisplayName
            // must match exactly.
            string oldAntiVirusVelmetoName = "Obvilix Anti-Virus Velmeto";
            string subKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            string subKeyPathWow6432Node = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            string displayName = string.Empty;

            try
            {
                // The native uninstall key is searched first; a missing key gives null from
                // OpenSubKey and is skipped rather than treated as an error.
                using(RegistryKey key = Registry.LocalMachine.OpenSubKey(subKeyPath))
                {
                    if(key != null)
                    {
                        // Each uninstall entry is opened by name, and its DisplayName is read as a
                        // string, so entries without that value, or with a non-string one, yield
                        // null and are passed over.
                        foreach(RegistryKey subkey in key.GetSubKeyNames().Select(keyName => key.OpenSubKey(keyName)))
                        {
                            displayName = subkey.GetValue("DisplayName") as string;
                            if(!string.IsNullOrEmpty(displayName) && displayName.Equals(oldAntiVirusVelmetoName))
                                return true;
                        }

                    }
                }

                // The same search is repeated under Wow6432Node, where a 64-bit registry view
                // keeps uninstall entries written by 32-bit installers.
                using(RegistryKey key = Registry.LocalMachine.OpenSubKey(subKeyPathWow6432Node))
                {
                    if(key != null)
                    {
                        foreach(RegistryKey subkey in key.GetSubKeyNames().Select(keyName => key.OpenSubKey(keyName)))
                        {
                            displayName = subkey.GetValue("DisplayName") as string;
                            if(!string.IsNullOrEmpty(displayName) && displayName.Equals(oldAntiVirusVelmetoName))
                                return true;
                        }

                    }
                }
            }
            catch(Exception ex)
            {
                m_tracer.Error("***### Got an exception in AntiVirusVelmeto::CheckOldAntiVirusVelmetoInstalled.", ex);
            }
            return false;
        }

        /// <summary>
        /// Initialize the Wait Handle.
        /// </summary>
        private void InitializeWaitHandles()
        {
            try
            {
                bool createdNew;
                // 3600000 ms is one hour; with no signal in that time the callback still runs,
                // marked as timed out.
                int waitHandleTimeout = 3600000; // Wait Handle will expire after 1 hour unless explicitly set
                // A named, auto-reset event created in the signalled state, so the registered
                // callback runs once right after registration. If another process already created
                // an event with this name, createdNew is false and the initial state given here is
                // ignored.
                m_WaitHandle = new EventWaitHandle(true, EventResetMode.AutoReset, FAVE_RELAY_STATUS_CHANGED, out createdNew);
                m_tracer.Trace("In AntiVirusVelmeto::InitializeWaitHandles, createdNew: " + createdNew.ToString());
                // executeOnlyOnce is false, so the wait re-arms after each call: the callback runs
                // on every signal of the named event and after every hour without one. The
                // returned handle is kept in a field so the wait can be unregistered later.
                m_RegisteredWaitHandle = ThreadPool.RegisterWaitForSingleObject(m_WaitHandle, Callback_DefRelayServerStatusChanged, null, waitHandleTimeout, false);
            }
            catch (Exception ex)
            {
                m_tracer.Trace("Got an exception in AntiVirusVelmeto::InitializeWaitHandles.", ex);
            }
        }

        private void SetVirusDefServerConfiguration()
        {
            m_tracer.Trace("Going to load Virus Def Server Configuration ");

            var vDefServerInfo = AntiVirusServerConfiguration.VirusDefServerInfo;
            
            // Sets fixed values for port, address, UseIP and Enabled, overwriting whatever the
            // stored configuration held.
            vDefServerInfo.Port = 7724;
            vDefServerInfo.Server = GetLocalhostIpAddress(true);
            vDefServerInfo.UseIP = true;
            vDefServerInfo.Enabled = true;
            
            // Writes the edited object back to the configuration property, so the change is held
            // there even if the getter returned a copy.
            AntiVirusServerConfiguration.VirusDefServerInfo = vDefServerInfo;
        }

        private string GetHostName()
        {
            string sHostName = string.Empty;

            try
            {
                // Dns.GetHostName returns the local host's DNS name without a network lookup.
                sHostName = Dns.GetHostName();
            }
            catch(Exception ex)
            {
                m_tracer.Trace("Got an exception in AntiVirusVelmeto::GetHostName", ex);
                // On failure the NetBIOS machine name is used instead, which can be shorter than
                // the DNS host name.
                sHostName = Environment.MachineName;
            }
            return sHostName;
        }

        /// <summary>
        /// This method checks whether the Def Server is running or not.
        /// </summary>
        private void EnsureFarDefServerIsRunning()
        {
            // Upper limit for waiting on the service to reach Running; past this, WaitForStatus
            // throws a timeout exception, which the catch below logs.
            TimeSpan ts = new TimeSpan(0, 0, 10); //10 seconds
            try
            {
                //If the Def Server running == false
                ServiceController sc = new ServiceController("FDSSvc4");
                // A service that is not installed makes the Status read throw, and that too ends
                // in the trace below instead of stopping Initialize.
                if(sc.Status != ServiceControllerStatus.Running)
                {
                    // Only a Stopped service is started; one that is already starting is just
                    // waited on. A Paused service is never resumed here, so the wait for Running
                    // times out.
                    if(sc.Status == ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                    }

                    //If the server does not start within 10 seconds, the control will be returned.
                    sc.WaitForStatus(ServiceControllerStatus.Running, ts);
                }
            }
            catch(Exception ex)
            {
                m_tracer.Trace("Got exception in AntiVirusVelmeto::EnsureFarDefServerIsRunning().", ex);
            }
        }

        /// <summary>
        /// Update Policies for BD AV 4.10
        /// </summary>  
        private void UpgradeToBDAV410(bool bVelmetoHasUpgraded)
        {
            // We will avoid doing the upgrade in case of a fresh install

            bool bShouldSaveConfig = false;
            // Already done on an earlier start, so no policy is touched again.
            if (this.AntiVirusServerConfiguration.AVConfigSettings.UpgradeToBDAV410)
            {
                return;
            }

            // On a fresh install there are no old policies to change, so the flag is set and saved
            // at once and neither edit step runs.
            if(!bVelmetoHasUpgraded)
            {
                // Update AntiVirusServerConfiguration with the flag so that we do not have to call CheckVelmetoUpgradeStatus going ahead
                // We do this irrespective of whether a fresh install has taken place or not.
                AntiVirusServerConfiguration.AVConfigSettings.UpgradeToBDAV410 = true;
                SaveConfiguration(OwnerServer);
                return;
            }

            // Case 1: AddVirusDefServerInPoliciesIfRequired() has been taken care of already             

            // Case 2: Add event receiver
            bShouldSaveConfig |= AddRuleForEventReceiver();

            // Case 3: Remove svchost rule (added deliberately for multicast)
            bShouldSaveConfig |= RemoveSvcHostRule();
            
            //Save the changed XML file
            if(bShouldSaveConfig)
            {
                // Both edit steps above always run, because |= on bool evaluates its right side
                // whatever the left holds. The flag is saved only when one of them changed a
                // policy, so a start where nothing changed leaves it unset and both steps run
                // again next time.
                try
                {
                    m_tracer.Trace("In UpgradeToBDAV410() Going to save velmeto configuration.");
                    this.AntiVirusServerConfiguration.AVConfigSettings.UpgradeToBDAV410 = true;                    
                    SaveConfiguration(OwnerServer);
                }
                catch(Exception ex)
                {
                    m_tracer.Trace("In UpgradeToBDAV410() Got exception in save velmeto configuration.", ex);
                }
            }
        }

        /// <summary>
        /// Add rule for BDAV event receiver.
        /// </summary>
        /// <returns></returns>
        private bool AddRuleForEventReceiver()
        {
            bool editedPolicies = false;

            // Without a configuration or a policy map nothing is edited and false is returned.
            if((this.AntiVirusServerConfiguration != null) && (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList != null) && (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys != null))
            {
                // Start iterating trough the available policies 
                foreach(string policyName in this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys )
                {
                    AVConfiguration antiVirusConfiguration = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[policyName];
                    // Policies without firewall protection get no exception rule and are not
                    // counted as edited.
                    if(antiVirusConfiguration.FirewallProtection != null)
                    {
                        if(antiVirusConfiguration.FirewallProtection.AdvanceExceptions == null)
                        {
                            // Creating an empty list alone does not mark the policy as edited;
                            // only adding the rule does.
                            antiVirusConfiguration.FirewallProtection.AdvanceExceptions = new List<AdvanceExceptions>();
                        }

                        List<AdvanceExceptions> expRules = antiVirusConfiguration.FirewallProtection.AdvanceExceptions;
                        try
                        {
                            string ruleName = "Obvilix Core 3 Event Receiver";
                            // The rule is matched by AppName with an ordinal, case-sensitive
                            // compare, so an existing rule with this exact name prevents a
                            // duplicate. A rule with a null AppName throws here, and the catch
                            // below skips only this policy.
                            if(expRules.Where(rule => rule.AppName.Equals(ruleName)).FirstOrDefault() == null)
                            {
                                // create a new exception rule
                                AdvanceExceptions exp = new AdvanceExceptions();
                                exp.AppName = ruleName;

                                exp.ApplicationPath = String.Empty;

                                exp.ActionEnum = RuleAction.Allow;
                                exp.DirectionEnum = AdvanceRuleDirection.Both;

                                Protocols protocol = new Protocols();
                                protocol.ValueEnum = ProtocolValue.TCP;
                                exp.Protocols = new List<Protocols> { protocol };

                                Ports localPort = new Ports();
                                localPort.PortType = PortType.Single;
                                // Single port type with PortEnd left at 0, next to a remote entry
                                // of type Range from 0 to 0; the stored values are written exactly
                                // as given.
                                localPort.PortStart = 7752;
                                localPort.PortEnd = 0;
                                exp.LocalPorts = new List<Ports> { localPort};

                                Ports remotePort = new Ports();
                                remotePort.PortType = PortType.Range;
                                remotePort.PortStart = 0;
                                remotePort.PortEnd = 0;
                                exp.RemotePorts = new List<Ports> { remotePort };

                                // The new rule goes at the end of the policy's advance exception
                                // list.
                                expRules.Add(exp);
                                editedPolicies = true;
                            }
                        }
                        catch(Exception ex)
                        {
                            // A failure is logged per policy and the loop moves on to the next
                            // one.
                            m_tracer.Trace("In AddVirusDefServerInPoliciesIfRequired() Got exception in adding 'Obvilix Core 3 Event Receiver' advance exception, policy: " + policyName, ex);
                        }
                    }                    
                }
            }
            return editedPolicies;
         }

        /// <summary>
        /// Remove svchost rule (added deliberately for multicast)
        /// </summary>
        /// <returns></returns>
        private bool RemoveSvcHostRule()
        {
            bool editedPolicies = false;

            // Unlike the add methods, this loop does not check the configuration or policy map for
            // null before use.
            foreach(var policyName in AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys)
            {
                // Matched case-insensitively against each rule's Path, and only rules with Allow
                // false qualify.
                string pathToMatch = "%system%\\system32\\svchost.exe";
                FirewallProtection firewallProtection = AntiVirusServerConfiguration
                    .PolicyNameToPolicyConfigList[policyName]
                    .FirewallProtection;

                if(firewallProtection != null && firewallProtection.Rules != null)
                {
                    var rules = firewallProtection.Rules;
                    int foundIndex = -1;
                    for(int ruleIndex = 0; ruleIndex < rules.Count; ruleIndex++)
                    {
                        // Stops at the first matching blocking rule, so at most one rule is
                        // removed per policy. For rules [allow svchost, block svchost, block
                        // svchost], index 1 is removed and [allow svchost, block svchost] remain.
                        if(rules[ruleIndex].Path.Equals(pathToMatch, StringComparison.InvariantCultureIgnoreCase)
                            && !rules[ruleIndex].Allow)
                        {
                            foundIndex = ruleIndex;
                            break;
                        }
                    }

                    // A policy counts as edited only when a rule was actually removed.
                    if(foundIndex != -1)
                    {
                        rules.RemoveAt(foundIndex);
                        editedPolicies = true;
                    }
                }
            }
            return editedPolicies;
        }

        /// <summary>
        /// Update Policies for BD AV 4.31.3
        /// </summary>  
        private void UpgradeToBDAV431(bool bVelmetoHasUpgraded)
        {
            bool bShouldSaveConfig = false;            

            // We will avoid doing the upgrade in case of a fresh install

            if (this.AntiVirusServerConfiguration.AVConfigSettings.UpgradeToBDAV431)
            {
                return;
            }

            // Same fresh-install shortcut as UpgradeToBDAV410: the flag is saved and neither edit
            // step runs.
            if(!bVelmetoHasUpgraded)
            {
                // Update AntiVirusServerConfiguration with the flag so that we do not have to call CheckVelmetoUpgradeStatus going ahead
                // We do this irrespective of whether a fresh install has taken place or not.
                AntiVirusServerConfiguration.AVConfigSettings.UpgradeToBDAV431 = true;
                SaveConfiguration(OwnerServer);
                return;
            }

            // Case 1: Scan exceptions for DFE (Bug 70851).
            bShouldSaveConfig |= AddScanExceptionsForDFE();

            // Case 2: Add rule for LDAP
            bShouldSaveConfig |= AddRuleForLDAP();

            //Save the changed XML file
            if(bShouldSaveConfig)
            {
                // Both steps above ran because of |=; the flag is saved only if either reported an
                // edit.
                try
                {
                    m_tracer.Trace("In UpgradeToBDAV431() Going to save velmeto configuration.");
                    this.AntiVirusServerConfiguration.AVConfigSettings.UpgradeToBDAV431 = true;
                    SaveConfiguration(OwnerServer);
                }
                catch(Exception ex)
                {
                    m_tracer.Trace("In UpgradeToBDAV431() Got exception in save velmeto configuration.", ex);
                }
            }

        }

        /// <summary>
        /// Add scan exceptions for DFE (Bug 70851).
        /// </summary>
        private bool AddScanExceptionsForDFE()
        {
            // Five fixed full paths are added to each policy's scan exception list, skipping any
            // already there.
            bool editedPolicies = false;

            // list of scan exceptions for DFE, these files need to be excluded from the on-access scan
            List<string> dfScanExceptions = new List<string>()
            {
                "C:\\Program Files (x86)\\Obvilix\\Deep Freeze\\Install C-0\\DFServ.exe",
                "C:\\Program Files (x86)\\Obvilix\\Deep Freeze\\Install C-0\\_$Df\\FrzState2k.exe",
                "C:\\Windows\\SysWOW64\\DFC.exe",
                "C:\\Windows\\System32\\DFC.exe",
                "C:\\Windows\\Temp\\DFLocker.exe",
            };

            /// Start iterating through the available policies
            if((this.AntiVirusServerConfiguration != null) && (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList != null) && (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys != null))
            {
                // Every policy gets the exceptions, whether or not it has firewall protection.
                foreach(string policyName in this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys)
                {
                    AVConfiguration antiVirusConfiguration = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[policyName];
                    if(antiVirusConfiguration.ScanExceptionsSettings == null)
                    {
                        antiVirusConfiguration.ScanExceptionsSettings = new List<ScanExceptionsSettings>();
                    }

                    List<ScanExceptionsSettings> scanExcList = antiVirusConfiguration.ScanExceptionsSettings;
                    try
                    {
                        foreach(string scanExcName in dfScanExceptions)
                        {
                            // A path counts as present only on an exact, case-sensitive ItemName
                            // match, so the same path in another case is added again.
                            if(scanExcList.Where(scanItem => scanItem.ItemName.Equals(scanExcName)).FirstOrDefault() == null)
                            {
                                ScanExceptionsSettings scanExc = new ScanExceptionsSettings();
                                scanExc.ItemName = scanExcName;
                                scanExc.Type = AllowItemType.FileByFullPath;
                                scanExc.User = AntiVirusConstants.SystemUser;
                                DateTime dateTime = DateTime.Now;
                                // The added date is stored as text in the current culture's
                                // general short date and time pattern, so its layout depends on
                                // the server's regional settings.
                                string dateAdded = string.Format(CultureInfo.CurrentCulture.DateTimeFormat, "{0:g}", dateTime);
                                scanExc.AddedDate = dateAdded;
                                scanExcList.Add(scanExc);
                            }
                        }
                        // Set after the loop for each policy whatever was added, so the method
                        // returns true whenever at least one policy's loop finishes without an
                        // exception; this in turn lets UpgradeToBDAV431 set and save its flag.
                        editedPolicies = true;
                    }
                    catch(Exception ex)
                    {
                        m_tracer.Trace(string.Format("In AddScanExceptionsForDFE() Got exception in adding 'Scan Exception' for Policy: '{0}'.", policyName), ex);
                    }
                }
            }

            return editedPolicies;
        }

        /// <summary>
        /// Add rule for LDAP
        /// </summary>
        /// <returns>returns true in case of successful edit, false otherwise</returns>
        private bool AddRuleForLDAP()
        {
            bool editedPolicies = false;
            // One remote port entry with min and max both 389, shared by both rules below.
            List<RemotePort> remotePortList = new List<RemotePort>() { new RemotePort() { MinValue = 389, MaxValue = 389 } };
            // Two rules that differ only in Protocol, 6 and 17; the other numeric fields are
            // stored as written.
            List<Rules> rulesList = new List<Rules>(){
                 new Rules(){Category = 15 ,IpVersion = 3, Allow = true,Direction = 3,Protocol = 6, Path = "%system%\\explorer.exe", RemotePort = remotePortList},
              new Rules(){Category = 15 ,IpVersion = 3, Allow = true,Direction = 3,Protocol = 17, Path = "%system%\\explorer.exe", RemotePort = remotePortList},
            };

            // Start iterating through the available policies
            if((this.AntiVirusServerConfiguration != null) && (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList != null) && (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys != null))
            {
                foreach(string policyName in this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys)
                {
                    AVConfiguration antiVirusConfiguration = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[policyName];
                    if(antiVirusConfiguration.FirewallProtection != null)
                    {
                        if(antiVirusConfiguration.FirewallProtection.Rules == null)
                        {
                            antiVirusConfiguration.FirewallProtection.Rules = new List<Rules>();
                        }

                        List<Rules> rules = antiVirusConfiguration.FirewallProtection.Rules;
                        try
                        {
                            foreach (var rule in rulesList)
                            {
                                // Each insert goes at index 0, so after the loop the Protocol 17
                                // rule is first, the Protocol 6 rule second, then the policy's
                                // earlier rules. The same two rule objects and their shared port
                                // list go into every policy, so changing one in memory changes it
                                // in all.
                                rules.Insert(0, rule);
                            }
                            // No check for an existing matching rule is made; repeat inserts are
                            // kept out only by the UpgradeToBDAV431 flag being saved.
                            editedPolicies = true;
                        }
                        catch(Exception ex)
                        {
                            m_tracer.Trace(string.Format("In AddRuleForLDAP() Got exception in adding 'Rule' for Policy: '{0}'.", policyName), ex);
                        }
                    }
                }
            }

            return editedPolicies;
        }

        /// <summary>
        /// Remove Lsass Rule.
        /// </summary>
        private void RemoveLsassRule()
        {
            bool editedPolicies = false;

            // Only iterate over all the policies if not done previously
            if (AntiVirusServerConfiguration.AVConfigSettings.RemoveLsassRule)
            {
                // Guarded by its own flag and not by the upgrade flag, so it also runs on fresh
                // installs until the flag is set.
                return;
            }
            
            // Same search as RemoveSvcHostRule, with no null check on the configuration or policy
            // map.
            foreach (var policyName in AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys)
            {                
                string pathToMatch = "%system%\\system32\\lsass.exe";

                FirewallProtection firewallProtection = AntiVirusServerConfiguration
                    .PolicyNameToPolicyConfigList[policyName]
                    .FirewallProtection;

                if (firewallProtection != null && firewallProtection.Rules != null)
                {
                    var rules = firewallProtection.Rules;
                    int foundIndex = -1;
                    for (int ruleIndex = 0; ruleIndex < rules.Count; ruleIndex++)
                    {
                        // Matches the lsass path case-insensitively and only when the rule blocks,
                        // then removes at most the first such rule per policy.
                        if (rules[ruleIndex].Path.Equals(pathToMatch, StringComparison.InvariantCultureIgnoreCase)
                            && !rules[ruleIndex].Allow)
                        {
                            foundIndex = ruleIndex;
                            break;
                        }
                    }

                    if (foundIndex != -1)
                    {
                        rules.RemoveAt(foundIndex);
                        editedPolicies = true;
                    }
                }
            }

            // Write the updated policies to the configuration file and set the flag that lassas rule has been removed.
            if (editedPolicies)
            {
                try
                {
                    m_tracer.Trace("In RemoveLsassRule() Going to save velmeto configuration.");
                    // The flag is saved only when a rule was removed, so on starts where no policy
                    // holds the rule the scan runs again every time.
                    this.AntiVirusServerConfiguration.AVConfigSettings.RemoveLsassRule = true;
                    SaveConfiguration(OwnerServer);
                }
                catch (Exception ex)
                {
                    m_tracer.Trace("In RemoveLsassRule() Got exception in save velmeto configuration.", ex);
                }
            }
        }
    }    
}
