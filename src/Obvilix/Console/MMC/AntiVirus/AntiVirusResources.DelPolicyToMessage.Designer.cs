namespace Obvilix.Console.MMC.AntiVirus {
    using System;
    
    
    internal partial class AntiVirusResources {
        
        internal static string tag_DelPolicyDlg_btnYes {
            get {
                return ResourceManager.GetString("tag_DelPolicyDlg_btnYes", resourceCulture);
            }
        }
        
        internal static string tag_DelPolicyDlg_lblConfirmation {
            get {
                return ResourceManager.GetString("tag_DelPolicyDlg_lblConfirmation", resourceCulture);
            }
        }
        
        internal static string tag_DelPolicyDlg_lblWarning {
            get {
                return ResourceManager.GetString("tag_DelPolicyDlg_lblWarning", resourceCulture);
            }
        }
        
        internal static string tag_DelPolicyDlg_TitleTxt {
            get {
                return ResourceManager.GetString("tag_DelPolicyDlg_TitleTxt", resourceCulture);
            }
        }
        
        internal static string tag_DialerDetectedAlert {
            get {
                return ResourceManager.GetString("tag_DialerDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_DialerDetectedAlertDesc {
            get {
                return ResourceManager.GetString("tag_DialerDetectedAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_DialerDetectedAlertName {
            get {
                return ResourceManager.GetString("tag_DialerDetectedAlertName", resourceCulture);
            }
        }
        
        internal static string tag_DialersDetectedAlert {
            get {
                return ResourceManager.GetString("tag_DialersDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_Direct {
            get {
                return ResourceManager.GetString("tag_Direct", resourceCulture);
            }
        }
        
        internal static string tag_DirectDialog {
            get {
                return ResourceManager.GetString("tag_DirectDialog", resourceCulture);
            }
        }
        
        internal static string tag_Disconnected {
            get {
                return ResourceManager.GetString("tag_Disconnected", resourceCulture);
            }
        }
        
        internal static string tag_DisInfect {
            get {
                return ResourceManager.GetString("tag_DisInfect", resourceCulture);
            }
        }
        
        internal static string tag_Domain_Url {
            get {
                return ResourceManager.GetString("tag_Domain_Url", resourceCulture);
            }
        }
        
        internal static string tag_DomainOrUrl {
            get {
                return ResourceManager.GetString("tag_DomainOrUrl", resourceCulture);
            }
        }
        
        internal static string tag_Duration {
            get {
                return ResourceManager.GetString("tag_Duration", resourceCulture);
            }
        }
        
        internal static string tag_DurationMin {
            get {
                return ResourceManager.GetString("tag_DurationMin", resourceCulture);
            }
        }

        internal static string tag_Edit_AdvertisementException {
            get {
                return ResourceManager.GetString("tag_Edit_AdvertisementException", resourceCulture);
            }
        }
        
        internal static string tag_Edit_AllowedDomain {
            get {
                return ResourceManager.GetString("tag_Edit_AllowedDomain", resourceCulture);
            }
        }
        
        internal static string tag_Edit_BlockedDomain {
            get {
                return ResourceManager.GetString("tag_Edit_BlockedDomain", resourceCulture);
            }
        }
        
        internal static string tag_EditBlockedAds {
            get {
                return ResourceManager.GetString("tag_EditBlockedAds", resourceCulture);
            }
        }
        
        internal static string tag_EditLicenseDescription {
            get {
                return ResourceManager.GetString("tag_EditLicenseDescription", resourceCulture);
            }
        }
        
        internal static string tag_Email_Event_Detail {
            get {
                return ResourceManager.GetString("tag_Email_Event_Detail", resourceCulture);
            }
        }
        
        internal static string tag_EmailAV_Action_Bad_Url {
            get {
                return ResourceManager.GetString("tag_EmailAV_Action_Bad_Url", resourceCulture);
            }
        }
        
        internal static string tag_EmailAV_Action_Cleaned {
            get {
                return ResourceManager.GetString("tag_EmailAV_Action_Cleaned", resourceCulture);
            }
        }
        
        internal static string tag_EmailAV_Action_Deleted {
            get {
                return ResourceManager.GetString("tag_EmailAV_Action_Deleted", resourceCulture);
            }
        }
        
        internal static string tag_EmailAV_Action_None {
            get {
                return ResourceManager.GetString("tag_EmailAV_Action_None", resourceCulture);
            }
        }
        
        internal static string tag_EmailAV_Action_Quarantined {
            get {
                return ResourceManager.GetString("tag_EmailAV_Action_Quarantined", resourceCulture);
            }
        }
        
        internal static string tag_EnableWebFiltering {
            get {
                return ResourceManager.GetString("tag_EnableWebFiltering", resourceCulture);
            }
        }
        
        internal static string tag_EndBeforeStartError {
            get {
                return ResourceManager.GetString("tag_EndBeforeStartError", resourceCulture);
            }
        }
        
        internal static string tag_Enter_Valid_Domain_URL {
            get {
                return ResourceManager.GetString("tag_Enter_Valid_Domain_URL", resourceCulture);
            }
        }
        
        internal static string tag_EnterReportName {
            get {
                return ResourceManager.GetString("tag_EnterReportName", resourceCulture);
            }
        }
        
        internal static string tag_error_InstFail_AnotherAVInstalled {
            get {
                return ResourceManager.GetString("tag_error_InstFail_AnotherAVInstalled", resourceCulture);
            }
        }
        
        internal static string tag_error_InstFail_FailedToUninstAV {
            get {
                return ResourceManager.GetString("tag_error_InstFail_FailedToUninstAV", resourceCulture);
            }
        }
        
        internal static string tag_error_InstFail_LegacyAVInstalled {
            get {
                return ResourceManager.GetString("tag_error_InstFail_LegacyAVInstalled", resourceCulture);
            }
        }
        
        internal static string tag_error_InstFail_NewAVInstalled {
            get {
                return ResourceManager.GetString("tag_error_InstFail_NewAVInstalled", resourceCulture);
            }
        }
        
        internal static string tag_error_Quarantine_Failed {
            get {
                return ResourceManager.GetString("tag_error_Quarantine_Failed", resourceCulture);
            }
        }
        
        internal static string tag_ErrorMsgBoxTitle {
            get {
                return ResourceManager.GetString("tag_ErrorMsgBoxTitle", resourceCulture);
            }
        }
        
        internal static string tag_Ethernet {
            get {
                return ResourceManager.GetString("tag_Ethernet", resourceCulture);
            }
        }
        
        internal static string tag_Event_Xml {
            get {
                return ResourceManager.GetString("tag_Event_Xml", resourceCulture);
            }
        }
        
        internal static string tag_EventType {
            get {
                return ResourceManager.GetString("tag_EventType", resourceCulture);
            }
        }
        
        internal static string tag_executing_other_tasks_note {
            get {
                return ResourceManager.GetString("tag_executing_other_tasks_note", resourceCulture);
            }
        }
        
        internal static string tag_ExportPolicy_SuccessMessage {
            get {
                return ResourceManager.GetString("tag_ExportPolicy_SuccessMessage", resourceCulture);
            }
        }
        
        internal static string tag_ExportPolicyDescription {
            get {
                return ResourceManager.GetString("tag_ExportPolicyDescription", resourceCulture);
            }
        }
        
        internal static string tag_FileScanned {
            get {
                return ResourceManager.GetString("tag_FileScanned", resourceCulture);
            }
        }
        
        internal static string tag_FilesScanned {
            get {
                return ResourceManager.GetString("tag_FilesScanned", resourceCulture);
            }
        }
        
        internal static string tag_Firewall_btnBrowse {
            get {
                return ResourceManager.GetString("tag_Firewall_btnBrowse", resourceCulture);
            }
        }
        
        internal static string tag_Firewall_FWEnableMessage {
            get {
                return ResourceManager.GetString("tag_Firewall_FWEnableMessage", resourceCulture);
            }
        }
        
        internal static string tag_FirewallDescription {
            get {
                return ResourceManager.GetString("tag_FirewallDescription", resourceCulture);
            }
        }
        
        internal static string tag_FirewallDisabledAlertDetails {
            get {
                return ResourceManager.GetString("tag_FirewallDisabledAlertDetails", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_AdapterId {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_AdapterId", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_cmbAdapter {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_cmbAdapter", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_cmbIDS {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_cmbIDS", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_cmbPacketToUnopenPorts {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_cmbPacketToUnopenPorts", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_ICMPCode {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_ICMPCode", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_ICMPType {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_ICMPType", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_LocalAddress {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_LocalAddress", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_MACAddress {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_MACAddress", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_Message {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_Message", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_NetworkId {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_NetworkId", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_NetworkMask {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_NetworkMask", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_RemoteAddress {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_RemoteAddress", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_RequestorFilePath {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_RequestorFilePath", resourceCulture);
            }
        }
        
        internal static string tag_FirewallLogs_RequestorProcessId {
            get {
                return ResourceManager.GetString("tag_FirewallLogs_RequestorProcessId", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtection_nodeAdvanceException {
            get {
                return ResourceManager.GetString("tag_FirewallProtection_nodeAdvanceException", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtection_nodeApplicationException {
            get {
                return ResourceManager.GetString("tag_FirewallProtection_nodeApplicationException", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtection_nodeGeneralSettings {
            get {
                return ResourceManager.GetString("tag_FirewallProtection_nodeGeneralSettings", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtection_nodeIntrusionDetecSys {
            get {
                return ResourceManager.GetString("tag_FirewallProtection_nodeIntrusionDetecSys", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtection_nodeNetworkException {
            get {
                return ResourceManager.GetString("tag_FirewallProtection_nodeNetworkException", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtection_nodeProcessProtection {
            get {
                return ResourceManager.GetString("tag_FirewallProtection_nodeProcessProtection", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtection_nodeTrustedZones {
            get {
                return ResourceManager.GetString("tag_FirewallProtection_nodeTrustedZones", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtectionDisabledAlertDesc {
            get {
                return ResourceManager.GetString("tag_FirewallProtectionDisabledAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_FirewallProtectionDisabledAlertName {
            get {
                return ResourceManager.GetString("tag_FirewallProtectionDisabledAlertName", resourceCulture);
            }
        }
        
        internal static string tag_FixNow_ActiveProtectionDisableMessage {
            get {
                return ResourceManager.GetString("tag_FixNow_ActiveProtectionDisableMessage", resourceCulture);
            }
        }
        
        internal static string tag_FixNow_ActiveProtectionEnableMessage {
            get {
                return ResourceManager.GetString("tag_FixNow_ActiveProtectionEnableMessage", resourceCulture);
            }
        }
        
        internal static string tag_FixNow_RequiredScanMessage {
            get {
                return ResourceManager.GetString("tag_FixNow_RequiredScanMessage", resourceCulture);
            }
        }
        
        internal static string tag_FixNowDescription {
            get {
                return ResourceManager.GetString("tag_FixNowDescription", resourceCulture);
            }
        }
        
        internal static string tag_FixNowScanPerformDlg_btnDeepScan {
            get {
                return ResourceManager.GetString("tag_FixNowScanPerformDlg_btnDeepScan", resourceCulture);
            }
        }
        
        internal static string tag_FixNowScanPerformDlg_btnQuickScan {
            get {
                return ResourceManager.GetString("tag_FixNowScanPerformDlg_btnQuickScan", resourceCulture);
            }
        }
        
        internal static string tag_FixNowScanPerformDlg_lblClick {
            get {
                return ResourceManager.GetString("tag_FixNowScanPerformDlg_lblClick", resourceCulture);
            }
        }
        
        internal static string tag_Foreign {
            get {
                return ResourceManager.GetString("tag_Foreign", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxAllowUser {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxAllowUser", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxBootTimeProtection {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxBootTimeProtection", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxEnableBasicFirewall {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxEnableBasicFirewall", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxEnableFirewallLogging {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxEnableFirewallLogging", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxIntrusionDetection {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxIntrusionDetection", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxLogCodeInjection {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxLogCodeInjection", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxLogPackets {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxLogPackets", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxLogPortScans {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxLogPortScans", resourceCulture);
            }
        }
        
        internal static string tag_ged_chkBoxProcessProtection {
            get {
                return ResourceManager.GetString("tag_ged_chkBoxProcessProtection", resourceCulture);
            }
        }
        
        internal static string tag_ged_lblBasicFirewallLog {
            get {
                return ResourceManager.GetString("tag_ged_lblBasicFirewallLog", resourceCulture);
            }
        }
        
        internal static string tag_ged_lblBasicFirewallProc {
            get {
                return ResourceManager.GetString("tag_ged_lblBasicFirewallProc", resourceCulture);
            }
        }
        
        internal static string tag_GenerateReportDescription {
            get {
                return ResourceManager.GetString("tag_GenerateReportDescription", resourceCulture);
            }
        }
        
        internal static string tag_GeneratingReport_Message {
            get {
                return ResourceManager.GetString("tag_GeneratingReport_Message", resourceCulture);
            }
        }
        
        internal static string tag_GeneratingReport_Title {
            get {
                return ResourceManager.GetString("tag_GeneratingReport_Title", resourceCulture);
            }
        }
        
        internal static string tag_HighThreatAlert {
            get {
                return ResourceManager.GetString("tag_HighThreatAlert", resourceCulture);
            }
        }
        
        internal static string tag_HighThreatAlertDesc {
            get {
                return ResourceManager.GetString("tag_HighThreatAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_HighThreatAlertName {
            get {
                return ResourceManager.GetString("tag_HighThreatAlertName", resourceCulture);
            }
        }
        
        internal static string tag_HighThreatsAlert {
            get {
                return ResourceManager.GetString("tag_HighThreatsAlert", resourceCulture);
            }
        }
        
        internal static string tag_ids_lblHighPriority {
            get {
                return ResourceManager.GetString("tag_ids_lblHighPriority", resourceCulture);
            }
        }
        
        internal static string tag_ids_lblIntrusionAction {
            get {
                return ResourceManager.GetString("tag_ids_lblIntrusionAction", resourceCulture);
            }
        }
        
        internal static string tag_ids_lblIntrusionDetecSysDesc {
            get {
                return ResourceManager.GetString("tag_ids_lblIntrusionDetecSysDesc", resourceCulture);
            }
        }
        
        internal static string tag_ids_lblLowPriority {
            get {
                return ResourceManager.GetString("tag_ids_lblLowPriority", resourceCulture);
            }
        }
        
        internal static string tag_ids_lblMediumPriority {
            get {
                return ResourceManager.GetString("tag_ids_lblMediumPriority", resourceCulture);
            }
        }
        
        internal static string tag_ids_lblPriorities {
            get {
                return ResourceManager.GetString("tag_ids_lblPriorities", resourceCulture);
            }
        }
        
        internal static string tag_ids_lblRules {
            get {
                return ResourceManager.GetString("tag_ids_lblRules", resourceCulture);
            }
        }
        
        internal static string tag_ids_lvCategory {
            get {
                return ResourceManager.GetString("tag_ids_lvCategory", resourceCulture);
            }
        }
        
        internal static string tag_ids_lvPriority {
            get {
                return ResourceManager.GetString("tag_ids_lvPriority", resourceCulture);
            }
        }
        
        internal static string tag_ids_lvSnortRule {
            get {
                return ResourceManager.GetString("tag_ids_lvSnortRule", resourceCulture);
            }
        }
        
        internal static string tag_IgnoreAlways {
            get {
                return ResourceManager.GetString("tag_IgnoreAlways", resourceCulture);
            }
        }
        
        internal static string tag_Ignored {
            get {
                return ResourceManager.GetString("tag_Ignored", resourceCulture);
            }
        }
        
        internal static string tag_ImportPolicy_SelectFileTitle {
            get {
                return ResourceManager.GetString("tag_ImportPolicy_SelectFileTitle", resourceCulture);
            }
        }
        
        internal static string tag_ImportPolicyDescription {
            get {
                return ResourceManager.GetString("tag_ImportPolicyDescription", resourceCulture);
            }
        }
        
        internal static string tag_Incomplete_Info {
            get {
                return ResourceManager.GetString("tag_Incomplete_Info", resourceCulture);
            }
        }
        
        internal static string tag_InstallAntiVirusDescription {
            get {
                return ResourceManager.GetString("tag_InstallAntiVirusDescription", resourceCulture);
            }
        }
        
        internal static string tag_InstallerOptionsTitle {
            get {
                return ResourceManager.GetString("tag_InstallerOptionsTitle", resourceCulture);
            }
        }
        
        internal static string tag_InstallFAVEAnyway {
            get {
                return ResourceManager.GetString("tag_InstallFAVEAnyway", resourceCulture);
            }
        }
        
        internal static string tag_InstallOtherProductPresent {
            get {
                return ResourceManager.GetString("tag_InstallOtherProductPresent", resourceCulture);
            }
        }
        
        internal static string tag_Intrusion_Detection_System_Event_Details {
            get {
                return ResourceManager.GetString("tag_Intrusion_Detection_System_Event_Details", resourceCulture);
            }
        }
        
        internal static string tag_InValidSgn {
            get {
                return ResourceManager.GetString("tag_InValidSgn", resourceCulture);
            }
        }
        
        internal static string tag_IPAddress_Message {
            get {
                return ResourceManager.GetString("tag_IPAddress_Message", resourceCulture);
            }
        }
        
        internal static string tag_Javascript {
            get {
                return ResourceManager.GetString("tag_Javascript", resourceCulture);
            }
        }
        
        internal static string tag_lblAddress {
            get {
                return ResourceManager.GetString("tag_lblAddress", resourceCulture);
            }
        }
        
        internal static string tag_lblAuthenticationType {
            get {
                return ResourceManager.GetString("tag_lblAuthenticationType", resourceCulture);
            }
        }
        
        internal static string tag_lblDomain {
            get {
                return ResourceManager.GetString("tag_lblDomain", resourceCulture);
            }
        }
        
        internal static string tag_lblPassword {
            get {
                return ResourceManager.GetString("tag_lblPassword", resourceCulture);
            }
        }
        
        internal static string tag_lblPort {
            get {
                return ResourceManager.GetString("tag_lblPort", resourceCulture);
            }
        }
        
        internal static string tag_lblProxyServerInfo {
            get {
                return ResourceManager.GetString("tag_lblProxyServerInfo", resourceCulture);
            }
        }
        
        internal static string tag_lblUserAuthentication {
            get {
                return ResourceManager.GetString("tag_lblUserAuthentication", resourceCulture);
            }
        }
        
        internal static string tag_lblUserName {
            get {
                return ResourceManager.GetString("tag_lblUserName", resourceCulture);
            }
        }
        
        internal static string tag_License_btn_Cancel {
            get {
                return ResourceManager.GetString("tag_License_btn_Cancel", resourceCulture);
            }
        }
        
        internal static string tag_License_btn_Ok {
            get {
                return ResourceManager.GetString("tag_License_btn_Ok", resourceCulture);
            }
        }
        
        internal static string tag_License_lbl_EnterLicense {
            get {
                return ResourceManager.GetString("tag_License_lbl_EnterLicense", resourceCulture);
            }
        }
        
        internal static string tag_License_Title {
            get {
                return ResourceManager.GetString("tag_License_Title", resourceCulture);
            }
        }
        
        internal static string tag_LicenseKey_btnBuyNow {
            get {
                return ResourceManager.GetString("tag_LicenseKey_btnBuyNow", resourceCulture);
            }
        }
        
        internal static string tag_LicenseKey_btnEdit {
            get {
                return ResourceManager.GetString("tag_LicenseKey_btnEdit", resourceCulture);
            }
        }
        
        internal static string tag_LicenseKey_lblExpired {
            get {
                return ResourceManager.GetString("tag_LicenseKey_lblExpired", resourceCulture);
            }
        }
        
        internal static string tag_LicenseKey_lblLicenseExpiry {
            get {
                return ResourceManager.GetString("tag_LicenseKey_lblLicenseExpiry", resourceCulture);
            }
        }
        
        internal static string tag_LicenseKey_lblLicenseKey {
            get {
                return ResourceManager.GetString("tag_LicenseKey_lblLicenseKey", resourceCulture);
            }
        }
        
        internal static string tag_LicenseKey_lblVersion {
            get {
                return ResourceManager.GetString("tag_LicenseKey_lblVersion", resourceCulture);
            }
        }
        
        internal static string tag_LicExpired_UpdateNotAllowed {
            get {
                return ResourceManager.GetString("tag_LicExpired_UpdateNotAllowed", resourceCulture);
            }
        }
        
        internal static string tag_Log_connections {
            get {
                return ResourceManager.GetString("tag_Log_connections", resourceCulture);
            }
        }
        
        internal static string tag_LogActions_btnLogActions {
            get {
                return ResourceManager.GetString("tag_LogActions_btnLogActions", resourceCulture);
            }
        }
        
        internal static string tag_LogActions_chkbxEventLogging {
            get {
                return ResourceManager.GetString("tag_LogActions_chkbxEventLogging", resourceCulture);
            }
        }
        
        internal static string tag_LogActions_lblItemsFromActiveProtection {
            get {
                return ResourceManager.GetString("tag_LogActions_lblItemsFromActiveProtection", resourceCulture);
            }
        }
        
        internal static string tag_LogActions_lblItemsFromEmail {
            get {
                return ResourceManager.GetString("tag_LogActions_lblItemsFromEmail", resourceCulture);
            }
        }
        
        internal static string tag_LogActions_lblItemsFromScans {
            get {
                return ResourceManager.GetString("tag_LogActions_lblItemsFromScans", resourceCulture);
            }
        }
        
        internal static string tag_LogActions_lblItemsFromSystem {
            get {
                return ResourceManager.GetString("tag_LogActions_lblItemsFromSystem", resourceCulture);
            }
        }
        
        internal static string tag_LogWebFilter_Events {
            get {
                return ResourceManager.GetString("tag_LogWebFilter_Events", resourceCulture);
            }
        }
        
        internal static string tag_LowThreatAlert {
            get {
                return ResourceManager.GetString("tag_LowThreatAlert", resourceCulture);
            }
        }
        
        internal static string tag_LowThreatAlertDesc {
            get {
                return ResourceManager.GetString("tag_LowThreatAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_LowThreatAlertName {
            get {
                return ResourceManager.GetString("tag_LowThreatAlertName", resourceCulture);
            }
        }
        
        internal static string tag_LowThreatsAlert {
            get {
                return ResourceManager.GetString("tag_LowThreatsAlert", resourceCulture);
            }
        }
        
        internal static string tag_lt_Eval {
            get {
                return ResourceManager.GetString("tag_lt_Eval", resourceCulture);
            }
        }
        
        internal static string tag_lt_None {
            get {
                return ResourceManager.GetString("tag_lt_None", resourceCulture);
            }
        }
        
        internal static string tag_lt_NotForResale {
            get {
                return ResourceManager.GetString("tag_lt_NotForResale", resourceCulture);
            }
        }
        
        internal static string tag_lt_Standard {
            get {
                return ResourceManager.GetString("tag_lt_Standard", resourceCulture);
            }
        }
        
        internal static string tag_lt_Subscription {
            get {
                return ResourceManager.GetString("tag_lt_Subscription", resourceCulture);
            }
        }
        
        internal static string tag_lt_SubscriptionEval {
            get {
                return ResourceManager.GetString("tag_lt_SubscriptionEval", resourceCulture);
            }
        }
        
        internal static string tag_lt_SubscriptionNotForResale {
            get {
                return ResourceManager.GetString("tag_lt_SubscriptionNotForResale", resourceCulture);
            }
        }
        
        internal static string tag_lvProgramPath {
            get {
                return ResourceManager.GetString("tag_lvProgramPath", resourceCulture);
            }
        }

        internal static string tag_MaliciousAppDetectedAlert {
            get {
                return ResourceManager.GetString("tag_MaliciousAppDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_MaliciousAppsDetectedAlert {
            get {
                return ResourceManager.GetString("tag_MaliciousAppsDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_MaliciousDetectedAlertDesc {
            get {
                return ResourceManager.GetString("tag_MaliciousDetectedAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_MaliciousDetectedAlertName {
            get {
                return ResourceManager.GetString("tag_MaliciousDetectedAlertName", resourceCulture);
            }
        }
        
        internal static string tag_ManagerPrevilage_Administrator {
            get {
                return ResourceManager.GetString("tag_ManagerPrevilage_Administrator", resourceCulture);
            }
        }
        
        internal static string tag_ManagerPrevilage_Guest {
            get {
                return ResourceManager.GetString("tag_ManagerPrevilage_Guest", resourceCulture);
            }
        }
        
        internal static string tag_ManagerPrevilage_None {
            get {
                return ResourceManager.GetString("tag_ManagerPrevilage_None", resourceCulture);
            }
        }
        
        internal static string tag_ManagerPrevilage_PowerUser {
            get {
                return ResourceManager.GetString("tag_ManagerPrevilage_PowerUser", resourceCulture);
            }
        }
        
        internal static string tag_ManagerPrevilage_User {
            get {
                return ResourceManager.GetString("tag_ManagerPrevilage_User", resourceCulture);
            }
        }
        
        internal static string tag_MediumThreatAlert {
            get {
                return ResourceManager.GetString("tag_MediumThreatAlert", resourceCulture);
            }
        }
        
        internal static string tag_MediumThreatAlertDesc {
            get {
                return ResourceManager.GetString("tag_MediumThreatAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_MediumThreatAlertName {
            get {
                return ResourceManager.GetString("tag_MediumThreatAlertName", resourceCulture);
            }
        }
        
        internal static string tag_MediumThreatsAlert {
            get {
                return ResourceManager.GetString("tag_MediumThreatsAlert", resourceCulture);
            }
        }
        
        internal static string tag_Message_addValidProtocol {
            get {
                return ResourceManager.GetString("tag_Message_addValidProtocol", resourceCulture);
            }
        }
        
        internal static string tag_Message_blankIPAddress {
            get {
                return ResourceManager.GetString("tag_Message_blankIPAddress", resourceCulture);
            }
        }
        
        internal static string tag_Message_blankServerName {
            get {
                return ResourceManager.GetString("tag_Message_blankServerName", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateItem {
            get {
                return ResourceManager.GetString("tag_Message_duplicateItem", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateProgramName {
            get {
                return ResourceManager.GetString("tag_Message_duplicateProgramName", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateProgramPath {
            get {
                return ResourceManager.GetString("tag_Message_duplicateProgramPath", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateRuleName {
            get {
                return ResourceManager.GetString("tag_Message_duplicateRuleName", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateZoneAddress {
            get {
                return ResourceManager.GetString("tag_Message_duplicateZoneAddress", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateZoneAddressRange {
            get {
                return ResourceManager.GetString("tag_Message_duplicateZoneAddressRange", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateZoneName {
            get {
                return ResourceManager.GetString("tag_Message_duplicateZoneName", resourceCulture);
            }
        }
        
        internal static string tag_Message_duplicateZoneNetwork {
            get {
                return ResourceManager.GetString("tag_Message_duplicateZoneNetwork", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidFileName {
            get {
                return ResourceManager.GetString("tag_Message_enterValidFileName", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidIPAddress {
            get {
                return ResourceManager.GetString("tag_Message_enterValidIPAddress", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidLocalPortNo {
            get {
                return ResourceManager.GetString("tag_Message_enterValidLocalPortNo", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidLocalPortRange {
            get {
                return ResourceManager.GetString("tag_Message_enterValidLocalPortRange", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidPath {
            get {
                return ResourceManager.GetString("tag_Message_enterValidPath", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidProgramName {
            get {
                return ResourceManager.GetString("tag_Message_enterValidProgramName", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidRemotePortNo {
            get {
                return ResourceManager.GetString("tag_Message_enterValidRemotePortNo", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidRemotePortRange {
            get {
                return ResourceManager.GetString("tag_Message_enterValidRemotePortRange", resourceCulture);
            }
        }
        
        internal static string tag_Message_enterValidThreatId {
            get {
                return ResourceManager.GetString("tag_Message_enterValidThreatId", resourceCulture);
            }
        }
    }
}
