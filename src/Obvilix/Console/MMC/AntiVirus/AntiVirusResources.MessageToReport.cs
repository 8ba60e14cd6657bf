namespace Obvilix.Console.MMC.AntiVirus {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class AntiVirusResources {

        /// <summary>
        ///   Looks up a localized string similar to You are not licensed to delete a policy that is currently in use..
        /// </summary>
        internal static string tag_Message_PolicyInUse {
            // Each read does a fresh lookup and nothing is cached here. A change to
            // resourceCulture takes effect on the next read, as does a change to the thread's
            // CurrentUICulture when resourceCulture is null.
            get {
                // ResourceManager.GetString returns null when no resource set in the culture
                // fallback chain holds this key. It throws MissingManifestResourceException when
                // no usable resource set can be found at all. Callers that format, measure or
                // concatenate the result should expect null, not an empty string.
                return ResourceManager.GetString("tag_Message_PolicyInUse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to open Help File..
        /// </summary>
        internal static string tag_Message_UnableToOpenHelpFile {
            get {
                // The key literal has to match the resource name exactly. Renaming the property
                // leaves the lookup untouched. Renaming only the literal makes the getter return
                // null, because the resource file still holds the old name.
                return ResourceManager.GetString("tag_Message_UnableToOpenHelpFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Missed.
        /// </summary>
        internal static string tag_Missed_Quick {
            get {
                return ResourceManager.GetString("tag_Missed_Quick", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to More Information.
        /// </summary>
        internal static string tag_MoreInfo {
            get {
                return ResourceManager.GetString("tag_MoreInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MouseOver.
        /// </summary>
        internal static string tag_MouseOver {
            get {
                // The returned text depends on the culture the lookup resolves to. Comparing it
                // against a fixed identifier therefore only matches under the culture the
                // resources were written in.
                return ResourceManager.GetString("tag_MouseOver", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Trusted Zone.
        /// </summary>
        internal static string tag_mtz_AddTrustedZoneDlgTitle {
            get {
                return ResourceManager.GetString("tag_mtz_AddTrustedZoneDlgTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Address Range.
        /// </summary>
        internal static string tag_mtz_cmbValueAddressRange {
            get {
                return ResourceManager.GetString("tag_mtz_cmbValueAddressRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        internal static string tag_mtz_cmbValueNetwork {
            get {
                return ResourceManager.GetString("tag_mtz_cmbValueNetwork", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string tag_mtz_colFCSDescription {
            get {
                // The default text matches tag_Report_Description under a different key, so the
                // two can diverge per culture.
                return ResourceManager.GetString("tag_mtz_colFCSDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit Trusted Zone.
        /// </summary>
        internal static string tag_mtz_EditTrustedZoneDlgTitle {
            get {
                return ResourceManager.GetString("tag_mtz_EditTrustedZoneDlgTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IP Address.
        /// </summary>
        internal static string tag_mtz_IpAddressCol {
            get {
                // The default text matches tag_mtz_lblIpAddress, but the key is separate. A column
                // header and a label can then be translated differently.
                return ResourceManager.GetString("tag_mtz_IpAddressCol", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Address Type.
        /// </summary>
        internal static string tag_mtz_lblAddressType {
            get {
                return ResourceManager.GetString("tag_mtz_lblAddressType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;  First IP Address.
        /// </summary>
        internal static string tag_mtz_lblFirstIpAddress {
            get {
                // The summary shows "&lt;" only because XML doc comments escape it. The stored
                // value really begins with "<" followed by two spaces. Trimming it in code or in a
                // translation changes how the label lines up.
                return ResourceManager.GetString("tag_mtz_lblFirstIpAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IP Address.
        /// </summary>
        internal static string tag_mtz_lblIpAddress {
            get {
                return ResourceManager.GetString("tag_mtz_lblIpAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  Last IP Address.
        /// </summary>
        internal static string tag_mtz_lblLastIpAddress {
            get {
                // The stored value begins with a space that sits before the label text. It pairs
                // with the leading characters of tag_mtz_lblFirstIpAddress, so translations should
                // keep both prefixes.
                return ResourceManager.GetString("tag_mtz_lblLastIpAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mask.
        /// </summary>
        internal static string tag_mtz_lblMask {
            get {
                return ResourceManager.GetString("tag_mtz_lblMask", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modify Trusted Zone.
        /// </summary>
        internal static string tag_mtz_lblModifyTZ {
            get {
                return ResourceManager.GetString("tag_mtz_lblModifyTZ", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Network Exception Rule.
        /// </summary>
        internal static string tag_ned_lblNetExceptionRule {
            get {
                return ResourceManager.GetString("tag_ned_lblNetExceptionRule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Network Rules.
        /// </summary>
        internal static string tag_Network_Rules_Event_Details {
            get {
                return ResourceManager.GetString("tag_Network_Rules_Event_Details", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go ahead and create a new policy to customize the security settings of the selected computers..
        /// </summary>
        internal static string tag_NewPolicyDescription {
            get {
                return ResourceManager.GetString("tag_NewPolicyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Cancel.
        /// </summary>
        internal static string tag_NewPolicyDlg_btnCancel {
            get {
                // On Windows Forms and Win32 controls, a single "&" marks the next letter as the
                // access key and is not drawn. Translations should keep exactly one "&", or the
                // Alt shortcut is lost or a literal ampersand appears.
                return ResourceManager.GetString("tag_NewPolicyDlg_btnCancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;OK.
        /// </summary>
        internal static string tag_NewPolicyDlg_btnOk {
            get {
                // The "&" marks the access key as described for tag_NewPolicyDlg_btnCancel. Two
                // buttons in the same dialog should not end up with the same access letter.
                return ResourceManager.GetString("tag_NewPolicyDlg_btnOk", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt; Policy Name.
        /// </summary>
        internal static string tag_NewPolicyDlg_lblPolicyName {
            // As with tag_mtz_lblFirstIpAddress, the leading "<" and space belong to the value,
            // not to the doc escaping.
            get {
                return ResourceManager.GetString("tag_NewPolicyDlg_lblPolicyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Policy....
        /// </summary>
        internal static string tag_NewPolicyDlg_TitleTxt {
            get {
                // The trailing ellipsis is stored in the text. Translations should keep it,
                // because the title style then matches tag_RenPolicyDlg_TitleTxt.
                return ResourceManager.GetString("tag_NewPolicyDlg_TitleTxt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Script.
        /// </summary>
        internal static string tag_NoScript {
            get {
                return ResourceManager.GetString("tag_NoScript", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not found in Log.
        /// </summary>
        internal static string tag_Not_Found_In_Log {
            get {
                return ResourceManager.GetString("tag_Not_Found_In_Log", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to End date of scan cannot be set before Start date of scan..
        /// </summary>
        internal static string tag_nrd_EndDateError {
            get {
                // Only the message text lives here; this getter performs no date comparison. The
                // wording states the rule that the end must not precede the start, so a check that
                // allows equal dates matches it.
                return ResourceManager.GetString("tag_nrd_EndDateError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OnLoad.
        /// </summary>
        internal static string tag_OnLoad {
            get {
                // Like tag_MouseOver, this is localizable text, not a fixed token. Any equality
                // test against it can fail once a translation exists.
                return ResourceManager.GetString("tag_OnLoad", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OnTimer.
        /// </summary>
        internal static string tag_OnTimer {
            get {
                // This is localizable text under the same rule as tag_OnLoad, so it is not a
                // stable value for matching.
                return ResourceManager.GetString("tag_OnTimer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OnUnload.
        /// </summary>
        internal static string tag_OnUnload {
            get {
                // This is localizable text under the same rule as tag_OnLoad, so it is not a
                // stable value for matching.
                return ResourceManager.GetString("tag_OnUnload", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Outside Server.
        /// </summary>
        internal static string tag_Outside_Server {
            get {
                return ResourceManager.GetString("tag_Outside_Server", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Packets sent to unopened ports.
        /// </summary>
        internal static string tag_Packets_Unopen_Ports_Event_Details {
            get {
                return ResourceManager.GetString("tag_Packets_Unopen_Ports_Event_Details", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permanent.
        /// </summary>
        internal static string tag_Permanent {
            get {
                return ResourceManager.GetString("tag_Permanent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Persistent.
        /// </summary>
        internal static string tag_Persistent {
            get {
                return ResourceManager.GetString("tag_Persistent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy.
        /// </summary>
        internal static string tag_Policy {
            get {
                return ResourceManager.GetString("tag_Policy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy name entered already exists..
        /// </summary>
        internal static string tag_PolicyAlreadyExists {
            get {
                // This supplies the message only; nothing here checks names for uniqueness.
                // Whether the comparison ignores case is decided by the caller, not by this text.
                return ResourceManager.GetString("tag_PolicyAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configure the settings for the selected policy..
        /// </summary>
        internal static string tag_PolicyDetailsDescription {
            get {
                return ResourceManager.GetString("tag_PolicyDetailsDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AM.
        /// </summary>
        internal static string tag_PolicyDlg_AM {
            get {
                // The designator comes from this resource set, not from
                // CultureInfo.DateTimeFormat.AMDesignator. The two can disagree for a culture
                // whose resources lack a translation and fall back to the neutral text.
                return ResourceManager.GetString("tag_PolicyDlg_AM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PM.
        /// </summary>
        internal static string tag_PolicyDlg_PM {
            get {
                // The designator follows the resource fallback chain, like tag_PolicyDlg_AM. It
                // can differ from the designator that DateTime formatting produces for the same
                // culture.
                return ResourceManager.GetString("tag_PolicyDlg_PM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Popup.
        /// </summary>
        internal static string tag_Popup {
            get {
                // This is localizable text under the same rule as tag_MouseOver, so it is not a
                // stable value for matching.
                return ResourceManager.GetString("tag_Popup", resourceCulture);
            }
        }

        internal static string tag_pp_lblAllowedExplaination {
            get {
                return ResourceManager.GetString("tag_pp_lblAllowedExplaination", resourceCulture);
            }
        }

        internal static string tag_pp_lblAllowedInjectors {
            get {
                return ResourceManager.GetString("tag_pp_lblAllowedInjectors", resourceCulture);
            }
        }

        internal static string tag_pp_lblCodeInjection {
            get {
                return ResourceManager.GetString("tag_pp_lblCodeInjection", resourceCulture);
            }
        }

        internal static string tag_pp_lblProcessProtectionDesc {
            get {
                return ResourceManager.GetString("tag_pp_lblProcessProtectionDesc", resourceCulture);
            }
        }

        internal static string tag_pp_lblUnknownAction {
            get {
                return ResourceManager.GetString("tag_pp_lblUnknownAction", resourceCulture);
            }
        }

        internal static string tag_Preview {
            get {
                return ResourceManager.GetString("tag_Preview", resourceCulture);
            }
        }

        internal static string tag_Privacy {
            get {
                return ResourceManager.GetString("tag_Privacy", resourceCulture);
            }
        }

        internal static string tag_Privacy_Settings {
            get {
                return ResourceManager.GetString("tag_Privacy_Settings", resourceCulture);
            }
        }

        internal static string tag_privViewScanHistoryDesc {
            get {
                return ResourceManager.GetString("tag_privViewScanHistoryDesc", resourceCulture);
            }
        }

        internal static string tag_Proces_already_present {
            get {
                return ResourceManager.GetString("tag_Proces_already_present", resourceCulture);
            }
        }

        internal static string tag_Process_Protection_Event_Details {
            get {
                return ResourceManager.GetString("tag_Process_Protection_Event_Details", resourceCulture);
            }
        }

        internal static string tag_Process_withSame_Present {
            get {
                return ResourceManager.GetString("tag_Process_withSame_Present", resourceCulture);
            }
        }

        internal static string tag_ProcessesScanned {
            get {
                return ResourceManager.GetString("tag_ProcessesScanned", resourceCulture);
            }
        }

        internal static string tag_ProcessScanned {
            get {
                return ResourceManager.GetString("tag_ProcessScanned", resourceCulture);
            }
        }

        internal static string tag_Program_Rules_Event_Details {
            get {
                return ResourceManager.GetString("tag_Program_Rules_Event_Details", resourceCulture);
            }
        }

        internal static string tag_PropPageCustomCode_btnEdit {
            get {
                return ResourceManager.GetString("tag_PropPageCustomCode_btnEdit", resourceCulture);
            }
        }

        internal static string tag_PropPageCustomCode_lblLicenseKey {
            get {
                return ResourceManager.GetString("tag_PropPageCustomCode_lblLicenseKey", resourceCulture);
            }
        }

        internal static string tag_PropPageCustomCode_TitleTxt {
            get {
                return ResourceManager.GetString("tag_PropPageCustomCode_TitleTxt", resourceCulture);
            }
        }

        internal static string tag_PropPageServerProperties_btnEdit {
            get {
                return ResourceManager.GetString("tag_PropPageServerProperties_btnEdit", resourceCulture);
            }
        }

        internal static string tag_PropPageServerProperties_lblLicenseKey {
            get {
                return ResourceManager.GetString("tag_PropPageServerProperties_lblLicenseKey", resourceCulture);
            }
        }

        internal static string tag_PropPageServerProperties_TitleTxt {
            get {
                return ResourceManager.GetString("tag_PropPageServerProperties_TitleTxt", resourceCulture);
            }
        }

        internal static string tag_ProxyServer_btnTest {
            get {
                return ResourceManager.GetString("tag_ProxyServer_btnTest", resourceCulture);
            }
        }

        internal static string tag_ProxyServer_chkbxAutoConfigScript {
            get {
                return ResourceManager.GetString("tag_ProxyServer_chkbxAutoConfigScript", resourceCulture);
            }
        }

        internal static string tag_ProxyServer_chkbxUpdateWebServer {
            get {
                return ResourceManager.GetString("tag_ProxyServer_chkbxUpdateWebServer", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_AuthType {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_AuthType", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_btnClose {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_btnClose", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_Domain {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_Domain", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_Exception {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_Exception", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_lblProxyTestResults {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_lblProxyTestResults", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_ProxyPort {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_ProxyPort", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_ProxyServer {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_ProxyServer", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_ProxySettings {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_ProxySettings", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_ProxyTest {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_ProxyTest", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_TestFailed {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_TestFailed", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_Testing {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_Testing", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_TestSucceed {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_TestSucceed", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_TitleText {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_TitleText", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_UseAuthentication {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_UseAuthentication", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_UseProxy {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_UseProxy", resourceCulture);
            }
        }

        internal static string tag_ProxySettingsResultDlg_UserName {
            get {
                return ResourceManager.GetString("tag_ProxySettingsResultDlg_UserName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must have Administrator privileges to modify the [Default Policy].
        /// </summary>
        internal static string tag_psn_OnlyAdminCanModifyDefaultPolicy {
            get {
                // The square brackets are part of the stored text and enclose the policy's display
                // name. A translation that renames that policy should keep the name in step with
                // the name shown elsewhere.
                return ResourceManager.GetString("tag_psn_OnlyAdminCanModifyDefaultPolicy", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_btnQuickScanSch {
            get {
                return ResourceManager.GetString("tag_QckScanSch_btnQuickScanSch", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxCookies {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxCookies", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxEnableQuickScan {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxEnableQuickScan", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxFriday {
            // Each weekday checkbox reads its own key, so day names here come from the resource
            // set, not from CultureInfo.DateTimeFormat.DayNames. A culture that lacks one of these
            // keys shows the neutral-language day instead.
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxFriday", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxMonday {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxMonday", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxProcesses {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxProcesses", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxRegistry {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxRegistry", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxSaturday {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxSaturday", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxSunday {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxSunday", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxThursday {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxThursday", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxTuesday {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxTuesday", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_chkbxWednesday {
            get {
                return ResourceManager.GetString("tag_QckScanSch_chkbxWednesday", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_grpbxLocations {
            get {
                return ResourceManager.GetString("tag_QckScanSch_grpbxLocations", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_grpbxOptionallyScan {
            get {
                return ResourceManager.GetString("tag_QckScanSch_grpbxOptionallyScan", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_lblHours {
            get {
                return ResourceManager.GetString("tag_QckScanSch_lblHours", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_lblRepeat {
            get {
                return ResourceManager.GetString("tag_QckScanSch_lblRepeat", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_lblStart {
            get {
                return ResourceManager.GetString("tag_QckScanSch_lblStart", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_lblStop {
            get {
                return ResourceManager.GetString("tag_QckScanSch_lblStop", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_rbtnAllLocalDrives {
            get {
                return ResourceManager.GetString("tag_QckScanSch_rbtnAllLocalDrives", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_rbtnInternalDrives {
            get {
                return ResourceManager.GetString("tag_QckScanSch_rbtnInternalDrives", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_rbtnScanComplete {
            get {
                return ResourceManager.GetString("tag_QckScanSch_rbtnScanComplete", resourceCulture);
            }
        }

        internal static string tag_QckScanSch_rbtnSystemDriveOnly {
            get {
                return ResourceManager.GetString("tag_QckScanSch_rbtnSystemDriveOnly", resourceCulture);
            }
        }

        internal static string tag_QuarEvntDlg_btnClose {
            get {
                return ResourceManager.GetString("tag_QuarEvntDlg_btnClose", resourceCulture);
            }
        }

        internal static string tag_QuarEvntDlg_dgvColInformation {
            get {
                return ResourceManager.GetString("tag_QuarEvntDlg_dgvColInformation", resourceCulture);
            }
        }

        internal static string tag_QuarEvntDlg_dgvColType {
            get {
                return ResourceManager.GetString("tag_QuarEvntDlg_dgvColType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quarantined Event Details.
        /// </summary>
        internal static string tag_QuarEvntDlg_lblQuarEvntDetails {
            get {
                return ResourceManager.GetString("tag_QuarEvntDlg_lblQuarEvntDetails", resourceCulture);
            }
        }

        internal static string tag_QuarEvntDlg_lblRiskTraces {
            get {
                return ResourceManager.GetString("tag_QuarEvntDlg_lblRiskTraces", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RAS.
        /// </summary>
        internal static string tag_RAS {
            get {
                return ResourceManager.GetString("tag_RAS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Example:  someServer.somedomain.com.
        /// </summary>
        internal static string tag_rd_lblExample {
            get {
                // This is display text only, with a sample host name. It is not used as a default
                // or as a validation pattern in this getter.
                return ResourceManager.GetString("tag_rd_lblExample", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Assign a new policy to the selected computer(s)..
        /// </summary>
        internal static string tag_ReassignPolicyDescription {
            get {
                return ResourceManager.GetString("tag_ReassignPolicyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt; New Policy.
        /// </summary>
        internal static string tag_ReassignPolicyDlg_Assignpolicy {
            // The leading "<" and space are part of the stored text, as in
            // tag_NewPolicyDlg_lblPolicyName.
            get {
                return ResourceManager.GetString("tag_ReassignPolicyDlg_Assignpolicy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Chosen Computer(s).
        /// </summary>
        internal static string tag_ReassignPolicyDlg_ChosenWks {
            get {
                return ResourceManager.GetString("tag_ReassignPolicyDlg_ChosenWks", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Asign New Policy....
        /// </summary>
        internal static string tag_ReassignPolicyDlg_Title {
            get {
                return ResourceManager.GetString("tag_ReassignPolicyDlg_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Referer.
        /// </summary>
        internal static string tag_Referer {
            get {
                return ResourceManager.GetString("tag_Referer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh Agent....
        /// </summary>
        internal static string tag_RefreshAntiVirusDescription {
            get {
                return ResourceManager.GetString("tag_RefreshAntiVirusDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry Scanned.
        /// </summary>
        internal static string tag_RegistryScanned {
            get {
                return ResourceManager.GetString("tag_RegistryScanned", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Removed.
        /// </summary>
        internal static string tag_Removed {
            get {
                return ResourceManager.GetString("tag_Removed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rename the selected policy with a new name..
        /// </summary>
        internal static string tag_RenamePolicyDescription {
            get {
                return ResourceManager.GetString("tag_RenamePolicyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Cancel.
        /// </summary>
        internal static string tag_RenPolicyDlg_btnCancel {
            get {
                // The default text equals tag_NewPolicyDlg_btnCancel but is stored under its own
                // key. Each dialog's button can then be translated, or its access key moved, on
                // its own.
                return ResourceManager.GetString("tag_RenPolicyDlg_btnCancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;OK.
        /// </summary>
        internal static string tag_RenPolicyDlg_btnOK {
            get {
                // This shares its default text with tag_NewPolicyDlg_btnOk under a separate key.
                // Editing one resource does not change the other.
                return ResourceManager.GetString("tag_RenPolicyDlg_btnOK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Existing Policy Name.
        /// </summary>
        internal static string tag_RenPolicyDlg_lblExistPolicyName {
            get {
                return ResourceManager.GetString("tag_RenPolicyDlg_lblExistPolicyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Policy Name.
        /// </summary>
        internal static string tag_RenPolicyDlg_lblNewPolicyName {
            get {
                return ResourceManager.GetString("tag_RenPolicyDlg_lblNewPolicyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy Name.
        /// </summary>
        internal static string tag_RenPolicyDlg_lblPolicyName {
            get {
                return ResourceManager.GetString("tag_RenPolicyDlg_lblPolicyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rename Policy....
        /// </summary>
        internal static string tag_RenPolicyDlg_TitleTxt {
            get {
                return ResourceManager.GetString("tag_RenPolicyDlg_TitleTxt", resourceCulture);
            }
        }

        internal static string tag_Rep_FirewallDailyNetworkActivity {
            get {
                return ResourceManager.GetString("tag_Rep_FirewallDailyNetworkActivity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wks. Name.
        /// </summary>
        internal static string tag_Rep_FirewallDNADescription {
            get {
                return ResourceManager.GetString("tag_Rep_FirewallDNADescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        internal static string tag_rep_ReportComment {
            // This key starts with lowercase "rep" while its neighbours use "Rep". Lookups are
            // case-sensitive unless IgnoreCase is set on the ResourceManager, so this casing must
            // stay in step with the resource name.
            get {
                return ResourceManager.GetString("tag_rep_ReportComment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access is denied..
        /// </summary>
        internal static string tag_RepNoti_AccessDenied {
            get {
                return ResourceManager.GetString("tag_RepNoti_AccessDenied", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Errors occurred while exporting report..
        /// </summary>
        internal static string tag_RepNoti_CommonErrorMsg {
            get {
                return ResourceManager.GetString("tag_RepNoti_CommonErrorMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Obvilix Reports Notification.
        /// </summary>
        internal static string tag_RepNoti_DlgCaption {
            get {
                return ResourceManager.GetString("tag_RepNoti_DlgCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File path or name is too long..
        /// </summary>
        internal static string tag_RepNoti_PathOrNameTooLong {
            get {
                return ResourceManager.GetString("tag_RepNoti_PathOrNameTooLong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Action Taken.
        /// </summary>
        internal static string tag_Report_ActionTaken {
            get {
                return ResourceManager.GetString("tag_Report_ActionTaken", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Age.
        /// </summary>
        internal static string tag_Report_Age {
            get {
                return ResourceManager.GetString("tag_Report_Age", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application.
        /// </summary>
        internal static string tag_Report_Application {
            get {
                return ResourceManager.GetString("tag_Report_Application", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ARP (In).
        /// </summary>
        internal static string tag_Report_ARPIn {
            get {
                // This is paired with tag_Report_ARPOut. The pair differs only in the direction
                // suffix inside the text, not in any separate argument.
                return ResourceManager.GetString("tag_Report_ARPIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ARP (Out).
        /// </summary>
        internal static string tag_Report_ARPOut {
            get {
                return ResourceManager.GetString("tag_Report_ARPOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachment Name.
        /// </summary>
        internal static string tag_Report_AttachmentName {
            get {
                return ResourceManager.GetString("tag_Report_AttachmentName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AV Version.
        /// </summary>
        internal static string tag_Report_AV_Version {
            get {
                return ResourceManager.GetString("tag_Report_AV_Version", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cookies.
        /// </summary>
        internal static string tag_Report_Cookies {
            get {
                return ResourceManager.GetString("tag_Report_Cookies", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        internal static string tag_Report_Data {
            get {
                return ResourceManager.GetString("tag_Report_Data", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string tag_Report_Date {
            get {
                return ResourceManager.GetString("tag_Report_Date", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date Added.
        /// </summary>
        internal static string tag_Report_DateAdded {
            get {
                return ResourceManager.GetString("tag_Report_DateAdded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date of Last Scan.
        /// </summary>
        internal static string tag_Report_DateOf_LastScanned {
            get {
                return ResourceManager.GetString("tag_Report_DateOf_LastScanned", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date of Last Detection.
        /// </summary>
        internal static string tag_Report_DateOf_LastTDetected {
            get {
                return ResourceManager.GetString("tag_Report_DateOf_LastTDetected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date of Last Update.
        /// </summary>
        internal static string tag_Report_DateOf_LastUpdate {
            get {
                return ResourceManager.GetString("tag_Report_DateOf_LastUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Def Version.
        /// </summary>
        internal static string tag_Report_DefVersion {
            get {
                return ResourceManager.GetString("tag_Report_DefVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Definitions Version.
        /// </summary>
        internal static string tag_Report_DefVersionTitle {
            get {
                return ResourceManager.GetString("tag_Report_DefVersionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deleted.
        /// </summary>
        internal static string tag_Report_Deleted {
            get {
                return ResourceManager.GetString("tag_Report_Deleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string tag_Report_Description {
            get {
                return ResourceManager.GetString("tag_Report_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Detail.
        /// </summary>
        internal static string tag_Report_Detail {
            get {
                return ResourceManager.GetString("tag_Report_Detail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Domain.
        /// </summary>
        internal static string tag_Report_Domain {
            get {
                return ResourceManager.GetString("tag_Report_Domain", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Event Date.
        /// </summary>
        internal static string tag_Report_EventDate {
            get {
                return ResourceManager.GetString("tag_Report_EventDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string tag_Report_EventType {
            get {
                return ResourceManager.GetString("tag_Report_EventType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Filename.
        /// </summary>
        internal static string tag_Report_Filename {
            get {
                return ResourceManager.GetString("tag_Report_Filename", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Files.
        /// </summary>
        internal static string tag_Report_Files {
            get {
                return ResourceManager.GetString("tag_Report_Files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ICMP (In).
        /// </summary>
        internal static string tag_Report_ICMPIn {
            get {
                // The direction suffix in parentheses is part of the stored value. Each direction
                // has its own key, so "In" and "Out" columns stay distinct even where a
                // translation uses one word for both protocols.
                return ResourceManager.GetString("tag_Report_ICMPIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ICMP (Out).
        /// </summary>
        internal static string tag_Report_ICMPOut {
            get {
                return ResourceManager.GetString("tag_Report_ICMPOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Item.
        /// </summary>
        internal static string tag_Report_Item {
            get {
                return ResourceManager.GetString("tag_Report_Item", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Scan (days).
        /// </summary>
        internal static string tag_Report_LastScan {
            get {
                // The header text states the unit as days, so whatever fills the column it labels
                // should be a count of days.
                return ResourceManager.GetString("tag_Report_LastScan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Scan (days).
        /// </summary>
        internal static string tag_Report_LastScanTitle {
            get {
                // This has the same default text as tag_Report_LastScan under a different key. The
                // two can drift apart once translated.
                return ResourceManager.GetString("tag_Report_LastScanTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Monitor Type.
        /// </summary>
        internal static string tag_Report_MonitorType {
            get {
                return ResourceManager.GetString("tag_Report_MonitorType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No computer(s) present.
        /// </summary>
        internal static string tag_Report_NoWksPresentErr {
            get {
                return ResourceManager.GetString("tag_Report_NoWksPresentErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Occurrence.
        /// </summary>
        internal static string tag_Report_Occurrence {
            get {
                return ResourceManager.GetString("tag_Report_Occurrence", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Original Location.
        /// </summary>
        internal static string tag_Report_OriginalLocation {
            get {
                return ResourceManager.GetString("tag_Report_OriginalLocation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Other (In).
        /// </summary>
        internal static string tag_Report_OtherIn {
            get {
                return ResourceManager.GetString("tag_Report_OtherIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Other (Out).
        /// </summary>
        internal static string tag_Report_OtherOut {
            get {
                return ResourceManager.GetString("tag_Report_OtherOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Policy.
        /// </summary>
        internal static string tag_Report_Policy {
            get {
                return ResourceManager.GetString("tag_Report_Policy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processes.
        /// </summary>
        internal static string tag_Report_Processes {
            get {
                return ResourceManager.GetString("tag_Report_Processes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quarantined.
        /// </summary>
        internal static string tag_Report_Quarantined {
            get {
                return ResourceManager.GetString("tag_Report_Quarantined", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quarantined.
        /// </summary>
        internal static string tag_Report_QuarantinedB {
            get {
                // The default text is the same as tag_Report_Quarantined, but the key differs.
                // Translations may diverge, so code that needs the same wording in both places
                // should read the same property.
                return ResourceManager.GetString("tag_Report_QuarantinedB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quarantined by.
        /// </summary>
        internal static string tag_Report_QuarantinedBy {
            get {
                return ResourceManager.GetString("tag_Report_QuarantinedBy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Registry.
        /// </summary>
        internal static string tag_Report_Registry {
            get {
                return ResourceManager.GetString("tag_Report_Registry", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Risk Category.
        /// </summary>
        internal static string tag_Report_RiskCategory {
            get {
                return ResourceManager.GetString("tag_Report_RiskCategory", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Risk Level.
        /// </summary>
        internal static string tag_Report_RiskLevel {
            get {
                return ResourceManager.GetString("tag_Report_RiskLevel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Risk Name.
        /// </summary>
        internal static string tag_Report_RiskName {
            get {
                return ResourceManager.GetString("tag_Report_RiskName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan Engine Version.
        /// </summary>
        internal static string tag_Report_ScanEngineVersion {
            get {
                return ResourceManager.GetString("tag_Report_ScanEngineVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan Engine Version (Version 5.3.4.0 and higher).
        /// </summary>
        internal static string tag_Report_ScanEngineVersionTitle {
            // The stored text embeds a version threshold as plain words. It is not compared with
            // any engine version here, so changing the threshold means editing every translation.
            get {
                return ResourceManager.GetString("tag_Report_ScanEngineVersionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan History.
        /// </summary>
        internal static string tag_Report_ScanHistoryTitle {
            get {
                return ResourceManager.GetString("tag_Report_ScanHistoryTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Subsystem.
        /// </summary>
        internal static string tag_Report_Subsystem {
            get {
                return ResourceManager.GetString("tag_Report_Subsystem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TCP (In).
        /// </summary>
        internal static string tag_Report_TCPIn {
            get {
                return ResourceManager.GetString("tag_Report_TCPIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TCP (Out).
        /// </summary>
        internal static string tag_Report_TCPOut {
            get {
                return ResourceManager.GetString("tag_Report_TCPOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Threat Count.
        /// </summary>
        internal static string tag_Report_ThreatCount {
            get {
                return ResourceManager.GetString("tag_Report_ThreatCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Threat Name.
        /// </summary>
        internal static string tag_Report_ThreatName {
            get {
                return ResourceManager.GetString("tag_Report_ThreatName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total Found.
        /// </summary>
        internal static string tag_Report_TotalFound {
            get {
                return ResourceManager.GetString("tag_Report_TotalFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total Occurrence.
        /// </summary>
        internal static string tag_Report_TotalOccurrence {
            get {
                return ResourceManager.GetString("tag_Report_TotalOccurrence", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trace Type.
        /// </summary>
        internal static string tag_Report_TraceType {
            get {
                return ResourceManager.GetString("tag_Report_TraceType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UDP (In).
        /// </summary>
        internal static string tag_Report_UDPIn {
            get {
                return ResourceManager.GetString("tag_Report_UDPIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UDP (Out).
        /// </summary>
        internal static string tag_Report_UDPOut {
            get {
                return ResourceManager.GetString("tag_Report_UDPOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Work_Group.
        /// </summary>
        internal static string tag_Report_WorkGroup {
            get {
                // The default text here contains an underscore, while tag_Report_WorkGroupTitle
                // uses a space. They are separate resources, and changing one leaves the other as
                // it was.
                return ResourceManager.GetString("tag_Report_WorkGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Work Group.
        /// </summary>
        internal static string tag_Report_WorkGroupTitle {
            get {
                return ResourceManager.GetString("tag_Report_WorkGroupTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Computer.
        /// </summary>
        internal static string tag_Report_Workstation {
            get {
                return ResourceManager.GetString("tag_Report_Workstation", resourceCulture);
            }
        }
    }
}
