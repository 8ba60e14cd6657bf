/*
 * Sets up the antivirus console module's report actions and per-workstation status items, and
 * manages the workstation groups that sort machines by antivirus policy, version and license.
 * ReportActions and AddStatusItems fill instance fields that later code reads: the status item ids
 * created here are the keys used in every group filter below. AddNewPolicy clones the default
 * policy under a new id, saves the configuration, and then creates a visible policy group and a
 * hidden "FAVEHPG-<id>" companion group. The Remove and Update methods find those groups again by
 * the same names, so the naming scheme and the policy id must stay stable. The remaining methods
 * build hidden helper groups for installed, version-present and license-mismatch workstations.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Groups;
namespace Obvilix.Console.MMC.AntiVirus
{
	public partial class AntiVirusVelmeto : Obvilix.Console.SDK.Velmeto, Obvilix.Console.SDK.IActionHandler
	{
		/// <summary>
		/// Builds the report ActionInfo objects. Most share the same menu, attribute, behaviour and
		/// privilege values. Two are kept in their own fields under the localized report submenu,
		/// and the export action is kept only in its field. The others are appended to
		/// m_antiVirusActions.
		/// </summary>
		private void ReportActions()
		{
			// Enum values are created by casting integers. The local names are the only hint to
			// their meaning, so keep the casts unchanged if you reorder the code.
			Obvilix.Console.SDK.ActionMenu AVReportsMenu = (Obvilix.Console.SDK.ActionMenu)2;
			Obvilix.Console.SDK.ReportAttributes Report_None = (Obvilix.Console.SDK.ReportAttributes)0;
			Obvilix.Console.SDK.ActionAttributes AVReportsMenuAttributes = (Obvilix.Console.SDK.ActionAttributes)158;
			// A single behaviour instance, with custom behaviour turned off, is passed to every
			// action built in this method.
			Obvilix.Console.SDK.ActionBehaviour XmlGenerationReportBehavior = new Obvilix.Console.SDK.ActionBehaviour();
			XmlGenerationReportBehavior.EnableCustomActionBehaviour = false;
			string avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_ThreatDetections");
			string avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_ThreatDetectionsDesc");
			string reportSubMenu = AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_DisplayName");
			// Each ActionInfo receives the product id, an action id constant, a localized title
			// and description, the menu placement, the affected node list, an icon tag and the
			// privilege set. Some actions use the "AntiVirus_16" icon and others an empty tag.
			this.m_AVReportThreatDetections = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusReport_ThreatDetections, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "AntiVirus_16", this.m_definedAntiVirusPrivileges);
			// Only the threat-detection and infected-machine actions get the shared report submenu
			// path.
			this.m_AVReportThreatDetections.SetSubmenuPath(reportSubMenu);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_TopInfectedMachines");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_GlobalRep_TopInfectedMachinesDesc");
			this.m_AVReportInfectedMachines = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusReport_InfectedMachines, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "AntiVirus_16", this.m_definedAntiVirusPrivileges);
			this.m_AVReportInfectedMachines.SetSubmenuPath(reportSubMenu);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_Rep_WksDetails");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_Rep_WksDetailsDesc");
			// This variable is reused for each following action. Every instance is added to the
			// list before the variable is reassigned, so the list holds distinct objects.
			Obvilix.Console.SDK.ActionInfo AVReportsWorkstationDetails = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirus_wksDetatis, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "", this.m_definedAntiVirusPrivileges);
			this.m_antiVirusActions.Add(AVReportsWorkstationDetails);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_GenerateReport");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_GenerateReportDesc");
			// The generate-report action differs from the others: it uses a different menu cast,
			// no action or report attributes, and a fresh empty node list instead of
			// this.affectedNodes.
			AVReportsWorkstationDetails = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusGenrateReports, avTriggerDescrition, avTriggerReportText, (Obvilix.Console.SDK.ActionMenu)5, Obvilix.Console.SDK.ActionAttributes.None, XmlGenerationReportBehavior, new List<ConsoleNode>(), Obvilix.Console.SDK.ReportAttributes.None, "AntiVirus_16", this.m_definedAntiVirusPrivileges);
			this.m_antiVirusActions.Add(AVReportsWorkstationDetails);
			// The generate-report action is both listed and kept in m_AVReportActionInfo, so the
			// field and the list refer to the same object.
			this.m_AVReportActionInfo = AVReportsWorkstationDetails;
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_Rep_LastScan");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_Rep_LastScanDesc");
			AVReportsWorkstationDetails = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirus_lastScan, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "", this.m_definedAntiVirusPrivileges);
			this.m_antiVirusActions.Add(AVReportsWorkstationDetails);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_Rep_ScanHistory");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_Rep_ScanHistoryDesc");
			AVReportsWorkstationDetails = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirus_scanHistory, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "", this.m_definedAntiVirusPrivileges);
			this.m_antiVirusActions.Add(AVReportsWorkstationDetails);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_Rep_ActiveProtectionHistory");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_Rep_ActiveProtectionHistoryDesc");
			AVReportsWorkstationDetails = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirus_threatsHistory, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "", this.m_definedAntiVirusPrivileges);
			this.m_antiVirusActions.Add(AVReportsWorkstationDetails);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_Rep_Quarantine");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_Rep_QuarantineDesc");
			AVReportsWorkstationDetails = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirus_Quarantine, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "", this.m_definedAntiVirusPrivileges);
			this.m_antiVirusActions.Add(AVReportsWorkstationDetails);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_Rep_FirewallDailyNetworkActivity");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_Rep_FirewallDNADescription");
			AVReportsWorkstationDetails = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirus_FirewallDailyNetworkActivity, avTriggerDescrition, avTriggerReportText, AVReportsMenu, AVReportsMenuAttributes, XmlGenerationReportBehavior, this.affectedNodes, Report_None, "", this.m_definedAntiVirusPrivileges);
			this.m_antiVirusActions.Add(AVReportsWorkstationDetails);
			avTriggerDescrition = AntiVirusResourceMgr.GetString("tag_wlv_exportReport");
			avTriggerReportText = AntiVirusResourceMgr.GetString("tag_wlv_exportReportDesc");
			// The export action is stored in m_exportAVReportAction but never added to
			// m_antiVirusActions. It gets an empty node list and no icon.
			this.m_exportAVReportAction = new Obvilix.Console.SDK.ActionInfo(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusReport_ExportReport, avTriggerDescrition, avTriggerReportText, (Obvilix.Console.SDK.ActionMenu)2, (Obvilix.Console.SDK.ActionAttributes)2, XmlGenerationReportBehavior, new List<ConsoleNode>(), Obvilix.Console.SDK.ReportAttributes.None, "", this.m_definedAntiVirusPrivileges);
		}
		/// <summary>
		/// Creates the status item ids and their StatusItemInfo descriptions. The group methods
		/// below read these id fields in their filter clauses, so this must run before any group is
		/// created or updated.
		/// </summary>
		private void AddStatusItems()
		{
			// Each id is the product id paired with a fixed item name. Renaming one of these
			// strings changes which per-workstation value the clauses match.
			this.m_sidAntiVirusPolicyName = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "PolicyName");
			this.m_sidAntiVirusPolicyId = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "PolicyId");
			this.m_sidAntiVirusPolicyTimeStamp = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "PolicyTimeStamp");
			this.m_sidAntiVirusStatus = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "Status");
			this.m_sidAntiVirusScanComplete = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "ScanComplete");
			this.m_sidAntiVirusDefinitionsVersion = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "DefinitionsVersion");
			this.m_sidAntiVirusLastUpdate = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "LastUpdate");
			this.m_sidAntiVirusLastScan = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "LastScan");
			this.m_sidAntiVirusLastThreatDetected = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "LastThreatDetected");
			m_sidAntiVirusVersion = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "Version");
			this.m_sidAntiVirusLicenseExpiryDate = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "LicenseExpiryDate");
			this.m_sidAntiVirusLicenseType = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "LicenseType");
			m_sidAntiVirusLicense = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "License");
			m_sidAntiVirusLastEvent = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "LastEvent");
			this.m_sidAntiVirusScanEngineVersion = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "ScanEngineVersion");
			this.m_sidAntiVirusFirewall = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "FirewallStatus");
			this.m_sidAntiVirusActiveProtection = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "APStatus");
			this.m_sidAntiVirusStatusFlags = new Obvilix.Console.SDK.StatusItemId(AntiVirusConstants.ProductId, "StatusFlags");
			// A new list is allocated on each call, which replaces any earlier list rather than
			// appending to it. The order of entries differs from the order in which the ids were
			// created above.
			this.m_antiVirusStateVariables = new List<Obvilix.Console.SDK.StatusItemInfo>();
			// Items with a localized column title use FORCE_LOOKUP | ALLOW_EMPTY. Items with empty
			// titles, such as PolicyId, PolicyTimeStamp, the license fields and StatusFlags, use
			// NONE.
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusPolicyName, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnPolicyName"), "", "", Obvilix.Console.SDK.StatusItemType.stString, AntiVirusConstants.enabledMaxStringLen50));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusPolicyId, Obvilix.Console.SDK.StatusItemOptions.NONE, "", "", "", Obvilix.Console.SDK.StatusItemType.stInt, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusPolicyTimeStamp, Obvilix.Console.SDK.StatusItemOptions.NONE, "", "", "", Obvilix.Console.SDK.StatusItemType.stString, AntiVirusConstants.enabledMaxStringLen50));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusStatus, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnStatus"), "", "", Obvilix.Console.SDK.StatusItemType.stInt, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusScanComplete, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnScanComplete"), "", "", Obvilix.Console.SDK.StatusItemType.stInt, AntiVirusConstants.enabledMaxStringLen));
			// ScanEngineVersion is the only item flagged with GROUP_FILTERING and LOOKUP_IN_DS.
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusScanEngineVersion, Obvilix.Console.SDK.StatusItemOptions.GROUP_FILTERING | Obvilix.Console.SDK.StatusItemOptions.LOOKUP_IN_DS | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnScanEngineVersion"), "", "", Obvilix.Console.SDK.StatusItemType.stString, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusDefinitionsVersion, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnDefVersion"), "", "", Obvilix.Console.SDK.StatusItemType.stString, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusLastUpdate, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnLastUpdate"), "", "", Obvilix.Console.SDK.StatusItemType.stTime, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusLastScan, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnLastScan"), "", "", Obvilix.Console.SDK.StatusItemType.stTime, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusLastThreatDetected, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnLastThreatDetected"), "", "", Obvilix.Console.SDK.StatusItemType.stTime, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(m_sidAntiVirusVersion, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnVersion"), "", "", Obvilix.Console.SDK.StatusItemType.stString, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusLicenseExpiryDate, Obvilix.Console.SDK.StatusItemOptions.NONE, "", "", "", Obvilix.Console.SDK.StatusItemType.stTime, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusLicenseType, Obvilix.Console.SDK.StatusItemOptions.NONE, "", "", "", Obvilix.Console.SDK.StatusItemType.stUShort, AntiVirusConstants.enabledMaxStringLen));
			// The License item is given twice the usual maximum length, enabledMaxStringLen * 2.
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(m_sidAntiVirusLicense, Obvilix.Console.SDK.StatusItemOptions.NONE, "", "", "", Obvilix.Console.SDK.StatusItemType.stString, AntiVirusConstants.enabledMaxStringLen * 2));
			// LastEvent is flagged COMPUTED. Several group filters below exclude workstations by
			// its value.
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(m_sidAntiVirusLastEvent, Obvilix.Console.SDK.StatusItemOptions.COMPUTED, "", "", "", Obvilix.Console.SDK.StatusItemType.stInt, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusFirewall, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnFirewall"), "", "", Obvilix.Console.SDK.StatusItemType.stInt, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusActiveProtection, Obvilix.Console.SDK.StatusItemOptions.FORCE_LOOKUP | Obvilix.Console.SDK.StatusItemOptions.ALLOW_EMPTY, AntiVirusResourceMgr.GetString("tag_wlv_ColumnActiveProtection"), "", "", Obvilix.Console.SDK.StatusItemType.stInt, AntiVirusConstants.enabledMaxStringLen));
			this.m_antiVirusStateVariables.Add(new Obvilix.Console.SDK.StatusItemInfo(this.m_sidAntiVirusStatusFlags, Obvilix.Console.SDK.StatusItemOptions.NONE, "", "", "", Obvilix.Console.SDK.StatusItemType.stInt, AntiVirusConstants.enabledMaxStringLen));
		}
		/// <summary>
		/// Adds a policy named i_strPolicyName unless a policy with the normalized name already
		/// exists. A null name throws at the Contains call.
		/// </summary>
		private void AddNewPolicy(string i_strPolicyName)
		{
			// Spaces become underscores before the lookup, so "Sales Team" and "Sales_Team" name
			// the same policy. This is also the key that the group methods later receive.
			if (i_strPolicyName.Contains(" "))
			{
				i_strPolicyName = i_strPolicyName.Replace(' ', '_');
			}
			// An existing name makes the whole method a no-op: no save happens and no group is
			// created.
			if (!this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.ContainsKey(i_strPolicyName))
			{
				AVConfiguration newPolicyConfiguration = new AVConfiguration();
				// The new configuration is rebuilt from the default policy's XML, so it starts
				// with the default settings in a separate object. The default policy entry must be
				// present in the list for this lookup to succeed.
				newPolicyConfiguration.FromXmlString(this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[AntiVirusConstants.defaultPolicyName].ToXmlString());
				newPolicyConfiguration.PolicyName = i_strPolicyName;
				// TimeStamp is set to the current local time in ticks, as a string. The hidden
				// policy group compares workstations' reported PolicyTimeStamp against this value.
				newPolicyConfiguration.TimeStamp = DateTime.Now.Ticks.ToString();
				AVConfiguration policyConfiguration = newPolicyConfiguration;
				AntiVirusServerConfiguration serverConfiguration = this.AntiVirusServerConfiguration;
				// Ids are allocated by incrementing LastPolicyId. For example, if LastPolicyId is
				// 4, the new policy gets id 5 and LastPolicyId becomes 5.
				int newPolicyId = serverConfiguration.LastPolicyId + 1;
				serverConfiguration.LastPolicyId = newPolicyId;
				policyConfiguration.PolicyId = newPolicyId;
				// The policy is added to the in-memory list before saving. If the save or the
				// group creation throws, the entry and the incremented LastPolicyId stay in
				// memory.
				this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Add(i_strPolicyName, newPolicyConfiguration);
				// SaveConfiguration runs first. CreatePolicyGroupIfRequired then finds the policy
				// by name, because it was already added to the list.
				try
				{
					SaveConfiguration(base.OwnerConsole);
					this.CreatePolicyGroupIfRequired(((ICoreBase)base.OwnerConsole).GroupsManager, i_strPolicyName);
				}
				catch (Exception ex)
				{
					this.TraceLog("AddNewPolicy failed for policy " + i_strPolicyName + ": " + ex.Message, EventLogEntryType.Error);
					// The failure is traced with the Error prefix and then rethrown unchanged to
					// the caller.
					throw;
				}
			}
		}
		/// <summary>
		/// Writes msg through m_tracer with a prefix chosen by severity. Error and FailureAudit
		/// both give "Error# ", Warning gives "Warning# ", and any other type keeps the default
		/// prefix.
		/// </summary>
		private void TraceLog(string msg, EventLogEntryType eventLogEntryType)
		{
			// For example, TraceLog("x", EventLogEntryType.Information) traces "[AntiViru] TRACE:
			// x", while TraceLog("x", EventLogEntryType.Warning) traces "Warning# x".
			string verbose = "[AntiViru] TRACE: ";
			if (eventLogEntryType != EventLogEntryType.Error)
			{
				if (eventLogEntryType != EventLogEntryType.Warning)
				{
					if (eventLogEntryType == EventLogEntryType.FailureAudit)
					{
						verbose = "Error# ";
					}
				}
				else
				{
					verbose = "Warning# ";
				}
			}
			else
			{
				verbose = "Error# ";
			}
			verbose += msg;
			this.m_tracer.Trace(verbose);
		}
		/// <summary>
		/// Creates the visible group for a policy, named after the policy, and then its hidden
		/// companion group. The method returns early if the policy is unknown or a group with that
		/// name already exists.
		/// </summary>
		public void CreatePolicyGroupIfRequired(IWorkstationGroupsManager groupManager, string policyName)
		{
			// policyName must already be a key in the configuration list, with spaces replaced by
			// underscores as AddNewPolicy does.
			if (!this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.ContainsKey(policyName))
			{
				return;
			}
			AVConfiguration policyConfig = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[policyName];
			GroupId groupId;
			// If the visible group already exists, the method returns before the hidden group is
			// checked, so a missing hidden group is not recreated on this path.
			if (this.IsGroupExist(groupManager, policyName, out groupId))
			{
				return;
			}
			WorkstationFilter filter = groupManager.Factory.CreateFilter();
			Rule rule1 = groupManager.Factory.CreateRule();
			// Membership is by the workstation's PolicyId matching this policy's id. Workstations
			// whose LastEvent is 7013, 7019 or 7020 are excluded.
			rule1.Add(groupManager.Factory.CreateIntClause(this.m_sidAntiVirusPolicyId, EClauseOperations.CLAUSE_OP_EQUAL, (long)policyConfig.PolicyId));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7013L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7019L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7020L));
			filter.AddRule(rule1);
			GroupInfo groupInfo = null;
			// The group is registered with the policy name and given the "Policy" icon tag and the
			// shared filter-match icons.
			groupInfo = groupManager.Factory.CreateProductGroup(AntiVirusConstants.ProductId, policyName, filter);
			groupInfo.GroupIconTag = "Policy";
			groupInfo.FilterMatchIcons = this.m_filterMatchIcons;
			groupManager.AddGroup(groupInfo);
			// The hidden group is created only after the visible group has been added
			// successfully.
			this.CreateHiddenPolicyGroupIfRequired(groupManager, policyConfig);
		}
		/// <summary>
		/// Adds the hidden group "FAVEHPG-&lt;PolicyId&gt;" unless it already exists. For example,
		/// policy id 5 gives "FAVEHPG-5". RemoveHiddenPolicyGroup and UpdateHiddenPolicyGroupFilter
		/// find the group by this exact name.
		/// </summary>
		private void CreateHiddenPolicyGroupIfRequired(IWorkstationGroupsManager groupManager, AVConfiguration policyConfig)
		{
			GroupId groupId;
			// The name is rebuilt from the policy id each time. Changing a policy's id would
			// orphan its existing hidden group.
			if (this.IsGroupExist(groupManager, "FAVEHPG-" + policyConfig.PolicyId.ToString(), out groupId))
			{
				return;
			}
			WorkstationFilter filter = groupManager.Factory.CreateFilter();
			Rule rule1 = groupManager.Factory.CreateRule();
			rule1.Add(groupManager.Factory.CreateIntClause(this.m_sidAntiVirusPolicyId, EClauseOperations.CLAUSE_OP_EQUAL, (long)policyConfig.PolicyId));
			// This clause matches workstations whose reported PolicyTimeStamp differs from the
			// policy's current TimeStamp, using substring comparison, together with the policy id
			// match.
			rule1.Add(groupManager.Factory.CreateStringClause(this.m_sidAntiVirusPolicyTimeStamp, EClauseOperations.CLAUSE_OP_NOT_EQUAL, policyConfig.TimeStamp, EStringCompareOptions.SCO_SUBSTRING));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7013L));
			filter.AddRule(rule1);
			GroupInfo groupInfo = null;
			groupInfo = groupManager.Factory.CreateProductGroup(AntiVirusConstants.ProductId, "FAVEHPG-" + policyConfig.PolicyId.ToString(), filter);
			groupInfo.Name = "FAVEHPG-" + policyConfig.PolicyId.ToString();
			// Hidden groups are added with Visible set to false.
			groupInfo.Visible = false;
			groupManager.AddGroup(groupInfo);
		}
		/// <summary>
		/// Removes the named group using the lock key supplied by the caller, then removes the
		/// matching hidden group. Nothing happens if no group has that name.
		/// </summary>
		public void RemovePolicyGroup(LockId key, IWorkstationGroupsManager groupManager, string groupName)
		{
			GroupId groupId;
			if (!this.IsGroupExist(groupManager, groupName, out groupId))
			{
				return;
			}
			// The caller's key is used only for this group. The hidden group is locked and
			// unlocked separately inside RemoveHiddenPolicyGroup.
			groupManager.RemoveGroup(key, groupId);
			// The hidden group is found through the policy configuration. The policy must
			// therefore still be in PolicyNameToPolicyConfigList at this point, or the hidden
			// group is left in place.
			this.RemoveHiddenPolicyGroup(groupManager, groupName);
		}
		/// <summary>
		/// Locks, removes and unlocks the "FAVEHPG-&lt;PolicyId&gt;" group for policyName. It
		/// returns silently if the policy or the group is not found.
		/// </summary>
		public void RemoveHiddenPolicyGroup(IWorkstationGroupsManager groupManager, string policyName)
		{
			// The hidden group's name depends on the policy id, which is read from the
			// configuration entry, so that entry must still exist.
			if (!this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.ContainsKey(policyName))
			{
				return;
			}
			AVConfiguration policyConfig = this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[policyName];
			GroupId groupId;
			if (!this.IsGroupExist(groupManager, "FAVEHPG-" + policyConfig.PolicyId.ToString(), out groupId))
			{
				return;
			}
			// The lock key obtained here is passed to RemoveGroup and then to Unlock for the same
			// group id.
			LockId key = groupManager.Lock(groupId);
			groupManager.RemoveGroup(key, groupId);
			groupManager.Unlock(key, groupId);
		}
		/// <summary>
		/// Replaces the whole filter of the hidden group so that it compares against policyConfig's
		/// current TimeStamp. It returns without change if the group does not exist.
		/// </summary>
		public void UpdateHiddenPolicyGroupFilter(IWorkstationGroupsManager groupManager, AVConfiguration policyConfig)
		{
			GroupId groupId;
			if (!this.IsGroupExist(groupManager, "FAVEHPG-" + policyConfig.PolicyId.ToString(), out groupId))
			{
				return;
			}
			// The existing GroupInfo is fetched so that its other properties are kept. Only Filter
			// is reassigned.
			GroupInfo groupInfo = groupManager.GetGroupInfo(groupId);
			// Unlike the filter built when the group is created, this rebuilt filter also excludes
			// LastEvent values 7019 and 7020.
			groupInfo.Filter = groupManager.Factory.CreateFilter();
			Rule rule1 = groupManager.Factory.CreateRule();
			rule1.Add(groupManager.Factory.CreateIntClause(this.m_sidAntiVirusPolicyId, EClauseOperations.CLAUSE_OP_EQUAL, (long)policyConfig.PolicyId));
			rule1.Add(groupManager.Factory.CreateStringClause(this.m_sidAntiVirusPolicyTimeStamp, EClauseOperations.CLAUSE_OP_NOT_EQUAL, policyConfig.TimeStamp, EStringCompareOptions.SCO_SUBSTRING));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7013L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7019L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7020L));
			groupInfo.Filter.AddRule(rule1);
			// The changed GroupInfo is written back under a lock taken on its id and released
			// afterwards.
			LockId key = groupManager.Lock(groupInfo.Id);
			groupManager.SetGroupInfo(key, groupInfo.Id, groupInfo);
			groupManager.Unlock(key, groupInfo.Id);
		}
		/// <summary>
		/// Adds the hidden installed group and stores its id in m_FAVEInstalledGroupId. There is no
		/// existence check here, unlike in the license group method.
		/// </summary>
		private void CreateFAVEInstalledSubGroup(IWorkstationGroupsManager groupManager)
		{
			WorkstationFilter filter = groupManager.Factory.CreateFilter();
			Rule rule1 = groupManager.Factory.CreateRule();
			// The version clause uses the first 7 characters of AntiVirusConstants.AssemblyVersion
			// as a regular expression with substring matching. Substring throws if that string is
			// shorter than 7 characters.
			rule1.Add(groupManager.Factory.CreateRegExpClause(m_sidAntiVirusVersion, EClauseOperations.CLAUSE_OP_EQUAL, AntiVirusConstants.AssemblyVersion.Substring(0, 7), EStringCompareOptions.SCO_SUBSTRING));
			// This clause applies a bit-AND test on StatusFlags with the single-bit mask
			// 1073741824.
			rule1.Add(groupManager.Factory.CreateIntClause(this.m_sidAntiVirusStatusFlags, EClauseOperations.CLAUSE_OP_BIT_AND, 1073741824L));
			rule1.Add(groupManager.Factory.CreateProductClause(AntiVirusConstants.ProductId, EClauseOperations.CLAUSE_OP_EQUAL));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7013L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7019L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7020L));
			filter.AddRule(rule1);
			GroupInfo groupInfo = null;
			groupInfo = groupManager.Factory.CreateProductGroup(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusInstalledGroupName, filter);
			groupInfo.Name = AntiVirusConstants.antiVirusInstalledGroupName;
			groupInfo.Visible = false;
			groupManager.AddGroup(groupInfo);
			// The id is read after AddGroup, from the GroupInfo created by the factory.
			this.m_FAVEInstalledGroupId = groupInfo.Id;
		}
		/// <summary>
		/// Adds a hidden group of workstations whose Version status item is not equal to the empty
		/// string. There is no existence check, so the caller controls when this runs.
		/// </summary>
		private void CreateAntiVirusVersionNotEmptySubGroup(IWorkstationGroupsManager groupManager)
		{
			WorkstationFilter filter = groupManager.Factory.CreateFilter();
			Rule rule1 = groupManager.Factory.CreateRule();
			// This is the only group in this code with a one-clause filter.
			rule1.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusVersion, EClauseOperations.CLAUSE_OP_NOT_EQUAL, string.Empty, EStringCompareOptions.SCO_SUBSTRING));
			filter.AddRule(rule1);
			GroupInfo groupInfo = null;
			groupInfo = groupManager.Factory.CreateProductGroup(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusVersionNotEmptyGroupName, filter);
			groupInfo.Name = AntiVirusConstants.antiVirusVersionNotEmptyGroupName;
			groupInfo.Visible = false;
			groupManager.AddGroup(groupInfo);
		}
		/// <summary>
		/// Adds the hidden license group once. Its filter selects workstations that report a
		/// version but whose License value differs from the server's license key.
		/// </summary>
		public void CreateLicenseSubGroup(IWorkstationGroupsManager groupManager)
		{
			GroupId groupId;
			if (this.IsGroupExist(groupManager, AntiVirusConstants.antiVirusLicenseGroupName, out groupId))
			{
				return;
			}
			string licenseKeyValue = "";
			// If MsiHelper.DecryptString returns false, the stored key is used as it is. A later
			// change to the stored key is not reflected until this group is rebuilt.
			if (!MsiHelper.DecryptString(this.AntiVirusServerConfiguration.LicenseInfo.Key, ref licenseKeyValue))
			{
				licenseKeyValue = this.AntiVirusServerConfiguration.LicenseInfo.Key;
			}
			WorkstationFilter filter = groupManager.Factory.CreateFilter();
			Rule rule1 = groupManager.Factory.CreateRule();
			// The comparison is not-equal with substring matching, against the decrypted key or
			// the raw stored key.
			rule1.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusLicense, EClauseOperations.CLAUSE_OP_NOT_EQUAL, licenseKeyValue, EStringCompareOptions.SCO_SUBSTRING));
			rule1.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusVersion, EClauseOperations.CLAUSE_OP_NOT_EQUAL, string.Empty, EStringCompareOptions.SCO_SUBSTRING));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7013L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7019L));
			rule1.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.CLAUSE_OP_NOT_EQUAL, 7020L));
			filter.AddRule(rule1);
			GroupInfo groupInfo = null;
			groupInfo = groupManager.Factory.CreateProductGroup(AntiVirusConstants.ProductId, AntiVirusConstants.antiVirusLicenseGroupName, filter);
			groupInfo.Name = AntiVirusConstants.antiVirusLicenseGroupName;
			groupInfo.Visible = false;
			groupManager.AddGroup(groupInfo);
		}
	}
}
