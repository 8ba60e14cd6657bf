/*
 * Holds the shared numeric codes for the antivirus console: event IDs, scan, clean and run kinds,
 * license types, task result codes, email and firewall rule values, network-event fields, and a
 * few Win32 interop structs for notifications from an IP-address field control. Many enums put a
 * -1 member (Default, Unspecified or LowerBound) below the real values as a "not set" marker. Some
 * also have LowerBound and UpperBound members that sit on either side of the real members. Most
 * values are implicit, so a member's number depends on its position, and inserting or reordering
 * members changes every number after it.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Obvilix.Console.MMC.AntiVirus
{
    #region AntiVirusEvent Enum
    /// <summary>
    /// Event IDs count up from LowerBound, so ThreatDetected is 7001 and the last real member,
    /// InstFail_FailedToUninstAV, is 7020; add new events just before UpperBound so existing IDs
    /// keep their numbers.
    /// </summary>
    public enum EAntiVirusEvent
    {
        LowerBound = 7000,
        EAntiVirusEvent_ThreatDetected,
        EAntiVirusEvent_ThreatQuarantined,
        EAntiVirusEvent_AP_Enabled,
        EAntiVirusEvent_AP_Disabled,
        EAntiVirusEvent_ScanStarted,
        EAntiVirusEvent_ScanCompleted,
        EAntiVirusEvent_ScanAborted,
        EAntiVirusEvent_LastScan,
        EAntiVirusEvent_SystemEvent,
        EAntiVirusEvent_ThreatDetectedByManual,
        EAntiVirusEvent_ThreatDetectedByAP,
        EAntiVirusEvent_ThreatDetectedByEmailAV,
        EAntiVirusEvent_WksUninstalled,
        EAntiVirusEvent_FAVEInstalled,
        EAntiVirusEvent_FirewallEnabled,
        EAntiVirusEvent_FirewallDisabled,
        EAntiVirusEvent_NetworkStats,
        EAntiVirusEvent_PolicyChanged,
        EAntiVirusEvent_InstFail_AnotherAVInstalled,
        EAntiVirusEvent_InstFail_FailedToUninstAV,
        /// <summary>
        /// UpperBound takes the next number after the last event (7021 here), so the real events
        /// lie strictly between 7000 and this value.
        /// </summary>
        UpperBound,
    }
    #endregion

    #region ScanRunType Enum
    /// <summary>
    /// Values run LowerBound -2, Run_Type_Unknown -1, Manual 0, AP 1, EmailAV 2, UpperBound 3; the
    /// bounds have no Description because they are not real run types.
    /// </summary>
    [Serializable]
    public enum ScanRunTypeEnum
    {
        /// <summary>
        /// Set to -2 rather than -1 because -1 is already taken by Run_Type_Unknown, which must
        /// stay inside the bounds.
        /// </summary>
        LowerBound = -2,
        [Description("tag_Run_Type_Unknown")]
        Run_Type_Unknown = -1,
        [Description("tag_Run_Type_Manual")]
        Run_Type_Manual,
        [Description("tag_Run_Type_AP")]
        Run_Type_AP,
        [Description("tag_Run_Type_EmailAV")]
        Run_Type_EmailAV,
        UpperBound
    }
    #endregion

    #region LogScanType Enum
    /// <summary>
    /// Quick, Deep, Custom and MissedQuick have fixed values 0 to 3 and Default is -1, so
    /// reordering the members does not change their numbers.
    /// </summary>
    public enum LogScanType    
    {
        [Description("tag_Default")]
        Default = -1,
        [Description("tag_TabScanSettings_lblQuick")]
        Quick = 0,
        [Description("tag_wlv_DeepScan")]
        Deep = 1,
        [Description("tag_TabScanSettings_lblCustom")]
        Custom = 2,
        [Description("tag_Missed_Quick")]
        MissedQuick = 3
    }
    #endregion

    #region CleanAction Enum
    /// <summary>
    /// Only Default is explicit, so the rest count from 0 in order: Failed 0, Deleted 1, Ignored 2,
    /// Quarantined 3, ReportOnly 4, IgnoreAlways 5, DisInfect 6.
    /// </summary>
    public enum CleanActionEnum
    {
        [Description("tag_Default")]
        Default = -1,
        [Description("tag_System_Software_Download_Failed")]
        Failed,   
        [Description("tag_EmailAV_Action_Deleted")]
        Deleted,    
        [Description("tag_Ignored")]
        Ignored,    
        [Description("tag_Report_Quarantined")]
        Quarantined,    
        [Description("tag_ThreatActnDlg_Context_ReportOnly")]
        ReportOnly,    
        [Description("tag_IgnoreAlways")]
        IgnoreAlways,
        [Description("tag_DisInfect")]
        DisInfect
    }
    #endregion

    #region RunType Enum
    /// <summary>
    /// Default is -1 and the rest number from 0 in order: Manual 0, AP 1, EmailAV 2, ManualClean 3,
    /// Scheduled 4, Auto 5; the type is marked Serializable.
    /// </summary>
    [Serializable]
    public enum RunType
    {
        [Description("tag_Default")]
        Default = -1,
        [Description("tag_System_Software_Downloaded_Manual")]
        Manual,
        [Description("tag_System_Software_Downloaded_Manual")]
        AP,
        [Description("tag_System_Software_Downloaded_Manual")]
        EmailAV,
        [Description("tag_System_Software_Downloaded_Manual")]
        ManualClean,
        [Description("tag_System_Software_Downloaded_Scheduled")]
        Scheduled,
        [Description("tag_System_Software_Downloaded_Auto")]
        Auto,
    }
    #endregion

    #region AntiVirusLicenseStatus Enum
    /// <summary>
    /// Every member has an explicit value from 0 to 6, and each subscription variant sits three
    /// above its plain counterpart (Standard 1 and Subscription 4, Eval 2 and SubscriptionEval 5).
    /// </summary>
    public enum AntiVirusLicnseType
    {
        [Description("tag_lt_None")]
        LicenseType_None = 0,
        [Description("tag_lt_Standard")]
        LicenseType_Standard = 1,
        [Description("tag_lt_Eval")]
        LicenseType_Eval = 2,
        [Description("tag_lt_NotForResale")]
        LicenseType_NotForResale = 3,
        [Description("tag_lt_Subscription")]
        LicenseType_Subscription = 4,
        [Description("tag_lt_SubscriptionEval")]
        LicenseType_SubscriptionEval = 5,
        [Description("tag_lt_SubscriptionNotForResale")]
        LicenseType_SubscriptionNotForResale = 6
    }

    /// <summary>
    /// Three explicit states with no Default or bound members, so 0 (Valid) is also what a new,
    /// unset LicenseStatus holds.
    /// </summary>
    public enum LicenseStatus
    {
        Valid = 0,
        AboutToExipre = 1,
        Expired = 2
    }
    #endregion

    #region AntiVirus UnInstall Method Enum
    /// <summary>
    /// Internal, so it is visible only inside this assembly; byName is 0 and byProductCode is 1.
    /// </summary>
    internal enum EAntiVirusUninstallMethod
    {
        byName,
        byProductCode
    }
    #endregion

    #region FAV Task Execution Result
    /// <summary>
    /// Task result codes start at 9000 with invalid and count up by one in declaration order, so
    /// new codes belong at the end to keep stored or transmitted numbers stable.
    /// </summary>
    public enum AntiVirusActionFailureCode
    {
        #region ERROR CODES
        [Description("tag_tar_invalid")]
        invalid = 9000,
        /// <summary>
        /// The success outcome, 9001, is a member of the same enum, so a result of no_failure is
        /// not an error even though the type name says failure.
        /// </summary>
        [Description("tag_tar_no_failure")]
        no_failure,
        [Description("tag_tar_failed")]
        failed,
        [Description("tag_tar_taskCancelled")]
        taskCancelled,
        [Description("tag_tar_trialExpired")]
        trialExpired,
        [Description("tag_tar_wksNeedToUpgrade")]
        wksNeedToUpgrade,
        [Description("tag_tar_sameVersionAlreadyInstalled")]
        sameVersionAlreadyInstalled,
        [Description("tag_tar_PlatformNotSupported")]
        errorPlatformNotSupported,
        [Description("tag_tar_ScanFailedScanAlreadyActive")]
        errorScanFailedScanAlreadyActive,
        [Description("tag_tar_errorNoDefs")]
        errorNoDefs,
        [Description("tag_tar_WksNotFound")]
        errorWksNotFound,
        /// <summary>
        /// virusDefsUptodate, 9011, reports a state rather than a failure, like no_failure.
        /// </summary>
        [Description("tag_tar_virusDefsUptodate")]
        virusDefsUptodate,
        [Description("tag_tar_ActionNotAllowedScanInProgress")]
        errorActionNotAllowedScanInProgress,
        [Description("tag_tar_InvalidActionNoActiveScanToPause")]
        errorInvalidActionNoActiveScanToPause,
        [Description("tag_tar_InvalidActionNoActiveScanToAbort")]
        errorInvalidActionNoActiveScanToAbort,
        [Description("tag_tar_InvalidActionNoPausedScanToResume")]
        errorInvalidActionNoPausedScanToResume,
        [Description("tag_tar_InvalidActionScanIsAlreadyPaused")]
        errorInvalidActionScanIsAlreadyPaused,
        [Description("tag_tar_errorThreatDefsUpdateInProgress")]
        errorThreatDefsUpdateInProgress,
        [Description("tag_tar_VirusDefNotUpdated")]
        errorVirusDefNotUpdatedOnServer,
        [Description("tag_tar_apDisabledInPolicy")]
        apDisbaledInPolicy,
        [Description("tag_tar_manualScanNotAllowed")]
        manualScanNotAllowed,
        [Description("tag_tar_wksHasHigherVersion")]
        wksHasHigherVersion,
        [Description("tag_tar_errorFixNowInProgress")]
        errorFixNowInProgress,
        [Description("tag_tar_errorFirewallPolicyDisabled")]
        errorFirewallPolicyDisabled,
        [Description("tag_tar_errorAPPolicyDisbaled")]
        errorAPPolicyDisbaled,
        [Description("tag_tar_InstallUninstallNotAllowed_APEnabled")]
        error_InstallUninstallNotAllowed,
        [Description("tag_tar_errorNovellZenworksDetected")]
        errorNovellZenworksDetected,
        [Description("tag_tar_errorFirewallDriversNotInstalled")]
        errorFirewallDriversNotInstalled,
        [Description("tag_SgnFile_NotFound")]
        errorSgnFile_NotFound,
        [Description("tag_InValidSgn")]
        errorInvalidSgnFile,
        [Description("tag_SBAM_Failed")]
        errorSBAMFailed,
        [Description("tag_tar_StatusNotReportedWithinTime")]
        StatusNotReportedWithinTime,
        [Description("tag_StatusNotMatched_Msg")]
        StatusNotMatched,
        [Description("tag_error_InstFail_AnotherAVInstalled")]
        error_InstFail_AnotherAVInstalled,
        [Description("tag_error_InstFail_FailedToUninstAV")]
        error_InstFail_FailedToUninstAV,
        [Description("tag_error_InstFail_LegacyAVInstalled")]
        error_InstFail_LegacyAVInstalled,
        [Description("tag_error_InstFail_NewAVInstalled")]
        error_InstFail_NewAVInstalled,
        [Description("tag_error_Quarantine_Failed")]
        error_Quarantine_Failed,
        [Description("tag_tar_apDisabledInPolicy")]
        fixNowSuccessButAPDisabledInPolicy,
        [Description("tag_tar_purchaseAVE_License")]
        error_purchaseAVE_License,
        /// <summary>
        /// The last member, and so the highest code: counting from invalid at 9000,
        /// wksAgentNeedToUpgrade is 9040.
        /// </summary>
        [Description("tag_tar_wksAgentNeedToUpgrade")]
        wksAgentNeedToUpgrade
        #endregion ERROR_CODE
    }
    #endregion

    #region EmailAV
    #region EmailAV Action
    /// <summary>
    /// LowerBound -1 and UpperBound 5 enclose the explicit actions None 0 to Bad_Url 4, and the
    /// bounds carry no Description.
    /// </summary>
    [Serializable]
    public enum EmailAV_ActionEnum
    {
        LowerBound = -1,
        [Description("tag_EmailAV_Action_None")]
        EmailAV_Action_None = 0,
        [Description("tag_EmailAV_Action_Cleaned")]
        EmailAV_Action_Cleaned = 1,
        [Description("tag_EmailAV_Action_Quarantined")]
        EmailAV_Action_Quarantined = 2,
        [Description("tag_EmailAV_Action_Deleted")]
        EmailAV_Action_Deleted = 3,
        [Description("tag_EmailAV_Action_Bad_Url")]
        EmailAV_Action_Bad_Url = 4,
        UpperBound
    }
    #endregion
    #endregion

    #region Manual Scan Subsystem
    #region FAVBrowseItemType
    /// <summary>
    /// Item kinds run from Unknown 0 to File 10 in declaration order; Unknown being 0 makes it the
    /// value of an unset field.
    /// </summary>
    internal enum FAVBrowseItemType
    {	FAVBrowseItem_Unknown = 0,
	    FAVBrowseItem_Dummy,
	    FAVBrowseItem_Folder,
	    FAVBrowseItem_Volume,
	    FAVBrowseItem_Desktop,
	    FAVBrowseItem_MyDocuments,
	    FAVBrowseItem_MyComputer,
	    FAVBrowseItem_MyNetworkPlaces,
	    FAVBrowseItem_Domain,
	    FAVBrowseItem_RemoteComputer,
	    FAVBrowseItem_File
    }
    #endregion

    #region FAVRemoteScanType
    /// <summary>
    /// NotSet 0 is the unset value; Use_Shares and Use_AE have explicit values 1 and 2.
    /// </summary>
    internal enum FAVRemoteScanType
    {
	    FAVRemoteScanType_NotSet = 0,
	    FAVRemoteScanType_Use_Shares = 1,
	    FAVRemoteScanType_Use_AE = 2 
    }
    #endregion

    #region BrowseImageIndex
    /// <summary>
    /// No explicit values, so the members number 0 to 10 in order, Desktop 0 through Custom 10, and
    /// each number depends only on the member's position.
    /// </summary>
    internal enum BrowseImageIndex
    {
	    BrowseImage_Desktop,
	    BrowseImage_MyDocuments,
	    BrowseImage_MyComputer,
	    BrowseImage_MyNetworkPlaces,
	    BrowseImage_Domain,
	    BrowseImage_RemoteComputer,
	    BrowseImage_Drive,
	    BrowseImage_FolderClosed,
	    BrowseImage_FolderOpened,
	    BrowseImage_File,
	    BrowseImage_Custom
    }
    #endregion
    #endregion
    #region Network Event
    #region HipsPolicy
    #region HipsProtectionEnum
    /// <summary>
    /// Values are -1 Default, 0 Disabled, 1 Enabled, 2 AlwaysEnabled, the same numbers
    /// Protection_Level uses for its members.
    /// </summary>
    public enum HipsProtectionEnum
    {
        Default = -1,
        Disabled = 0,
        Enabled = 1,
        AlwaysEnabled = 2
    }
    #endregion

    #region HipsAuthorityEnum
    public enum HipsAuthorityEnum
    {
        Default = -1,
        AuthorityNone = 0,
        AuthorityLow = 1,
        AuthorityMedium = 2,
        AuthorityHigh = 3
    }
    #endregion
    #endregion

    #region Network Event Logging
    #region NetworkEventRuleTypeEnum
    public enum NetworkEventRuleTypeEnum
    {
        Default = -1,
        Network,
        Application,
        Filter
    }
    #endregion

    /// <summary>
    /// Network is fixed at 0 and the rest count on from it: Adapter 1, Ids 2, PacketToUnopenedPort
    /// 3, ChangedSetting 4.
    /// </summary>
    public enum EventType
    {
    	Default = -1,
	    Network = 0,
	    Adapter,
	    Ids,
	    PacketToUnopenedPort,
        ChangedSetting
    }

    /// <summary>
    /// Error is 0 and has no Description, while Allow 1 and Block 2 carry tag keys.
    /// </summary>
    public enum EventResult
    {
	    Default = -1,
        Error = 0,
	    [Description("tag_ActionTaking_lblAllow")]
        Allow,
	    [Description("tag_ard_cmbValueBlock")]
        Block
    }
    #endregion

    #region Intrusion Detection Systen
    #region IntrusionDetSysPriority
    /// <summary>
    /// Has no Default member, so Low is 0 and this is also the value of an unset priority; values
    /// run Low 0 to PortScan 3.
    /// </summary>
    public enum IntrusionDetSysPriority
    {
	    [Description("tag_Service_Level_Low")]
        Low,
	    [Description("tag_aidsr_cmbMedium")]
        Medium,
	    [Description("tag_Service_Level_High")]
        High,
	    [Description("tag_Service_Level_PortScan")]
        PortScan
    }
    #endregion

    #region IDSRuleLevel
    /// <summary>
    /// Uses the same tag keys and numbers as IntrusionDetSysPriority for Low 0 through PortScan 3,
    /// plus Default -1, so a cast between the two keeps the meaning for those four members.
    /// </summary>
    public enum IDSRuleLevel
    {
        Default = -1,
        [Description("tag_Service_Level_Low")]
        Low = 0,
        [Description("tag_aidsr_cmbMedium")]
        Medium,
        [Description("tag_Service_Level_High")]
        High,
        [Description("tag_Service_Level_PortScan")]
        PortScan
    }
    #endregion
    #endregion

    #region Network Event Action Taking
    #region Protection_Level
    /// <summary>
    /// Numbers match HipsProtectionEnum member for member: -1, 0, 1, 2.
    /// </summary>
    public enum Protection_Level
    {
	    Default = -1,
        PROTECTION_DISABLED = 0,
        PROTECTION_ENABLED,
        PROTECTION_ALWAYS_ENABLED
    }
    #endregion

    #region RuleScope
    /// <summary>
    /// Default is -1, then TrustIn 0, TrustOut 1, InetIn 2, InetOut 3.
    /// </summary>
    public enum RuleScope
    {
   	    Default = -1,
	    TrustIn = 0,
	    TrustOut,
	    InetIn,
	    InetOut
    }
    #endregion

    #region PopupType
    public enum PopupTypeEnum
    {
	    Default = -1,
	    [Description("tag_Direct")]
	    Direct = 0,
	    [Description("tag_OnLoad")]
	    OnLoad = 1,
	    [Description("tag_OnUnload")]
	    OnUnload = 2,
	    [Description("tag_MouseOver")]
	    MouseOver = 3,
	    [Description("tag_DirectDialog")]
	    DirectDialog = 4,
	    [Description("tag_OnTimer")]
	    OnTimer = 5,
	    [Description("tag_Unidentified")]
	    Unidentified = 6,
    }; 
    #endregion

    #region ScriptType
    public enum ScriptTypeEnum
    {
	    Default = -1,
	    [Description("tag_Javascript")]
        Javascript = 0,
        [Description("tag_VBscript")]
        VBscript = 1,
        [Description("tag_NoScript")]
        NoScript = 2,
        [Description("tag_ActiveX")]
        ActiveX = 3
    }
    #endregion

    #region CookieType
    public enum CookieTypeEnum
    {
	    Default = -1,
	    [Description("tag_Permanent")]
	    Permanent,
	    [Description("tag_Session_Enum")]
	    Session,
	    [Description("tag_Foreign")]
	    Foreign
    }
    #endregion

    #region Publishing
    public enum Publishing
    {
	    Default = -1,
	    [Description("tag_AutoProcessing")]
        AutoProcessing,
	    [Description("tag_ActiveProtection_EventTypeNotify")]
	    Notification,
	    [Description("tag_ActiveProtection_EventTypePrompt")]
	    Prompt,
    }
    #endregion

    #region ProtocolValue
    /// <summary>
    /// ICMP 1, IGMP 2, TCP 6 and UDP 17 are the standard IP protocol numbers, so these values can
    /// be compared directly with the protocol field of an IP header.
    /// </summary>
    public enum ProtocolValue
    {
	    Default = -1,
	    ICMP = 1,
	    IGMP = 2,
	    TCP = 6,
	    UDP = 17
    }
    #endregion

    #region Direction
    /// <summary>
    /// Both is fixed at 0, then In 1 and Out 2, the same numbers as Direction, but these members
    /// carry tag keys as descriptions.
    /// </summary>
    public enum AdvanceRuleDirection
    {
        Default = -1,
        [Description("tag_adrd_cmbValueBoth")]
        Both = 0,
        [Description("tag_adrd_cmbValueIn")]
        In,
        [Description("tag_adrd_cmbValueOut")]
        Out
    }	
    #endregion

    #region RuleAction
    /// <summary>
    /// Values run Allow 0, Allow_Notify 1, Block 2, Block_Notify 3, Prompt 4, so each notify
    /// variant sits one above its base action.
    /// </summary>
    public enum RuleAction
    {
	    Default = -1,
	    [Description("tag_ThreatActionsDlg_rbtnAllow")]
	    Allow = 0,
	    [Description("tag_adrd_cmbAllowNotify")]
	    Allow_Notify,
	    [Description("tag_ard_cmbValueBlock")]
	    Block,
	    [Description("tag_adrd_cmbBlockNotify")]
	    Block_Notify,
	    [Description("tag_adrd_cmbValuePrompt")]
	    Prompt
    }	
    #endregion

    #region PortType
    public enum PortType
    {
	    Default = -1,
	    Single,     
	    Range
    }
    #endregion

    #region ObjectType
    /// <summary>
    /// Unspecified is -1 and Process is 0, so a default-initialized field of this type reads as
    /// Process rather than Unspecified.
    /// </summary>
    public enum ObjectTypeEnum
    {
        Unspecified = -1,
	    Process = 0,   
	    Thread,
    }
    #endregion

    #region Operation
    /// <summary>
    /// No Default member, so Equals, at 0, is what an unset operation holds; the remaining
    /// comparisons number 1 to 5 in order.
    /// </summary>
    public enum OperationEnum
    {
	    Equals,
	    LessThan,
	    LessThanEqualTo,
	    GreaterThan,
	    GreaterThanEqualTo,
	    NotEquals
    }
    #endregion
    #endregion

    #endregion

    #region ActionTakeDlg
    #region PromptSubject
    public enum PromptSubject
    {
	    Default = -1,
	    [Description("tag_ActiveProtection_Monitor_None")]
	    None = 0,
	    [Description("tag_ScanExceptions_lvUser")]
	    User = 1,
	    [Description("tag_Timeout")]
	    Timeout = 2,
	    [Description("tag_Policy")]
	    Policy = 3,
    }; 
    #endregion

    #region AuthorityEnum
    /// <summary>
    /// Explicit values 0 to 3 follow Default -1, so reordering the members does not change their
    /// numbers.
    /// </summary>
    public enum AuthorityEnum
    {
        Default = -1,
	    SBActiveProtection_AuthorityUnspecified = 0,
	    SBActiveProtection_AuthorityUserKnown = 1,		   
	    SBActiveProtection_AuthorityVipreKnown = 2,				
	    SBActiveProtection_AuthorityUnknown = 3
    }
    #endregion

    #region PromptAnswer 
    public enum PromptAnswer
    {
        Default = -1,
        [Description("tag_ActiveProtection_Monitor_None")]
        None = 0,    
        [Description("tag_ActionTaking_lblAllow")]
        Allow = 1,   
        [Description("tag_ard_cmbValueBlock")]
        Block = 2,
    }
    #endregion

    #region ProtocolEnum
    /// <summary>
    /// Same IP protocol numbers as ProtocolValue: 1, 2, 6 and 17.
    /// </summary>
    public enum ProtocolEnum
    {
        Default = -1,
	    ICMP = 1,
	    IGMP = 2,
	    TCP = 6,
	    UDP = 17
    }
    #endregion

    #region Direction
    /// <summary>
    /// Both 0, In 1, Out 2 after Default -1, numerically the same as AdvanceRuleDirection.
    /// </summary>
    public enum Direction
    {
	    Default = -1,
	    Both,
	    In,
	    Out
    }
    #endregion

    #region AllowItemType
    /// <summary>
    /// FileByNameOnly is 0 and the others follow in order to ThreatId 3; there is no Default
    /// member.
    /// </summary>
    public enum AllowItemType
    {
        [Description("tag_AddItems_cmbFilebynameonly")]
        FileByNameOnly = 0,
        [Description("tag_AddItems_cmbFilebyfullpath")]
        FileByFullPath,
        [Description("tag_AddItems_cmbEntirefolder")]
        EntireFolder,
        [Description("tag_AddItems_cmbThreatId")]
        ThreatId
    }
    #endregion

    #region FixNowScanType
    /// <summary>
    /// NoScan is -1, so FixNow_QuickScan 0 and FixNow_DeepScan 1 keep the same numbers as Quick and
    /// Deep in LogScanType.
    /// </summary>
    public enum FixNowScanType
    {
        FixNow_NoScan = -1,
	    FixNow_QuickScan = 0,
	    FixNow_DeepScan = 1
    }
    #endregion
    #endregion

    #region IAntiVirusUpdateStatusCallbackES
    #region Service_SubsystemEnum 
    /// <summary>
    /// LowerBound -1 and UpperBound 14 enclose the subsystems, from Uninitialized 0 to Hips 13, so
    /// a new subsystem must go before UpperBound.
    /// </summary>
    [Serializable]
    public enum Service_SubsystemEnum
    {
        LowerBound = -1,
	    [Description("tag_Service_SubsystemUninitialized")]
	    Service_SubsystemUninitialized = 0,
        [Description("tag_Service_SubsystemScanControl")]
        Service_SubsystemScanControl,
	    [Description("tag_Service_SubsystemActiveProtection")]
	    Service_SubsystemActiveProtection,
	    [Description("tag_Service_SubsystemThreatDefsUpdate")]
	    Service_SubsystemThreatDefsUpdate,
	    [Description("tag_Service_SubsystemSoftwareUpdate")]
	    Service_SubsystemSoftwareUpdate,
	    [Description("tag_Service_SubsystemRegistration")]
	    Service_SubsystemRegistration,
	    [Description("tag_Service_SubsystemService")]
	    Service_SubsystemService,
	    [Description("tag_Service_SubsystemQuarantine")]
	    Service_SubsystemQuarantine,
	    [Description("tag_Service_SubsystemEmailAV")]
	    Service_SubsystemEmailAV,
	    [Description("tag_Service_SubsystemWsc")]
	    Service_SubsystemWsc,
	    [Description("tag_Service_SubsystemThreatNet")]
	    Service_SubsystemThreatNet,
	    [Description("tag_Service_SubsystemFirewall")]
	    Service_SubsystemFirewall,
	    [Description("tag_Service_SubsystemWebFilter")]
	    Service_SubsystemWebFilter,
	    [Description("tag_Service_SubsystemHips")]
	    Service_SubsystemHips,
	    UpperBound
    }
    #endregion

    #region SBActiveProtection_MonitorTypeEnum
    /// <summary>
    /// LowerBound -1 and UpperBound 4 enclose Unspecified 0, Registry 1, File 2 and Process 3.
    /// </summary>
    [Serializable]
    public enum SBActiveProtection_MonitorTypeEnum
    {
        LowerBound = -1,
	    [Description("tag_SBActiveProtection_MonitorTypeUnspecified")]
	    SBActiveProtection_MonitorTypeUnspecified = 0,
        [Description("tag_SBActiveProtection_MonitorTypeRegistry")]
	    SBActiveProtection_MonitorTypeRegistry,
	    [Description("tag_SBActiveProtection_MonitorTypeFile")]
	    SBActiveProtection_MonitorTypeFile,
	    [Description("tag_SBActiveProtection_MonitorTypeProcess")]
	    SBActiveProtection_MonitorTypeProcess,
	    UpperBound
    }
    #endregion
    #endregion

    #region InitCommonControlsEX
    /// <summary>
    /// Two 32-bit fields in sequential order, the layout of the Win32 INITCOMMONCONTROLSEX
    /// structure, so the struct is 8 bytes long.
    /// </summary>
    public struct InitCommonControlsEX
    {
        /// <summary>
        /// Win32 reads this field as the byte size of the structure, which here is 8.
        /// </summary>
        public int dwSize;
        /// <summary>
        /// Bit flags telling Win32 which common-control classes to register.
        /// </summary>
        public int dwICC;
    }
    #endregion

    #region New field control for Network Event Logging
    #region IPField
    public enum IPField
    {
        OctetOne = 0,
        OctetTwo,
        OctetThree,
        OctetFour
    }

    /// <summary>
    /// Uses the usual sender plus event-args signature, with FieldChangedEventArgs carrying the
    /// data for a changed field.
    /// </summary>
    public delegate void FieldChangedHandler(object sender, FieldChangedEventArgs e);
    #endregion
    #region Structure used by ListView for IP control message handling
    /// <summary>
    /// Field order and sizes follow the Win32 NMHDR header; IntPtr and UIntPtr keep the first two
    /// fields pointer-sized, so the layout matches in both 32- and 64-bit processes, and reordering
    /// the fields would break marshaling.
    /// </summary>
    public struct Nmhdr
    {
        public IntPtr HWndFrom;
        public UIntPtr IdFrom;
        public int Code;
    }

    /// <summary>
    /// Starts with an Nmhdr so its memory layout matches Win32 NMIPADDRESS, with the header first
    /// and then the field index and value.
    /// </summary>
    public struct NmIPAddress
    {
        public Nmhdr Hdr;
        /// <summary>
        /// Win32 sends this as a zero-based index from 0 to 3, the same numbering IPField uses.
        /// </summary>
        public int Field;
        public int Value;
    }
    #endregion
    #endregion

    #region Time
    /// <summary>
    /// Interval choices have fixed values 0 to 2 and no Default member, so an unset value reads as
    /// EveryMinute.
    /// </summary>
    public enum DurationOfSubscription
    {
        EveryMinute = 0,
        EveryHour = 1,
        EveryDay = 2
    }
    #endregion

    #region OSenum
    /// <summary>
    /// Description holds display text rather than a tag key, unlike most enums here; the OS values
    /// form a consecutive run from 1896 to 1907.
    /// </summary>
    public enum OsType
    {
        [Description("Windows XP")]
        WinXp = 1896,
        [Description("Windows Vista")]
        WinVista = 1897,
        [Description("Windows Server 2003")]
        WinServer2003 = 1898,
        [Description("Windows 2000")]
        Win2K = 1899,
        [Description("Windows 7RC1")]
        Win7RC1 = 1900,
        [Description("Windows 7")]
        Win7 = 1901,
        [Description("Windows Server 2008")]
        WinServer2008 = 1902,        
        [Description("Windows 8")]
        Win8 = 1903,
        [Description("Windows Server 2012")]
        WinServer2012 = 1904,
        [Description("Windows 8.1")]
        Win81 = 1905,
        [Description("Windows Server 2012R2")]
        WinServer2012R2 = 1906,
        [Description("Mac Operating System")]
        MacOs = 1907,
        /// <summary>
        /// A negative sentinel well outside the 1896 to 1907 run, so it cannot clash with a real OS
        /// value.
        /// </summary>
        [Description("Invalid OS Type")]
        InvalidOSType = -9191
    }
    #endregion

    #region OSBit
    /// <summary>
    /// Bit32 and Bit64 are consecutive, 2166 and 2167, and InvalidOSBit is a separate negative
    /// sentinel, -2121.
    /// </summary>
    public enum OsBit
    {
        [Description("32 Bit OS")]
        Bit32 = 2166,
        [Description("64 bit OS")]
        Bit64 = 2167,
        [Description("Invalid OS Bits")]
        InvalidOSBit = -2121
    }
    #endregion

    #region StatusColumnValues
    /// <summary>
    /// Unknown is 0, so a new, unset status reads as Unknown; Pending 1, Online 2 and Offline 3
    /// follow.
    /// </summary>
    public enum StatusColumnValues
    {
        Unknown = 0,
        Pending = 1,
        Online = 2,
        Offline = 3
    }
    #endregion
}
