/*
 * Builds the anti virus console's permission model and its catalogue of actions in one pass.
 * Privilege objects come first, and a subset of them is collected into
 * m_definedAntiVirusPrivileges. From these it builds four default groups: Guest, User, PowerUser,
 * and Administrator, which is derived from PowerUser. Next come a shared list of affected console
 * nodes and a few ActionBehaviour presets, which feed a long run of ActionInfo entries. Each entry
 * combines an action id, localized strings, a menu placement, attribute flags, a behaviour, nodes,
 * an icon key and one privilege or a privilege list. Most entries are appended to
 * m_antiVirusActions, while some are kept in dedicated fields, and the method ends by calling
 * ReportActions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.ServiceProcess;

using Obvilix.Console.SDK;


namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
    {
        /// <summary>
        /// Fills m_definedAntiVirusPrivileges, m_defaultPrivilegeGroups, affectedNodes,
        /// m_antiVirusActions and the single-action fields from scratch, assigning new list
        /// instances each time. The steps depend on their order. Privileges must exist before
        /// groups and actions reference them. The defined privilege list must be filled before the
        /// actions that take it are built. The behaviour presets must be configured before they are
        /// handed to ActionInfo.
        /// </summary>
        private void AddActions()
        {
            /*
             * Define anti virus privileges
             */
            m_definedAntiVirusPrivileges = new List<Privilege>();
            // View and edit policy details share one description key and differ in internal name
            // and display key. Only the view privilege goes to the power user group, and only the
            // edit privilege goes to the administrator group.
            Privilege privViewPc = new Privilege(AntiVirusConstants.ProductId, "ViewPolicyDetails", AntiVirusResourceMgr.GetString("tag_wlv_ViewPolicyDetailsDisplayName"), AntiVirusResourceMgr.GetString("tag_PolicyDetailsDescription"));
            Privilege privEditPc = new Privilege(AntiVirusConstants.ProductId, "EditPolicyDetails", AntiVirusResourceMgr.GetString("tag_wlv_EditPolicyDetailsDisplayName"), AntiVirusResourceMgr.GetString("tag_PolicyDetailsDescription"));
            Privilege privNewPolicy = new Privilege(AntiVirusConstants.ProductId, "NewPolicy", AntiVirusResourceMgr.GetString("tag_wlv_NewPolicyDisplayName"), AntiVirusResourceMgr.GetString("tag_NewPolicyDescription"));
            Privilege privCopyPolicy = new Privilege(AntiVirusConstants.ProductId, "CopyPolicy", AntiVirusResourceMgr.GetString("tag_wlv_CopyPolicyDisplayName"), AntiVirusResourceMgr.GetString("tag_CopyPolicyDescription"));
            Privilege privRenamePolicy = new Privilege(AntiVirusConstants.ProductId, "RenamePolicy", AntiVirusResourceMgr.GetString("tag_wlv_RenamePolicyDisplayName"), AntiVirusResourceMgr.GetString("tag_RenamePolicyDescription"));
            Privilege privDeletePolicy = new Privilege(AntiVirusConstants.ProductId, "DeletePolicy", AntiVirusResourceMgr.GetString("tag_wlv_DeletePolicyDisplayName"), AntiVirusResourceMgr.GetString("tag_DeletePolicyDescription"));
            Privilege privReassignPolicy = new Privilege(AntiVirusConstants.ProductId, "ReassignPolicy", AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDisplayName"), AntiVirusResourceMgr.GetString("tag_ReassignPolicyDescription"));
            Privilege privImportPolicy = new Privilege(AntiVirusConstants.ProductId, "ImportPolicy", AntiVirusResourceMgr.GetString("tag_wlv_ImportPolicyPrivilegeDisplayName"), AntiVirusResourceMgr.GetString("tag_ImportPolicyDescription"));
            // Uses the same display and description keys as privImportPolicy, so the two look the
            // same in the UI. Only the internal name tells them apart. The power user group
            // receives this one and the administrator group receives the other.
            Privilege privImportPolicyforPowerUser = new Privilege(AntiVirusConstants.ProductId, "ImportPolicyForPowerUser", AntiVirusResourceMgr.GetString("tag_wlv_ImportPolicyPrivilegeDisplayName"), AntiVirusResourceMgr.GetString("tag_ImportPolicyDescription"));
            Privilege privExportPolicy = new Privilege(AntiVirusConstants.ProductId, "ExportPolicy", AntiVirusResourceMgr.GetString("tag_wlv_ExportPolicyPrivilegeDisplayName"), AntiVirusResourceMgr.GetString("tag_ExportPolicyDescription"));
            Privilege privRefresh = new Privilege(AntiVirusConstants.ProductId, "Refresh", AntiVirusResourceMgr.GetString("tag_wlv_RefreshDisplayName"), AntiVirusResourceMgr.GetString("tag_RefreshAntiVirusDescription"));
            Privilege privScan = new Privilege(AntiVirusConstants.ProductId, "Scan", AntiVirusResourceMgr.GetString("tag_wlv_ScanDisplayName"), AntiVirusResourceMgr.GetString("tag_ScanAntiVirusDescription"));
            Privilege privViewQuarantineItems = new Privilege(AntiVirusConstants.ProductId, "ViewQuarantine", AntiVirusResourceMgr.GetString("tag_wlv_ViewQuarantineDisplayName"), AntiVirusResourceMgr.GetString("tag_ViewQuarantineDescription"));
            // The second argument is the internal privilege name, passed as a literal and kept
            // exactly as written. Some of these names contain spaces ("Fix Now", "Generate
            // Reports") or start in lower case ("canChangeFirewallProtection").
            Privilege privFixNow = new Privilege(AntiVirusConstants.ProductId, "Fix Now", AntiVirusResourceMgr.GetString("tag_wlv_FixNowDisplayName"), AntiVirusResourceMgr.GetString("tag_FixNowDescription"));
            Privilege privUpdate = new Privilege(AntiVirusConstants.ProductId, "Update", AntiVirusResourceMgr.GetString("tag_wlv_UpdateDisplayName"), AntiVirusResourceMgr.GetString("tag_UpdateAntiVirusDescription"));
            Privilege privGenerateReport = new Privilege(AntiVirusConstants.ProductId, "Generate Reports", AntiVirusResourceMgr.GetString("tag_wlv_GenerateReport"), AntiVirusResourceMgr.GetString("tag_GenerateReportDescription"));
            Privilege privInstallAVClient = new Privilege(AntiVirusConstants.ProductId, "InstallAVClient", AntiVirusResourceMgr.GetString("tag_wlv_InstallAntiVirusClientDisplayName"), AntiVirusResourceMgr.GetString("tag_InstallAntiVirusDescription"));
            Privilege privUnInstallAVClient = new Privilege(AntiVirusConstants.ProductId, "UninstallAVClient", AntiVirusResourceMgr.GetString("tag_wlv_UninstallAntiVirusDisplayName"), AntiVirusResourceMgr.GetString("tag_UnInstallAntiVirusDescription"));
            Privilege privConfigure = new Privilege(AntiVirusConstants.ProductId, "ConfigureAV", AntiVirusResourceMgr.GetString("tag_wlv_configureAntiVirusDisplayName"), AntiVirusResourceMgr.GetString("tag_ConfigureAntiVirusDescription"));
            Privilege privFirewallProtection = new Privilege(AntiVirusConstants.ProductId, "canChangeFirewallProtection", AntiVirusResourceMgr.GetString("tag_wlv_FirewallDisplayName"), AntiVirusResourceMgr.GetString("tag_FirewallDescription"));
            // Unlike its neighbours, the firewall report privilege takes its display and
            // description strings from the report resource keys rather than the wlv display keys.
            Privilege privFirewallReport = new Privilege(AntiVirusConstants.ProductId, "Generate Firewall Reports", AntiVirusResourceMgr.GetString("tag_Rep_FirewallDailyNetworkActivity"), AntiVirusResourceMgr.GetString("tag_Rep_FirewallDNADescription"));
            Privilege privActiveProtection = new Privilege(AntiVirusConstants.ProductId, "canChangeActiveProtection", AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisplayName"), AntiVirusResourceMgr.GetString("tag_ActiveProtectionDescription"));
            Privilege privViewScanHistory = new Privilege(AntiVirusConstants.ProductId, "ViewScanHistory", AntiVirusResourceMgr.GetString("tag_ViewScanHistory"), AntiVirusResourceMgr.GetString("tag_privViewScanHistoryDesc"));
            Privilege privViewLogs = new Privilege(AntiVirusConstants.ProductId, "ViewLogs", AntiVirusResourceMgr.GetString("tag_ViewLog"), AntiVirusResourceMgr.GetString("tag_ViewLog_Privilege_Desc"));

            // The license privilege is stored in a field rather than a local. It is added to the
            // power user group, reaches the administrator group through the copy below, and is not
            // part of m_definedAntiVirusPrivileges.
            m_privCanEditLicense = new Privilege(AntiVirusConstants.ProductId, "License", AntiVirusResourceMgr.GetString("tag_wlv_LicenseDisplayName"), AntiVirusResourceMgr.GetString("tag_EditLicenseDescription"));

            // Seventeen of the twenty-five privileges created above go into this list, which many
            // actions below receive as their privilege argument. EditPc, ImportPolicyForPowerUser,
            // GenerateReport, InstallAVClient, UninstallAVClient, ConfigureAV, ViewLogs and the
            // license privilege are not added. They are reached only through the groups or through
            // the actions that name them singly.
            m_definedAntiVirusPrivileges.Add(privViewPc);
            m_definedAntiVirusPrivileges.Add(privNewPolicy);
            m_definedAntiVirusPrivileges.Add(privCopyPolicy);
            m_definedAntiVirusPrivileges.Add(privRenamePolicy);
            m_definedAntiVirusPrivileges.Add(privDeletePolicy);
            m_definedAntiVirusPrivileges.Add(privReassignPolicy);
            m_definedAntiVirusPrivileges.Add(privImportPolicy);
            m_definedAntiVirusPrivileges.Add(privExportPolicy);
            m_definedAntiVirusPrivileges.Add(privRefresh);
            m_definedAntiVirusPrivileges.Add(privScan);
            m_definedAntiVirusPrivileges.Add(privViewQuarantineItems);
            m_definedAntiVirusPrivileges.Add(privFixNow);
            m_definedAntiVirusPrivileges.Add(privUpdate);           
            m_definedAntiVirusPrivileges.Add(privFirewallProtection);
            m_definedAntiVirusPrivileges.Add(privActiveProtection);
            m_definedAntiVirusPrivileges.Add(privViewScanHistory);           
            m_definedAntiVirusPrivileges.Add(privFirewallReport);
            /*
             * Define default privilege groups
             */
            PrivilegeGroup guestPrivilegeGroup = new PrivilegeGroup("Guest", AntiVirusConstants.ProductId.ToString(), "Guest");
            // Each group is created from an internal name, the product id rendered as a string,
            // and a display name. The Guest and User groups get no privileges in this method.
            PrivilegeGroup userPrivilegeGroup = new PrivilegeGroup("User", AntiVirusConstants.ProductId.ToString(), "User");

            // The power user group ends with twenty privileges. These are the seventeen defined
            // ones with ImportPolicy swapped for ImportPolicyForPowerUser, plus GenerateReport,
            // the license privilege and ViewLogs.
            PrivilegeGroup powerUserPrivilegeGroup = new PrivilegeGroup("PowerUser", AntiVirusConstants.ProductId.ToString(), "Power User");
            powerUserPrivilegeGroup.Privileges.Add(privViewPc);
            powerUserPrivilegeGroup.Privileges.Add(privNewPolicy);
            powerUserPrivilegeGroup.Privileges.Add(privCopyPolicy);
            powerUserPrivilegeGroup.Privileges.Add(privRenamePolicy);
            powerUserPrivilegeGroup.Privileges.Add(privDeletePolicy);
            powerUserPrivilegeGroup.Privileges.Add(privReassignPolicy);
            powerUserPrivilegeGroup.Privileges.Add(privImportPolicyforPowerUser);
            powerUserPrivilegeGroup.Privileges.Add(privExportPolicy);
            powerUserPrivilegeGroup.Privileges.Add(privRefresh);
            powerUserPrivilegeGroup.Privileges.Add(privScan);
            powerUserPrivilegeGroup.Privileges.Add(privViewQuarantineItems);
            powerUserPrivilegeGroup.Privileges.Add(privFixNow);
            powerUserPrivilegeGroup.Privileges.Add(privUpdate);
            powerUserPrivilegeGroup.Privileges.Add(privGenerateReport);
            powerUserPrivilegeGroup.Privileges.Add(m_privCanEditLicense);
            powerUserPrivilegeGroup.Privileges.Add(privFirewallProtection);
            powerUserPrivilegeGroup.Privileges.Add(privActiveProtection);
            powerUserPrivilegeGroup.Privileges.Add(privViewScanHistory);
            powerUserPrivilegeGroup.Privileges.Add(privFirewallReport);
            powerUserPrivilegeGroup.Privileges.Add(privViewLogs);

            // The administrator group is derived from the power user group, so privileges added to
            // power users here also reach administrators unless they are removed explicitly.
            PrivilegeGroup adminPrivilegeGroup = new PrivilegeGroup("Administrator", AntiVirusConstants.ProductId.ToString(), "Administrator");
            // Copies the power user entries as they stand at this point, so it must run after the
            // power user group is fully populated. Privileges added to the power user group after
            // this line would not be included.
            adminPrivilegeGroup.Privileges.AddRange(powerUserPrivilegeGroup.Privileges);
            // These two removals drop the view-only policy details privilege and the power user
            // import privilege. The Add calls just below replace them with EditPolicyDetails and
            // the full ImportPolicy.
            adminPrivilegeGroup.Privileges.Remove(privViewPc);
            adminPrivilegeGroup.Privileges.Remove(privImportPolicyforPowerUser);

            // Worked count: 20 copied from power users, minus 2 removed, plus 5 added here, leaves
            // the administrator group with 23 privileges. Install, uninstall and configure appear
            // only in this group.
            adminPrivilegeGroup.Privileges.Add(privEditPc);
            adminPrivilegeGroup.Privileges.Add(privImportPolicy);
            adminPrivilegeGroup.Privileges.Add(privInstallAVClient);
            adminPrivilegeGroup.Privileges.Add(privUnInstallAVClient);
            adminPrivilegeGroup.Privileges.Add(privConfigure);
            
            // The default groups are listed from least to most privileged: Guest, User, PowerUser,
            // Administrator.
            m_defaultPrivilegeGroups = new List<PrivilegeGroup>();
            m_defaultPrivilegeGroups.Add(guestPrivilegeGroup);
            m_defaultPrivilegeGroups.Add(userPrivilegeGroup);
            m_defaultPrivilegeGroups.Add(powerUserPrivilegeGroup);
            m_defaultPrivilegeGroups.Add(adminPrivilegeGroup);

            /*
             * Define anti virus actions
             */
            m_antiVirusActions = new List<ActionInfo>();

            //define nodes that each action can affect
            affectedNodes = new List<ConsoleNode>();

            // Eleven file protection nodes, covering restriction views, report and the pending or
            // completed restart states.
            affectedNodes.Add(ConsoleNode.File_Protection_AllRestriction);
            affectedNodes.Add(ConsoleNode.File_Protection_TimedRestriction);
            affectedNodes.Add(ConsoleNode.File_Protection_UninstallRestriction);
            affectedNodes.Add(ConsoleNode.File_Protection_Report);
            affectedNodes.Add(ConsoleNode.File_Protection_ImmediateRestart_Completed);
            affectedNodes.Add(ConsoleNode.File_Protection_ImmediateRestart_Pending);
            affectedNodes.Add(ConsoleNode.File_Protection_OnNextRestart_Pending);
            affectedNodes.Add(ConsoleNode.File_Protection_OnNextActive_Pending);
            affectedNodes.Add(ConsoleNode.File_Protection_TimedRestriction_Pending);
            affectedNodes.Add(ConsoleNode.File_Protection_UninstallRestriction_Pending);
            affectedNodes.Add(ConsoleNode.File_Protection_UnknownStatus_Pending);

            // Ten registry protection nodes follow, so the shared list holds twenty-one nodes.
            // Most actions below receive this same list instance as the nodes they can affect.
            affectedNodes.Add(ConsoleNode.Registry_Protection_AllRestriction);
            affectedNodes.Add(ConsoleNode.Registry_Protection_TimedRestriction);
            affectedNodes.Add(ConsoleNode.Registry_Protection_UninstallRestriction);
            affectedNodes.Add(ConsoleNode.Registry_Protection_Report);
            affectedNodes.Add(ConsoleNode.Registry_Protection_ImmediateRestart_Completed);
            affectedNodes.Add(ConsoleNode.Registry_Protection_ImmediateRestart_Pending);
            affectedNodes.Add(ConsoleNode.Registry_Protection_OnNextRestart_Pending);
            affectedNodes.Add(ConsoleNode.Registry_Protection_OnNextActive_Pending);
            affectedNodes.Add(ConsoleNode.Registry_Protection_TimedRestriction_Pending);
            affectedNodes.Add(ConsoleNode.Registry_Protection_UninstallRestriction_Pending);

            // attr and reportAttr are scratch variables reassigned before each action is built, so
            // each ActionInfo gets the values set just above its own constructor call.
            ActionAttributes attr;
            ReportAttributes reportAttr;
                        
            // This is the preset for actions whose run time the operator can schedule. It is built
            // from the active-time constant, with the active time shown and enabled, the
            // always-prompt option shown but not forced, and automatic wake-on-LAN shown and
            // enabled.
            ActionBehaviour behaviourWithTime = new ActionBehaviour(AntiVirusConstants.ActionBehaviour_ActiveTime);
            behaviourWithTime.ShowActiveTime = true;
            behaviourWithTime.EnableActiveTime = true;
            behaviourWithTime.AlwaysShowBehaviourPrompt = false;
            behaviourWithTime.ShowAlwaysPrompt = true;
            behaviourWithTime.EnableAutomaticWOL = true;
            behaviourWithTime.ShowAutomaticWOL = true;

            // This preset is for actions that run without scheduling options, with custom action
            // behaviour turned off. It is used by refresh, abort, the quarantine and policy
            // actions, and the taskpad-only entries.
            ActionBehaviour behaviourWithoutTime = new ActionBehaviour();
            behaviourWithoutTime.EnableCustomActionBehaviour = false;
            // Built from the active-time constant only, with active time disabled. It receives
            // none of the Show and Enable settings made on behaviourWithTime. Used by the firewall
            // and active protection disable actions and by view scan history.
            ActionBehaviour disableBehaveActiveTime = new ActionBehaviour(AntiVirusConstants.ActionBehaviour_ActiveTime);
            disableBehaveActiveTime.EnableActiveTime = false;
            // Built from behaviourWithTime and then has active time disabled. Used by quick scan
            // and the client uninstall action.
            ActionBehaviour disableActiveTime = new ActionBehaviour(behaviourWithTime);
            disableActiveTime.EnableActiveTime = false;

            // Scratch values reassigned for each action. Each block below sets them and then
            // passes them to one ActionInfo constructor.
            string actionUIDisplayString;
            string actionToolTip;
            ActionMenu actionMenu;

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_RefreshDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_AVRefreshDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            // ActionAttributes values are combined with bitwise OR, so every flag listed applies
            // to the action. Refresh carries status update, computer context, local operation and
            // a confirmation message.
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // Constructor arguments, in order: product id, action id constant, display text,
            // tooltip, menu placement, attribute flags, behaviour, affected nodes, report
            // attributes, icon key, and the privileges. Refresh receives the whole defined
            // privilege list.
            ActionInfo actionAVRefresh = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusRefresh, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithoutTime, affectedNodes, reportAttr, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(actionAVRefresh);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_QuickScan");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_QuickScanDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            // Quick scan adds OPERATION_LAUNCHED to the refresh flag set. The same five-flag set
            // recurs for deep scan, fix now, full update, the active protection actions and client
            // install.
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            // Quick scan uses the preset with active time disabled, while deep scan below uses
            // behaviourWithTime, so only the deep scan is offered a scheduled active time.
            ActionInfo actionAVQuickScan = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusScan_Quick, actionUIDisplayString, actionToolTip, actionMenu, attr, disableActiveTime, affectedNodes, reportAttr, "QuickScan", m_definedAntiVirusPrivileges);
            // Quick scan, deep scan and abort share one submenu path string, which places them
            // together under the scan submenu.
            actionAVQuickScan.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ScanSubMenu"));
            m_antiVirusActions.Add(actionAVQuickScan);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DeepScan");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_DeepScanDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            ActionInfo actionAVDeepScan = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusScan_Deep, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "DeepScan", m_definedAntiVirusPrivileges);
            actionAVDeepScan.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ScanSubMenu"));
            m_antiVirusActions.Add(actionAVDeepScan);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_Abort");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_AbortDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // Abort uses the refresh flag set without OPERATION_LAUNCHED and the behaviour with no
            // time options.
            ActionInfo actionAVAbortScan = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusScan_Abort, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithoutTime, affectedNodes, reportAttr, "AntiVirus_16", m_definedAntiVirusPrivileges);
            actionAVAbortScan.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ScanSubMenu"));
            m_antiVirusActions.Add(actionAVAbortScan);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_ViewQuarantineDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ViewQuarantineDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // View quarantine is a plain menu action with the common four flags and the defined
            // privilege list.
            ActionInfo actionAVViewQuarantine = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusViewQuarantine, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithoutTime, affectedNodes, reportAttr, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(actionAVViewQuarantine);

            // View Quarantine message actions
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_GetQuarantineItemDetails");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_GetQuarantineItemDetails");
            // Taskpad-only entry: no attribute flags, an empty node list and no report attributes,
            // with the display key reused as tooltip. The delete and restore quarantine entries
            // below follow the same pattern.
            ActionInfo actionAVQuarantineItemDetails = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusGetQuarantineItemDetails, actionUIDisplayString, actionToolTip, ActionMenu.TASKPAD_ACTION, ActionAttributes.NONE, behaviourWithoutTime, new List<ConsoleNode>(), ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(actionAVQuarantineItemDetails);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DeleteQuarantineItems");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_DeleteQuarantineItems");
            ActionInfo actionAVDeleteQuarantineItems = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDeleteQuarantineItems, actionUIDisplayString, actionToolTip, ActionMenu.TASKPAD_ACTION, ActionAttributes.NONE, behaviourWithoutTime, new List<ConsoleNode>(), ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(actionAVDeleteQuarantineItems);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_RestoreQuarantineItems");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_RestoreQuarantineItems");
            ActionInfo actionAVRestoreQuarantineItems = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusRestoreQuarantineItems, actionUIDisplayString, actionToolTip, ActionMenu.TASKPAD_ACTION, ActionAttributes.NONE, behaviourWithoutTime, new List<ConsoleNode>(), ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(actionAVRestoreQuarantineItems);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_FixNowDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_FixNowDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            // Fix now gets the launched flag set and behaviourWithTime, so it can be scheduled
            // like deep scan.
            ActionInfo actionAVFixNow = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusFixNow, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(actionAVFixNow);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_UpdateSubMenu");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_FullUpdateDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            // Full update gets its own ActionBehaviour built from behaviourWithTime, so the
            // parallel workstation count is set on this new object and not on the shared preset.
            ActionBehaviour behaviour = new ActionBehaviour(behaviourWithTime);
            // The concurrent workstation count is read once, when AddActions runs, and passed on
            // as the recommended number of workstations to handle in parallel.
            behaviour.RecommendedParallelWorkstations = AntiVirusServerConfiguration.ConCurrentWksCount;
            ActionInfo actionAVFullUpdate = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusFullUpdate, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviour, affectedNodes, reportAttr, "AntiVirus_16", m_definedAntiVirusPrivileges);            
            m_antiVirusActions.Add(actionAVFullUpdate);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // The reassign policy action is both kept in a field and added to m_antiVirusActions.
            m_ReassignPolicyAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusReassignPolicy, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(m_ReassignPolicyAction);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDescription");
            // Taskpad-only companion to reassign, with the same display strings but its own action
            // id. The local variable action is reused for many later entries, and each appended
            // entry is added before the variable is reassigned.
            ActionInfo action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusSyncWksPolicy, actionUIDisplayString, actionToolTip, ActionMenu.TASKPAD_ACTION, ActionAttributes.NONE, behaviourWithoutTime, new List<ConsoleNode>(), ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_AssignNewPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_AssignNewPolicyDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusAssignNewPolicy, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "", m_definedAntiVirusPrivileges);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_AdministerAntiVirusDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_AdministerAntiVirusDescription");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusAdminister, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "", m_definedAntiVirusPrivileges);

            actionMenu = ActionMenu.PROPERTIES_ACTION;
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_ApplyWksLicenseDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ApplyWksLicenseDescription");
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.GUEST_ALLOWED | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusSetLicense, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "AntiVirus_16", m_definedAntiVirusPrivileges);

            // Firewall and active protection enable actions share the generic Enable display key.
            // They are told apart by their tooltip and by the submenu path set after construction.
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_Enable");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_FirewallProtectionEnableDesc");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // This constructor overload takes a single privilege, so only
            // canChangeFirewallProtection gates the firewall enable and disable actions.
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusEnableFirewallProtection, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "Firewall", privFirewallProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_FirewallDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_Disable");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_FirewallProtectionDisableDesc");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // Firewall disable uses disableBehaveActiveTime, the preset with active time disabled,
            // where enable uses behaviourWithTime.
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDisableFirewallProtection, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "Firewall", privFirewallProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_FirewallDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_Enable");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionEnableDesc");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            // Active protection enable differs from firewall enable by the OPERATION_LAUNCHED
            // flag, the "Active" icon key and its own privilege.
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusEnableAP, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "Active", privActiveProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DisableAP5Minutes");
            // The tooltip is composed with string.Format, which inserts the 5-minute display text
            // into the shared "disable for" template. The template therefore needs a {0} slot, and
            // a placeholder numbered above {0} would make Format throw a FormatException.
            actionToolTip = string.Format(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableMinutesDesc"), AntiVirusResourceMgr.GetString("tag_wlv_DisableAP5Minutes"));
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDisableAP5Minutes, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "Active", privActiveProtection);
            // All six active protection disable variants share one submenu path that is separate
            // from the enable action's. This groups the durations together under a disable entry.
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DisableAP15Minutes");
            actionToolTip = string.Format(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableMinutesDesc"), AntiVirusResourceMgr.GetString("tag_wlv_DisableAP15Minutes"));
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDisableAP15Minutes, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "Active", privActiveProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DisableAP30Minutes");
            actionToolTip = string.Format(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableMinutesDesc"), AntiVirusResourceMgr.GetString("tag_wlv_DisableAP30Minutes"));
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDisableAP30Minutes, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "Active", privActiveProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DisableAP1Hour");
            actionToolTip = string.Format(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableMinutesDesc"), AntiVirusResourceMgr.GetString("tag_wlv_DisableAP1Hour"));
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDisableAP1Hour, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "Active", privActiveProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DisableAPUntilCompRestart");
            // The until-restart and permanent variants use their own fixed tooltip keys and skip
            // the formatted duration template used by the timed variants.
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableMinutesUCRDesc");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDisableAPUntilCompRestart, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "Active", privActiveProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DisableAPPermanently");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisablePermDesc");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDisableAPPermanently, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "Active", privActiveProtection);
            action.SetSubmenuPath(AntiVirusResourceMgr.GetString("tag_wlv_ActiveProtectionDisableDisplayName"));
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_ViewScanHistory");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_ViewScanHistoryActionDesc");
            actionMenu = ActionMenu.MENU_ACTION;
            reportAttr = ReportAttributes.NONE;
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // View scan history is gated by its single privilege and uses the preset with active
            // time disabled.
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusViewScanHistory, actionUIDisplayString, actionToolTip, actionMenu, attr, disableBehaveActiveTime, affectedNodes, reportAttr, "AntiVirus_16", privViewScanHistory);
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_ViewLog");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_ViewLoag_ActionDesc");
            actionMenu = ActionMenu.TASKPAD_ACTION;
            reportAttr = ReportAttributes.NONE;
            // View logs sits on the taskpad with only computer context and local operation. It has
            // no status update or confirmation flag, and it still takes the shared node list and
            // the ViewLogs privilege.
            attr = ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusViewLogs, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithoutTime, affectedNodes, reportAttr, "AntiVirus_16", privViewLogs);
            m_antiVirusActions.Add(action);

            actionMenu = ActionMenu.PROPERTIES_ACTION;
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_InstallAntiVirusClientDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_InstallAntiVirusClientDescription");
            // Client install is a properties action with the widest flag set here, adding guest
            // allowed and user context to the launched flags. It is gated only by the install
            // privilege, which only the administrator group holds.
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.GUEST_ALLOWED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.USER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.CONFIRM_MESSAGE;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.installAntiVirusClient, actionUIDisplayString, actionToolTip, actionMenu, attr, behaviourWithTime, affectedNodes, reportAttr, "Install", privInstallAVClient);
            m_antiVirusActions.Add(action);

            actionMenu = ActionMenu.PROPERTIES_ACTION;
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_UninstallAntiVirusClientDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_UninstallAntiVirusClientDescription");
            // Client uninstall adds CHANGE_SERVER_STATUS to its flags and uses the preset with
            // active time disabled. It is gated by the uninstall privilege.
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.GUEST_ALLOWED | ActionAttributes.CONFIRM_MESSAGE | ActionAttributes.CHANGE_SERVER_STATUS | ActionAttributes.OPERATION_LOCAL | ActionAttributes.OPERATION_LAUNCHED | ActionAttributes.COMPUTER_CONTEXT;
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.uninstallAntiVirusClient, actionUIDisplayString, actionToolTip, actionMenu, attr, disableActiveTime, affectedNodes, reportAttr, "Uninstall", privUnInstallAVClient);
            m_antiVirusActions.Add(action);

            /*
            * Policies 
            */
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_PolicyDetailsDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_policyControlCenterDescription");
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.GUEST_ALLOWED | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // Policy control center entries are kept in fields and not added to
            // m_antiVirusActions. This one is gated by EditPolicyDetails, which only
            // administrators hold.
            m_policyControlCenterAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusPolicyControlCenter, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", privEditPc);
            
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_PolicyDetailsDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_policyControlCenterDescription");
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.GUEST_ALLOWED | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // Same display text and tooltip as the entry above. It differs only in action id and
            // in being gated by ViewPolicyDetails, which only power users hold.
            m_policyViewControlCenterAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusViewPolicyControlCenter, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", privViewPc);
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_configureAntiVirusDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_configureAntiVirusDescription");
            // The configure action carries the POWER_USER_ALLOWED and GUEST_ALLOWED flags, but its
            // privilege, ConfigureAV, is granted only to the administrator group here.
            attr = ActionAttributes.POWER_USER_ALLOWED | ActionAttributes.GUEST_ALLOWED | ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            m_configureAntiVirusAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusConfigure, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", privConfigure);
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_NewPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_NewPolicyDescription");
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            // New, copy, rename and delete policy are each held in their own field with an
            // identical flag set and the whole defined privilege list.
            m_NewPolicyAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusNewPolicy, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_CopyPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_CopyPolicyDescription");
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            m_CopyPolicyAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusCopyPolicy, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_RenamePolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_RenamePolicyDescription");
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            m_RenamePolicyAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusRenamePolicy, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_DeletePolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_DeletePolicyDescription");
            attr = ActionAttributes.STATUS_UPDATED | ActionAttributes.COMPUTER_CONTEXT | ActionAttributes.OPERATION_LOCAL | ActionAttributes.CONFIRM_MESSAGE;
            m_DeletePolicyAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusDeletePolicy, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);
            
            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_ImportPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ImportPolicyDiscription");
            // Both import entries set POWER_USER_ALLOWED, status update and local operation, with
            // no computer context or confirmation flag.
            attr = ActionAttributes.POWER_USER_ALLOWED | ActionAttributes.STATUS_UPDATED | ActionAttributes.OPERATION_LOCAL;
            m_ImportPolicyActionForPowerUser = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusImportPolicyForPowerUser, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", privImportPolicyforPowerUser);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_ImportPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ImportPolicyDiscription");
            attr = ActionAttributes.POWER_USER_ALLOWED | ActionAttributes.STATUS_UPDATED | ActionAttributes.OPERATION_LOCAL;
            // Differs from the power user import only in action id and privilege, ImportPolicy
            // instead of ImportPolicyForPowerUser, matching the swap made between the two groups.
            m_ImportPolicyAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusImportPolicy, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", privImportPolicy);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_ExportPolicyDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_ExportPolicyDiscription");
            // Export is the only action here flagged MULTISELECT_ALLOWED, and it has no computer
            // context or confirmation flag.
            attr = ActionAttributes.MULTISELECT_ALLOWED | ActionAttributes.STATUS_UPDATED | ActionAttributes.OPERATION_LOCAL;
            m_ExportPolicyAction = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusExportPolicy, actionUIDisplayString, actionToolTip, ActionMenu.MENU_ACTION, attr, behaviourWithoutTime, affectedNodes, ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_SetLicenseDisplayName");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_SetLicenseDisplayName");
            // Taskpad-only entry for setting the license, with no flags, no nodes and the defined
            // privilege list. The display key doubles as tooltip.
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusSetLicense, actionUIDisplayString, actionToolTip, ActionMenu.TASKPAD_ACTION, ActionAttributes.NONE, behaviourWithoutTime, new List<ConsoleNode>(), ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);
            m_antiVirusActions.Add(action);

            actionUIDisplayString = AntiVirusResourceMgr.GetString("tag_wlv_initializingFAVEClient");
            actionToolTip = AntiVirusResourceMgr.GetString("tag_wlv_initializingFAVEClientDesc");
            action = new ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusApplyAll, actionUIDisplayString, actionToolTip, ActionMenu.TASKPAD_ACTION, ActionAttributes.NONE, behaviourWithoutTime, new List<ConsoleNode>(), ReportAttributes.NONE, "AntiVirus_16", m_definedAntiVirusPrivileges);
            // Last entry appended by this method. ReportActions is called after it, once the
            // action list and the privilege objects are in place.
            m_antiVirusActions.Add(action);

            //Report Actions
            ReportActions();
        }
    }
}
