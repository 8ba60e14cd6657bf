/*
 * Implements the antivirus console's product actions: creating, renaming, deleting, copying,
 * importing, exporting and configuring antivirus policies, opening the policy control center,
 * generating reports and exporting finished reports to disk. Scope-node actions enter through
 * HandleProductAction(ActionInfo, IConsoleScopeNode), which records the selected policy's display
 * name and group id in instance fields before delegating to the ActionId overload that reads them.
 * Every action that changes a stored policy first takes a group lock through GroupsManager and
 * releases it in a finally block. Policy edits go through the shared name-to-configuration
 * dictionary, then SaveConfiguration, and usually UpdateHiddenPolicyGroupFilter and
 * SyncWksPolicySettings. Report generation hands its arguments to m_retrieveAVReports, and
 * HandleReportAction later extracts the stored report files to a user-chosen path.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Obvilix.Console.SDK;
using Obvilix.Console.Common;
using Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs;
using System.Collections;
using System.Diagnostics;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;
using System.Text.RegularExpressions;
#endregion

#region Namespace Obvilix.Console.MMC.AntiVirus

namespace Obvilix.Console.MMC.AntiVirus
{
    #region Class AntiVirusVelmeto

    /// <summary>
    /// This is a class implementation file used for the AV Console Velmeto for DR9.2
    /// </summary>
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
    {

        #region Helper functions


        /// <summary>
        /// To find information, whether AV Status is common over workstations
        /// </summary>
        /// <param name="workstationStatus">Status data of the workstations to be checked</param>
        /// <param name="statusItemId">Status item to be compared</param>
        /// <returns>Returns -1 when workstations have different status. Otherwise returns common status.</returns>
        private int GetWksColumnStatus(StatusDataResult workstationStatus, StatusItemId statusItemId)
        {
            // -2 means no workstation has contributed a value yet, so the first qualifying
            // workstation sets the common status; if none qualifies, -2 is what the caller gets
            // back.
            int wksStatus = -2;
            
            //Check if anti virus status is common over all wsks
            foreach (WorkstationStatus eachStatus in workstationStatus.Data.Values)
            {
                StatusItem sIMessage = eachStatus[statusItemId];
                // The last-event item is read from the same workstation entry and decides whether
                // this workstation's status takes part in the comparison at all.
                StatusItem sILastEvent = eachStatus[AntiVirusVelmeto.m_sidAntiVirusLastEvent];

                //If workstation is in Policy Aware Mode
                if (sILastEvent != null && sILastEvent.Value != null && !(sILastEvent.Value is System.DBNull))
                {
                    // A direct unboxing cast, so the stored value must be a boxed Int32; any other
                    // numeric type throws InvalidCastException here.
                    Int32 t = (Int32)sILastEvent.Value;
                    //If last event is not 'Successful login' or 'Scan Aborted' or 'ResetAll'
                    // then display second status
                    if (t != 7013 && t != 7019 && t != 7020)
                    {
                        // Workstations with a qualifying last event but no value for the requested
                        // item are skipped rather than treated as a mismatch.
                        if (sIMessage != null && !(sIMessage.Value is System.DBNull) && sIMessage.Value != null)
                        {
                            int iMsg = 0;
                            // The value is parsed from its string form, so anything that is not an
                            // integer string throws FormatException out of this method.
                            iMsg = int.Parse(sIMessage.Value.ToString());
                            // Example: qualifying values 3, 3, 5 move wksStatus from -2 to 3, keep
                            // it at 3, then hit the mismatch branch.
                            if (wksStatus == -2)
                            {
                                wksStatus = iMsg;
                            }
                            else
                            {
                                if (wksStatus != iMsg)
                                {
                                    // On the first mismatch the answer is final, so the loop
                                    // stops; in the example above the method returns -1.
                                    wksStatus = -1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Three outcomes: the shared status value, -1 for differing values, or -2 when no
            // workstation qualified.
            return wksStatus;
        }
        #endregion

        #region Report Handling

        /// <summary>
        ///To export the files from ReportManager foldet to specified location.
        /// </summary>
        /// <param name="reportInfo">Info of the report Whose files needs to be exported.</param>
        private void HandleReportExport(ReportInfo reportInfo)
        {
            // Builds a save dialog from the export formats the report allows, then extracts the
            // matching stored file and, for .htm, its image files into the chosen location.
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            bool first = true;
            string filterString = "";
            int filterCount = 0;
            string allSupportedFileTypes = "All files (";
            string enabledFileExt = "";
            string val;

            // Each permitted format appends one filter entry, joined to any earlier entry with
            // '|', with html always first. If neither attribute is "true" the filter string stays
            // empty.
            if (reportInfo.Attributes.TryGetValue("canExportToHtml", out val) && val == "true")
            {
                filterCount++;
                filterString += first ? "" : "|";
                filterString += "html files (*.html)|*.htm;html";
                allSupportedFileTypes += "*.html;";
                enabledFileExt += "*.htm;*.html;";

                first = false;
            }
            if (reportInfo.Attributes.TryGetValue("canExportToXml", out val) && val == "true")
            {
                filterCount++;
                filterString += first ? "" : "|";
                filterString += "xml files (*.xml)|*.xml";
                allSupportedFileTypes += "*.xml;";
                enabledFileExt += "*.xml;";

                first = false;
            }

            saveFileDlg.FileName = reportInfo.DisplayName;
            saveFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDlg.Filter = filterString;
            // Index 1 selects whichever filter entry was appended first.
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.RestoreDirectory = true;

            // With no console connection there is no dialog host or report manager, so the export
            // is abandoned after logging.
            if (OwnerConsole == null && MultiServerOwnerConsole == null)
            {
                m_tracer.Error("OwnerConsole and MultiServerOwnerConsole both are null");
                return;
            }

            ICoreConsole OwnerConsoleTemp;
            if (OwnerConsole == null && MultiServerOwnerConsole != null)
            {
                // In multi-server mode the first current server connection supplies the dialog
                // host and report manager.
                OwnerConsoleTemp = MultiServerOwnerConsole.CurrentServerConnections[0];
            }
            else
            {
                OwnerConsoleTemp = OwnerConsole;
            }

            if (System.Windows.Forms.DialogResult.OK == OwnerConsoleTemp.ShowCommonDialog(saveFileDlg))
            {
                // The chosen file's extension decides which stored report files are extracted
                // below.
                string selectedExtension = Path.GetExtension(saveFileDlg.FileName);
                IList<string> reportFiles = OwnerConsoleTemp.ReportManager.GetReportFiles(reportInfo.ReportId);
                foreach (string fileNames in reportFiles)
                {
                    // This is a substring test on the stored file name, so ".htm" also matches an
                    // entry ending in ".html".
                    if (fileNames.Contains(selectedExtension))
                    {
                        // Each file is extracted into the Internet cache folder, copied over the
                        // destination (overwriting it) and the temporary copy deleted; if the
                        // extracted file is not found there, nothing is copied for that entry.
                        string tempFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                        OwnerConsoleTemp.ReportManager.ExtractFile(reportInfo.ReportId, fileNames, tempFolderPath);
                        string sourceFileName = tempFolderPath + "\\" + fileNames;
                        if (File.Exists(sourceFileName))
                        {
                            File.Copy(sourceFileName, saveFileDlg.FileName, true);
                            File.Delete(sourceFileName);
                        }

                        // For .htm the loop continues so that image entries later in the list are
                        // still exported; any other extension stops after its first matching file.
                        if (selectedExtension.Equals(".htm"))
                        {
                            continue;
                        }
                        return;
                    }
                    else if (selectedExtension.Equals(".htm"))
                    {
                        // Image entries are exported only for .htm; they do not match the
                        // extension test and land in this branch.
                        if (fileNames.Contains("Images/"))
                        {
                            string tempFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                            OwnerConsoleTemp.ReportManager.ExtractFile(reportInfo.ReportId, fileNames, tempFolderPath);
                            string tempFileName = (String)fileNames.Clone();
                            // After extraction the code looks for the image directly under the
                            // temp folder, without the "Images/" prefix; for example
                            // "Images/chart.png" is expected at the cache folder's "chart.png".
                            tempFileName = tempFileName.Replace("Images/", "");
                            string sourceFileName = tempFolderPath + "\\" + tempFileName;
                            if (File.Exists(sourceFileName))
                            {
                                // Images go into an Images subfolder next to the saved report,
                                // created if needed, so "Images/chart.png" is copied to that
                                // folder's "chart.png", overwriting any existing file.
                                string destFilePath = Path.GetDirectoryName(saveFileDlg.FileName);
                                destFilePath += "\\Images\\";
                                Directory.CreateDirectory(destFilePath);
                                destFilePath += tempFileName;
                                File.Copy(sourceFileName, destFilePath, true);
                                File.Delete(sourceFileName);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region IActionHandler Members

        /// <summary>
        /// This function is used to handle the Anti Virus Console anti virus product actions.
        /// This function executes subsequent action after setting Current Scope Node property.
        /// </summary>
        /// <param name="action">Action that to be executed.</param>
        /// <param name="scopeNode">Current Scope node.</param>
        public override void HandleProductAction(ActionInfo action, IConsoleScopeNode scopeNode)
        {
            // These fields must be set before delegating, because every branch of the ActionId
            // overload reads them. When the node has no group info, the previous group id stays in
            // place.
            m_currSelectedPolicyName = scopeNode.DisplayName;
            if (scopeNode.HasGroupInfo)
            {
                m_currentlySelectedPolicyNode = scopeNode.GroupInfo.Id;
            }
            HandleProductAction(action.ActionId);
        }

        /// <summary>
        /// to unlock all policies
        /// </summary>
        public void UnlockAllPolicies()
        {
            // Empties the whole in-use table regardless of which console holds each entry, and
            // saves only when there was something to clear.
            Dictionary<string, string> inUsePolicies = AntiVirusServerConfiguration.InUsePolicyNames;
            if (inUsePolicies != null && inUsePolicies.Count > 0)
            {
                inUsePolicies.Clear();
                SaveConfiguration(OwnerServer);
            }
        }

        /// <summary>
        /// Unlock all anti virus policies which is locked by console where this funciton is getting executed.
        /// </summary>
        public void UnlockPoliciesLockByLocalConsole()
        {
            Dictionary<string, string> inUsePolicies = AntiVirusServerConfiguration.InUsePolicyNames;
            if (inUsePolicies != null && inUsePolicies.Count > 0)
            {
                bool isDirty = false;
                // The removals below run against a copy because removing keys from a Dictionary
                // while enumerating it throws InvalidOperationException.
                Dictionary<string, string> tempPoliciesCopy = new Dictionary<string, string>();

                // Clone in use policies attribute hashtable.
                foreach (KeyValuePair<string, string> policy in inUsePolicies)
                {
                    tempPoliciesCopy.Add((string)policy.Key, (string)policy.Value);
                }

                foreach (KeyValuePair<string, string> policy in tempPoliciesCopy)
                {
                    // An entry's value is compared with this machine's address, so only entries
                    // whose value equals it are removed; the address lookup runs once per entry.
                    if (GetLocalhostIpAddress(false).Equals(policy.Value))
                    {
                        isDirty = true;
                        inUsePolicies.Remove(policy.Key);
                    }
                }

                // The configuration is saved only when at least one entry was removed.
                if (isDirty)
                {
                    AntiVirusServerConfiguration.InUsePolicyNames = inUsePolicies;
                    SaveConfiguration(OwnerConsole);
                }
            }
        }        
        #endregion Anti Virus Policy related functions

        /// <summary>
        /// This is a private function to lock the selected policy.
        /// </summary>
        /// <param name="groupId">For which group configuration will be locked.</param>
        /// <returns>returns lock Id if lock can be get other wise returns null.</returns>
        private LockId LockPolicy(GroupId groupId)
        {
            // Returns the lock id on success. On null it has already shown the policy-in-use
            // message, so callers just skip the action.
            LockId lId = OwnerConsole.GroupsManager.Lock(groupId);
            if (lId == null)
            {
                OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_Message_PolicyInUse"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return lId;
        }

        #region Product action handling

        /// <summary>
        /// This function is used to handle the Anti Virus Console anti virus product actions.
        /// It will show related functional dialogs based on the action it receives. 
        /// eg. If it receives 'Configure' as action it will show anti virus configuration dialog.
        /// </summary>
        /// <param name="actionId">Action that to be executed.</param>
        public override void HandleProductAction(ActionId actionId)
        {
            // Configure takes the same lock as LockPolicy but inline. The finally block guarantees
            // the unlock even if the dialog or the save throws.
            if (actionId.Equals(AntiVirusConstants.antiVirusConfigure))
            {
                LockId lId = OwnerConsole.GroupsManager.Lock(m_currentlySelectedPolicyNode);
                if (lId == null)
                {
                    OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_Message_PolicyInUse"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    AntiVirusConfigurationDlg dlg = new AntiVirusConfigurationDlg(AntiVirusServerConfiguration,OwnerConsole);
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    if (OwnerConsole.ShowDialog(dlg) == DialogResult.OK)
                    {
                        // Saving happens only when the dialog was accepted and reports changed
                        // pages; cancelling or accepting without changes writes nothing.
                        if (dlg.IsPageDirty)
                        {
                            SaveConfiguration(OwnerConsole);
                        }
                    }
                }
                finally
                {
                    OwnerConsole.GroupsManager.Unlock(lId, m_currentlySelectedPolicyNode);
                }
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusNewPolicy))
            {
                 // The names are copied into a new list before being upper-cased, so the
                 // dictionary keys themselves are untouched.
                 List<string> policies = new List<string>(AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys);
                NewPolicyDialog dlg;
                for (int i = 0; i < policies.Count; i++)
                {
                    policies[i] = policies[i].ToUpper();
                }
                dlg = new NewPolicyDialog(policies);             
                dlg.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == OwnerConsole.ShowDialog(dlg))
                {
                    // AddNewPolicy is reached only with a non-empty name from an accepted dialog.
                    if (!string.IsNullOrEmpty(dlg.PolicyName))
                    {
                        AddNewPolicy(dlg.PolicyName);
                    }
                }
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusRenamePolicy))
            {
                // Rename, delete, copy, import and the control center all lock the selected
                // policy's group first and do nothing if the lock fails.
                LockId lId = LockPolicy(m_currentlySelectedPolicyNode);
                if (lId != null)
                {
                    try
                    {
                        List<string> policies = new List<string>(AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys);
                        RenamePolicyDlg dlg;
                        for (int i = 0; i < policies.Count; i++)
                        {
                            policies[i] = policies[i].ToUpper();
                        }
                        dlg = new RenamePolicyDlg(m_currSelectedPolicyName, policies);
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        if (DialogResult.OK == OwnerConsole.ShowDialog(dlg))
                        {
                            //Remove old name from all tables
                            RemovePolicyGroup(lId, OwnerConsole.GroupsManager, m_currSelectedPolicyName);
                            //Update new name
                            if (AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.ContainsKey(m_currSelectedPolicyName))
                            {
                                // An XML round trip makes an independent copy, so the PolicyId
                                // read below comes from state captured before the entry is
                                // changed.
                                AVConfiguration backupCofiguration = new AVConfiguration();
                                backupCofiguration.FromXmlString(AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName].ToXmlString());
                                AVConfiguration avConfiguration = AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName];
                                // The entry has to be removed and re-added because the dictionary
                                // is keyed by policy name; the configuration object itself is kept
                                // and renamed.
                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Remove(m_currSelectedPolicyName);
                                
                                avConfiguration.PolicyName = dlg.PolicyName;
                                avConfiguration.PolicyId = backupCofiguration.PolicyId;
                                // A fresh tick-count timestamp marks the renamed policy as
                                // changed.
                                avConfiguration.TimeStamp = System.DateTime.Now.Ticks.ToString();

                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Add(dlg.PolicyName, avConfiguration);

                                // Saved before the new group is created, so the configuration
                                // already holds the new name when CreatePolicyGroupIfRequired
                                // runs.
                                SaveConfiguration(OwnerConsole);

                                //Create New group
                                CreatePolicyGroupIfRequired(OwnerConsole.GroupsManager, avConfiguration.PolicyName);
                            }
                        }
                    }
                    finally
                    {
                        // Unlock uses the group id captured when the node was selected, even
                        // though the old group was removed above.
                        OwnerConsole.GroupsManager.Unlock(lId, m_currentlySelectedPolicyNode);
                    }
                }
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusDeletePolicy))
            {
                LockId lId = LockPolicy(m_currentlySelectedPolicyNode);
                if (lId != null)
                {
                    try
                    {
                        DeletePolicyDlg dlg = new DeletePolicyDlg(m_currSelectedPolicyName);
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        if (DialogResult.Yes == OwnerConsole.ShowDialog(dlg))
                        {
                            // Deletion only proceeds with a known selected group id; otherwise the
                            // confirmed dialog has no effect.
                            if (null != m_currentlySelectedPolicyNode)
                            {
                                //Copy clients to new Policy

                                AVConfiguration avConfigCopy = new AVConfiguration();
                                // The configuration is copied before it is removed from the
                                // dictionary; looking it up by name afterwards would throw
                                // KeyNotFoundException.
                                avConfigCopy.FromXmlString(AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName].ToXmlString());
                                SyncWksPolicySettings(avConfigCopy, true);

                                // Order here: sync workstation settings from the copy, remove the
                                // policy group, remove the dictionary entry, then save.
                                RemovePolicyGroup(lId, OwnerConsole.GroupsManager, m_currSelectedPolicyName);

                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Remove(m_currSelectedPolicyName);

                                SaveConfiguration(OwnerConsole);
                            }
                        }
                    }
                    finally
                    {
                        OwnerConsole.GroupsManager.Unlock(lId, m_currentlySelectedPolicyNode);
                    }
                }
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusCopyPolicy))
            {
                LockId lId = LockPolicy(m_currentlySelectedPolicyNode);
                if (lId != null)
                {
                    try
                    {
                        List<string> policies = new List<string>(AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Keys);

                        // This dialog receives the policy names in their original case, unlike the
                        // new and rename dialogs.
                        CopyPolicyDlg dlg = new CopyPolicyDlg(policies,m_currSelectedPolicyName);
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        if (DialogResult.OK == OwnerConsole.ShowDialog(dlg))
                        {
                            //Copy all the settings
                            AVConfiguration avConfigurationCopy = AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName];
                            // One timestamp value is created up front and written to whichever
                            // destination branch runs below.
                            string commonTimeStampForBothConfigurations = System.DateTime.Now.Ticks.ToString();
                            //If no policy is registered by destpolicy name, then create new policy with all setting
                            if (!AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.ContainsKey(dlg.DestPolicy))
                            {
                                // New destination: a full XML copy of the source, with its own
                                // name, timestamp and the next policy id.
                                AVConfiguration avConfiguration = new AVConfiguration();
                                avConfiguration.FromXmlString(avConfigurationCopy.ToXmlString());
                                avConfiguration.PolicyName = dlg.DestPolicy;
                                avConfiguration.TimeStamp = commonTimeStampForBothConfigurations;
                                // The shared LastPolicyId counter is incremented before
                                // assignment, so the new policy gets a value one higher than the
                                // last issued id.
                                avConfiguration.PolicyId = ++AntiVirusServerConfiguration.LastPolicyId;

                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Add(avConfiguration.PolicyName, avConfiguration);

                                CreatePolicyGroupIfRequired(OwnerConsole.GroupsManager, dlg.DestPolicy);
                            }
                            else //Copy all setting to existing panel
                            {
                                // Existing destination: its old state is kept so that its name and
                                // id survive being overwritten with the source settings.
                                AVConfiguration backupCofiguration = new AVConfiguration();
                                backupCofiguration.FromXmlString(AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[dlg.DestPolicy].ToXmlString());
                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[dlg.DestPolicy].FromXmlString(avConfigurationCopy.ToXmlString());
                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[dlg.DestPolicy].PolicyName = backupCofiguration.PolicyName;
                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[dlg.DestPolicy].PolicyId = backupCofiguration.PolicyId;
                                AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[dlg.DestPolicy].TimeStamp = commonTimeStampForBothConfigurations;
                                //Sync Hidden Group Policy
                                UpdateHiddenPolicyGroupFilter(OwnerConsole.GroupsManager, 
                                    AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[dlg.DestPolicy]);
                                // The sync receives the destination's settings as they were before
                                // the overwrite.
                                SyncWksPolicySettings(backupCofiguration, false);
                            }
                            // One save covers both the new-policy and the overwrite branches.
                            SaveConfiguration(OwnerConsole);
                        }
                    }
                    finally
                    {
                        OwnerConsole.GroupsManager.Unlock(lId, m_currentlySelectedPolicyNode);
                    }
                }
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusPolicyControlCenter)
                    || actionId.Equals(AntiVirusConstants.antiVirusViewPolicyControlCenter))
            {
                LockId lId = LockPolicy(m_currentlySelectedPolicyNode);
                if (lId != null)
                {
                    try
                    {
                        // Only the view action on the default policy sets this flag; the other
                        // control center action always passes false.
                        bool isDefaultPolicy = false;
                        if (actionId.Equals(AntiVirusConstants.antiVirusViewPolicyControlCenter))
                        {
                            if (m_currSelectedPolicyName.Equals(AntiVirusConstants.defaultPolicyName))
                            {
                                //Enable all in default policy mode
                                isDefaultPolicy = true;
                            }
                        }

                        AVConfiguration avConfig = AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName];
                        avConfig.ToXmlString();

                        string userName = "";
                        // The user name is taken from between the parentheses of the server node
                        // name: "SRV (admin)" splits into "SRV ", "admin" and "", giving "admin";
                        // a name without '(' yields a single part and so no user name.
                        char[] trimCharacter = { '(', ')' };
                        string[] tmpStrArray = this.OwnerConsole.CoreServerNodeName.Split(trimCharacter);
                        if (tmpStrArray == null || tmpStrArray.Length < 2)
                        {
                            userName = "";
                        }
                        else
                        {
                            userName = tmpStrArray[1];
                        }

                        // An empty result, including "SRV ()", falls back to the unknown-user
                        // constant.
                        if (string.IsNullOrEmpty(userName))
                        {
                            userName = AntiVirusConstants.UnknownUser;
                        }

                        // The dialog receives this instance and can call back into
                        // ReassignAntiVirusPolicy while the group lock is held.
                        PolicyControlCenterDlg dlg = new PolicyControlCenterDlg(avConfig, isDefaultPolicy, userName, this);
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        OwnerConsole.ShowDialog(dlg);
                    }
                    finally
                    {
                        OwnerConsole.GroupsManager.Unlock(lId, m_currentlySelectedPolicyNode);
                    }
                }
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusReport_InfectedMachines)
                    || actionId.Equals(AntiVirusConstants.antiVirusReport_QuarantinedItems)
                    || actionId.Equals(AntiVirusConstants.antiVirusReport_ThreatDetections))
            {
                // The list stays empty when no workstation is in the antivirus-installed group,
                // and GenerateAntiVirusReport then shows its no-workstations error.
                List<WorkstationInfo> selectedWorkstations = new List<WorkstationInfo>();
                if (GetAntiVirusInstalledWksCount() > 0)
                {
                    // The loop adds the first workstation name returned by the datastore and stops
                    // at the break.
                    foreach (KeyValuePair<WorkstationId, string> pair in OwnerConsole.CreateDataStoreAccessHelper().GetAllWksNames())
                    {
                        WorkstationId physicalWksId = pair.Key;
                        string wksName = pair.Value;
                        WorkstationInfo wksObj = new WorkstationInfo(physicalWksId, wksName);

                        selectedWorkstations.Add(wksObj);
                        break;
                    }
                }
                // Reports are generated as global reports using the stylesheet path from the
                // shared resources.
                GenerateAntiVirusReport(actionId, selectedWorkstations, m_AVPublicResources.AVXsltFileFullPath, true);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusImportPolicy)
                || actionId.Equals(AntiVirusConstants.antiVirusImportPolicyForPowerUser))
            {
                // The power-user variant refuses the default policy before any lock is taken, so
                // no unlock is needed on that path.
                if (actionId.Equals(AntiVirusConstants.antiVirusImportPolicyForPowerUser))
                {
                    if (m_currSelectedPolicyName.Equals(AntiVirusConstants.defaultPolicyName))
                    {
                        OwnerConsole.ShowMessageBox(string.Format(AntiVirusResourceMgr.GetString("tag_psn_OnlyAdminCanModifyDefaultPolicy"),AntiVirusConstants.defaultPolicyName),
                                            AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }

                LockId lId = LockPolicy(m_currentlySelectedPolicyNode);
                if (lId != null)
                {
                    try
                    {
                        // The confirmation defaults to No (Button2), so pressing Enter does not
                        // start an import.
                        if (OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_wlv_ImportPolicyMessage"),
                                        AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            OpenFileDialog openFileDlg = new OpenFileDialog();
                            openFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            openFileDlg.Title = AntiVirusResourceMgr.GetString("tag_ImportPolicy_SelectFileTitle");
                            string strFilter = AntiVirusResourceMgr.GetString("tag_Policy") + " (*.xml)|*.xml";
                            openFileDlg.Filter = strFilter;
                            openFileDlg.Multiselect = false;
                            if (OwnerConsole.ShowCommonDialog(openFileDlg) == DialogResult.OK)
                            {
                                // The imported settings are written into this existing object, so
                                // the dictionary entry and its key stay the same.
                                AVConfiguration currentConfig = AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName];

                                //Backup policy name and id
                                AVConfiguration fileConfig = new AVConfiguration();
                                string bkupPlcName = currentConfig.PolicyName;
                                int bkupPlcId = currentConfig.PolicyId;

                                //Get new settings
                                if (!fileConfig.FromXmlPath(openFileDlg.FileName))
                                {
                                    // An unreadable file stops the import; returning here still
                                    // runs the finally block that releases the lock.
                                    OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_wlv_InvalidImportPolicy"),
                                        AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                // A file without firewall settings keeps the current policy's
                                // firewall settings instead of clearing them.
                                if (fileConfig.FirewallProtection == null)
                                {
                                    fileConfig.FirewallProtection = currentConfig.FirewallProtection;
                                }
                                // The whole configuration is replaced from the file, then the
                                // original name and id are put back and a new timestamp is set.
                                currentConfig.FromXmlString(fileConfig.ToXmlString());
                                currentConfig.PolicyName = bkupPlcName;
                                currentConfig.PolicyId = bkupPlcId;
                                currentConfig.TimeStamp = System.DateTime.Now.Ticks.ToString();
                                // Order after import: save, update the hidden group filter, then
                                // sync workstation settings, matching ReassignAntiVirusPolicy.
                                SaveConfiguration(OwnerConsole);

                                UpdateHiddenPolicyGroupFilter(OwnerConsole.GroupsManager, currentConfig);
                                SyncWksPolicySettings(currentConfig, false);
                            }
                        }
                    }
                    finally
                    {
                        OwnerConsole.GroupsManager.Unlock(lId, m_currentlySelectedPolicyNode);
                    }
                }
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusExportPolicy))
            {
                SaveFileDialog saveFileDlg = new SaveFileDialog();
                saveFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                string strFileFilter = AntiVirusResourceMgr.GetString("tag_Policy") + " (*.xml)|*.xml";
                saveFileDlg.Filter = strFileFilter;
                string fileName = null;
                // The suggested file name is the current date in yyyy-MM-dd form, a space and the
                // policy name.
                fileName = System.DateTime.Now.ToString("yyyy-MM-dd ")+ m_currSelectedPolicyName;
                saveFileDlg.FileName = fileName;
                
                if (DialogResult.OK == OwnerConsole.ShowCommonDialog(saveFileDlg))
                {
                    // The case-insensitive test accepts ".XML"; any other ending gets ".xml"
                    // appended.
                    if (!saveFileDlg.FileName.EndsWith(".xml", true, null))
                    {
                        saveFileDlg.FileName += ".xml";
                    }
                    
                    // Export needs no lock, since it only reads the selected policy's
                    // configuration.
                    AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName].ToXmlFile(saveFileDlg.FileName);
                    OwnerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_ExportPolicy_SuccessMessage"), AntiVirusResourceMgr.GetString("tag_av_ProductMotto"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Replaces the selected policy's entry with the given configuration and pushes it out. It
        /// relies on m_currSelectedPolicyName set by the scope-node action handler.
        /// </summary>
        public void ReassignAntiVirusPolicy(AVConfiguration avPolicyConfig)
        {
            // Update time stamp - workstation need this to get update new policy        
            avPolicyConfig.TimeStamp = System.DateTime.Now.Ticks.ToString();
            AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[m_currSelectedPolicyName] = avPolicyConfig;
            SaveConfiguration(OwnerConsole);

            UpdateHiddenPolicyGroupFilter(OwnerConsole.GroupsManager, avPolicyConfig);
            SyncWksPolicySettings(avPolicyConfig, false);
            m_tracer.Trace(avPolicyConfig.ToXmlString());
        }

        /// <summary>
        /// Get the count of workstations which has AntiVirus installed
        /// </summary>
        /// <returns>Returns the count of workstations which has AntiVirus installed. 
        /// Otherwise returns zero in case of data Inconsistency.</returns>
        private int GetAntiVirusInstalledWksCount()
        {
            // Counts workstations in the group looked up by the version-not-empty group name
            // constant.
            GroupId av_notemptyGrouId;
            if (!IsGroupExist(OwnerConsole.GroupsManager, AntiVirusConstants.antiVirusVersionNotEmptyGroupName, out av_notemptyGrouId))
            {
                m_tracer.Trace("AntiVirusVelmeto::GetAntiVirusInstalledWksCount => 'AntiVirusVersionNotEmpty' group does not exit");
                // A missing group or missing contents is reported as zero, the same value as an
                // empty group.
                return 0;
            }
            GroupContents gc = OwnerConsole.GroupsManager.GetGroupContents(av_notemptyGrouId);
            if (gc == null)
            {
                m_tracer.Trace("AntiVirusVelmeto::GetAntiVirusInstalledWksCount => GetGroupContents returns null");
                return 0;
            }
            if (gc.Workstations.Count == 0)
            {
                m_tracer.Trace("AntiVirusVelmeto::GetAntiVirusInstalledWksCount => 'AntiVirusVersionNotEmpty' group does not contains any workstation");
            }
            // An empty group is only traced, not treated as an error, and returns 0.
            return gc.Workstations.Count;
        }

        /// <summary>
        ///  function to generate the report
        /// </summary>
        /// <param name="reportType">Report type objectKnowType</param>
        /// <param name="selectedWorkstations">Workstations selected.</param> 
        /// <param name="i_strXsltFilePath">Path of the XSLT file used for the report.</param>
        /// <param name="i_IsGlobalReport">Whether the report is a global report.</param>
        private void GenerateAntiVirusReport(ActionId reportType, List<WorkstationInfo> selectedWorkstations, String i_strXsltFilePath, bool i_IsGlobalReport)
        {

            // Show dialog box for getting the From & To date time
            bool OK;

            // Asks for report name and date range, registers the report, retrying until it is
            // created or the user cancels, then starts retrieval in m_retrieveAVReports.
            DialogResult res;
            ReportGenerationArgs arg = new ReportGenerationArgs();
            arg.ReportsType = reportType;
            arg.workstations = selectedWorkstations;

            if (MultiServerOwnerConsole == null && OwnerConsole == null)
            {
                return;
            }
            ICoreConsole OwnerConsoleTemp = null;
            // Here the multi-server console is preferred when present, unlike HandleReportExport,
            // which uses OwnerConsole whenever it is set.
            if (MultiServerOwnerConsole != null)
            {
                OwnerConsoleTemp = MultiServerOwnerConsole.CurrentServerConnections[0];
            }
            else
            {
                OwnerConsoleTemp = OwnerConsole;
            }


            // Nothing is generated without at least one workstation; the user gets an error
            // message instead.
            if (selectedWorkstations.Count <= 0)
            {
                OwnerConsoleTemp.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_Report_NoWksPresentErr"),
                                    AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                return;
            }

            NewReportDialog dlg = new NewReportDialog(OwnerConsoleTemp.CurrentReports, arg);
            ReportInfo newReport = null;
            ReportId newReportId = null;
            DateTime filterDateTimeFrom = new DateTime();
            DateTime filterDateTimeTo = new DateTime();

            dlg.StartPosition = FormStartPosition.CenterScreen;

            // The same dialog is shown again after any failure, so a duplicate name or a null
            // report id sends the user back to it.
            do
            {
                OK = true;

                res = OwnerConsoleTemp.ShowDialog(dlg);

                // Cancel ends the loop at once; every other result is treated as a request to
                // create the report.
                if (res != DialogResult.Cancel)
                {
                    // Get filter dates
                    filterDateTimeFrom = new DateTime(dlg.FromDateTime.Year, dlg.FromDateTime.Month, dlg.FromDateTime.Day,
                        dlg.FromDateTime.Hour, dlg.FromDateTime.Minute, dlg.FromDateTime.Second);
                    // Rebuilding from its parts drops fractions of a second from both filter
                    // bounds.
                    filterDateTimeTo = new DateTime(dlg.ToDateTime.Year, dlg.ToDateTime.Month, dlg.ToDateTime.Day,
                        dlg.ToDateTime.Hour, dlg.ToDateTime.Minute, dlg.ToDateTime.Second);

                    String taskNameReport = AntiVirusResourceMgr.GetString("tag_GeneratingReport_Title");
                    String taskDescriptionReport = AntiVirusResourceMgr.GetString("tag_GeneratingReport_Message");

                    try
                    {
                        // Register report info (it calls create report)
                        newReport = new ReportInfo(ProductInfo.ProductId, ProductInfo.Version,
                            true, dlg.ReportName, "", RepositoryLocation.ReportManager);
                        // Both export attributes are set to "true", which is what lets
                        // HandleReportExport offer html and xml later.
                        newReport.Attributes.Add("canExportToXml", "true");
                        newReport.Attributes.Add("canExportToHtml", "true");
                        newReport.Actions.Add(m_AVReportActionInfo.ActionId);
                        newReport.Actions.Add(ObvilixCoreConstants.printReportActionId);
                        newReport.Actions.Add(ObvilixCoreConstants.emailReportActionId);
                        // CreateReport takes the report by ref. BeginNewReport must follow; a null
                        // id from it counts as failure and sends the loop round again.
                        OwnerConsoleTemp.ReportManager.CreateReport(ref newReport);

                        // Begin archiving (it will call add_file and set archived value)
                        newReportId = OwnerConsoleTemp.BeginNewReport(dlg.ReportName, newReport,
                                        taskNameReport, taskDescriptionReport);


                        if (newReportId == null)
                        {
                            OK = false;
                        }
                    }
                    catch (ConsoleException)
                    {
                        // A ConsoleException is reported to the user as an already-used report
                        // name.
                        OK = false;
                        string alreadyPresentMsg = String.Format(AntiVirusResourceMgr.GetString("tag_ReportNameExistsAlready"), dlg.ReportName);
                        OwnerConsoleTemp.ShowMessageBox(alreadyPresentMsg,
                                            AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    }
                    catch (Exception)
                    {
                        // Any other exception is only traced, and the dialog is shown again.
                        OK = false;
                        m_tracer.Trace("AntiVirusVelmeto::GenerateReport:" +
                                       " ERROR: Unhandled Exception.");
                    }
                }
            } while (res != DialogResult.Cancel && !OK);

            // This block runs only when the loop ended through success, not through Cancel.
            if (res != DialogResult.Cancel)
            {

                arg.XsltFilePath = i_strXsltFilePath;
                arg.ReportsType = reportType;
                arg.IsGlobalReport = i_IsGlobalReport;
                
                arg.DateFrom = filterDateTimeFrom;
                arg.DateTo = filterDateTimeTo;
                arg.ReportId = newReportId;
                arg.ReportInfo = newReport;
                arg.ReportName = dlg.ReportName;
                // The retriever receives the arguments and console references before
                // GenerateReport is called, since it reads them during generation.
                m_retrieveAVReports.ReportGenArgs = arg;
                //to get information of all workstations,when we initiate manger action.
                m_retrieveAVReports.OwnerConsole = OwnerConsoleTemp;
                m_retrieveAVReports.CoreConsoleMultiServer = MultiServerOwnerConsole;
                // The workstation list given to the retriever is the same one checked above for
                // being non-empty.
                TaskWorkstations tasks = new TaskWorkstations(selectedWorkstations);
                RetrieveReportActionParams actionParams = new RetrieveReportActionParams(reportType, filterDateTimeFrom, filterDateTimeTo);
                actionParams.TaskName = "Generate Report";
                m_retrieveAVReports.GenerateReport(actionParams, tasks);
            }
        }


        /// <summary>
        /// This function is used to handle the Anti Virus Console report actions. Like export in case of reports.
        /// </summary>
        /// <param name="actionId">Action that to be executed.</param>
        /// <param name="reportInfo">Info of the report for which some actions needs to be performed.</param>
        public override void HandleReportAction(ActionId actionId, ReportInfo reportInfo)
        {
            // Only the export action is handled here; any other report action id is ignored.
            if (actionId.Equals(m_exportAVReportAction.ActionId))
            {
                if (OwnerConsole == null && MultiServerOwnerConsole == null)
                {
                    m_tracer.Error("OwnerConsole is null");
                    return;
                }
                // HandleReportExport repeats the console check and picks which console to use.
                HandleReportExport(reportInfo);
            }
        }

        #endregion
    }
    #endregion

    #endregion
}
