/*
 * Declares the Active Protection enum types for event kinds and for the individual monitors, each
 * with LowerBound and UpperBound members that bracket its named values. Members carry Description
 * attributes with tag_ strings in the same form as the resource keys used elsewhere in this
 * document.
 */
using System;
using System.ComponentModel;
using Obvilix.Console.MMC.AntiVirus;

namespace Obvilix.Console.MMC.AntiVirus
{
    #region ActiveProtection

    [Serializable()]
    public enum ActiveProtection_EventTypeEnum
    {
        /// <summary>
        /// Default at -1 sits outside the event types, which are numbered 0 to 3.
        /// </summary>
        Default = -1,

        [Description("tag_ActiveProtection_EventTypeUnspecified")]
        ActiveProtection_EventTypeUnspecified = 0,

        [Description("tag_ActiveProtection_EventTypePrompt")]
        ActiveProtection_EventTypePrompt = 1,

        [Description("tag_ActiveProtection_EventTypeNotify")]
        ActiveProtection_EventTypeNotify = 2,

        [Description("tag_ActiveProtection_EventTypeAutoProcess")]
        ActiveProtection_EventTypeAutoProcess = 3,

        /// <summary>
        /// LowerBound shares -1 with Default, and UpperBound works out to 3 + 1 = 4; because two
        /// names share -1, formatting that value may print either name.
        /// </summary>
        LowerBound = ActiveProtection_EventTypeEnum.Default,
        UpperBound = ActiveProtection_EventTypeEnum.ActiveProtection_EventTypeAutoProcess + 1,
    }

    [Serializable()]
    public enum ActiveProtection_MonitorsEnum
    {
        /// <summary>
        /// Monitor values are grouped by thousands: 1001 to 1010, 2001 to 2003, then 3001 and 3002,
        /// with None at 0.
        /// </summary>
        [Description("tag_ActiveProtection_Monitor_None")]
        ActiveProtection_Monitor_None = 0,

        [Description("tag_ActiveProtection_Monitor_IESettings")]
        ActiveProtection_Monitor_IESettings = 1001,

        [Description("tag_ActiveProtection_Monitor_IEToolsAndAddons")]
        ActiveProtection_Monitor_IEToolsAndAddons = 1002,

        [Description("tag_ActiveProtection_Monitor_InternetSettings")]
        ActiveProtection_Monitor_InternetSettings = 1003,

        [Description("tag_ActiveProtection_Monitor_SystemStartup")]
        ActiveProtection_Monitor_SystemStartup = 1004,

        [Description("tag_ActiveProtection_Monitor_Policies")]
        ActiveProtection_Monitor_Policies = 1005,

        [Description("tag_ActiveProtection_Monitor_Installs")]
        ActiveProtection_Monitor_Installs = 1006,

        [Description("tag_ActiveProtection_Monitor_ShellOptions")]
        ActiveProtection_Monitor_ShellOptions = 1007,

        [Description("tag_ActiveProtection_Monitor_WinLogon")]
        ActiveProtection_Monitor_WinLogon = 1008,

        [Description("tag_ActiveProtection_Monitor_IniFileMapping")]
        ActiveProtection_Monitor_IniFileMapping = 1009,

        [Description("tag_ActiveProtection_Monitor_ContextMenuHandlers")]
        ActiveProtection_Monitor_ContextMenuHandlers = 1010,

        [Description("tag_ActiveProtection_Monitor_HostsFile")]
        ActiveProtection_Monitor_HostsFile = 2001,

        [Description("tag_ActiveProtection_Monitor_Trojans")]
        ActiveProtection_Monitor_Trojans = 2002,

        [Description("tag_ActiveProtection_Monitor_OnAccess")]
        ActiveProtection_Monitor_OnAccess = 2003,

        [Description("tag_ActiveProtection_Monitor_Execution")]
        ActiveProtection_Monitor_Execution = 3001,

        [Description("tag_ActiveProtection_Monitor_LoadLibrary")]
        ActiveProtection_Monitor_LoadLibrary = 3002,

        /// <summary>
        /// UpperBound is LoadLibrary + 1 = 3003 and LowerBound is -1, so the numeric span between
        /// them also takes in numbers such as 1500 or 2500 that name no monitor.
        /// </summary>
        LowerBound = -1,
        UpperBound = ActiveProtection_Monitor_LoadLibrary +1,
    }
    #endregion
}
