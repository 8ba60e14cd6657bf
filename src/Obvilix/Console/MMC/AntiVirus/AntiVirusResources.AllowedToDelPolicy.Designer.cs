namespace Obvilix.Console.MMC.AntiVirus {
    using System;
    
    
    internal partial class AntiVirusResources {
        
        internal static string tag_Allowed_Domain_Desc {
            get {
                return ResourceManager.GetString("tag_Allowed_Domain_Desc", resourceCulture);
            }
        }
        
        internal static string tag_Allowed_Domain_Example {
            get {
                return ResourceManager.GetString("tag_Allowed_Domain_Example", resourceCulture);
            }
        }
        
        internal static string tag_Allowed_Domains {
            get {
                return ResourceManager.GetString("tag_Allowed_Domains", resourceCulture);
            }
        }
        
        internal static string tag_AllowwithNotify {
            get {
                return ResourceManager.GetString("tag_AllowwithNotify", resourceCulture);
            }
        }
        
        internal static string tag_AntivirusEPLogs_Attachment {
            get {
                return ResourceManager.GetString("tag_AntivirusEPLogs_Attachment", resourceCulture);
            }
        }
        
        internal static string tag_AntivirusEPLogs_ThreatID {
            get {
                return ResourceManager.GetString("tag_AntivirusEPLogs_ThreatID", resourceCulture);
            }
        }
        
        internal static string tag_AntivirusLog_ScanDate {
            get {
                return ResourceManager.GetString("tag_AntivirusLog_ScanDate", resourceCulture);
            }
        }
        
        internal static string tag_AntivirusLog_ScanDuration {
            get {
                return ResourceManager.GetString("tag_AntivirusLog_ScanDuration", resourceCulture);
            }
        }
        
        internal static string tag_AntivirusLog_ThreatDB {
            get {
                return ResourceManager.GetString("tag_AntivirusLog_ThreatDB", resourceCulture);
            }
        }
        
        internal static string tag_APAlertDesc {
            get {
                return ResourceManager.GetString("tag_APAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_APAlertDetails {
            get {
                return ResourceManager.GetString("tag_APAlertDetails", resourceCulture);
            }
        }
        
        internal static string tag_APAlertName {
            get {
                return ResourceManager.GetString("tag_APAlertName", resourceCulture);
            }
        }
        
        internal static string tag_AppDeleteConfirmationMsg {
            get {
                return ResourceManager.GetString("tag_AppDeleteConfirmationMsg", resourceCulture);
            }
        }
        
        internal static string tag_ApplyButtonText {
            get {
                return ResourceManager.GetString("tag_ApplyButtonText", resourceCulture);
            }
        }
        
        internal static string tag_ArchbombDetectedAlert {
            get {
                return ResourceManager.GetString("tag_ArchbombDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_ArchbombDetectedAlertDesc {
            get {
                return ResourceManager.GetString("tag_ArchbombDetectedAlertDesc", resourceCulture);
            }
        }
        
        internal static string tag_ArchbombDetectedAlertName {
            get {
                return ResourceManager.GetString("tag_ArchbombDetectedAlertName", resourceCulture);
            }
        }
        
        internal static string tag_ArchbombsDetectedAlert {
            get {
                return ResourceManager.GetString("tag_ArchbombsDetectedAlert", resourceCulture);
            }
        }
        
        internal static string tag_ard_AddRuleDlgTitle {
            get {
                return ResourceManager.GetString("tag_ard_AddRuleDlgTitle", resourceCulture);
            }
        }
        
        internal static string tag_ard_cmbValueBlock {
            get {
                return ResourceManager.GetString("tag_ard_cmbValueBlock", resourceCulture);
            }
        }
        
        internal static string tag_ard_EditRuleDlgTitle {
            get {
                return ResourceManager.GetString("tag_ard_EditRuleDlgTitle", resourceCulture);
            }
        }
        
        internal static string tag_ard_lblApplictionRule {
            get {
                return ResourceManager.GetString("tag_ard_lblApplictionRule", resourceCulture);
            }
        }
        
        internal static string tag_ard_lblFilePathOrName {
            get {
                return ResourceManager.GetString("tag_ard_lblFilePathOrName", resourceCulture);
            }
        }
        
        internal static string tag_Attachment {
            get {
                return ResourceManager.GetString("tag_Attachment", resourceCulture);
            }
        }
        
        internal static string tag_AutoProcessing {
            get {
                return ResourceManager.GetString("tag_AutoProcessing", resourceCulture);
            }
        }
        
        internal static string tag_av_ProductDescription {
            get {
                return ResourceManager.GetString("tag_av_ProductDescription", resourceCulture);
            }
        }
        
        internal static string tag_av_ProductMotto {
            get {
                return ResourceManager.GetString("tag_av_ProductMotto", resourceCulture);
            }
        }
        
        internal static string tag_av_ProductName {
            get {
                return ResourceManager.GetString("tag_av_ProductName", resourceCulture);
            }
        }
        
        internal static string tag_av_Uninstalled {
            get {
                return ResourceManager.GetString("tag_av_Uninstalled", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_btnCancel {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_btnCancel", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_btnOk {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_btnOk", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_Tab_LicenseKey {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_Tab_LicenseKey", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_Tab_ProxyServer {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_Tab_ProxyServer", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_Tab_Updates {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_Tab_Updates", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_ToolStripStatusLabel_LicenseKey {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_ToolStripStatusLabel_LicenseKey", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_ToolStripStatusLabel_ProxyServer {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_ToolStripStatusLabel_ProxyServer", resourceCulture);
            }
        }
        
        internal static string tag_avConfigDlg_ToolStripStatusLabel_Updates {
            get {
                return ResourceManager.GetString("tag_avConfigDlg_ToolStripStatusLabel_Updates", resourceCulture);
            }
        }
        
        internal static string tag_avConfigure_Titletxt {
            get {
                return ResourceManager.GetString("tag_avConfigure_Titletxt", resourceCulture);
            }
        }
        
        internal static string tag_avle_NotAllowed {
            get {
                return ResourceManager.GetString("tag_avle_NotAllowed", resourceCulture);
            }
        }
        
        internal static string tag_AVNotice_Title {
            get {
                return ResourceManager.GetString("tag_AVNotice_Title", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_btnContinue {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_btnContinue", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_cbkRemindMe {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_cbkRemindMe", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_lblConfigureNewAV {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_lblConfigureNewAV", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_lblDeprecatedNotice {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_lblDeprecatedNotice", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_lblInstallNewAV {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_lblInstallNewAV", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_lblNotice2 {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_lblNotice2", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_lblNotice3 {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_lblNotice3", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_lblUninstallLegacy {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_lblUninstallLegacy", resourceCulture);
            }
        }
        
        internal static string tag_AVNoticeDlg_learnMoreLinkLbl {
            get {
                return ResourceManager.GetString("tag_AVNoticeDlg_learnMoreLinkLbl", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_btnCancel {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_btnCancel", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_btnCopy {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_btnCopy", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_btnNew {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_btnNew", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_btnOK {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_btnOK", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_lbContext_Copy {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_lbContext_Copy", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_lbContext_Delete {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_lbContext_Delete", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_lbContext_Rename {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_lbContext_Rename", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_lbitm_Accounting {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_lbitm_Accounting", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_lbitm_Default {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_lbitm_Default", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_lbitm_Test {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_lbitm_Test", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_lblPolicies {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_lblPolicies", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_NodeTitle_FirewallProtection {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_NodeTitle_FirewallProtection", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TabTitle_ActiveProtection {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TabTitle_ActiveProtection", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TabTitle_CleanupAction {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TabTitle_CleanupAction", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TabTitle_EmailProtection {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TabTitle_EmailProtection", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TabTitle_Proxy {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TabTitle_Proxy", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TabTitle_ScanExceptions {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TabTitle_ScanExceptions", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TabTitle_Scanning {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TabTitle_Scanning", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_TitleText {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_TitleText", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_Titletxt {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_Titletxt", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_ToolStripStatusLabel_ActiveProtection {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_ToolStripStatusLabel_ActiveProtection", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_ToolStripStatusLabel_EmailProtection {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_ToolStripStatusLabel_EmailProtection", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_ToolStripStatusLabel_Proxy {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_ToolStripStatusLabel_Proxy", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_ToolStripStatusLabel_ScanExceptions {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_ToolStripStatusLabel_ScanExceptions", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_ToolStripStatusLabel_Scanning {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_ToolStripStatusLabel_Scanning", resourceCulture);
            }
        }
        
        internal static string tag_avPolicyCtrlDlg_ToolStripStatusLabel_WksSettings {
            get {
                return ResourceManager.GetString("tag_avPolicyCtrlDlg_ToolStripStatusLabel_WksSettings", resourceCulture);
            }
        }
        
        internal static string tag_avPortTxtBox_InvalidPort {
            get {
                return ResourceManager.GetString("tag_avPortTxtBox_InvalidPort", resourceCulture);
            }
        }
        
        internal static string tag_avTxtBoxAddressx_InvalidAddr {
            get {
                return ResourceManager.GetString("tag_avTxtBoxAddressx_InvalidAddr", resourceCulture);
            }
        }
        
        internal static string tag_avui_DeletingQI {
            get {
                return ResourceManager.GetString("tag_avui_DeletingQI", resourceCulture);
            }
        }
        
        internal static string tag_avui_grBox_Status {
            get {
                return ResourceManager.GetString("tag_avui_grBox_Status", resourceCulture);
            }
        }
        
        internal static string tag_avui_NewRptDlg_btnCancel {
            get {
                return ResourceManager.GetString("tag_avui_NewRptDlg_btnCancel", resourceCulture);
            }
        }
        
        internal static string tag_avui_NewRptDlg_btnGenerate {
            get {
                return ResourceManager.GetString("tag_avui_NewRptDlg_btnGenerate", resourceCulture);
            }
        }
        
        internal static string tag_avui_NewRptDlg_lblRepDate {
            get {
                return ResourceManager.GetString("tag_avui_NewRptDlg_lblRepDate", resourceCulture);
            }
        }
        
        internal static string tag_avui_NewRptDlg_lblRepFrom {
            get {
                return ResourceManager.GetString("tag_avui_NewRptDlg_lblRepFrom", resourceCulture);
            }
        }
        
        internal static string tag_avui_NewRptDlg_lblRepName {
            get {
                return ResourceManager.GetString("tag_avui_NewRptDlg_lblRepName", resourceCulture);
            }
        }
        
        internal static string tag_avui_NewRptDlg_lblRepTo {
            get {
                return ResourceManager.GetString("tag_avui_NewRptDlg_lblRepTo", resourceCulture);
            }
        }
        
        internal static string tag_avui_NewRptDlg_Title {
            get {
                return ResourceManager.GetString("tag_avui_NewRptDlg_Title", resourceCulture);
            }
        }
        
        internal static string tag_avui_RestoringQI {
            get {
                return ResourceManager.GetString("tag_avui_RestoringQI", resourceCulture);
            }
        }
        
        internal static string tag_avui_RetrievingQI {
            get {
                return ResourceManager.GetString("tag_avui_RetrievingQI", resourceCulture);
            }
        }
        
        internal static string tag_avui_RetrievingQID {
            get {
                return ResourceManager.GetString("tag_avui_RetrievingQID", resourceCulture);
            }
        }
        
        internal static string tag_BadUrl {
            get {
                return ResourceManager.GetString("tag_BadUrl", resourceCulture);
            }
        }
        
        internal static string tag_BadURL_Blocking {
            get {
                return ResourceManager.GetString("tag_BadURL_Blocking", resourceCulture);
            }
        }
        
        internal static string tag_Block_ActiveX {
            get {
                return ResourceManager.GetString("tag_Block_ActiveX", resourceCulture);
            }
        }
        
        internal static string tag_Block_Java {
            get {
                return ResourceManager.GetString("tag_Block_Java", resourceCulture);
            }
        }
        
        internal static string tag_Block_Malacious_Site {
            get {
                return ResourceManager.GetString("tag_Block_Malacious_Site", resourceCulture);
            }
        }
        
        internal static string tag_Block_ThirdParty {
            get {
                return ResourceManager.GetString("tag_Block_ThirdParty", resourceCulture);
            }
        }
        
        internal static string tag_Block_VB {
            get {
                return ResourceManager.GetString("tag_Block_VB", resourceCulture);
            }
        }
        
        internal static string tag_Block_Website {
            get {
                return ResourceManager.GetString("tag_Block_Website", resourceCulture);
            }
        }
        
        internal static string tag_Blocked {
            get {
                return ResourceManager.GetString("tag_Blocked", resourceCulture);
            }
        }
        
        internal static string tag_Blocked_Desc {
            get {
                return ResourceManager.GetString("tag_Blocked_Desc", resourceCulture);
            }
        }
        
        internal static string tag_Blocked_Domain_Desc {
            get {
                return ResourceManager.GetString("tag_Blocked_Domain_Desc", resourceCulture);
            }
        }
        
        internal static string tag_Blocked_Domains {
            get {
                return ResourceManager.GetString("tag_Blocked_Domains", resourceCulture);
            }
        }
        
        internal static string tag_BlockedAdvertisements {
            get {
                return ResourceManager.GetString("tag_BlockedAdvertisements", resourceCulture);
            }
        }
        
        internal static string tag_BlockedAdvertisements_Desc {
            get {
                return ResourceManager.GetString("tag_BlockedAdvertisements_Desc", resourceCulture);
            }
        }
        
        internal static string tag_BlockwithNotify {
            get {
                return ResourceManager.GetString("tag_BlockwithNotify", resourceCulture);
            }
        }
        
        internal static string tag_BrowseFoldrDlg_btnCancel {
            get {
                return ResourceManager.GetString("tag_BrowseFoldrDlg_btnCancel", resourceCulture);
            }
        }
        
        internal static string tag_BrowseFoldrDlg_btnOK {
            get {
                return ResourceManager.GetString("tag_BrowseFoldrDlg_btnOK", resourceCulture);
            }
        }
        
        internal static string tag_BrowseFoldrDlg_chkbxShowFiles {
            get {
                return ResourceManager.GetString("tag_BrowseFoldrDlg_chkbxShowFiles", resourceCulture);
            }
        }
        
        internal static string tag_BrowseFoldrDlg_TitleText {
            get {
                return ResourceManager.GetString("tag_BrowseFoldrDlg_TitleText", resourceCulture);
            }
        }
        
        internal static string tag_BtnDetails {
            get {
                return ResourceManager.GetString("tag_BtnDetails", resourceCulture);
            }
        }
        
        internal static string tag_chkbxLogonCredentials {
            get {
                return ResourceManager.GetString("tag_chkbxLogonCredentials", resourceCulture);
            }
        }
        
        internal static string tag_ChoosePolicy {
            get {
                return ResourceManager.GetString("tag_ChoosePolicy", resourceCulture);
            }
        }
        
        internal static string tag_CleanActionTaken {
            get {
                return ResourceManager.GetString("tag_CleanActionTaken", resourceCulture);
            }
        }
        
        internal static string tag_CleanupAction_lblDefaultAction {
            get {
                return ResourceManager.GetString("tag_CleanupAction_lblDefaultAction", resourceCulture);
            }
        }
        
        internal static string tag_CleanupAction_lblDeleteDesc {
            get {
                return ResourceManager.GetString("tag_CleanupAction_lblDeleteDesc", resourceCulture);
            }
        }
        
        internal static string tag_CleanupAction_lblQuarantineDesc {
            get {
                return ResourceManager.GetString("tag_CleanupAction_lblQuarantineDesc", resourceCulture);
            }
        }
        
        internal static string tag_CleanupAction_rbDelete {
            get {
                return ResourceManager.GetString("tag_CleanupAction_rbDelete", resourceCulture);
            }
        }
        
        internal static string tag_CleanupAction_rdQuarantine {
            get {
                return ResourceManager.GetString("tag_CleanupAction_rdQuarantine", resourceCulture);
            }
        }
        
        internal static string tag_ColRunType {
            get {
                return ResourceManager.GetString("tag_ColRunType", resourceCulture);
            }
        }
        
        internal static string tag_ColScanType {
            get {
                return ResourceManager.GetString("tag_ColScanType", resourceCulture);
            }
        }
        
        internal static string tag_ConfigureAntiVirusDescription {
            get {
                return ResourceManager.GetString("tag_ConfigureAntiVirusDescription", resourceCulture);
            }
        }
        
        internal static string tag_Confirm_Delete_Rule {
            get {
                return ResourceManager.GetString("tag_Confirm_Delete_Rule", resourceCulture);
            }
        }
        
        internal static string tag_Connected {
            get {
                return ResourceManager.GetString("tag_Connected", resourceCulture);
            }
        }
        
        internal static string tag_Content_Filtering {
            get {
                return ResourceManager.GetString("tag_Content_Filtering", resourceCulture);
            }
        }
        
        internal static string tag_CookiesScanned {
            get {
                return ResourceManager.GetString("tag_CookiesScanned", resourceCulture);
            }
        }
        
        internal static string tag_Copy_ClipBoard {
            get {
                return ResourceManager.GetString("tag_Copy_ClipBoard", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDescription {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDescription", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_btnCancel {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_btnCancel", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_btnCopyPolicy {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_btnCopyPolicy", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_btnNew {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_btnNew", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_lblDefault {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_lblDefault", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_lblDestPolicy {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_lblDestPolicy", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_lblNote {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_lblNote", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_lblSourcePolicy {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_lblSourcePolicy", resourceCulture);
            }
        }
        
        internal static string tag_CopyPolicyDlg_TitleTxt {
            get {
                return ResourceManager.GetString("tag_CopyPolicyDlg_TitleTxt", resourceCulture);
            }
        }
        
        internal static string tag_Custom_Filtering {
            get {
                return ResourceManager.GetString("tag_Custom_Filtering", resourceCulture);
            }
        }
        
        internal static string tag_Custom_Privacy {
            get {
                return ResourceManager.GetString("tag_Custom_Privacy", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_btnBrowse {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_btnBrowse", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_btnScanNow {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_btnScanNow", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_chkbxDrivesAndFolders {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_chkbxDrivesAndFolders", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_chkbxScanCookies {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_chkbxScanCookies", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_chkbxScanRegistry {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_chkbxScanRegistry", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_chkbxScanRunningProcess {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_chkbxScanRunningProcess", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_chkbxShutdownComputer {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_chkbxShutdownComputer", resourceCulture);
            }
        }
        
        internal static string tag_CustomScanScrnDlg_TitleText {
            get {
                return ResourceManager.GetString("tag_CustomScanScrnDlg_TitleText", resourceCulture);
            }
        }
        
        internal static string tag_Date {
            get {
                return ResourceManager.GetString("tag_Date", resourceCulture);
            }
        }
        
        internal static string tag_DateTime {
            get {
                return ResourceManager.GetString("tag_DateTime", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_btnDeepScanSch {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_btnDeepScanSch", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxCookies {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxCookies", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxEnableDeepScan {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxEnableDeepScan", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxFriday {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxFriday", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxMonday {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxMonday", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxProcesses {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxProcesses", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxRegistry {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxRegistry", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxSaturday {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxSaturday", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxSunday {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxSunday", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxThursday {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxThursday", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxTuesday {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxTuesday", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_chkbxWednesday {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_chkbxWednesday", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_grpbxLocations {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_grpbxLocations", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_grpbxOptionallyScan {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_grpbxOptionallyScan", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_lblHours {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_lblHours", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_lblRepeat {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_lblRepeat", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_lblStart {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_lblStart", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_lblStop {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_lblStop", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_rbtnAllLocalDrives {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_rbtnAllLocalDrives", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_rbtnInternalDrives {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_rbtnInternalDrives", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_rbtnScanComplete {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_rbtnScanComplete", resourceCulture);
            }
        }
        
        internal static string tag_DeepScanSch_rbtnSystemDriveOnly {
            get {
                return ResourceManager.GetString("tag_DeepScanSch_rbtnSystemDriveOnly", resourceCulture);
            }
        }
        
        internal static string tag_Default {
            get {
                return ResourceManager.GetString("tag_Default", resourceCulture);
            }
        }
        
        internal static string tag_Default_Filtering {
            get {
                return ResourceManager.GetString("tag_Default_Filtering", resourceCulture);
            }
        }
        
        internal static string tag_Default_Privacy {
            get {
                return ResourceManager.GetString("tag_Default_Privacy", resourceCulture);
            }
        }
        
        internal static string tag_DefVersion {
            get {
                return ResourceManager.GetString("tag_DefVersion", resourceCulture);
            }
        }
        
        internal static string tag_DeletePolicyDescription {
            get {
                return ResourceManager.GetString("tag_DeletePolicyDescription", resourceCulture);
            }
        }
        
        internal static string tag_DelFrmQuar_lblConfirmation {
            get {
                return ResourceManager.GetString("tag_DelFrmQuar_lblConfirmation", resourceCulture);
            }
        }
        
        internal static string tag_DelPolicyDlg_btnNo {
            get {
                return ResourceManager.GetString("tag_DelPolicyDlg_btnNo", resourceCulture);
            }
        }
    }
}
