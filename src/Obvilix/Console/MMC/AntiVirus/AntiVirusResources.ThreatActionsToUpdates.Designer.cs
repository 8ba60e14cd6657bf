namespace Obvilix.Console.MMC.AntiVirus {
    using System;
    
    
    internal partial class AntiVirusResources {
        
        internal static string tag_ThreatActnDlg_TBackdoorDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TBackdoorDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TBrowserPlugin {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TBrowserPlugin", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TBrowserPluginDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TBrowserPluginDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TCommKeyLoggr {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TCommKeyLoggr", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TCommKeyLoggrDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TCommKeyLoggrDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TCommRemCtrlTool {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TCommRemCtrlTool", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TCommRemCtrlToolDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TCommRemCtrlToolDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TCookie {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TCookie", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TCookieGeneral {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TCookieGeneral", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TCookieGeneralDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TCookieGeneralDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TDefaultAction {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TDefaultAction", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TDialer {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TDialer", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TDialerGeneral {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TDialerGeneral", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TDialerGeneralDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TDialerGeneralDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TEMailFlooder {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TEMailFlooder", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TEMailFlooderDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TEMailFlooderDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TExploit {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TExploit", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TExploitDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TExploitDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_THijacker {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_THijacker", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_THijackerDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_THijackerDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TJokeProgram {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TJokeProgram", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TJokeProgramDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TJokeProgramDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TKeyLoggr {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TKeyLoggr", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TKeyLoggrDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TKeyLoggrDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TLowRiskAdware {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TLowRiskAdware", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TLowRiskAdwareDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TLowRiskAdwareDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TLowRiskSoftware {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TLowRiskSoftware", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TMalware {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TMalware", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TMalwareGeneral {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TMalwareGeneral", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TMalwareGeneralDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TMalwareGeneralDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TMisc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TMisc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TMiscGeneral {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TMiscGeneral", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TMiscGeneralDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TMiscGeneralDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TNuker {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TNuker", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TNukerDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TNukerDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TP2PProgram {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TP2PProgram", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TP2PProgramDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TP2PProgramDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPassCracker {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPassCracker", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPassCrackerDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPassCrackerDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPassRecovery {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPassRecovery", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPassRecoveryDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPassRecoveryDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPornDialer {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPornDialer", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPornDialerDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPornDialerDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPotlITRisk {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPotlITRisk", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPotlPrivRisk {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPotlPrivRisk", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPotlPrivRiskDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPotlPrivRiskDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPotlyDangerTool {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPotlyDangerTool", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPotlyDangerToolDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPotlyDangerToolDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPotlyUnwantdPrgrm {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPotlyUnwantdPrgrm", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TPotlyUnwantdPrgrmDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TPotlyUnwantdPrgrmDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TRAT {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TRAT", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TRATDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TRATDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TRemCtrlTool {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TRemCtrlTool", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TRogueSecPrgrm {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TRogueSecPrgrm", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TRogueSecPrgrmDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TRogueSecPrgrmDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TRootkit {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TRootkit", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TRootkitDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TRootkitDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TSecDisabler {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TSecDisabler", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TSecDisablerDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TSecDisablerDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TSurveillanceGeneral {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TSurveillanceGeneral", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TSurveillanceGeneralDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TSurveillanceGeneralDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TSurveillanceTool {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TSurveillanceTool", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TSysSnooper {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TSysSnooper", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TSysSnooperDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TSysSnooperDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TToolbar {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TToolbar", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TToolbarDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TToolbarDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojan {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojan", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojanDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojanDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojanDownloader {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojanDownloader", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojanDownloaderDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojanDownloaderDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojanFTP {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojanFTP", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojanFTPDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojanFTPDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojanTelnet {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojanTelnet", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TTrojanTelnetDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TTrojanTelnetDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TUnauthPrgrm {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TUnauthPrgrm", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TUnauthPrgrmDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TUnauthPrgrmDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirus {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirus", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusBoot {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusBoot", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusBootDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusBootDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusGeneric {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusGeneric", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusGenericDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusGenericDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusJava {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusJava", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusJavaDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusJavaDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusLinux {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusLinux", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusLinuxDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusLinuxDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusMacIntel {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusMacIntel", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusMacIntelDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusMacIntelDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusMacPPC {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusMacPPC", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusMacPPCDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusMacPPCDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusMacro {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusMacro", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusMacroDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusMacroDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusVBS {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusVBS", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusVBSDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusVBSDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusW32 {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusW32", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusW32Desc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusW32Desc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusW64 {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusW64", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusW64Desc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusW64Desc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusW95 {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusW95", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TVirusW95Desc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TVirusW95Desc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWorm {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWorm", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormGeneric {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormGeneric", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormGenericDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormGenericDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormJava {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormJava", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormJavaDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormJavaDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormLinux {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormLinux", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormLinuxDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormLinuxDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormMacIntel {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormMacIntel", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormMacIntelDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormMacIntelDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormMacPPC {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormMacPPC", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormMacPPCDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormMacPPCDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormMacro {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormMacro", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormMacroDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormMacroDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormVBS {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormVBS", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormVBSDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormVBSDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormW32 {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormW32", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormW32Desc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormW32Desc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormW64 {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormW64", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormW64Desc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormW64Desc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormW95 {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormW95", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TWormW95Desc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TWormW95Desc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TZombieBot {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TZombieBot", resourceCulture);
            }
        }
        
        internal static string tag_ThreatActnDlg_TZombieBotDesc {
            get {
                return ResourceManager.GetString("tag_ThreatActnDlg_TZombieBotDesc", resourceCulture);
            }
        }
        
        internal static string tag_ThreatDetails {
            get {
                return ResourceManager.GetString("tag_ThreatDetails", resourceCulture);
            }
        }
        
        internal static string tag_ThreatDetailsLabel {
            get {
                return ResourceManager.GetString("tag_ThreatDetailsLabel", resourceCulture);
            }
        }
        
        internal static string tag_Timeout {
            get {
                return ResourceManager.GetString("tag_Timeout", resourceCulture);
            }
        }
        
        internal static string tag_TotalRisk {
            get {
                return ResourceManager.GetString("tag_TotalRisk", resourceCulture);
            }
        }
        
        internal static string tag_Trace_Location_Server {
            get {
                return ResourceManager.GetString("tag_Trace_Location_Server", resourceCulture);
            }
        }
        
        internal static string tag_Trace_Location_Server_Small {
            get {
                return ResourceManager.GetString("tag_Trace_Location_Server_Small", resourceCulture);
            }
        }
        
        internal static string tag_TracesDetected {
            get {
                return ResourceManager.GetString("tag_TracesDetected", resourceCulture);
            }
        }
        
        internal static string tag_TSSReport_Category {
            get {
                return ResourceManager.GetString("tag_TSSReport_Category", resourceCulture);
            }
        }
        
        internal static string tag_tz_colValueFCS {
            get {
                return ResourceManager.GetString("tag_tz_colValueFCS", resourceCulture);
            }
        }
        
        internal static string tag_tz_deleteTrustedZoneMessage {
            get {
                return ResourceManager.GetString("tag_tz_deleteTrustedZoneMessage", resourceCulture);
            }
        }
        
        internal static string tag_tz_lblTzDesp {
            get {
                return ResourceManager.GetString("tag_tz_lblTzDesp", resourceCulture);
            }
        }
        
        internal static string tag_tz_lvAddress {
            get {
                return ResourceManager.GetString("tag_tz_lvAddress", resourceCulture);
            }
        }
        
        internal static string tag_Unable_Provide_Preview_check_DomainURL {
            get {
                return ResourceManager.GetString("tag_Unable_Provide_Preview_check_DomainURL", resourceCulture);
            }
        }
        
        internal static string tag_Unidentified {
            get {
                return ResourceManager.GetString("tag_Unidentified", resourceCulture);
            }
        }
        
        internal static string tag_UnInstallAntiVirusDescription {
            get {
                return ResourceManager.GetString("tag_UnInstallAntiVirusDescription", resourceCulture);
            }
        }
        
        internal static string tag_UninstallExistingAV {
            get {
                return ResourceManager.GetString("tag_UninstallExistingAV", resourceCulture);
            }
        }
        
        internal static string tag_Unspecified {
            get {
                return ResourceManager.GetString("tag_Unspecified", resourceCulture);
            }
        }
        
        internal static string tag_Update_btnUpdateScanEngine {
            get {
                return ResourceManager.GetString("tag_Update_btnUpdateScanEngine", resourceCulture);
            }
        }
        
        internal static string tag_Update_btnUpdateVirusDefinitions {
            get {
                return ResourceManager.GetString("tag_Update_btnUpdateVirusDefinitions", resourceCulture);
            }
        }
        
        internal static string tag_Update_chkbxDownloadUpdates {
            get {
                return ResourceManager.GetString("tag_Update_chkbxDownloadUpdates", resourceCulture);
            }
        }
        
        internal static string tag_Update_chkbxUpdateScanEngine {
            get {
                return ResourceManager.GetString("tag_Update_chkbxUpdateScanEngine", resourceCulture);
            }
        }
        
        internal static string tag_Update_chkbxUpdateVirusDefinitions {
            get {
                return ResourceManager.GetString("tag_Update_chkbxUpdateVirusDefinitions", resourceCulture);
            }
        }
        
        internal static string tag_Update_chkUseAVRelay {
            get {
                return ResourceManager.GetString("tag_Update_chkUseAVRelay", resourceCulture);
            }
        }
        
        internal static string tag_Update_grpAVDefRelay {
            get {
                return ResourceManager.GetString("tag_Update_grpAVDefRelay", resourceCulture);
            }
        }
        
        internal static string tag_Update_lblPort {
            get {
                return ResourceManager.GetString("tag_Update_lblPort", resourceCulture);
            }
        }
        
        internal static string tag_Update_lblUpdateScanEngine {
            get {
                return ResourceManager.GetString("tag_Update_lblUpdateScanEngine", resourceCulture);
            }
        }
        
        internal static string tag_Update_rdServerIp {
            get {
                return ResourceManager.GetString("tag_Update_rdServerIp", resourceCulture);
            }
        }
        
        internal static string tag_Update_rdServerName {
            get {
                return ResourceManager.GetString("tag_Update_rdServerName", resourceCulture);
            }
        }
        
        internal static string tag_UpdateAntiVirusDescription {
            get {
                return ResourceManager.GetString("tag_UpdateAntiVirusDescription", resourceCulture);
            }
        }
        
        internal static string tag_Updates_btnUpdateNow {
            get {
                return ResourceManager.GetString("tag_Updates_btnUpdateNow", resourceCulture);
            }
        }
        
        internal static string tag_Updates_btnUpdates {
            get {
                return ResourceManager.GetString("tag_Updates_btnUpdates", resourceCulture);
            }
        }
        
        internal static string tag_Updates_chkbxAutoUpdate {
            get {
                return ResourceManager.GetString("tag_Updates_chkbxAutoUpdate", resourceCulture);
            }
        }
        
        internal static string tag_Updates_chkbxVirusDefUpdates {
            get {
                return ResourceManager.GetString("tag_Updates_chkbxVirusDefUpdates", resourceCulture);
            }
        }
        
        internal static string tag_Updates_chkbxWSScanEngineUpdates {
            get {
                return ResourceManager.GetString("tag_Updates_chkbxWSScanEngineUpdates", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblAntiVirusVersions {
            get {
                return ResourceManager.GetString("tag_Updates_lblAntiVirusVersions", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblCheckForUpdateSettings {
            get {
                return ResourceManager.GetString("tag_Updates_lblCheckForUpdateSettings", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblHours {
            get {
                return ResourceManager.GetString("tag_Updates_lblHours", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblLastUpdateDateTime {
            get {
                return ResourceManager.GetString("tag_Updates_lblLastUpdateDateTime", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblNextUpdateDateTime {
            get {
                return ResourceManager.GetString("tag_Updates_lblNextUpdateDateTime", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblScanEngVersion {
            get {
                return ResourceManager.GetString("tag_Updates_lblScanEngVersion", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblUpdateSettings {
            get {
                return ResourceManager.GetString("tag_Updates_lblUpdateSettings", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblUpdateStatusMsg {
            get {
                return ResourceManager.GetString("tag_Updates_lblUpdateStatusMsg", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblVirusDef32bitVersion {
            get {
                return ResourceManager.GetString("tag_Updates_lblVirusDef32bitVersion", resourceCulture);
            }
        }
        
        internal static string tag_Updates_lblVirusDef64bitVersion {
            get {
                return ResourceManager.GetString("tag_Updates_lblVirusDef64bitVersion", resourceCulture);
            }
        }
    }
}
