/*
 * Defines the enum types the antivirus reports code uses for actions, access and actor kinds,
 * dispositions, reputation, monitor types, alert codes and network adapter details. Most start
 * with a -1 sentinel named Default or similar, after which unassigned members count on from 0.
 * Where a member carries a Description attribute, its string has the same tag_ form as the
 * resource keys that the dialogs in this document pass to AntiVirusResourceMgr.GetString.
 */
using System;
using System.ComponentModel;

namespace Obvilix.Console.MMC.AntiVirus
{
    public enum Action
    {
        /// <summary>
        /// Because Default is -1, the members that follow take 0 through 4: Allow is 0 and Ask is
        /// 4.
        /// </summary>
        Default = -1,
        [Description("tag_ActionTaking_lblAllow")]
        Allow,
        [Description("tag_AllowwithNotify")]
        AllowWithNotify,
        [Description("tag_ard_cmbValueBlock")]
        Block,
        [Description("tag_BlockwithNotify")]
        BlockWithNotify,
        Ask
    }

    public enum APAccessTypeEnum
    {
        Default = -1,
        ReadData,
        WriteData,
        CreateInstance,
        Launched
    }

    public enum APEventActorEnum
    {
        Default = -1,
        EventActorUnspecified,
        EventActorSubject,
        EventActorObject
    }

    public enum APDispositionEnum
    {
        Default = -1,
        DispositionUnspecified,
        DispositionAllowed,
        DispositionBlocked,
        DispositionQuarantined
    }

    public enum APKnownTypeEnum
    {
        KnownTypeUnspecified = -1,
        KnownTypeUnknown,
        KnownTypeGood,
        KnownTypeBad,
        KnownTypeSuspicious,
        KnownTypeUserGood,
        KnownTypeUserBad
    }

    public enum APMonitorTypeEnum
    {
        LowerBound = -1,
        /// <summary>
        /// Default is -2 and LowerBound is -1, so neither collides with Unspecified at 0;
        /// UpperBound at 4 sits one past Process at 3.
        /// </summary>
        Default = -2,
        [Description("tag_Unspecified")]
        Unspecified = 0,
        [Description("tag_Report_Registry")]
        Registry = 1,
        [Description("tag_SBActiveProtection_MonitorTypeFile")]
        File = 2,
        [Description("tag_ActiveProtection_EventTypeAutoProcess")]
        Process = 3,

        UpperBound = 4,
    }

    public enum AVAlertType
    {
        /// <summary>
        /// Alert codes run without a gap from 2000 to 2011, so none of them is 0.
        /// </summary>
        ProductLicenseExpired = 2000,
        ActiveProtectionDisabled = 2001,
        HighThreatDetected = 2002,
        MediumThreatDetected = 2003,
        LowThreatDetected = 2004,
        Virus = 2005,
        Spyware = 2006,
        Adware = 2007,
        Dialer = 2008,
        App = 2009,
        Archbomb = 2010,
        FirewallProtectionDisabled = 2011,
    }

    public enum AddressTypeEnum
    {
        Default = -1,
        Host,
        Range,
        Subnet,
    }

    public enum AdapterReason
    {
        Default = -1,
        /// <summary>
        /// Values are explicit and skip 0, 7 and 8; an uninitialized field of this type holds 0,
        /// which matches no member.
        /// </summary>
        NewRAS = 1,
        ModifiedRAS = 2,
        AllowedRAS = 3,
        NewEthernet = 4,
        ModifiedEthernet = 5,
        NewNetwork = 6,
        NoChange = 9
    }

    public enum AdapterStatus
    {
        Default = -1,
        [Description("tag_Connected")]
        Connected = 1,
        [Description("tag_Disconnected")]
        Disconnected = 2
    }

    public enum AdapterMedium
    {
        Default = -1,
        [Description("tag_Ethernet")]
        Ethernet = 1,
        [Description("tag_RAS")]
        RAS = 2,
    }

    public enum ActiveProtection_EventActorEnum
    {
        Default = -1,
        [Description("tag_Unspecified")]
        Unspecified,
        Subject,
        Object
    }

}
