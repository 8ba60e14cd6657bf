namespace Obvilix.Console.MMC.AntiVirus {
    using System;
    
    
    internal partial class AntiVirusResources {
        
        internal static string tag_Updates_lblVirusDefVersion {
            get {
                return ResourceManager.GetString("tag_Updates_lblVirusDefVersion", resourceCulture);
            }
        }

        internal static string tag_UpgradeDlg_btnCancel {
            get {
                return ResourceManager.GetString("tag_UpgradeDlg_btnCancel", resourceCulture);
            }
        }
        
        internal static string tag_UpgradeDlg_btnUpgrade {
            get {
                return ResourceManager.GetString("tag_UpgradeDlg_btnUpgrade", resourceCulture);
            }
        }
        
        internal static string tag_UpgradeDlg_message {
            get {
                return ResourceManager.GetString("tag_UpgradeDlg_message", resourceCulture);
            }
        }
        
        internal static string tag_UpgradeDlg_note {
            get {
                return ResourceManager.GetString("tag_UpgradeDlg_note", resourceCulture);
            }
        }

        internal static string tag_URL_Already_Present {
            get {
                return ResourceManager.GetString("tag_URL_Already_Present", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_btnUserActions {
            get {
                return ResourceManager.GetString("tag_UserActions_btnUserActions", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxAbortScan {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxAbortScan", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxActionOnManScanResults {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxActionOnManScanResults", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxAddKnownTraces {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxAddKnownTraces", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxAllowManualScan {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxAllowManualScan", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxDisableThreatDB {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxDisableThreatDB", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxExcludeThreats {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxExcludeThreats", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxManageQuarantine {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxManageQuarantine", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxManageScanHistory {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxManageScanHistory", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxScanSchedules {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxScanSchedules", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxShowAgent {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxShowAgent", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxShowBallonPopups {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxShowBallonPopups", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxShowSplashScreen {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxShowSplashScreen", resourceCulture);
            }
        }
        
        internal static string tag_UserActions_chkbxShowTaskbarIcon {
            get {
                return ResourceManager.GetString("tag_UserActions_chkbxShowTaskbarIcon", resourceCulture);
            }
        }
        
        internal static string tag_uss_dontScanUsbIfScanning {
            get {
                return ResourceManager.GetString("tag_uss_dontScanUsbIfScanning", resourceCulture);
            }
        }
        
        internal static string tag_uss_interruptScanFor {
            get {
                return ResourceManager.GetString("tag_uss_interruptScanFor", resourceCulture);
            }
        }
        
        internal static string tag_uss_scanUsb {
            get {
                return ResourceManager.GetString("tag_uss_scanUsb", resourceCulture);
            }
        }
        
        internal static string tag_uss_SuppressUSBScanDlg {
            get {
                return ResourceManager.GetString("tag_uss_SuppressUSBScanDlg", resourceCulture);
            }
        }
        
        internal static string tag_uss_usbDevices {
            get {
                return ResourceManager.GetString("tag_uss_usbDevices", resourceCulture);
            }
        }
        
        internal static string tag_VBscript {
            get {
                return ResourceManager.GetString("tag_VBscript", resourceCulture);
            }
        }
        
        internal static string tag_ViewLoag_ActionDesc {
            get {
                return ResourceManager.GetString("tag_ViewLoag_ActionDesc", resourceCulture);
            }
        }
        
        internal static string tag_ViewLog {
            get {
                return ResourceManager.GetString("tag_ViewLog", resourceCulture);
            }
        }
        
        internal static string tag_ViewLog_Privilege_Desc {
            get {
                return ResourceManager.GetString("tag_ViewLog_Privilege_Desc", resourceCulture);
            }
        }
        
        internal static string tag_ViewLogs_btnDetails {
            get {
                return ResourceManager.GetString("tag_ViewLogs_btnDetails", resourceCulture);
            }
        }
        
        internal static string tag_ViewLogs_btnExportAll {
            get {
                return ResourceManager.GetString("tag_ViewLogs_btnExportAll", resourceCulture);
            }
        }
        
        internal static string tag_ViewLogs_DateTime {
            get {
                return ResourceManager.GetString("tag_ViewLogs_DateTime", resourceCulture);
            }
        }
        
        internal static string tag_ViewLogs_lblLog {
            get {
                return ResourceManager.GetString("tag_ViewLogs_lblLog", resourceCulture);
            }
        }
        
        internal static string tag_ViewLogs_lblView {
            get {
                return ResourceManager.GetString("tag_ViewLogs_lblView", resourceCulture);
            }
        }
        
        internal static string tag_ViewLogs_lblViewLogDetail {
            get {
                return ResourceManager.GetString("tag_ViewLogs_lblViewLogDetail", resourceCulture);
            }
        }
        
        internal static string tag_ViewLogs_URL {
            get {
                return ResourceManager.GetString("tag_ViewLogs_URL", resourceCulture);
            }
        }
        
        internal static string tag_ViewQREventDetail_Report_Advice {
            get {
                return ResourceManager.GetString("tag_ViewQREventDetail_Report_Advice", resourceCulture);
            }
        }
        
        internal static string tag_ViewQREventDetail_Report_Description {
            get {
                return ResourceManager.GetString("tag_ViewQREventDetail_Report_Description", resourceCulture);
            }
        }
        
        internal static string tag_ViewQREventDetail_Report_QRDateTime {
            get {
                return ResourceManager.GetString("tag_ViewQREventDetail_Report_QRDateTime", resourceCulture);
            }
        }
        
        internal static string tag_ViewQREventDetail_Report_RiskCategory {
            get {
                return ResourceManager.GetString("tag_ViewQREventDetail_Report_RiskCategory", resourceCulture);
            }
        }
        
        internal static string tag_ViewQREventDetail_Report_RiskLevel {
            get {
                return ResourceManager.GetString("tag_ViewQREventDetail_Report_RiskLevel", resourceCulture);
            }
        }
        
        internal static string tag_ViewQREventDetail_Report_RiskName {
            get {
                return ResourceManager.GetString("tag_ViewQREventDetail_Report_RiskName", resourceCulture);
            }
        }
        
        internal static string tag_ViewQREventDetail_Report_Source {
            get {
                return ResourceManager.GetString("tag_ViewQREventDetail_Report_Source", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_btnClose {
            get {
                return ResourceManager.GetString("tag_ViewQuar_btnClose", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_btnDelete {
            get {
                return ResourceManager.GetString("tag_ViewQuar_btnDelete", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_btnDetails {
            get {
                return ResourceManager.GetString("tag_ViewQuar_btnDetails", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_btnRestore {
            get {
                return ResourceManager.GetString("tag_ViewQuar_btnRestore", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_btnSelectAll {
            get {
                return ResourceManager.GetString("tag_ViewQuar_btnSelectAll", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColAgeDays {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColAgeDays", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColCompName {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColCompName", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColDateAdded {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColDateAdded", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColFileName {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColFileName", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColFilePath {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColFilePath", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColOriginalLocation {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColOriginalLocation", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColQuarBy {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColQuarBy", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColRiskCat {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColRiskCat", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColRiskLevel {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColRiskLevel", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColRiskName {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColRiskName", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_dgvColWksID {
            get {
                return ResourceManager.GetString("tag_ViewQuar_dgvColWksID", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_lblQuarantine {
            get {
                return ResourceManager.GetString("tag_ViewQuar_lblQuarantine", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_lblQuarantineDescription {
            get {
                return ResourceManager.GetString("tag_ViewQuar_lblQuarantineDescription", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_lblQuarantinedRisks {
            get {
                return ResourceManager.GetString("tag_ViewQuar_lblQuarantinedRisks", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuar_TitleText {
            get {
                return ResourceManager.GetString("tag_ViewQuar_TitleText", resourceCulture);
            }
        }
        
        internal static string tag_ViewQuarantineDescription {
            get {
                return ResourceManager.GetString("tag_ViewQuarantineDescription", resourceCulture);
            }
        }
        
        internal static string tag_ViewScanHistory {
            get {
                return ResourceManager.GetString("tag_ViewScanHistory", resourceCulture);
            }
        }
        
        internal static string tag_ViewScanHistoryActionDesc {
            get {
                return ResourceManager.GetString("tag_ViewScanHistoryActionDesc", resourceCulture);
            }
        }
        
        internal static string tag_VirusDetectedAlert {
            get {
                return ResourceManager.GetString("tag_VirusDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_VirusDetectedAlertDesc {
            get {
                return ResourceManager.GetString("tag_VirusDetectedAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_VirusDetectedAlertName {
            get {
                return ResourceManager.GetString("tag_VirusDetectedAlertName", resourceCulture);
            }
        }
        
        internal static string tag_VirusesDetectedAlert {
            get {
                return ResourceManager.GetString("tag_VirusesDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_vld_FailedToRetrieveAntiVirusLogs {
            get {
                return ResourceManager.GetString("tag_vld_FailedToRetrieveAntiVirusLogs", resourceCulture);
            }
        }
        
        internal static string tag_vld_RetrievedAntiVirusLogs {
            get {
                return ResourceManager.GetString("tag_vld_RetrievedAntiVirusLogs", resourceCulture);
            }
        }
        
        internal static string tag_vld_RetrievingAntiVirusLogs {
            get {
                return ResourceManager.GetString("tag_vld_RetrievingAntiVirusLogs", resourceCulture);
            }
        }
        
        internal static string tag_Web_Filtering {
            get {
                return ResourceManager.GetString("tag_Web_Filtering", resourceCulture);
            }
        }
        
        internal static string tag_Web_Filtering_Event_Details {
            get {
                return ResourceManager.GetString("tag_Web_Filtering_Event_Details", resourceCulture);
            }
        }
        
        internal static string tag_WebFiltering_Method {
            get {
                return ResourceManager.GetString("tag_WebFiltering_Method", resourceCulture);
            }
        }
        
        internal static string tag_WebFiltering_NotificationType {
            get {
                return ResourceManager.GetString("tag_WebFiltering_NotificationType", resourceCulture);
            }
        }
        
        internal static string tag_WebFilterSettings {
            get {
                return ResourceManager.GetString("tag_WebFilterSettings", resourceCulture);
            }
        }
        
        internal static string tag_WebFilterSettings_Desc {
            get {
                return ResourceManager.GetString("tag_WebFilterSettings_Desc", resourceCulture);
            }
        }
        
        internal static string tag_WksName {
            get {
                return ResourceManager.GetString("tag_WksName", resourceCulture);
            }
        }
        
        internal static string tag_wkt_executing_other_tasks {
            get {
                return ResourceManager.GetString("tag_wkt_executing_other_tasks", resourceCulture);
            }
        }
        
        internal static string tag_wkts_executing_other_tasks {
            get {
                return ResourceManager.GetString("tag_wkts_executing_other_tasks", resourceCulture);
            }
        }
        
        internal static string tag_wlv_Abort {
            get {
                return ResourceManager.GetString("tag_wlv_Abort", resourceCulture);
            }
        }
        
        internal static string tag_wlv_AbortDescription {
            get {
                return ResourceManager.GetString("tag_wlv_AbortDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ActiveProtectionDisableDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ActiveProtectionDisableDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ActiveProtectionDisableMinutesDesc {
            get {
                return ResourceManager.GetString("tag_wlv_ActiveProtectionDisableMinutesDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ActiveProtectionDisableMinutesUCRDesc {
            get {
                return ResourceManager.GetString("tag_wlv_ActiveProtectionDisableMinutesUCRDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ActiveProtectionDisablePermDesc {
            get {
                return ResourceManager.GetString("tag_wlv_ActiveProtectionDisablePermDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ActiveProtectionDisableTaskName {
            get {
                return ResourceManager.GetString("tag_wlv_ActiveProtectionDisableTaskName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ActiveProtectionDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ActiveProtectionDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ActiveProtectionEnableDesc {
            get {
                return ResourceManager.GetString("tag_wlv_ActiveProtectionEnableDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_AdministerAntiVirusDescription {
            get {
                return ResourceManager.GetString("tag_wlv_AdministerAntiVirusDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_AdministerAntiVirusDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_AdministerAntiVirusDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_APHistoryDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_APHistoryDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ApplyWksLicenseDescription {
            get {
                return ResourceManager.GetString("tag_wlv_ApplyWksLicenseDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ApplyWksLicenseDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ApplyWksLicenseDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_AssignNewPolicyDescription {
            get {
                return ResourceManager.GetString("tag_wlv_AssignNewPolicyDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_AssignNewPolicyDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_AssignNewPolicyDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_AVRefreshDescription {
            get {
                return ResourceManager.GetString("tag_wlv_AVRefreshDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnActiveProtection {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnActiveProtection", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnDefVersion {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnDefVersion", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnFirewall {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnFirewall", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnLastScan {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnLastScan", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnLastThreatDetected {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnLastThreatDetected", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnLastUpdate {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnLastUpdate", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnLicense {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnLicense", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnPolicyName {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnPolicyName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnScanComplete {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnScanComplete", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnScanEngineVersion {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnScanEngineVersion", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnStatus {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnStatus", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ColumnVersion {
            get {
                return ResourceManager.GetString("tag_wlv_ColumnVersion", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ConfigActionBehavrDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ConfigActionBehavrDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_configureAntiVirusDescription {
            get {
                return ResourceManager.GetString("tag_wlv_configureAntiVirusDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_configureAntiVirusDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_configureAntiVirusDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_CopyPolicyDescription {
            get {
                return ResourceManager.GetString("tag_wlv_CopyPolicyDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_CopyPolicyDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_CopyPolicyDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_CustomScan {
            get {
                return ResourceManager.GetString("tag_wlv_CustomScan", resourceCulture);
            }
        }
        
        internal static string tag_wlv_CustomScanDescription {
            get {
                return ResourceManager.GetString("tag_wlv_CustomScanDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DeepScan {
            get {
                return ResourceManager.GetString("tag_wlv_DeepScan", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DeepScanDescription {
            get {
                return ResourceManager.GetString("tag_wlv_DeepScanDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DefsUpdateDescription {
            get {
                return ResourceManager.GetString("tag_wlv_DefsUpdateDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DefsUpdateDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_DefsUpdateDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DeletePolicyDescription {
            get {
                return ResourceManager.GetString("tag_wlv_DeletePolicyDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DeletePolicyDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_DeletePolicyDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DeleteQuarantineItems {
            get {
                return ResourceManager.GetString("tag_wlv_DeleteQuarantineItems", resourceCulture);
            }
        }
        
        internal static string tag_wlv_Disable {
            get {
                return ResourceManager.GetString("tag_wlv_Disable", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DisableAP15Minutes {
            get {
                return ResourceManager.GetString("tag_wlv_DisableAP15Minutes", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DisableAP1Hour {
            get {
                return ResourceManager.GetString("tag_wlv_DisableAP1Hour", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DisableAP30Minutes {
            get {
                return ResourceManager.GetString("tag_wlv_DisableAP30Minutes", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DisableAP5Minutes {
            get {
                return ResourceManager.GetString("tag_wlv_DisableAP5Minutes", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DisableAPPermanently {
            get {
                return ResourceManager.GetString("tag_wlv_DisableAPPermanently", resourceCulture);
            }
        }
        
        internal static string tag_wlv_DisableAPUntilCompRestart {
            get {
                return ResourceManager.GetString("tag_wlv_DisableAPUntilCompRestart", resourceCulture);
            }
        }
        
        internal static string tag_wlv_Disabled {
            get {
                return ResourceManager.GetString("tag_wlv_Disabled", resourceCulture);
            }
        }
        
        internal static string tag_wlv_EditPolicyDetailsDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_EditPolicyDetailsDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_Enable {
            get {
                return ResourceManager.GetString("tag_wlv_Enable", resourceCulture);
            }
        }
        
        internal static string tag_wlv_Enabled {
            get {
                return ResourceManager.GetString("tag_wlv_Enabled", resourceCulture);
            }
        }
        
        internal static string tag_wlv_EPHistoryDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_EPHistoryDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ExportPolicyDiscription {
            get {
                return ResourceManager.GetString("tag_wlv_ExportPolicyDiscription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ExportPolicyDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ExportPolicyDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ExportPolicyPrivilegeDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ExportPolicyPrivilegeDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_exportReport {
            get {
                return ResourceManager.GetString("tag_wlv_exportReport", resourceCulture);
            }
        }
        
        internal static string tag_wlv_exportReportDesc {
            get {
                return ResourceManager.GetString("tag_wlv_exportReportDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FailedToDeleteQI {
            get {
                return ResourceManager.GetString("tag_wlv_FailedToDeleteQI", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FailedToRestoreQI {
            get {
                return ResourceManager.GetString("tag_wlv_FailedToRestoreQI", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FailedToRetrieveQI {
            get {
                return ResourceManager.GetString("tag_wlv_FailedToRetrieveQI", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FailedToRetrieveQID {
            get {
                return ResourceManager.GetString("tag_wlv_FailedToRetrieveQID", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FirewallDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_FirewallDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FirewallProtectionDisableDesc {
            get {
                return ResourceManager.GetString("tag_wlv_FirewallProtectionDisableDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FirewallProtectionEnableDesc {
            get {
                return ResourceManager.GetString("tag_wlv_FirewallProtectionEnableDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FixNowDescription {
            get {
                return ResourceManager.GetString("tag_wlv_FixNowDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FixNowDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_FixNowDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ForceFullDefsUpdateDescription {
            get {
                return ResourceManager.GetString("tag_wlv_ForceFullDefsUpdateDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ForceFullDefsUpdateDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ForceFullDefsUpdateDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FullUpdateDescription {
            get {
                return ResourceManager.GetString("tag_wlv_FullUpdateDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_FullUpdateDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_FullUpdateDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GenerateReport {
            get {
                return ResourceManager.GetString("tag_wlv_GenerateReport", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GenerateReportDesc {
            get {
                return ResourceManager.GetString("tag_wlv_GenerateReportDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GetQuarantineItemDetails {
            get {
                return ResourceManager.GetString("tag_wlv_GetQuarantineItemDetails", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_DisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_DisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_QuarantinedItems {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_QuarantinedItems", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_ThreatDetections {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_ThreatDetections", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_ThreatDetectionsDesc {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_ThreatDetectionsDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_ThreatSeverity {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_ThreatSeverity", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_ThreatSeverityDesc {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_ThreatSeverityDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_TopInfectedMachines {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_TopInfectedMachines", resourceCulture);
            }
        }
        
        internal static string tag_wlv_GlobalRep_TopInfectedMachinesDesc {
            get {
                return ResourceManager.GetString("tag_wlv_GlobalRep_TopInfectedMachinesDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ImportPolicyDiscription {
            get {
                return ResourceManager.GetString("tag_wlv_ImportPolicyDiscription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ImportPolicyDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ImportPolicyDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ImportPolicyMessage {
            get {
                return ResourceManager.GetString("tag_wlv_ImportPolicyMessage", resourceCulture);
            }
        }
        
        internal static string tag_wlv_ImportPolicyPrivilegeDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_ImportPolicyPrivilegeDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_initializingFAVEClient {
            get {
                return ResourceManager.GetString("tag_wlv_initializingFAVEClient", resourceCulture);
            }
        }
        
        internal static string tag_wlv_initializingFAVEClientDesc {
            get {
                return ResourceManager.GetString("tag_wlv_initializingFAVEClientDesc", resourceCulture);
            }
        }
        
        internal static string tag_wlv_InstallAntiVirusClientDescription {
            get {
                return ResourceManager.GetString("tag_wlv_InstallAntiVirusClientDescription", resourceCulture);
            }
        }
        
        internal static string tag_wlv_InstallAntiVirusClientDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_InstallAntiVirusClientDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_InvalidImportPolicy {
            get {
                return ResourceManager.GetString("tag_wlv_InvalidImportPolicy", resourceCulture);
            }
        }
        
        internal static string tag_wlv_LastScanDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_LastScanDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_LicenseDisplayName {
            get {
                return ResourceManager.GetString("tag_wlv_LicenseDisplayName", resourceCulture);
            }
        }
        
        internal static string tag_wlv_NewPolicyDescription {
            get {
                return ResourceManager.GetString("tag_wlv_NewPolicyDescription", resourceCulture);
            }
        }
    }
}
