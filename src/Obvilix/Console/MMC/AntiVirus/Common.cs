/*
 * Fixed numeric codes for the antivirus console. They cover virus definition update results and
 * relay server states, web filter actions and notification kinds, threat levels, definition trace
 * kinds, system event descriptions and types, and trusted address kinds. None of the types holds
 * code or state; each is a plain enum whose numbers are set explicitly or by position. Most
 * members carry a System.ComponentModel.Description attribute holding a tag string such as
 * tag_Blocked, so reading that attribute by reflection gives the tag, not the member name. Several
 * enums add LowerBound and UpperBound members just outside the named values so a range test can
 * bracket them; being real members, these also appear in Enum.GetValues and Enum.GetNames.
 */
using System;
using System.Net;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Result codes of a virus definition update.
    /// </summary>
    public enum VirusDefUpdateErrorCode
    {
        /// <summary>
        /// Values 0 to 6 share the number range of VirusDefServerStatus but not its meanings: 1 is
        /// NoDefs here and Checking there, where NoDefs is 5. Only LicExpired matches, at 6, so
        /// converting between the two needs a mapping by name rather than a cast.
        /// </summary>
        VirusDefUpdateErrorCode_Success			    = 0,
        VirusDefUpdateErrorCode_NoDefs			    = 1,
        VirusDefUpdateErrorCode_Failed 			    = 2,
        VirusDefUpdateErrorCode_FailedToSave 		= 3,
        VirusDefUpdateErrorCode_FailedToConnectServer = 4,
        VirusDefUpdateErrorCode_DownLoading		    = 5,	// Def downloading is in progress.
        VirusDefUpdateErrorCode_LicExpired          = 6

    };

    /// <summary>
    /// Download states reported by the virus definition relay server.
    /// </summary>
    public enum VirusDefServerStatus
    {
        /// <summary>
        /// States run from NotStarted 0 through the in-progress Checking 1 and Downloading 2 to the
        /// outcomes 3 to 6. For example, casting Downloading (2) to VirusDefUpdateErrorCode yields
        /// Failed, not DownLoading (5).
        /// </summary>
        AntiVirusUpdateEngine_NotStarted    = 0,
        AntiVirusUpdateEngine_Checking      = 1,
        AntiVirusUpdateEngine_Downloading   = 2,
        AntiVirusUpdateEngine_Failed        = 3,
        AntiVirusUpdateEngine_Success       = 4,
        AntiVirusUpdateEngine_NoDefs        = 5,
        AntiVirusUpdateEngine_LicExpired    = 6
    };

    /// <summary>
    /// Error codes of the update web services, apart from the relay's VirusDefUpdateErrorCode values.
    /// </summary>
    public enum UpdateErrorCode
    {
        /// <summary>
        /// Both codes are negative, so they can share an int with a VirusDefUpdateErrorCode (0 to
        /// 6) without colliding; -2, for example, cannot be read as any relay result.
        /// </summary>
        WEBSERVICES_GENERAL_ERROR   = -1,
        UPDATE_DISABLED             = -2
    };

    /// <summary>
    /// int is already the default underlying type of an enum, so the explicit : int clause does not
    /// change storage or values.
    /// </summary>
    public enum WFActionEnum : int
    {
        /// <summary>
        /// Default is -1 and has no Description, so no DescriptionAttribute is found for it.
        /// Blocked is pinned at 0 and Removed follows by position as 1.
        /// </summary>
        Default = -1,
        [System.ComponentModel.Description("tag_Blocked")]
        Blocked = 0,
        [System.ComponentModel.Description("tag_Removed")]
        Removed,
    };

    public enum WFNotificationType : int
    {
        /// <summary>
        /// Only Default and Cookie have explicit numbers; the rest count up by position from Script
        /// 1 to BadUrl 6. Inserting a member between them would renumber every later one, so new
        /// kinds belong at the end.
        /// </summary>
        Default = -1,
        /// <summary>
        /// Unlike its neighbours, this tag is not tag_ plus the member name, so tags cannot be
        /// built from member names and must be read from the attribute.
        /// </summary>
        [System.ComponentModel.Description("tag_ThreatActnDlg_TCookie")]
        Cookie = 0,
        [System.ComponentModel.Description("tag_Script")]
        Script,
        [System.ComponentModel.Description("tag_Ads")]
        Ads,
        [System.ComponentModel.Description("tag_Referer")]
        Referer,
        [System.ComponentModel.Description("tag_Privacy")]
        Privacy,
        [System.ComponentModel.Description("tag_Popup")]
        Popup,
        [System.ComponentModel.Description("tag_BadUrl")]
        BadUrl
    };

    [Serializable]
    public enum ThreatLevelEnum 
    {
        /// <summary>
        /// Default (-1) lies below LowerBound (0), outside the bounded range.
        /// </summary>
        Default=-1,
        /// <summary>
        /// Levels run from Severe 1 up by position to Low 5, so a smaller number means a more
        /// severe level, and an ascending sort puts Severe first.
        /// </summary>
        [System.ComponentModel.Description("tag_Service_Level_Severe")]
        Threat_Level_Severe = 1,
        [System.ComponentModel.Description("tag_Service_Level_High")]
        Threat_Level_High,
        [System.ComponentModel.Description("tag_Service_Level_Elevated")]
        Threat_Level_Elevated,
        [System.ComponentModel.Description("tag_Service_Level_Moderate")]
        Threat_Level_Moderate,
        [System.ComponentModel.Description("tag_Service_Level_Low")]
        Threat_Level_Low,
        /// <summary>
        /// The bounds 0 and 14 enclose the named levels 1 to 5 with room above them, so a number
        /// from 6 to 13 passes a strict bounds test yet names no level.
        /// </summary>
        LowerBound = 0, 
        UpperBound = 14
    }

    [Serializable]
    public enum ThreatDefinitionsTraceEnum
    {
        /// <summary>
        /// Every trace kind has an explicit number, so listing order does not set values.
        /// ARCHIVE_MEMBER is listed ninth but is 18, and no member has 8 or 9, so casting those
        /// numbers gives a value that Enum.IsDefined rejects.
        /// </summary>
        [System.ComponentModel.Description("tag_TDef_TRACE_URL")]
        ThreatDefinitions_TRACE_URL = 0,
        [System.ComponentModel.Description("tag_TDef_TRACE_COOKIE")]
        ThreatDefinitions_TRACE_COOKIE = 1,
        [System.ComponentModel.Description("tag_TDef_TRACE_PROCESS")]
        ThreatDefinitions_TRACE_PROCESS = 2,
        [System.ComponentModel.Description("tag_TDef_TRACE_REGISTRY")]
        ThreatDefinitions_TRACE_REGISTRY = 3,
        [System.ComponentModel.Description("tag_TDef_TRACE_FILE_FULL_PATH")]
        ThreatDefinitions_TRACE_FILE_FULL_PATH = 4,
        /// <summary>
        /// FOLDER carries tag_TDef_TRACE_FOLDE and MANAGED_FILE_PATH carries
        /// tag_TDef_TRACE_FILE_PATH, so a tag here does not always match the member name.
        /// </summary>
        [System.ComponentModel.Description("tag_TDef_TRACE_FOLDE")]
        ThreatDefinitions_TRACE_FOLDER = 5,
        [System.ComponentModel.Description("tag_TDef_TRACE_MD5")]
        ThreatDefinitions_TRACE_MD5 = 6,
        [System.ComponentModel.Description("tag_TDef_TRACE_FILENAME")]
        ThreatDefinitions_TRACE_FILENAME = 7,
        [System.ComponentModel.Description("tag_TDef_TRACE_ARCHIVE_MEMBER")]
        ThreatDefinitions_TRACE_ARCHIVE_MEMBER = 18,
        [System.ComponentModel.Description("tag_TDef_TRACE_FILE_EXTN")]
        ThreatDefinitions_TRACE_FILE_EXTN = 10,
        [System.ComponentModel.Description("tag_TDef_TRACE_MANAGED_KEY")]
        ThreatDefinitions_TRACE_MANAGED_KEY = 11,
        [System.ComponentModel.Description("tag_TDef_TRACE_MANAGED_EXE")]
        ThreatDefinitions_TRACE_MANAGED_EXE = 12,
        [System.ComponentModel.Description("tag_TDef_TRACE_FILE_PATH")]
        ThreatDefinitions_TRACE_MANAGED_FILE_PATH = 13,
        [System.ComponentModel.Description("tag_TDef_TRACE_MANAGED_MD5")]
        ThreatDefinitions_TRACE_MANAGED_MD5 = 14,
        [System.ComponentModel.Description("tag_TDef_TRACE_MEM_SIG")]
        ThreatDefinitions_TRACE_MEM_SIG = 15,
        [System.ComponentModel.Description("tag_TDef_TRACE_BUFFER")]
        ThreatDefinitions_TRACE_BUFFER = 16,
        [System.ComponentModel.Description("tag_TDef_TRACE_DEF_DATE")]
        ThreatDefinitions_TRACE_DEF_DATE = 17,
        [System.ComponentModel.Description("tag_TDef_TRACE_PROCESS_MODULE")]
        ThreatDefinitions_TRACE_PROCESS_MODULE = 19,
        [System.ComponentModel.Description("tag_TDef_TRACE_PROCESS_THREAD")]
        ThreatDefinitions_TRACE_PROCESS_THREAD = 20,
        [System.ComponentModel.Description("tag_TDef_TRACE_PROCESS_MEMORY")]
        ThreatDefinitions_TRACE_PROCESS_MEMORY = 21,
        [System.ComponentModel.Description("tag_TDef_TRACE_SYSTEM_MODULE")]
        ThreatDefinitions_TRACE_SYSTEM_MODULE = 22,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_SSDT")]
        ThreatDefinitions_TRACE_HOOK_SSDT = 23,
        [System.ComponentModel.Description("tag_TDef_TRACE_NTDLL_EXPORT")]
        ThreatDefinitions_TRACE_NTDLL_EXPORT = 24,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_NTOS_EXPORT")]
        ThreatDefinitions_TRACE_HOOK_NTOS_EXPORT = 25,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_IAT")]
        ThreatDefinitions_TRACE_HOOK_IAT = 26,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_SYSENTER")]
        ThreatDefinitions_TRACE_HOOK_SYSENTER = 27,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_DEVICES")]
        ThreatDefinitions_TRACE_HOOK_DEVICES = 28,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_CODE_SECTION_RING0")]
        ThreatDefinitions_TRACE_HOOK_CODE_SECTION_RING0 = 29,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_CODE_SECTION_RING3")]
        ThreatDefinitions_TRACE_HOOK_CODE_SECTION_RING3 = 30,
        [System.ComponentModel.Description("tag_TDef_TRACE_HOOK_IDT")]
        ThreatDefinitions_TRACE_HOOK_IDT = 31,
        [System.ComponentModel.Description("tag_TDef_TRACE_MBR")]
        ThreatDefinitions_TRACE_MBR = 32,
        /// <summary>
        /// LowerBound -1 and UpperBound 33 sit one past the named range 0 to 32, so LowerBound &lt;
        /// v &lt; UpperBound holds for every member but also for the unnamed 8 and 9.
        /// </summary>
        LowerBound = -1,
        UpperBound = 33
    };

    [Serializable]
    //***************************************************
    //Enum is used to display the appropriate system event
    //***************************************************
    public enum SystemEventDescriptionEnum
    {
        /// <summary>
        /// System_Event_Undefined is 0, the value an unassigned field of this type holds, so a
        /// description that was never set reads as undefined rather than as a real event.
        /// </summary>
        [System.ComponentModel.Description("tag_System_Event_Undefined")]
        System_Event_Undefined = 0,
        /// <summary>
        /// Areas begin in blocks: service 1 to 5, ThreatNet 6 to 8, AP 9 to 15, software 16 to 20,
        /// definitions 21 to 32, scans 33 to 42, quarantine 43 to 47, email 48 to 53, registration
        /// 54 and 55. Members from 57 on add to these areas outside their blocks
        /// (System_Service_Sleep is 60), so an area cannot be recognised by number range alone.
        /// </summary>
        [System.ComponentModel.Description("tag_System_Service_Stop_Shutdown")]
        System_Service_Stop_Shutdown = 1,
        [System.ComponentModel.Description("tag_System_Service_Stop_User")]
        System_Service_Stop_User = 2,
        [System.ComponentModel.Description("tag_System_Service_Start")]
        System_Service_Start = 3,
        [System.ComponentModel.Description("tag_System_Service_Pause")]
        System_Service_Pause = 4,
        [System.ComponentModel.Description("tag_System_Service_Resume")]
        System_Service_Resume = 5,
        [System.ComponentModel.Description("tag_System_ThreatNet_Transfer_Failed")]
        System_ThreatNet_Transfer_Failed = 6,
        [System.ComponentModel.Description("tag_System_ThreatNet_Transfer_Occurred")]
        System_ThreatNet_Transfer_Occurred = 7,
        [System.ComponentModel.Description("tag_System_ThreatNet_Start_Controller_Failed")]
        System_ThreatNet_Start_Controller_Failed = 8,
        [System.ComponentModel.Description("tag_System_AP_Enabled")]
        System_AP_Enabled = 9,
        [System.ComponentModel.Description("tag_System_AP_Disabled")]
        System_AP_Disabled = 10,
        [System.ComponentModel.Description("tag_System_AP_Config_Changed")]
        System_AP_Config_Changed = 11,
        [System.ComponentModel.Description("tag_System_AP_Enable_Failed")]
        System_AP_Enable_Failed = 12,
        [System.ComponentModel.Description("tag_System_AP_Disable_Failed")]
        System_AP_Disable_Failed = 13,
        [System.ComponentModel.Description("tag_System_AP_Reboot_Required")]
        System_AP_Reboot_Required = 14,
        [System.ComponentModel.Description("tag_System_AP_Enabled_FailedNoDefs")]
        System_AP_Enabled_FailedNoDefs = 15,
        [System.ComponentModel.Description("tag_System_Software_Downloaded_Manual")]
        System_Software_Downloaded_Manual = 16,
        [System.ComponentModel.Description("tag_System_Software_Downloaded_Scheduled")]
        System_Software_Downloaded_Scheduled = 17,
        [System.ComponentModel.Description("tag_System_Software_Download_Failed")]
        System_Software_Download_Failed = 18,
        [System.ComponentModel.Description("tag_System_Software_Download_Failed_Before_Request")]
        System_Software_Download_Failed_Before_Request = 19,
        [System.ComponentModel.Description("tag_System_Software_Start_Controller_Failed")]
        System_Software_Start_Controller_Failed = 20,
        [System.ComponentModel.Description("tag_System_Defs_Check_Scheduled")]
        System_Defs_Check_Scheduled = 21,
        [System.ComponentModel.Description("tag_System_Defs_Check_Manual")]
        System_Defs_Check_Manual = 22,
        [System.ComponentModel.Description("tag_System_Defs_Check_Full")]
        System_Defs_Check_Full = 23,
        [System.ComponentModel.Description("tag_System_Defs_Downloaded")]
        System_Defs_Downloaded = 24,
        [System.ComponentModel.Description("tag_System_Defs_Applied")]
        System_Defs_Applied = 25,
        [System.ComponentModel.Description("tag_System_Defs_Cancelled")]
        System_Defs_Cancelled = 26,
        [System.ComponentModel.Description("tag_System_Defs_Download_Failed")]
        System_Defs_Download_Failed = 27,
        [System.ComponentModel.Description("tag_System_Defs_Download_Failed_Before_Request")]
        System_Defs_Download_Failed_Before_Request = 28,
        [System.ComponentModel.Description("tag_System_Defs_Start_Controller_Failed")]
        System_Defs_Start_Controller_Failed = 29,
        [System.ComponentModel.Description("tag_System_Defs_No_Registration")]
        System_Defs_No_Registration = 30,
        [System.ComponentModel.Description("tag_System_Defs_Auto_Internet_Off")]
        System_Defs_Auto_Internet_Off = 31,
        [System.ComponentModel.Description("tag_System_Defs_Controller_Disabled")]
        System_Defs_Controller_Disabled = 32,
        [System.ComponentModel.Description("tag_System_Scan_Completed_Scheduled_Deep")]
        System_Scan_Completed_Scheduled_Deep = 33,
        [System.ComponentModel.Description("tag_System_Scan_Completed_Manual_Deep")]
        System_Scan_Completed_Manual_Deep = 34,
        [System.ComponentModel.Description("tag_System_Scan_Completed_Scheduled_Quick")]
        System_Scan_Completed_Scheduled_Quick = 35,
        [System.ComponentModel.Description("tag_System_Scan_Completed_Manual_Quick")]
        System_Scan_Completed_Manual_Quick = 36,
        [System.ComponentModel.Description("tag_System_Scan_Completed_Scheduled_Custom")]
        System_Scan_Completed_Scheduled_Custom = 37,
        [System.ComponentModel.Description("tag_System_Scan_Completed_Manual_Custom")]
        System_Scan_Completed_Manual_Custom = 38,
        [System.ComponentModel.Description("tag_System_Scan_Cancelled")]
        System_Scan_Cancelled = 39,
        [System.ComponentModel.Description("tag_System_Scan_Reboot_Required")]
        System_Scan_Reboot_Required = 40,
        [System.ComponentModel.Description("tag_System_Scan_FailedNoDefs")]
        System_Scan_FailedNoDefs = 41,
        [System.ComponentModel.Description("tag_System_Scan_Start_Controller_Failed")]
        System_Scan_Start_Controller_Failed = 42,
        [System.ComponentModel.Description("tag_System_Quarantined_QRN")]
        System_Quarantined_QRN = 43,
        [System.ComponentModel.Description("tag_System_Quarantined_UNQ")]
        System_Quarantined_UNQ = 44,
        [System.ComponentModel.Description("tag_System_Quarantined_DFQ")]
        System_Quarantined_DFQ = 45,
        [System.ComponentModel.Description("tag_System_Quarantined_Purge")]
        System_Quarantined_Purge = 46,
        [System.ComponentModel.Description("tag_System_Quarantine_Start_Controller_Failed")]
        System_Quarantine_Start_Controller_Failed = 47,
        [System.ComponentModel.Description("tag_System_Email_AV_Reboot_Required")]
        System_Email_AV_Reboot_Required = 48,
        [System.ComponentModel.Description("tag_System_Email_AV_Enabled")]
        System_Email_AV_Enabled = 49,
        [System.ComponentModel.Description("tag_System_Email_AV_Disabled")]
        System_Email_AV_Disabled = 50,
        [System.ComponentModel.Description("tag_System_Email_AV_EnabledNoDrivers")]
        System_Email_AV_EnabledNoDrivers = 51,
        [System.ComponentModel.Description("tag_System_Email_AV_ScanFailed")]
        System_Email_AV_ScanFailed = 52,
        [System.ComponentModel.Description("tag_System_Email_AV_ScanFailedNoDefs")]
        System_Email_AV_ScanFailedNoDefs = 53,
        [System.ComponentModel.Description("tag_System_Registration_State_Changed")]
        System_Registration_State_Changed = 54,
        [System.ComponentModel.Description("tag_System_Registration_Start_Controller_Failed")]
        System_Registration_Start_Controller_Failed = 55,
        [System.ComponentModel.Description("tag_System_Wsc_Start_Controller_Failed")]
        System_Wsc_Start_Controller_Failed = 56,
        [System.ComponentModel.Description("tag_System_Scan_Completed_Failed")]
        System_Scan_Completed_Failed = 57,
        [System.ComponentModel.Description("tag_System_Defs_Download_Not_Needed")]
        System_Defs_Download_Not_Needed = 58,
        [System.ComponentModel.Description("tag_System_Defs_Check_Scan")]
        System_Defs_Check_Scan = 59,
        [System.ComponentModel.Description("tag_System_Service_Sleep")]
        System_Service_Sleep = 60,
        [System.ComponentModel.Description("tag_System_Service_Wake")]
        System_Service_Wake = 61,
        [System.ComponentModel.Description("tag_System_Scan_Missed_Scan_Sleep")]
        System_Scan_Missed_Scan_Sleep = 62,
        [System.ComponentModel.Description("tag_System_Scan_Missed_Scan_Powered_Off")]
        System_Scan_Missed_Scan_Powered_Off = 63,
        /// <summary>
        /// Each quarantine failure is its success code plus 21: QRN 43 becomes 64, UNQ 44 becomes
        /// 65, DFQ 45 becomes 66 and Purge 46 becomes 67.
        /// </summary>
        [System.ComponentModel.Description("tag_System_Quarantined_QRN_failed")]
        System_Quarantined_QRN_failed = 64,
        [System.ComponentModel.Description("tag_System_Quarantined_UNQ_failed")]
        System_Quarantined_UNQ_failed = 65,
        [System.ComponentModel.Description("tag_System_Quarantined_DFQ_failed")]
        System_Quarantined_DFQ_failed = 66,
        [System.ComponentModel.Description("tag_System_Quarantined_Purge_failed")]
        System_Quarantined_Purge_failed = 67,
        [System.ComponentModel.Description("tag_System_AP_Incompatibles_Found")]
        System_AP_Incompatibles_Found = 68,
        /// <summary>
        /// From 69 to 78 the switches come in pairs, Enabled on the odd number and Disabled on the
        /// next even one: FW 69/70, IDS 71/72, WebFilter 73/74, BadWebBlock 75/76 and Hips 77/78.
        /// </summary>
        [System.ComponentModel.Description("tag_System_FW_Enabled")]
        System_FW_Enabled = 69,
        [System.ComponentModel.Description("tag_System_FW_Disabled")]
        System_FW_Disabled = 70,
        [System.ComponentModel.Description("tag_System_IDS_Enabled")]
        System_IDS_Enabled = 71,
        [System.ComponentModel.Description("tag_System_IDS_Disabled")]
        System_IDS_Disabled = 72,
        [System.ComponentModel.Description("tag_System_WebFilter_Enabled")]
        System_WebFilter_Enabled = 73,
        [System.ComponentModel.Description("tag_System_WebFilter_Disabled")]
        System_WebFilter_Disabled = 74,
        [System.ComponentModel.Description("tag_System_BadWebBlock_Enabled")]
        System_BadWebBlock_Enabled = 75,
        [System.ComponentModel.Description("tag_System_BadWebBlock_Disabled")]
        System_BadWebBlock_Disabled = 76,
        [System.ComponentModel.Description("tag_System_Hips_Enabled")]
        System_Hips_Enabled = 77,
        [System.ComponentModel.Description("tag_System_Hips_Disabled")]
        System_Hips_Disabled = 78,
        [System.ComponentModel.Description("tag_System_FW_ResumeAllTraffic")]
        System_FW_ResumeAllTraffic = 79,
        [System.ComponentModel.Description("tag_System_FW_StopAllTraffic")]
        System_FW_StopAllTraffic = 80,
        [System.ComponentModel.Description("tag_System_AP_Blocked_File")]
        System_AP_Blocked_File = 81,
        /// <summary>
        /// The numbers run without gaps from 0 to 81, and the bounds sit one outside them. A strict
        /// test LowerBound &lt; v &lt; UpperBound therefore accepts exactly the defined event
        /// descriptions.
        /// </summary>
        LowerBound = -1,
        UpperBound = 82
    };

    //***************************************************
    //Enum is used to display the appropriate system event
    //***************************************************
    [Serializable]
    public enum SystemEventTypeEnum
    {
        /// <summary>
        /// Severity falls as the number rises: ERROR 0, WARNING 1, INFORMATION 2. ERROR is
        /// therefore also what an unassigned field of this type holds.
        /// </summary>
        [System.ComponentModel.Description("tag_System_ERROR")]
        System_ERROR = 0,
        [System.ComponentModel.Description("tag_System_WARNING")]
        System_WARNING = 1,
        [System.ComponentModel.Description("tag_System_INFORMATION")]
        System_INFORMATION = 2,
        /// <summary>
        /// Bounds -1 and 3 bracket 0 to 2 with no gap, so the strict bounds test accepts the three
        /// types and nothing else.
        /// </summary>
        LowerBound = -1,
        UpperBound = 3
    };

    public enum TrustedAddressType : int
    {
        /// <summary>
        /// Host, Range and Subnet are 0, 1 and 2. Their tags name labels (tag_mtz_lblIpAddress,
        /// tag_mtz_lblLastIpAddress, tag_mtz_lblMask) rather than repeating the member names.
        /// </summary>
        [System.ComponentModel.Description("tag_mtz_lblIpAddress")]
        Host = 0,
        [System.ComponentModel.Description("tag_mtz_lblLastIpAddress")]
        Range = 1,
        [System.ComponentModel.Description("tag_mtz_lblMask")]
        Subnet = 2,
    };

}
