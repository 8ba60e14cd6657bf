/*
 * Turns an anti-virus action id into the processor object that carries it out, and decides from a
 * workstation's last-known status whether an action should go ahead at all. Initialize must store
 * the network communication object before GetActionProcessor runs, because every processor it
 * builds is given that object. OkToProcessAction reads status items to work out whether the legacy
 * or the current client is present and at what build, then refuses installs, refreshes, uninstalls
 * or other actions that do not fit. InitializeMembers builds the product description, action and
 * product icon lists, the filter-match icon map and help paths that the rest of the class reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

using Obvilix.Console.SDK;
using Obvilix.Console.Common;

using System.Xml.Serialization;
using System.Globalization;
using System.Windows.Forms;
using Obvilix.Console.SDK.Groups;


namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusVelmeto : Velmeto, Obvilix.Console.SDK.IActionHandler
    {
        #region IActionHandler Members

        /// <summary>
        /// Tests the id against each known action in turn and returns a new processor for the first
        /// match. An id that matches none of them returns null, so callers must handle a null
        /// processor. Timeouts come from the server configuration as whole minutes.
        /// </summary>
        public ActionProcessor GetActionProcessor(ActionId actionId)
        {
            // Requires Initialize to have stored the network communication object first.
            m_tracer.Assert(m_netComm != null);
            ActionProcessor ap = null;
            if (actionId.Equals(AntiVirusConstants.antiVirusScan_Quick)
                || actionId.Equals(AntiVirusConstants.antiVirusScan_Deep)
                || actionId.Equals(AntiVirusConstants.antiVirusScan_Custom)
                || actionId.Equals(AntiVirusConstants.antiVirusScan_Abort))
            {
                // The four scan ids, abort included, share one processor type that tells them
                // apart by the id it is given. Casting TotalMinutes to int truncates, so a
                // 90-second timeout becomes 1 minute and anything under a minute becomes 0.
                ap = new ScanActionProcessor(actionId, m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.GeneralTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.installAntiVirusClient))
            {
                // Install and uninstall take no action id and share the separate install/uninstall
                // timeout rather than the general one.
                ap = new InstallAntiVirusActionProcessor(m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.InstallUnInstallTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.uninstallAntiVirusClient))
            {
                ap = new UninstallAntiVirusActionProcessor(m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.InstallUnInstallTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusEnumRemoteFileSystem))
            {
                // This processor, like the quarantine, definition-update, fix-now, report and log
                // processors, gets only the id and network communication, with no server or
                // timeout.
                return new EnumRemoteFileSystemProcessor(actionId, m_netComm);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusViewQuarantine) ||
                        actionId.Equals(AntiVirusConstants.antiVirusGetQuarantineItemDetails) ||
                        actionId.Equals(AntiVirusConstants.antiVirusDeleteQuarantineItems) ||
                        actionId.Equals(AntiVirusConstants.antiVirusRestoreQuarantineItems))
            {
                return new QuarantineActionProcessor(actionId, m_netComm);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusRefresh))
            {
                return new RefreshActionProcessor(actionId, m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.GeneralTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusFullUpdate))
            {
                // The full update and the forced full-definitions update below build the same
                // processor type and differ only in the id passed in.
                return new DefUpdateActionProcessor(actionId, m_netComm);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusForceFullDefsUpdate))
            {
                return new DefUpdateActionProcessor(actionId, m_netComm);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusFixNow))
            {
                return new FixNowActionProcessor(actionId, m_netComm);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusReassignPolicy) || actionId.Equals(AntiVirusConstants.antiVirusSyncWksPolicy))
            {
                return new ReassignPolicyActionProcessor(actionId, m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.GeneralTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusGenrateReports))
            {
                return new ReportActionProcessor(actionId, m_netComm);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusSetLicense))
            {
                return new SetLicenseActionProcessor(actionId, m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.GeneralTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusApplyAll))
            {
                // Apply-all also receives the whole server configuration and uses the update
                // timeout, not the general one.
                return new ApplyAllActionProcessor(actionId, m_netComm, AntiVirusServerConfiguration, base.OwnerServer, (int)AntiVirusServerConfiguration.UpdateTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusEnableFirewallProtection) ||
                     actionId.Equals(AntiVirusConstants.antiVirusDisableFirewallProtection))
            {
                return new FirewallProtectionActionProcessor(actionId, m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.GeneralTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusEnableAP) ||
                actionId.Equals(AntiVirusConstants.antiVirusDisableAP5Minutes) ||
                    actionId.Equals(AntiVirusConstants.antiVirusDisableAP15Minutes) ||
                    actionId.Equals(AntiVirusConstants.antiVirusDisableAP30Minutes) ||
                    actionId.Equals(AntiVirusConstants.antiVirusDisableAP1Hour) ||
                    actionId.Equals(AntiVirusConstants.antiVirusDisableAPUntilCompRestart) ||
                    actionId.Equals(AntiVirusConstants.antiVirusDisableAPPermanently))
            {
                return new ActiveProtectionActionProcessor(actionId, m_netComm, base.OwnerServer, (int)AntiVirusServerConfiguration.GeneralTaskTimeOutValue.TotalMinutes);
            }
            else if (actionId.Equals(AntiVirusConstants.antiVirusViewLogs))
            {
                return new ViewLogActionProcessor(actionId, m_netComm);
            }
            // Still null here unless one of the first three branches assigned a processor.
            return ap;
        }

        /// <summary>
        /// Ignores the result code and returns the same text for every code.
        /// </summary>
        public string GetTaskResultMessage(int taskResultCode)
        {
            return "No message";
        }

        #endregion

        #region IVelmeto Members

        /// <summary>
        /// The locale argument is not used; only the network communication object is kept.
        /// </summary>
        public void Initialize(System.Globalization.CultureInfo localeInfo, INetworkCommunication netComm)
        {
            m_netComm = netComm;
        }

        #endregion

        /// <summary>
        /// Returns the value of the first status item whose id text equals statusItemId and whose
        /// product id is this product's. Items with a null value are skipped. A null status, or no
        /// match, gives an empty string, which callers treat as "not reported".
        /// </summary>
        private string GetStatusItemValue(WorkstationStatus WksStatus, string statusItemId)
        {
            string value = "";
            if (WksStatus != null)
            {
                foreach (StatusItem item in WksStatus.StatusItems)
                {
                    if (item.Value != null && item.StatusItemId.ToString().Equals(statusItemId) && item.StatusItemId.ProductId.Equals(AntiVirusConstants.ProductId))
                    {
                        value = item.Value.ToString();
                        break;
                    }
                }
            }
            return value;
        }


        /// <summary>
        /// Returns true to let the action run. Returns false to stop it, with failureResult saying
        /// why. A false result carrying no_failure means the action is skipped as unneeded rather
        /// than failed. The checks run in a fixed order and the first refusal wins.
        /// </summary>
        public bool OkToProcessAction(TaskActionParams taskActionParams,
                                        WorkstationId workstationId,
                                        WorkstationStatus workstationLKS,
                                        out TaskActionResult failureResult)
        {
            failureResult = null;

            // Only an install of the current client is checked against a legacy client still on
            // the workstation.
            if (taskActionParams.ActionId.ProductId.Equals(AntiVirusConstants.ProductId) && taskActionParams.ActionId.Equals(AntiVirusConstants.installAntiVirusClient))
            {
                int oldAVLastEventCode = 0;
                // The legacy last-event code stays 0 when the item is missing or null.
                StatusItem oldLastEvtStatusItem = workstationLKS[m_oldAVLastEventStatusItemId];
                if (oldLastEvtStatusItem != null && !oldLastEvtStatusItem.IsNull())
                {
                    // The stored value is unboxed directly as an int.
                    oldAVLastEventCode = (int)oldLastEvtStatusItem.Value;
                }

                string oldAVVersion = null;
                StatusItem oldVersionStatusItem = workstationLKS[m_oldAVVersionStatusItemId];
                if (oldVersionStatusItem != null && !oldVersionStatusItem.IsNull())
                {
                    oldAVVersion = oldVersionStatusItem.Value.ToString();
                }

                // The legacy client counts as present only if it reported a version and its last
                // event code is not 7013, 7019 or 7020. For example, a version with event 7019
                // counts as absent, and an empty version counts as absent whatever the code.
                bool oldAVPresent = (string.IsNullOrEmpty(oldAVVersion)) ? false :
                                            !(oldAVLastEventCode == 7013 ||
                                              oldAVLastEventCode == 7019 ||
                                              oldAVLastEventCode == 7020);

                if (oldAVPresent)
                {
                    failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.error_InstFail_LegacyAVInstalled);
                    return false;
                }
            }

            // Reads the current client's last event by id text through GetStatusItemValue. The
            // text is parsed with int.Parse, so a non-empty value must be an integer string.
            string lastEvtStatusStr = GetStatusItemValue(workstationLKS, "LastEvent");
            int newAVLastEventCode = 0;
            if (!string.IsNullOrEmpty(lastEvtStatusStr))
            {
                newAVLastEventCode = int.Parse(lastEvtStatusStr);
            }
            string newAVVersion = GetStatusItemValue(workstationLKS, "Version");
            // Applies the same presence rule to the current client: a reported version and a last
            // event outside 7013, 7019 and 7020.
            bool newAVPresent = (string.IsNullOrEmpty(newAVVersion)) ? false :
                                        !(newAVLastEventCode == 7013 ||
                                          newAVLastEventCode == 7019 ||
                                          newAVLastEventCode == 7020);

            // The reverse of the check above: a legacy-client install is refused while the current
            // client is present.
            if (taskActionParams.ActionId.ProductId.Equals(AntiVirusConstants.OldAVProductId) && taskActionParams.ActionId.Equals(AntiVirusConstants.installAntiVirusLegacyClient))
            {
                if (newAVPresent)
                {
                    failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.error_InstFail_NewAVInstalled);
                    return false;
                }
            }

            // With no current client present, a refresh fails as workstation-not-found, and an
            // uninstall is skipped without error because there is nothing to remove.
            if (!newAVPresent)
            {
                if (taskActionParams.ActionId.Equals(AntiVirusConstants.antiVirusRefresh))
                {
                    failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.errorWksNotFound);
                    return false;
                }
                else if (taskActionParams.ActionId.Equals(AntiVirusConstants.uninstallAntiVirusClient))
                {
                    failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
                    return false;
                }
            }

            // Version rules apply only to this product's actions on a workstation where the
            // current client is present, and they compare only the Build parts of the workstation
            // and server versions.
            if (taskActionParams.ActionId.ProductId.Equals(AntiVirusConstants.ProductId) &&
                newAVPresent && !string.IsNullOrEmpty(newAVVersion))
            {
                VersionNumber pv = new VersionNumber(newAVVersion);
                VersionNumber sv = new VersionNumber(AntiVirusConstants.AssemblyVersion);

                int pvNum = pv.Build;
                int svNum = sv.Build;

                //Install: On the server, if the versions are the same, do nothing.
                if (taskActionParams.ActionId.Equals(AntiVirusConstants.installAntiVirusClient))
                {
                    // For example, with server build 90, a workstation at build 90 skips the
                    // install without error, build 95 is refused as higher, and build 85 falls
                    // through to be installed.
                    if (pv.Build == sv.Build)
                    {
                        failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.no_failure);
                        return false;
                    }
                    else if (svNum < pvNum)
                    {
                        failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.wksHasHigherVersion);
                        return false;
                    }
                }
                else
                {
                    //All other actions: if the client has a lower version, allow it through, except Fix Now on builds up to 79.
                    if (taskActionParams.ActionId.Equals(AntiVirusConstants.antiVirusFixNow) && pvNum <= 79)
                    {
                        // Fix Now is refused on workstation builds of 79 or below, and this check
                        // runs before the higher-version check.
                        failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.wksNeedToUpgrade);
                        return false;
                    }
                    //If they're at a higher version, than on the server, bail out.
                    else if (svNum < pvNum)
                    {
                        // Every other action is refused when the workstation build is above the
                        // server's. Lower or equal builds pass.
                        failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.wksHasHigherVersion);
                        return false;
                    }
                }
            }

            // Installs also need the workstation's core package to be recent enough.
            if (taskActionParams.ActionId.ProductId.Equals(AntiVirusConstants.ProductId) &&
                taskActionParams.ActionId.Equals(AntiVirusConstants.installAntiVirusClient))
            {
                // A missing core-version value becomes an empty string, which skips this check
                // rather than refusing the install.
                object lks_corePackageVerrs = workstationLKS.GetStatusItemValue(AntiVirusConstants.m_sidCoreVersion);
                string cpVers = lks_corePackageVerrs != null ? lks_corePackageVerrs.ToString() : string.Empty;
                VersionNumber corePackageVersion = new VersionNumber("4.10.0.0");
                VersionNumber retVersion = new VersionNumber(cpVers);
                //corePackageVersion is what was in the newest policy at the time of core package roll out
                //retVersion is what was last sent to the server
                bool needToUpgradeAgentFirst = !string.IsNullOrEmpty(cpVers) && VersionNumber.LessThan(retVersion, corePackageVersion, false);
                if (needToUpgradeAgentFirst)
                {
                    failureResult = new AntiVirusActionResult(AntiVirusActionFailureCode.wksAgentNeedToUpgrade);
                    return false;
                }
            }

            // Reached only when no check above produced a refusal.
            return true;
        }

        #region Privates


        /// <summary>
        /// Creates the tracer first, then the product info, then fills the status item, icon,
        /// filter-match and action collections, and finally builds the help paths. The icon path
        /// depends on m_AVPublicResources already being set, and the product name, description and
        /// motto come from localized resources.
        /// </summary>
        private void InitializeMembers()
        {
            this.m_tracer = new Tracing("Anti Virus", "Anti Virus Velmeto");
            string productNameStr = AntiVirusResourceMgr.GetString("tag_av_ProductName");
            string productDescriptionStr = AntiVirusResourceMgr.GetString("tag_av_ProductDescription");
            // The data directory is joined by plain string concatenation, so it must already end
            // with a path separator.
            string productIconPath = m_AVPublicResources.AVDataDir + @"Images\FAVELOGO.gif";
            VersionNumber velmetoVersion = new VersionNumber(AntiVirusConstants.AssemblyVersion);
            this.m_antiVirusVelmetoInfo = new ProductInfo(AntiVirusConstants.ProductId,
                                                        productNameStr,
                                                        EReleaseType.Stable,
                                                        new DateTime(), //release date not used yet
                                                        velmetoVersion,
                                                        new VersionNumber("3.20.3220.0"),
                                                        null, // build id not relevant
                                                        AntiVirusConstants.FarLabsId,
                                                        productDescriptionStr,
                                                        productIconPath,
                                                        "Obvilix Anti-Virus Enterprise Workstation");
            // Adds the localized motto to the product info after it has been built.
            m_antiVirusVelmetoInfo.SetMotto(AntiVirusResourceMgr.GetString("tag_av_ProductMotto"));

            this.AddStatusItems();

            this.AddActionIcons();
            this.InitFilterMatchIconList();

            this.AddActions();

            // Init help filepaths;
            m_helpFilepath = AntiVirusConstants.HelpfileRootDir + AntiVirusResourceMgr.TwoLetterLanguageName + @"\AVVelmetoHelp.chm";

            m_helpContexts = new HelpContexts();
            // The "::/" form names a page inside the compiled help file, and here it links the
            // console root node to its first chapter.
            m_helpContexts.ContextMap[ConsoleNode.Root] = m_helpFilepath + "::/Chapter.1.01.html";
        }

        /// <summary>
        /// Maps each filter-match outcome to an icon tag. Every tag used here matches a tag added
        /// to the product icon list in AddActionIcons. A reason not listed here has no entry in the
        /// dictionary.
        /// </summary>
        private void InitFilterMatchIconList()
        {
            // Initialize the status map for FilterMatch results
            m_filterMatchIcons =
                new Dictionary<FilterMatchReason, string>();
            m_filterMatchIcons[FilterMatchReason.NoResult] =
                "WksQuestionMark";
            m_filterMatchIcons[FilterMatchReason.NeitherMatched] =
                "NormalWks";
            // for both cases - icon name same
            m_filterMatchIcons[FilterMatchReason.DynamicMatched] =
                "WksMatchesDynamicallyAndStatically";
            m_filterMatchIcons[FilterMatchReason.StaticMatched] =
                "WksMatchesDynamicallyAndStatically";
        }

        /// <summary>
        /// Builds two separate lists. Action icons use their resource name as their tag, while
        /// product icons are tagged one by one, and the first product icon uses the "AntiVirus_16"
        /// resource under the tag "16x16".
        /// </summary>
        private void AddActionIcons()
        {
            m_antiVirusActionIcons = new List<IconInfo>();

            foreach (string actionIconTags in new string[]{
                "AntiVirus_16",
                "Policy",
                "Active",
                "Firewall"
            })
            {
                IconInfo iinfo = new IconInfo();
                iinfo.tag = actionIconTags;
                // This Icon constructor picks the 16-by-16 size from the resource icon, so every
                // action icon comes out at one size.
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon(actionIconTags), 16, 16);
                m_antiVirusActionIcons.Add(iinfo);
            }


            // Product icons carry the scan, install and uninstall images and the workstation icons
            // that the filter-match map refers to by tag.
            m_antiVirusProductIcons = new List<IconInfo>();

            // Add the product icons
            Icon avIcon = AntiVirusResourceMgr.GetIcon("AntiVirus_16");

            {
                IconInfo iinfo = new IconInfo();
                // Uses the same "AntiVirus_16" image as the first action icon, but under the
                // "16x16" tag.
                iinfo.icon = new Icon(avIcon, 16, 16);
                iinfo.tag = "16x16";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("CustomScan"), 16, 16);
                iinfo.tag = "CustomScan";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("DeepScan"), 16, 16);
                iinfo.tag = "DeepScan";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("QuickScan"), 16, 16);
                iinfo.tag = "QuickScan";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("Install"), 16, 16);
                iinfo.tag = "Install";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("Uninstall"), 16, 16);
                iinfo.tag = "Uninstall";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                // These last three tags must stay in step with the strings in
                // InitFilterMatchIconList, because a renamed tag there would point at an icon this
                // list no longer holds.
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("WksQuestionMark"), 16, 16);
                iinfo.tag = "WksQuestionMark";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("NormalWks"), 16, 16);
                iinfo.tag = "NormalWks";
                m_antiVirusProductIcons.Add(iinfo);

                iinfo = new IconInfo();
                iinfo.icon = new Icon(AntiVirusResourceMgr.GetIcon("WksMatchesDynamicallyAndStatically"), 16, 16);
                iinfo.tag = "WksMatchesDynamicallyAndStatically";
                m_antiVirusProductIcons.Add(iinfo);
            }
        }
        #endregion
    }
}
