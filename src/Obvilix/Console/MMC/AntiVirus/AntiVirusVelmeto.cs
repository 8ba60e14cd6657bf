/*
 * Turns a workstation action picked in the console's antivirus node into either a queued task or a
 * dialog. HandleWorkstationAction maps each action id to a task-parameter object, asks for any
 * confirmation it needs, and then creates and enqueues the task through the owner console's task
 * processor. Some actions first go through EnqueueInstallTaskIfActionReqUpgrade. If a selected
 * workstation is in a version group, that call offers an install task in place of the chosen
 * action. The view actions (quarantine, scan history, logs) open dialogs after removing
 * workstations that have a present-tense task or report offline. Policy checks read
 * m_SelectedWksStatusResult and the server configuration's policy map without null checks.
 * Shutdown releases the timers, the wait registration and the alert and event subscriptions, while
 * Initialize sets them up after the base call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
    {
        #region Methods

        /// <summary>
        /// Returns true as soon as any id in lstWorkstationIds is also in the named group, whether
        /// or not the user then confirms the dialogs, and the caller treats true as "stop handling
        /// the original action". It returns false when the group is not found, is empty, or shares
        /// no workstation with the list. Example: selection {A, B} and group {B, C} give
        /// lstWkstaionIdInGrp = {B}. The upgrade dialog is shown and, on two OKs, only B receives
        /// the install task, although A was selected too.
        /// </summary>
        private bool EnqueueInstallTaskIfActionReqUpgrade(List<WorkstationId> lstWorkstationIds, string strGroupName)
        {
            GroupId outGroupID;
            if (IsGroupExist(OwnerConsole.GroupsManager, strGroupName, out outGroupID))
            {
                // A null result is treated like an empty group, so the method falls through to
                // return false.
                GroupContents grpContents = OwnerConsole.GroupsManager.GetGroupContents(outGroupID);
                if (grpContents != null && grpContents.Workstations.Count > 0)
                {
                    List<WorkstationId> lstWkstaionIdInGrp = new List<WorkstationId>();
                    // Builds the intersection in the group's order, using List.Contains, which is
                    // a linear search for every group member.
                    foreach (WorkstationId id in grpContents.Workstations)
                    {
                        if (lstWorkstationIds.Contains(id))
                        {
                            lstWkstaionIdInGrp.Add(id);
                        }
                    }
                    if (lstWkstaionIdInGrp.Count > 0)
                    {
                        // Two dialogs must both return OK before a task is enqueued: first the
                        // upgrade prompt, then the installer options. Cancelling either one still
                        // reaches return true, so the original action is dropped without any task.
                        UpgradeDlg dlg = new UpgradeDlg();
                        if (this.OwnerConsole.ShowDialog(dlg) == DialogResult.OK)
                        {
                            string m_sDefaultAVPolicyXML = "";
                            // The default policy is serialised to XML and sent with the install
                            // task. If the map returns null for it, the empty string is sent
                            // instead.
                            AVConfiguration avConfig = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[AntiVirusConstants.defaultPolicyName];
                            if (avConfig != null)
                            {
                                m_sDefaultAVPolicyXML = avConfig.ToXmlString();
                            }
                            // Because && binds tighter than ||, this reads: empty, or none of the
                            // three accepted words. Comparison ignores case, so "Always" is kept
                            // as written, while null or "sometimes" becomes "default". The value
                            // is written back into the shared server configuration object, so
                            // later readers see the normalised value.
                            if (string.IsNullOrEmpty(this.AntiVirusServerConfiguration.InstallFWEPDrivers) ||
                                !this.AntiVirusServerConfiguration.InstallFWEPDrivers.Equals("default", StringComparison.CurrentCultureIgnoreCase) && 
                                !this.AntiVirusServerConfiguration.InstallFWEPDrivers.Equals("always", StringComparison.CurrentCultureIgnoreCase) && 
                                !this.AntiVirusServerConfiguration.InstallFWEPDrivers.Equals("never", StringComparison.CurrentCultureIgnoreCase))
                            {
                                this.AntiVirusServerConfiguration.InstallFWEPDrivers = "default";
                            }

                            FAVEInstallerOptions FAVEOptions = new FAVEInstallerOptions();
                            if (DialogResult.OK == this.OwnerConsole.ShowDialog(FAVEOptions))
                            {
                                // The task carries the policy XML, the licence's installed date
                                // and the normalised driver setting, which is the same trio the
                                // install branch of HandleWorkstationAction builds.
                                TaskActionParams taskActionInstallActionparams = new InstallAntiVirusActionParams(m_sDefaultAVPolicyXML, this.AntiVirusServerConfiguration.LicenseInfo.InstalledDateTime, this.AntiVirusServerConfiguration.InstallFWEPDrivers);
                                taskActionInstallActionparams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_InstallAntiVirusClientDisplayName");// install AntiVirus Client
                                // The task targets only the in-group workstations and always uses
                                // ETaskTense.Present, not the tense the caller received.
                                TaskWorkstations taskWorkstationsInstall = OwnerConsole.TaskProcessor.Factory.CreateTaskWorkstations(lstWkstaionIdInGrp);
                                Task taskInstall = OwnerConsole.TaskProcessor.Factory.CreateTask(taskActionInstallActionparams, taskWorkstationsInstall, ETaskTense.Present);
                                // If the factory returns null, nothing is queued, but the method
                                // still returns true.
                                if (taskInstall != null)
                                {
                                    OwnerConsole.TaskProcessor.EnqueueTask(taskInstall);
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This is a pure virtual function of base class, This gets called when any task is created
        /// All the Actions of Menu and tasks are supposed to be handled here
        /// </summary>
        public override void HandleWorkstationAction(ActionInfo actionInfo, TaskWorkstations selectedWorkstations,
                                                     ETaskTense tense)
        {
            // An empty selection stops every action here with an error box, before any upgrade
            // check or dialog.
            if (selectedWorkstations.WorkstationIds.Count <= 0)
            {
                OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_Report_NoWksPresentErr"), AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each branch below fills taskParams and sets bContinue. The block at the end creates
            // and enqueues a task only when bContinue is true. Branches that just show a dialog
            // leave it false.
            Task taskObj = null;
            bool bContinue = false;
            TaskActionParams taskParams = null;

            // The version-group checks run before the main if/else chain, and each action uses its
            // own group. Fix now checks the group named for versions below 1.2. A hit replaces the
            // whole action with the install offer.
            if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusFixNow))
            {
                if (EnqueueInstallTaskIfActionReqUpgrade(selectedWorkstations.WorkstationIds, AntiVirusConstants.antiVirusVersionLessThan1Point2))
                {
                    return;
                }
            }

            // View logs checks the group for versions below 3.0. A hit returns, so the log viewer
            // branch further down never runs for that selection.
            if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusViewLogs))
            {
                if (EnqueueInstallTaskIfActionReqUpgrade(selectedWorkstations.WorkstationIds, AntiVirusConstants.antiVirusVersionLessThan3Point0))
                {
                    return;
                }
            }

            // Enabling the firewall and enabling active protection share the check against the
            // group for versions below 2.0. The disable variants skip any version check.
            if ((actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusEnableFirewallProtection)) ||
                (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusEnableAP))
                )
            {
                if (EnqueueInstallTaskIfActionReqUpgrade(selectedWorkstations.WorkstationIds, AntiVirusConstants.antiVirusVersionLessThan2Point0))
                {
                    return;
                }
            }

            // Quick, deep and abort all build ScanActionParams keyed by their own action id, so
            // abort also carries a scan-settings block.
            if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusScan_Quick) || actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusScan_Deep)
            || actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusScan_Abort))
            {

                ScanActionParams scanTaskActionparams = new ScanActionParams(actionInfo.ActionId)
                {
                    TaskName = actionInfo.DisplayName,
                };

                // The scan type is 1 for deep and 0 for every other id here, which includes both
                // quick and abort. It is the only variable in the settings XML. The shutdown, area
                // flags and path list are fixed at 0 or empty.
                int iScanType = 0;
                if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusScan_Deep))
                {
                    iScanType = 1;
                }
                scanTaskActionparams.OptionalParamString = string.Format(@"<SCANSETTING><SCANTYPE>{0}</SCANTYPE><SHUTDOWN>0</SHUTDOWN><SCANAREA><PROCESSES>0</PROCESSES><REGISTRY>0</REGISTRY><COOKIES>0</COOKIES><FILELIST><PATHNAME></PATHNAME></FILELIST></SCANAREA></SCANSETTING>", iScanType);

                taskParams = scanTaskActionparams;
                bContinue = true;
            }

            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusRefresh))
            {
                // Refresh sends a fixed WMI class name with the task and needs no confirmation.
                taskParams = new RefreshActionParams(actionInfo.ActionId)
                {
                    WMIClassName = "AntiVirusBD_v1",
                    TaskName = actionInfo.DisplayName
                };
                bContinue = true;
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusFullUpdate))
            {
                // Full update and forced full definitions update build the same parameter type.
                // They differ only in the action id passed in.
                taskParams = new DefUpdateActionParams(actionInfo.ActionId)
                {
                    TaskName = actionInfo.DisplayName
                };
                bContinue = true;
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusForceFullDefsUpdate))
            {
                taskParams = new DefUpdateActionParams(actionInfo.ActionId)
                {
                    TaskName = actionInfo.DisplayName
                };
                bContinue = true;
            }


            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusFixNow))
            {
                // Fix now makes two passes over m_SelectedWksStatusResult. The first sorts
                // workstations by whether their assigned policy has active protection on, and the
                // second looks for an old last-scan date. These flags drive which prompts appear.
                bool isOneWksHaveAPEnabled = false;
                bool isOneWksHaveAPDisabled = false;
                bool isMoreThanThreeThreat = false;
                bool APValValidAtleastForOneWks = false;
                foreach (WorkstationStatus entry in m_SelectedWksStatusResult.Data.Values)
                {
                    StatusItem item = entry[m_sidAntiVirusLastEvent];
                    if (item != null && item.StatusItemId.ProductId.Equals(AntiVirusConstants.ProductId))
                    {
                        if (!(item.Value is DBNull) && item.Value != null)
                        {
                            // The last-event value must be a boxed int. Any other boxed type makes
                            // this unboxing cast throw InvalidCastException.
                            int iEventVal = (int)item.Value;
                            // Workstations whose last event is 7013, 7019 or 7020 are skipped
                            // outright. Any other value sets APValValidAtleastForOneWks, even if
                            // the policy lookup after it finds nothing.
                            if (iEventVal != 7013 && iEventVal != 7019 && iEventVal != 7020)
                            {
                                APValValidAtleastForOneWks = true;
                                StatusItem statusItemPolicyName = entry[m_sidAntiVirusPolicyName];
                                if (statusItemPolicyName != null)
                                {
                                    if (!(statusItemPolicyName.Value is DBNull) && statusItemPolicyName.Value != null)
                                    {
                                        string sPolicyName = statusItemPolicyName.Value.ToString();
                                        // A policy name missing from the server map leaves both AP
                                        // flags unchanged for that workstation.
                                        if (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.ContainsKey(sPolicyName))
                                        {
                                            if (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[sPolicyName].APEnabled)
                                            {
                                                isOneWksHaveAPEnabled = true;
                                                // Once both an enabled and a disabled workstation
                                                // have been seen, no later entry can change either
                                                // flag, so the loop stops. The continue behaves the
                                                // same as reaching the end of the loop body.
                                                if (isOneWksHaveAPDisabled)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                isOneWksHaveAPDisabled = true;
                                                if (isOneWksHaveAPEnabled)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // show msg box for ap enabled/disabled
                if (!isOneWksHaveAPEnabled && APValValidAtleastForOneWks)
                {
                    // Case: no workstation's policy has AP on, yet at least one had a usable last
                    // event. Example: two workstations, both on AP-off policies, get this single
                    // prompt. Cancel ends the action with no task. When every counted policy has
                    // AP on, no prompt is shown.
                    if (OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_FixNow_ActiveProtectionEnableMessage"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else if (isOneWksHaveAPEnabled && isOneWksHaveAPDisabled && APValValidAtleastForOneWks)
                {
                    // Mixed case: at least one policy has AP on and one has it off. Both messages
                    // are joined with a newline into one OK/Cancel prompt.
                    string strDispMsg = AntiVirusResourceMgr.GetString("tag_FixNow_ActiveProtectionDisableMessage") + "\n" + AntiVirusResourceMgr.GetString("tag_FixNow_ActiveProtectionEnableMessage");
                    if (OwnerConsole.ShowMessageBox(strDispMsg, AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Start check for 30 days and show msg box
                foreach (WorkstationStatus entry in m_SelectedWksStatusResult.Data.Values)
                {
                    // Every status item of every workstation is scanned for the last-scan id.
                    // DateTime.Parse uses the current culture and throws FormatException on text
                    // it cannot read.
                    foreach (StatusItem item in entry.StatusItems)
                    {
                        if (item != null)
                        {
                            if (!(item.Value is DBNull) && item.Value != null)
                            {
                                if ((item.StatusItemId).Equals(m_sidAntiVirusLastScan))
                                {
                                    TimeSpan timeSpnDiff = DateTime.Now.Subtract(DateTime.Parse(item.Value.ToString()));
                                    // TimeSpan.Days counts only whole days. A scan 29 days and 23
                                    // hours ago gives 29 and does not qualify, while one 30 days
                                    // ago does, and the first match ends both loops.
                                    if (timeSpnDiff.Days >= 30)
                                    {
                                        isMoreThanThreeThreat = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (isMoreThanThreeThreat)
                    {
                        break;
                    }
                }
                // With no stale scan, FixNow_NoScan is sent without a dialog. Otherwise the
                // dialog's choice is used, and Cancel there ends the action.
                FixNowScanType fixNowScanType = FixNowScanType.FixNow_NoScan;
                if (isMoreThanThreeThreat)
                {
                    // show msg box 
                    FixNowScanPerformDlg fixNowDlg = new FixNowScanPerformDlg();
                    if (OwnerConsole.ShowDialog(fixNowDlg) == DialogResult.Cancel)
                    {
                        return;
                    }
                    fixNowScanType = fixNowDlg.FixNowScanTypeValue;
                }
                taskParams = new FixNowActionParams(actionInfo.ActionId)
                {
                    FixNowScanTypeValue = fixNowScanType,
                    TaskName = actionInfo.DisplayName
                };
                bContinue = true;
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusScan_Custom))
            {
                try
                {
                    // The custom scan dialog is created once, cached in m_CustomScanDlg and
                    // reused. It opens only when it is not already visible and exactly one
                    // workstation is selected. This branch never sets bContinue, so the dialog
                    // handles the scan itself.
                    if (m_CustomScanDlg == null)
                    {
                        m_CustomScanDlg = new CustomScanScreenDlg(OwnerConsole, selectedWorkstations);
                    }
                    if (m_CustomScanDlg != null && !m_CustomScanDlg.Visible)
                    {
                        if (selectedWorkstations.Count == 1)
                        {
                            m_CustomScanDlg.SelectedWorkstations = selectedWorkstations;
                            m_CustomScanDlg.StartPosition = FormStartPosition.CenterScreen;
                            this.OwnerConsole.ShowDialog(m_CustomScanDlg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusViewQuarantine))
            {
                try
                {
                    // The original count is kept so it can be compared after the two filters
                    // shrink the selection.
                    int nNoOfWksToView = selectedWorkstations.WorkstationIds.Count;
                    List<WorkstationId> lstTaskAssigned = new List<WorkstationId>();
                    // The returned list holds the workstations that have a present-tense task.
                    // Those are subtracted from the selection.
                    lstTaskAssigned = RemoveAlreadyAssignedTaskWkts(selectedWorkstations.WorkstationIds);
                    if (lstTaskAssigned.Count != 0)
                    {
                        IEnumerable<WorkstationId> newWorkstations = selectedWorkstations.WorkstationIds.Except(lstTaskAssigned);
                        selectedWorkstations = OwnerConsole.TaskProcessor.Factory.CreateTaskWorkstations(newWorkstations);
                    }
                    List<WorkstationId> lstOfflineWorkstationList = new List<WorkstationId>();
                    // The returned list holds only the workstations whose status parsed as not
                    // offline, so the selection is rebuilt from that list alone.
                    lstOfflineWorkstationList = RemoveOfflineWorkstations(selectedWorkstations.WorkstationIds);
                    selectedWorkstations = OwnerConsole.TaskProcessor.Factory.CreateTaskWorkstations(lstOfflineWorkstationList);
                    if (selectedWorkstations.WorkstationIds.Count != 0)
                    {
                        bool bShowtaskAssignedDiagOfAtleastOneWks = false;
                        // The flag is true when filtering removed anything, and it is passed to
                        // the dialog. Example: 3 selected, 1 with a present task, 1 offline leaves
                        // 1 workstation, and the flag is true.
                        if (nNoOfWksToView != (selectedWorkstations.WorkstationIds.Count))
                        {
                            bShowtaskAssignedDiagOfAtleastOneWks = true;
                        }
                        ViewQuarantineDlg viewQuarantineDlg = new ViewQuarantineDlg(OwnerConsole, selectedWorkstations, bShowtaskAssignedDiagOfAtleastOneWks);
                        if (viewQuarantineDlg != null)
                        {
                            // The path is a plain concatenation, so AVDataDir must end with a
                            // directory separator for it to resolve.
                            viewQuarantineDlg.ThreatDetailsXsltPath = m_AVPublicResources.AVDataDir + @"Xslt\ThreadDetails.xslt";
                            viewQuarantineDlg.StartPosition = FormStartPosition.CenterScreen;
                            this.OwnerConsole.ShowDialog(viewQuarantineDlg);
                        }
                    }
                    else
                    {
                        // When nothing remains, the plural or singular message is chosen from the
                        // original selection count, not the filtered one.
                        if (nNoOfWksToView > 1)
                        {
                            OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_wkts_executing_other_tasks"), AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_wkt_executing_other_tasks"), AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.installAntiVirusClient))
            {
                // Install shows only the options dialog, then applies the same default-policy and
                // driver normalisation as EnqueueInstallTaskIfActionReqUpgrade. Unlike that
                // method, it targets the whole selection with the caller's tense.
                FAVEInstallerOptions FAVEOptions = new FAVEInstallerOptions();
                if (DialogResult.OK == this.OwnerConsole.ShowDialog(FAVEOptions))
                {
                    string m_sDefaultAVPolicyXML = "";
                    AVConfiguration avConfig = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[AntiVirusConstants.defaultPolicyName];
                    if (avConfig != null)
                    {
                        m_sDefaultAVPolicyXML = avConfig.ToXmlString();
                    }
                    if (string.IsNullOrEmpty(this.AntiVirusServerConfiguration.InstallFWEPDrivers) ||
                        !this.AntiVirusServerConfiguration.InstallFWEPDrivers.Equals("default", StringComparison.CurrentCultureIgnoreCase) && 
                        !this.AntiVirusServerConfiguration.InstallFWEPDrivers.Equals("always", StringComparison.CurrentCultureIgnoreCase) && 
                        !this.AntiVirusServerConfiguration.InstallFWEPDrivers.Equals("never", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.AntiVirusServerConfiguration.InstallFWEPDrivers = "default";
                    }

                    taskParams = new InstallAntiVirusActionParams(m_sDefaultAVPolicyXML, this.AntiVirusServerConfiguration.LicenseInfo.InstalledDateTime, this.AntiVirusServerConfiguration.InstallFWEPDrivers)
                    {
                        TaskName = actionInfo.DisplayName
                    };
                    bContinue = true;
                }
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.uninstallAntiVirusClient))
            {
                // Uninstall needs an OK on the reboot notice, and Cancel leaves bContinue false.
                DialogResult dlgResult = OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_tar_UnInstallWks_RebootRequired"),
                                                        AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"),
                                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dlgResult == DialogResult.OK)
                {
                    taskParams = new UninstallAntiVirusActionParams(ProductInfo.WorkstationProductName)
                    {
                        TaskName = actionInfo.DisplayName
                    };
                    bContinue = true;
                }
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusReassignPolicy))
            {
                // The reassign dialog is cached. Its policy list is refilled from the current map
                // keys each time it opens, so policies added since the last use appear.
                if (m_ReassignPolicyDlg == null)
                {
                    m_ReassignPolicyDlg = new ReassignPolicyDlg(OwnerConsole, AntiVirusServerConfiguration);
                }
                if (m_ReassignPolicyDlg != null && !m_ReassignPolicyDlg.Visible)
                {
                    // The array is sized from Count and filled from Keys, so it holds every policy
                    // name in the map's enumeration order.
                    string[] ids = new string[this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Count];
                    int i = 0;
                    foreach (string key in this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys)
                    {
                        ids[i++] = key;
                    }
                    m_ReassignPolicyDlg.InitPolicyList(ids);
                    m_ReassignPolicyDlg.SelectedWorkstations = selectedWorkstations;
                    this.OwnerConsole.ShowDialog(m_ReassignPolicyDlg);
                }
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusEnableFirewallProtection) || actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusDisableFirewallProtection))
            {
                // The ternary comparison is true exactly when the id is the enable id. Enabling is
                // refused unless some workstation in the status result has a policy with the
                // firewall on, while disabling always proceeds.
                if ((actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusEnableFirewallProtection) ? 1 : 0) == 1 && !IsActionEnabledOnAtleastOneWks(AntiVirusConstants.antiVirusEnableFirewallProtection))
                {
                    OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_Firewall_FWEnableMessage"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The task name joins the display name and the submenu path with a space.
                taskParams = new FirewallProtectionActionParams(actionInfo.ActionId)
                {
                    TaskName = actionInfo.DisplayName + " " + actionInfo.SubmenuPath,
                };
                bContinue = true;
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusViewScanHistory))
            {
                try
                {
                    // Scan history uses the same busy-then-offline filtering and messages as the
                    // quarantine branch, with no XSLT path to set.
                    int nNoOfWksToView = selectedWorkstations.WorkstationIds.Count;
                    List<WorkstationId> lstTaskAssigned = new List<WorkstationId>();
                    lstTaskAssigned = RemoveAlreadyAssignedTaskWkts(selectedWorkstations.WorkstationIds);
                    if (lstTaskAssigned.Count != 0)
                    {
                        IEnumerable<WorkstationId> newWorkstations = selectedWorkstations.WorkstationIds.Except(lstTaskAssigned);
                        selectedWorkstations = OwnerConsole.TaskProcessor.Factory.CreateTaskWorkstations(newWorkstations);
                    }
                    List<WorkstationId> lstOfflineWorkstationList = new List<WorkstationId>();
                    lstOfflineWorkstationList = RemoveOfflineWorkstations(selectedWorkstations.WorkstationIds);
                    selectedWorkstations = OwnerConsole.TaskProcessor.Factory.CreateTaskWorkstations(lstOfflineWorkstationList);
                    if (selectedWorkstations.WorkstationIds.Count != 0)
                    {
                        bool bShowtaskAssignedDiagOfAtleastOneWks = false;
                        if (nNoOfWksToView != (selectedWorkstations.WorkstationIds.Count))
                        {
                            bShowtaskAssignedDiagOfAtleastOneWks = true;
                        }
                        ViewScanHistory viewScanHistory = new ViewScanHistory(OwnerConsole, selectedWorkstations, bShowtaskAssignedDiagOfAtleastOneWks);
                        if (viewScanHistory != null)
                        {
                            viewScanHistory.StartPosition = FormStartPosition.CenterScreen;
                            this.OwnerConsole.ShowDialog(viewScanHistory);
                        }
                    }
                    else
                    {
                        if (nNoOfWksToView > 1)
                        {
                            OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_wkts_executing_other_tasks"), AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_wkt_executing_other_tasks"), AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }
            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusEnableAP)
                || actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusDisableAP5Minutes) ||
                actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusDisableAP15Minutes) ||
                actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusDisableAP30Minutes) ||
                actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusDisableAP1Hour) ||
                actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusDisableAPUntilCompRestart) ||
                actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusDisableAPPermanently))
            {
                // Enabling active protection is refused unless some workstation's policy has AP
                // on. Each disable duration passes straight through.
                if ((actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusEnableAP) ? 1 : 0) == 1 && !IsActionEnabledOnAtleastOneWks(AntiVirusConstants.antiVirusEnableAP))
                {
                    OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_ActiveProtection_APEnableMessage"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                ActiveProtectionActionParams activeProtectionActionParams = new ActiveProtectionActionParams(actionInfo.ActionId);
                if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusEnableAP))
                {
                    activeProtectionActionParams.TaskName = actionInfo.DisplayName + " " + actionInfo.SubmenuPath;
                }
                else
                {
                    // Disable tasks get a resource prefix plus the bracketed display name.
                    // Example: a display name of "5 Minutes" yields the prefix followed by " [5
                    // Minutes]".
                    activeProtectionActionParams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableTaskName") + " " + "[" + actionInfo.DisplayName + "]";
                }
                taskParams = activeProtectionActionParams;
                bContinue = true;
            }

            else if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusViewLogs))
            {
                try
                {
                    // Logs open only for a single selected workstation, and a larger selection
                    // does nothing.
                    if (selectedWorkstations.Count == 1)
                    {
                        bool bTaskAssigned = false;
                        List<WorkstationId> lstTaskAssigned = new List<WorkstationId>();
                        lstTaskAssigned = RemoveAlreadyAssignedTaskWkts(selectedWorkstations.WorkstationIds);
                        List<WorkstationId> lstOfflineWorkstationList = new List<WorkstationId>();
                        lstOfflineWorkstationList = RemoveOfflineWorkstations(selectedWorkstations.WorkstationIds);
                        // The workstation is blocked when it has a present-tense task, or when the
                        // online list came back empty (offline, missing status, or a non-numeric
                        // value). Unlike the other view branches, the selection is not rebuilt.
                        if (lstTaskAssigned.Count != 0 || lstOfflineWorkstationList.Count == 0)
                        {
                            bTaskAssigned = true;
                        }

                        if (!bTaskAssigned)
                        {
                            ViewLogsDlg viewLogsDlg = new ViewLogsDlg(OwnerConsole, selectedWorkstations);
                            if (viewLogsDlg != null)
                            {
                                viewLogsDlg.StartPosition = FormStartPosition.CenterScreen;
                                this.OwnerConsole.ShowDialog(viewLogsDlg);
                            }
                        }
                        else
                        {
                            OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_wkt_executing_other_tasks"), AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }
            // Only branches that set bContinue get here with parameters. They never replace
            // selectedWorkstations, so the task targets the selection as passed, with the caller's
            // tense.
            if (bContinue)
            {
                taskObj = OwnerConsole.TaskProcessor.Factory.CreateTask(taskParams, selectedWorkstations, tense);
                if (taskObj != null)
                {
                    OwnerConsole.TaskProcessor.EnqueueTask(taskObj);
                }
            }
        }

        /// <summary>
        /// Returns the subset of ids that have at least one task status with Tense equal to
        /// Present, keeping the input order. Null or empty input gives an empty list without
        /// querying the task processor.
        /// </summary>
        private List<WorkstationId> RemoveAlreadyAssignedTaskWkts(List<WorkstationId> i_WorkstationIdList)
        {
            List<WorkstationId> wkstaionIdList = new List<WorkstationId>();
            if (i_WorkstationIdList == null || i_WorkstationIdList.Count == 0)
            {
                return wkstaionIdList;
            }
            foreach (WorkstationId wstnId in i_WorkstationIdList)
            {
                IEnumerable<TaskStatus> taskStaus = OwnerConsole.TaskProcessor.GetTaskStatus(wstnId);
                if (taskStaus.Any())
                {
                    if (taskStaus.Where((TaskStatus taskStatus) => taskStatus.Tense == ETaskTense.Present).Any())
                    {
                        wkstaionIdList.Add(wstnId);
                    }
                }
            }
            return wkstaionIdList;
        }

        /// <summary>
        /// Fetches core-product status for every id in one call. It returns only the workstations
        /// whose online/offline value parses as an int other than Offline. Ids missing from the
        /// result, or with a null entry, null value or non-numeric value, are left out. Order
        /// follows the result's keys, not the input.
        /// </summary>
        private List<WorkstationId> RemoveOfflineWorkstations(List<WorkstationId> i_WorkstationIdList)
        {
            List<WorkstationId> wkstaionIdList = new List<WorkstationId>();
            if (i_WorkstationIdList == null || i_WorkstationIdList.Count == 0)
            {
                return wkstaionIdList;
            }
            StatusDataResult statusDataResult = OwnerConsole.CreateDataStoreAccessHelper().GetStatusData(AntiVirusConstants.CoreProductId, i_WorkstationIdList);
            foreach (WorkstationId rWorkId in statusDataResult.Data.Keys)
            {
                WorkstationStatus statusItemResult = statusDataResult.Data[rWorkId];
                if (statusItemResult != null)
                {
                    object objStatusValue = statusItemResult.GetStatusItemValue(AntiVirusConstants.m_sidOnlineOfflineStatus);
                    if (objStatusValue != null)
                    {
                        int nStatus;
                        if (int.TryParse(objStatusValue.ToString(), out nStatus))
                        {
                            if (nStatus != (int)EOnlineOfflineStatusValues.Offline)
                            {
                                wkstaionIdList.Add(rWorkId);
                            }
                        }
                    }
                }
            }
            return wkstaionIdList;
        }

        /// <summary>
        /// Returns true when at least one entry in m_SelectedWksStatusResult has a policy with the
        /// feature on. The firewall id checks the FW flag, and any other id checks the AP flag. The
        /// caller's selection is not consulted. Entries with no policy name, or a name missing from
        /// the map, are skipped.
        /// </summary>
        private bool IsActionEnabledOnAtleastOneWks(ActionId actionId)
        {
            bool bIsActionEnabledOnAtleastOneWks = false;
            foreach (WorkstationStatus entry in m_SelectedWksStatusResult.Data.Values)
            {
                StatusItem statusItemPolicyName = entry[m_sidAntiVirusPolicyName];
                if (statusItemPolicyName != null)
                {
                    if (!(statusItemPolicyName.Value is DBNull) && statusItemPolicyName.Value != null)
                    {
                        string sPolicyName = statusItemPolicyName.Value.ToString();
                        if (this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.ContainsKey(sPolicyName))
                        {
                            AVConfiguration avConfig = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[sPolicyName];
                            bool bIsEnabled = false;
                            if (actionId.Equals(AntiVirusConstants.antiVirusEnableFirewallProtection))
                            {
                                bIsEnabled = avConfig.FirewallProtection.GeneralSettings.FWEnabled;
                            }
                            else
                            {
                                bIsEnabled = avConfig.APEnabled;
                            }
                            if (bIsEnabled)
                            {
                                bIsActionEnabledOnAtleastOneWks = true;
                                break;
                            }
                        }
                    }
                }
                // The inner break only leaves the if-chain, so the loop is left here once the
                // result is known.
                if (bIsActionEnabledOnAtleastOneWks)
                {
                    break;
                }
            }
            return bIsActionEnabledOnAtleastOneWks;
        }

        /// <summary>
        /// Each timer is disposed and then nulled, so calling Shutdown a second time skips them
        /// instead of disposing again.
        /// </summary>
        public override void Shutdown(int maxWaitMs)
        {
            if(m_syncWksSettingsProcTimer != null)
            {
                m_syncWksSettingsProcTimer.Dispose();
                m_syncWksSettingsProcTimer = null;
            }
            if (m_syncWksVirusDefsProcTimer != null)
            {
                m_syncWksVirusDefsProcTimer.Dispose();
                m_syncWksVirusDefsProcTimer = null;
            }
            if(m_DownloadVirusDefTimer != null)
            {
                m_DownloadVirusDefTimer.Dispose();
                m_DownloadVirusDefTimer = null;
            }
            // Unregister runs only when both handles exist, but both fields are cleared either
            // way.
            if (m_WaitHandle != null && m_RegisteredWaitHandle != null)
            {
                m_RegisteredWaitHandle.Unregister(m_WaitHandle);
            }
            m_WaitHandle = null;
            m_RegisteredWaitHandle = null;

            // Alert unsubscription depends on the manager existing, while UnsubscribeToEvents
            // below always runs.
            if (m_AlertModelManager != null)
            {
                m_AlertModelManager.UnsubscribeToAlerts();
            }
            
            UnsubscribeToEvents();
        }

        public override void Initialize(ICoreConsole ownerConsole)
        {
            // The base initialisation runs first. Policy unlocking and alert-model setup follow
            // it, and the notice check comes last.
            base.Initialize(ownerConsole);
            UnlockPoliciesLockByLocalConsole();
            InitializeAlertModels();
            // The pattern match yields false for a null result or any other configuration type, so
            // no notice is shown in either case.
            if (ownerConsole.GetServerVelmetoConfiguration(this.ProductInfo.ProductId) is AntiVirusServerConfiguration who && who.OldAVVelmetoInstalled)
            {
                this.ShowAVNoticeDialog();
            }
        }

        private void ShowAVNoticeDialog()
        {
            // NextAVNoticeTime is rebuilt from its ticks, which drops its Kind, and compared
            // strictly with today's midnight. If the stored time is any moment on a given day, the
            // notice appears from the following day on.
            if (System.DateTime.Today > new System.DateTime(this.AntiVirusConsoleConfiguration.NextAVNoticeTime.Ticks))
            {
                // The notice procedure runs on a new thread, so Initialize returns without waiting
                // for it. It receives the console configuration object directly, not a copy made
                // here.
                System.Threading.Thread thread = new System.Threading.Thread(delegate()
                {
                    this.ShowAVNoticeDlgProc(this.AntiVirusConsoleConfiguration);
                });
                thread.Start();
            }
        }
        #endregion Methods
    }
}
