/*
 * Defines the alert models for the antivirus product, raises alerts from workstation events, and
 * supplies the console with status display text and action lists. The constructor loads the
 * resource strings, builds a default policy from an XML file, stores the server configuration and
 * then calls InitializeMembers. InitializeAlertModels creates every model and registers it by
 * AlertModelId. It then hands the license model to an AlertModelManager and subscribes a filter
 * that delivers matching workstation events in one-minute batches. Subscribing, unsubscribing and
 * batch handling all take lockExecuted, so a batch is never processed while the filter and the
 * pending-alert objects are being created or removed. On the console side, GetScopeNodeActions and
 * GetSelectedWorkstationActions choose actions by node type, group and selection, and
 * GetStatusItemDisplayString turns raw status values into localized text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.SDK.Groups;
using System.Threading;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
    {
        #region Object level alert models

        /// <summary>
        /// Assigned in InitializeAlertModels, and each one is also registered in
        /// m_AntiVirusAlertModels under its AlertModelId.
        /// </summary>
        AlertModel m_virusDetectedAlertModel;
        AlertModel m_spywareDetectedAlertModel;
        AlertModel m_adwareDetectedAlertModel;
        AlertModel m_dialerDetectedAlertModel;
        AlertModel m_maliciousDetectedAlertModel;
        AlertModel m_archbombDetectedAlertModel;
        AlertModel m_firewallProtectionDisabled;
        /// <summary>
        /// Created in SubscribeToEvents only after a filter exists, then passed to
        /// FirewallProtectionDisableAlert for every batch, so its state carries over from one batch
        /// to the next.
        /// </summary>
        PendingFirewallDisabledAlertInfo m_pendingFirewallDisabledAlertInfo;
        #endregion

        #region Object level alert methods

        /// <summary>
        /// Shared by SubscribeToEvents, UnsubscribeToEvents and
        /// EventNotificationEveryMinuteHandler, so these three never run at the same time.
        /// </summary>
        private object lockExecuted = new object();

        #endregion Object level alert methods

        #region object level properties

        ProductInfo m_antiVirusVelmetoInfo;

        List<StatusItemInfo> m_antiVirusStateVariables;

        List<ActionInfo> m_antiVirusActions;

        List<IconInfo> m_antiVirusActionIcons;

        List<IconInfo> m_antiVirusProductIcons;

        Dictionary<FilterMatchReason, string> m_filterMatchIcons;

        Tracing m_tracer;

        CustomScanScreenDlg m_CustomScanDlg;
        ReassignPolicyDlg m_ReassignPolicyDlg;

        /// <summary>
        /// GetStatusItemDisplayString compares these with Equals to choose how each column value is
        /// formatted.
        /// </summary>
        StatusItemId m_sidAntiVirusPolicyName;
        StatusItemId m_sidAntiVirusPolicyId;
        StatusItemId m_sidAntiVirusPolicyTimeStamp;
        StatusItemId m_sidAntiVirusStatus;
        StatusItemId m_sidAntiVirusScanComplete;
        StatusItemId m_sidAntiVirusDefinitionsVersion;
        StatusItemId m_sidAntiVirusLastUpdate;
        StatusItemId m_sidAntiVirusLastScan;
        StatusItemId m_sidAntiVirusLastThreatDetected;
        StatusItemId m_sidAntiVirusLicenseExpiryDate;
        StatusItemId m_sidAntiVirusLicenseType;
        StatusItemId m_sidAntiVirusScanEngineVersion;
        StatusItemId m_sidAntiVirusFirewall;
        StatusItemId m_sidAntiVirusActiveProtection;
        StatusItemId m_sidAntiVirusStatusFlags;

        /// <summary>
        /// Static, so every instance of the class shares these ids; m_sidAntiVirusLastEvent is read
        /// before any column in GetStatusItemDisplayString.
        /// </summary>
        public static StatusItemId m_sidAntiVirusVersion;
        public static StatusItemId m_sidAntiVirusLicense;
        public static StatusItemId m_sidAntiVirusLastEvent;

        /// <summary>
        /// Built from OldAVProductId rather than the current product id, so these keys address
        /// status items stored under that older product id.
        /// </summary>
        private StatusItemId m_oldAVVersionStatusItemId = new StatusItemId(AntiVirusConstants.OldAVProductId, "Version");
        private StatusItemId m_oldAVLastEventStatusItemId = new StatusItemId(AntiVirusConstants.OldAVProductId, "LastEvent");

        List<PrivilegeGroup> m_defaultPrivilegeGroups;
        List<Privilege> m_definedAntiVirusPrivileges;
        Privilege m_privCanEditLicense;

        #region Console-side actions

        List<ConsoleNode> affectedNodes;

        // scope actions

        ActionInfo m_policyControlCenterAction;
        ActionInfo m_policyViewControlCenterAction;
        ActionInfo m_configureAntiVirusAction;

        ActionInfo m_NewPolicyAction;
        ActionInfo m_CopyPolicyAction;
        ActionInfo m_RenamePolicyAction;
        ActionInfo m_DeletePolicyAction;
        ActionInfo m_ImportPolicyAction;
        ActionInfo m_ImportPolicyActionForPowerUser;
        ActionInfo m_ExportPolicyAction;

        ActionInfo m_AVReportThreatDetections;
        ActionInfo m_AVReportInfectedMachines;

        ActionInfo m_ReassignPolicyAction;

        // scope result actions
        private GroupId m_currentlySelectedPolicyNode;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string m_currSelectedPolicyName = "";
        private GroupId m_FAVEInstalledGroupId;
        private GroupId m_AutoInstalledGroupId;
        private GroupId m_FAVEUnInstallGroupId;

        AntiVirusPublicResources m_AVPublicResources;
        ServerBasedAVReport m_retrieveAVReports;
        /// <summary>
        /// Static field that GetSelectedWorkstationActions overwrites on every call, so it holds
        /// only the most recent selection across all instances.
        /// </summary>
        private static StatusDataResult m_SelectedWksStatusResult;

        // Input report file

        ActionInfo m_AVReportActionInfo;
        ActionInfo m_exportAVReportAction;

        Timer m_DownloadVirusDefTimer;
        Timer m_syncWksSettingsProcTimer;
        Timer m_syncWksVirusDefsProcTimer;

        INetworkCommunication m_netComm;

        HelpContexts m_helpContexts = null;
        string m_helpFilepath = null;

        /// <summary>
        /// Volatile, so a thread reading the flag without a lock sees the latest write.
        /// </summary>
        private volatile bool m_bDownloading;

        #endregion Console-side actions
        #endregion  object level properties

        #region AlertModels

        /// <summary>
        /// Created and filled in InitializeAlertModels and null until then; it backs AlertModels
        /// and both display-string lookups.
        /// </summary>
        Dictionary<AlertModelId, AlertModel> m_AntiVirusAlertModels;

        AlertModel m_LicenseAlertModel;
        AlertModelManager m_AlertModelManager;

        /// <summary>
        /// property instance
        /// </summary>
        public override IList<AlertModel> AlertModels
        {
            // Builds a new list on each call, so a caller changing the list does not change the
            // dictionary.
            get
            {
                return m_AntiVirusAlertModels.Values.ToList();
            }
        }

        AlertModel m_ActiveProtectionAlertModel;
        /// <summary>
        /// Created in SubscribeToEvents and passed to ActiveProtectionDisableAlert for each batch,
        /// so that checker can keep state across batches.
        /// </summary>
        PendingAPAlertInfo m_PendingAPAlertInfo;
        #endregion Alert models

        #region Server Side Velmeto

        /// <summary>
        /// To get the Alert Model ShortName Value for the given AlertModelId
        /// </summary>
        /// <param name="alertModelId">Key AlertModelId</param>
        /// <returns>returns the Displayed Short Name as String</returns>
        public override string GetAlertModelShortNameDisplayString(AlertModelId alertModelId)
        {
            // Stays null when the id is not registered, so the caller gets null instead of an
            // exception.
            string shortNameDescription = null;
            AlertModel alertItem = null;
            if (m_AntiVirusAlertModels.TryGetValue(alertModelId, out alertItem))
            {
                shortNameDescription = alertItem.ShortName;
            }
            return shortNameDescription;
        }
        /// <summary>
        /// To get the Alert Model Long Name Value for the given AlertModelId
        /// </summary>
        /// <param name="alertModelId">Key AlertModelId</param>
        /// <returns>returns the Displayed Description as String</returns>
        public override string GetAlertModelDescriptionDisplayString(AlertModelId alertModelId)
        {
            // Returns null for an unknown id, as the short-name lookup does.
            string alertModelDescription = null;
            AlertModel alertItem = null;

            if (m_AntiVirusAlertModels.TryGetValue(alertModelId, out alertItem))
            {
                alertModelDescription = alertItem.LongDescription;
            }

            return alertModelDescription;
        }
        public override bool ConfigureAlertDetection(Dictionary<AlertModelId, bool> alertModelsToEnableDisable)
        {
            // A null map is treated as having nothing to configure.
            if (alertModelsToEnableDisable == null)
            {
                return true;
            }
            bool isSuccess = true;
            foreach (AlertModelId key in alertModelsToEnableDisable.Keys)
            {
                // Forwards each id and its enable flag to the manager; this relies on
                // InitializeAlertModelManager having created m_AlertModelManager.
                m_AlertModelManager.ConfigureAlertDetection(key, alertModelsToEnableDisable[key]);
            }
            return isSuccess;
        }
        #endregion Server Side Velmeto

        /// <summary>
        /// This method initializes the Alert Models
        /// </summary>
        private void InitializeAlertModels()
        {
            m_tracer.Trace("Initializing Anti-Virus Velmeto alert models.");
            // One user object, built from ProductInfo, is shared by every model created below.
            var user = new VelmetoUser(ProductInfo);
            m_AntiVirusAlertModels = new Dictionary<AlertModelId, AlertModel>();
            // A single behaviour instance is given to every model, so each one uses the same
            // email-server and show-on-console actions, each added with a " " argument.
            AlertBehaviour alertBehaviourDistributionAlertModel = new AlertBehaviour();
            alertBehaviourDistributionAlertModel.AddAction(AlertBehaviour.EActionType.EmailServer, " ");
            alertBehaviourDistributionAlertModel.AddAction(AlertBehaviour.EActionType.ShowOnConsole, " ");

            // 2000
            m_LicenseAlertModel =
                    new AlertModel(
                        AntiVirusConstants.ProductId, 2000, user,
                        AlertModel.ESeverity.Critical,
                        AntiVirusResourceMgr.GetString("tag_alert_LicenseExpired"),
                        AntiVirusResourceMgr.GetString("tag_alert_LicenseExpiredDesc"),
                        alertBehaviourDistributionAlertModel);

            //2001
            m_ActiveProtectionAlertModel =
                    new AlertModel(AntiVirusConstants.ProductId,
                                    2001, user,
                                    AlertModel.ESeverity.Major,
                                    AntiVirusResourceMgr.GetString("tag_APAlertName"),
                                    AntiVirusResourceMgr.GetString("tag_APAlertDesc"),
                                    alertBehaviourDistributionAlertModel);

            //2005
            m_virusDetectedAlertModel =
                new AlertModel(AntiVirusConstants.ProductId, 2005, user,
                    AlertModel.ESeverity.Critical,
                    AntiVirusResourceMgr.GetString("tag_VirusDetectedAlertName"),
                    AntiVirusResourceMgr.GetString("tag_VirusDetectedAlertDesc"),
                    alertBehaviourDistributionAlertModel);

            //2006
            m_spywareDetectedAlertModel =
               new AlertModel(AntiVirusConstants.ProductId, 2006, user,
                   AlertModel.ESeverity.Critical,
                   AntiVirusResourceMgr.GetString("tag_SpywareDetectedAlertName"),
                   AntiVirusResourceMgr.GetString("tag_SpywareDetectedAlertDesc"),
                   alertBehaviourDistributionAlertModel);

            //2007
            m_adwareDetectedAlertModel =
              new AlertModel(AntiVirusConstants.ProductId, 2007, user,
                    AlertModel.ESeverity.Major,
                    AntiVirusResourceMgr.GetString("tag_AdwareDetectedAlertName"),
                    AntiVirusResourceMgr.GetString("tag_AdwareDetectedAlertDesc"),
                    alertBehaviourDistributionAlertModel);

            //2008
            m_dialerDetectedAlertModel =
               new AlertModel(AntiVirusConstants.ProductId, 2008, user,
                    AlertModel.ESeverity.Major,
                    AntiVirusResourceMgr.GetString("tag_DialerDetectedAlertName"),
                    AntiVirusResourceMgr.GetString("tag_DialerDetectedAlertDesc"),
                    alertBehaviourDistributionAlertModel);

            //2009
            m_maliciousDetectedAlertModel =
             new AlertModel(AntiVirusConstants.ProductId, 2009, user,
                    AlertModel.ESeverity.Warning,
                    AntiVirusResourceMgr.GetString("tag_MaliciousDetectedAlertName"),
                    AntiVirusResourceMgr.GetString("tag_MaliciousDetectedAlertDesc"),
                    alertBehaviourDistributionAlertModel);

            //2010
            m_archbombDetectedAlertModel =
           new AlertModel(AntiVirusConstants.ProductId, 2010, user,
                  AlertModel.ESeverity.Warning,
                   AntiVirusResourceMgr.GetString("tag_ArchbombDetectedAlertName"),
                   AntiVirusResourceMgr.GetString("tag_ArchbombDetectedAlertDesc"),
                   alertBehaviourDistributionAlertModel);

            //2011
            m_firewallProtectionDisabled =
               new AlertModel(AntiVirusConstants.ProductId, 2011, user,
                    AlertModel.ESeverity.Major,
                    AntiVirusResourceMgr.GetString("tag_FirewallProtectionDisabledAlertName"),
                    AntiVirusResourceMgr.GetString("tag_FirewallProtectionDisabledAlertDesc"),
                    alertBehaviourDistributionAlertModel);

            // adding alert models.
            m_AntiVirusAlertModels.Add(m_LicenseAlertModel.AlertModelId, m_LicenseAlertModel);
            // Dictionary.Add throws ArgumentException on a repeated key, so every numeric model id
            // passed above must stay unique.
            m_AntiVirusAlertModels.Add(m_ActiveProtectionAlertModel.AlertModelId, m_ActiveProtectionAlertModel);
            m_AntiVirusAlertModels.Add(m_virusDetectedAlertModel.AlertModelId, m_virusDetectedAlertModel);
            m_AntiVirusAlertModels.Add(m_spywareDetectedAlertModel.AlertModelId, m_spywareDetectedAlertModel);
            m_AntiVirusAlertModels.Add(m_adwareDetectedAlertModel.AlertModelId, m_adwareDetectedAlertModel);
            m_AntiVirusAlertModels.Add(m_dialerDetectedAlertModel.AlertModelId, m_dialerDetectedAlertModel);
            m_AntiVirusAlertModels.Add(m_maliciousDetectedAlertModel.AlertModelId, m_maliciousDetectedAlertModel);
            m_AntiVirusAlertModels.Add(m_archbombDetectedAlertModel.AlertModelId, m_archbombDetectedAlertModel);
            //ZFAV-1424
            m_AntiVirusAlertModels.Add(m_firewallProtectionDisabled.AlertModelId, m_firewallProtectionDisabled);

            // Must run after the dictionary is filled, because the manager setup reads
            // m_LicenseAlertModel.AlertModelId.
            InitializeAlertModelManager();

            //event is sent process the event.
            SubscribeToEvents();
        }
        /// <summary>
        /// Set by SubscribeToEvents; UnsubscribeToEvents checks it for null to decide whether there
        /// is anything to remove.
        /// </summary>
        EventFilter m_avEventFilerMinutes;

        /// <summary>
        /// For subscribing the Events
        /// </summary>
        private void SubscribeToEvents()
        {
            // Without an owner server nothing is subscribed, and both pending-alert objects stay
            // null.
            if (OwnerServer == null)
                return;

            if (OwnerServer.EventFilterManager != null)
            {
                // Held while the filter and pending-info objects are assigned, so a batch handler
                // that is already running finishes first.
                lock (lockExecuted)
                {
                    try
                    {


                        // A new list of six product event ids is built on each call.
                        List<ProductEventId> eventsToSubscribe = GetEventsToSubscribe();

                        m_avEventFilerMinutes = OwnerServer.EventFilterManager.CreateFilter(eventsToSubscribe);
                        // When no filter is created, nothing is subscribed and the pending-alert
                        // objects are not created.
                        if (m_avEventFilerMinutes != null)
                        {
                            // One minute, so matching events reach the handler as batches gathered
                            // over that window.
                            TimeSpan timeWindow = new TimeSpan(0, 1, 0);
                            // Both pending objects are created before Subscribe, so the first
                            // batch the handler gets already finds them set.
                            m_PendingAPAlertInfo = new PendingAPAlertInfo(OwnerServer);
                            m_pendingFirewallDisabledAlertInfo = new PendingFirewallDisabledAlertInfo(OwnerServer);
                            OwnerServer.EventNotificationManager.Subscribe(m_avEventFilerMinutes, this.EventNotificationEveryMinuteHandler, timeWindow);
                        }
                    }
                    catch (Exception exp)
                    {
                        // The error is logged and not rethrown, so alert-model initialization
                        // still finishes without an event subscription.
                        m_tracer.Error("=> SubscribeToEvents. Failed to subscribe.", exp);
                    }
                }
            }
            else
            {
                m_tracer.Warning("SubscribeToEvents. Failed to subscribe - OwnerServer.EventFilterManager is null.");
            }
        }

        /// <summary>
        /// Gets the events to subscribe.
        /// </summary>
        /// <returns></returns>
        private List<ProductEventId> GetEventsToSubscribe()
        {
            // All six ids use the current product id; only events matching these reach
            // EventNotificationEveryMinuteHandler.
            return new List<ProductEventId>() 
            {
                 new ProductEventId(AntiVirusConstants.ProductId, 7004),
                 new ProductEventId(AntiVirusConstants.ProductId, 7001),
                 new ProductEventId(AntiVirusConstants.ProductId, 7011),
                 new ProductEventId(AntiVirusConstants.ProductId, 7012),
                 new ProductEventId(AntiVirusConstants.ProductId, 7010),
                 //ZFAV-1425
                 new ProductEventId(AntiVirusConstants.ProductId, 7016)
            };
        }

        /// <summary>
        /// To handle the events
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="filter">Event filter</param>
        /// <param name="events">List of events</param>
        private void EventNotificationEveryMinuteHandler(object sender, EventFilter filter, List<WorkstationProductEvent> events)
        {
            // Same lock as subscribe and unsubscribe, so batches are handled one at a time.
            lock (lockExecuted)
            {
                try
                {
                    // Batches that are null or empty, or that arrive without a filter, are
                    // skipped.
                    if (filter != null && events != null && events.Count > 0)
                    {
                        // The three checkers each get the whole batch, in this order. The
                        // active-protection and firewall checkers reuse the pending objects
                        // created at subscribe time, while the threat checker is built fresh with
                        // OwnerServer. An exception in an earlier checker skips the later ones for
                        // this batch.
                        new ActiveProtectionDisableAlert(events, m_PendingAPAlertInfo).CheckAndAddAlertIfRequired();
                        new ThreatDetectedAlerts(OwnerServer, events).CheckAndAddAlertIfRequired();
                        new FirewallProtectionDisableAlert(events, m_pendingFirewallDisabledAlertInfo).CheckAndAddAlertIfRequired();
                    }
                }
                catch (Exception e)
                {
                    // Logged at trace level only; the batch is dropped and later batches are still
                    // handled.
                    m_tracer.Trace("EventNotificationHandler - Failed to process events.", e);
                }
            }
        }

        /// <summary>
        /// Initializes Alert model managers
        /// </summary>
        private void InitializeAlertModelManager()
        {
            // With no owner server, no manager is created and m_AlertModelManager stays null.
            if (OwnerServer == null)
            {
                return;
            }
            m_tracer.Trace("Initializing Anti-Virus Velmeto alert model managers.");
            VelmetoUser user = new VelmetoUser(ProductInfo);

            // Only the license model gets a checker here; the other models are raised from the
            // event batches.
            Dictionary<AlertModelId, AlertModelBase> alertManagers = new Dictionary<AlertModelId, AlertModelBase>();

            alertManagers.Add(m_LicenseAlertModel.AlertModelId,
                new LicenseExpiryStatusAlerts(OwnerServer, AntiVirusServerConfiguration, user));

            // The check interval comes from the stored server configuration, which the constructor
            // set to an AntiVirusServerConfiguration.
            m_AlertModelManager = new AlertModelManager(alertManagers, AntiVirusServerConfiguration.AlertsConfiguration.CheckTime);

            m_AlertModelManager.SubscribeForAlerts();
        }

        private void UnsubscribeToEvents()
        {
            // Acts only if SubscribeToEvents created a filter.
            if (OwnerServer != null && m_avEventFilerMinutes != null)
            {
                lock (lockExecuted)
                {
                    try
                    {
                        // Passes the same handler method used in Subscribe; delegates to the same
                        // method on the same target compare equal, so the subscription can be
                        // matched.
                        OwnerServer.EventNotificationManager.Unsubscribe(m_avEventFilerMinutes, this.EventNotificationEveryMinuteHandler);
                    }
                    catch (Exception exp)
                    {
                        // Failures are traced and swallowed, so teardown goes on.
                        m_tracer.Trace("UnsubscribeToEvents got an exception", exp);
                    }
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="localeToUse"></param>
        /// <param name="bAllowUI"></param>
        public AntiVirusVelmeto(CultureInfo localeToUse, bool bAllowUI)
            : base(localeToUse, bAllowUI)
        {
            // Runs first, because the later setup reads resource strings through
            // AntiVirusResourceMgr.GetString.
            AntiVirusResourceMgr.Initialize("Obvilix.Console.MMC.AntiVirus.AntiVirusResources", GetType().Assembly);

            // Tagged with the product id and stored as the console configuration that the
            // AntiVirusConsoleConfiguration property casts back.
            AntiVirusConsoleConfiguration ntiVirusConsoleConfiguration = new AntiVirusConsoleConfiguration();
            ntiVirusConsoleConfiguration.Product = AntiVirusConstants.ProductId;
            ConsoleConfiguration = ntiVirusConsoleConfiguration;

            m_AVPublicResources = new AntiVirusPublicResources();
            // Runs before AVDataDir is used below to find the default policy file.
            m_AVPublicResources.EnsureAVPublicResourcesExist(false);

            m_retrieveAVReports = new ServerBasedAVReport();

            // Create default policy
            string sDefaultPolicyCfgPath = m_AVPublicResources.AVDataDir + "DefaultPolicy\\DefaultPolicyConfig.xml";
            // The default policy is loaded from the XML under the data directory, then gets the
            // constant default name and the current tick count as its timestamp.
            AVConfiguration defaultAVConfig = new AVConfiguration();
            defaultAVConfig.FromXmlPath(sDefaultPolicyCfgPath);

            defaultAVConfig.PolicyName = AntiVirusConstants.defaultPolicyName;
            defaultAVConfig.TimeStamp = DateTime.Now.Ticks.ToString();

            AVConfigSettings avConfSettings = new AVConfigSettings();

            AntiVirusServerConfiguration velmetoConfiguration = new AntiVirusServerConfiguration();

            // Stored under the default policy name; GetStatusItemDisplayString falls back to this
            // same name when no policy id matches.
            velmetoConfiguration.PolicyNameToPolicyConfigList.Add(AntiVirusConstants.defaultPolicyName, defaultAVConfig);

            velmetoConfiguration.AVConfigSettings = avConfSettings;

            // License related
            // Do not replace AV license either with evaluation license or
            // to override a expiring trial license.
            // The licence should get added only when the admin is trying to put key
            velmetoConfiguration.LicenseInfo.Key = "";

            // Must be assigned before InitializeMembers and before any use of the
            // AntiVirusServerConfiguration property, which casts this value.
            ServerConfiguration = velmetoConfiguration;
            // The sync dictionary and the event flag are set up before InitializeMembers runs.
            m_dictWksToSync = new Dictionary<WorkstationId, int>();
            m_bEventReceivedRecently = false;
            this.InitializeMembers();
        }


        AntiVirusConsoleConfiguration AntiVirusConsoleConfiguration
        {
            get
            {
                // A direct cast, so it throws InvalidCastException if ConsoleConfiguration holds
                // another type.
                return (AntiVirusConsoleConfiguration)ConsoleConfiguration;
            }
        }

        AntiVirusServerConfiguration AntiVirusServerConfiguration
        {
            get
            {
                // Direct cast as well; the constructor sets the matching type.
                return (AntiVirusServerConfiguration)ServerConfiguration;
            }
        }

        public override IEnumerable<IconInfo> ActionIcons
        {
            // Returns the stored list itself, not a copy.
            get { return this.m_antiVirusActionIcons; }
        }

        public override ICollection<ActionInfo> Actions
        {
            get { return this.m_antiVirusActions; }
        }

        public override IList<PrivilegeGroup> DefaultPrivilegeGroups
        {
            get { return this.m_defaultPrivilegeGroups; }
        }

        public override void GenerateReport(ActionId reportType, List<WorkstationInfo> selectedWorkstations)
        {
            // Passes the public XSLT path and false for the last argument.
            this.GenerateAntiVirusReport(
                    reportType,
                    selectedWorkstations,
                    m_AVPublicResources.AVXsltFileFullPath,
                    false
                    );
        }

        public override string GetEventDescription(int eventId)
        {
            // For any event id this logs an error and returns null.
            m_tracer.Error("The method or operation is not implemented.");
            return null;
        }

        public override IList<ActionInfo> GetScopeNodeActions(ConsoleNode nodeType, IList<ActionId> requestedActions, GroupId group)
        {
            // Stays null when no case applies, so callers get null rather than an empty list.
            List<ActionInfo> actionsInfo = null;

            if (nodeType == ConsoleNode.ScopeActionCenter)
            {
                // A non-GUID group gets policy actions only when its parent group has the
                // product's display name, compared case-insensitively.
                if (!group.isGuid)
                {

                    GroupInfo groupInfo = OwnerConsole.GroupsManager.GetGroupInfo(group);
                    if (groupInfo.Parent != null)
                    {
                        GroupInfo parentGroupInfo = OwnerConsole.GroupsManager.GetGroupInfo(groupInfo.Parent);

                        if (parentGroupInfo != null && parentGroupInfo.Name.Equals(this.ProductInfo.DisplayName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            actionsInfo = new List<ActionInfo>();
                            actionsInfo.Add(m_policyControlCenterAction);
                            actionsInfo.Add(m_policyViewControlCenterAction);
                            actionsInfo.Add(m_CopyPolicyAction);
                            // The default policy gets no rename or delete action. This comparison
                            // is case-sensitive, so a policy whose name differs from the default
                            // only in letter case still gets both actions.
                            if (!OwnerConsole.GroupsManager.GetGroupInfo(group).Name.Equals(AntiVirusConstants.defaultPolicyName))
                            {
                                actionsInfo.Add(m_RenamePolicyAction);
                                actionsInfo.Add(m_DeletePolicyAction);
                            }
                            actionsInfo.Add(m_ImportPolicyAction);
                            actionsInfo.Add(m_ImportPolicyActionForPowerUser);
                            actionsInfo.Add(m_ExportPolicyAction);
                        }
                    }
                }
                else
                {
                    // A GUID group whose own name matches the product display name gets the
                    // product-level actions.
                    if (OwnerConsole.GroupsManager.GetGroupInfo(group).Name.Equals(this.ProductInfo.DisplayName, StringComparison.CurrentCultureIgnoreCase))
                    {

                        {
                            actionsInfo = new List<ActionInfo>();
                            actionsInfo.Add(m_configureAntiVirusAction);
                            actionsInfo.Add(m_NewPolicyAction);
                            actionsInfo.Add(m_AVReportThreatDetections);
                            actionsInfo.Add(m_AVReportInfectedMachines);
                        }
                    }
                }

            }
            return actionsInfo;
        }

        public override IList<ActionInfo> GetScopeNodeActions(ConsoleNode nodeType, IList<ActionId> requestedActions)
        {
            List<ActionInfo> actionsInfo = null;
            // Scope and Workstation nodes get no actions, and null is returned.
            switch (nodeType)
            {
                case ConsoleNode.Scope:
                case ConsoleNode.Workstation:
                    break;
                case ConsoleNode.ScopeReportCenter:

                    // The export action is added only when the caller asked for the report
                    // action's id.
                    if (requestedActions != null && requestedActions.Contains(m_AVReportActionInfo.ActionId))
                    {
                        if (actionsInfo == null)
                        {
                            actionsInfo = new List<ActionInfo>();
                        }
                        actionsInfo.Add(m_exportAVReportAction);
                    }
                    break;
                case ConsoleNode.ScopeActionCenter:

                    if (actionsInfo == null)
                    {
                        actionsInfo = new List<ActionInfo>();
                    }
                    // With no group argument, the action center gets only the configure and
                    // new-policy actions.
                    actionsInfo.Add(m_configureAntiVirusAction);
                    actionsInfo.Add(m_NewPolicyAction);

                    break;
            }
            return actionsInfo;
        }

        public override string GetStatusItemDisplayString(StatusItemInfo columnInfo, WorkstationStatus workstationStatus)
        {
            // Empty by default, so unmatched or empty values show as blank.
            String strStatus = "";

            // The last event is checked before the requested column. Events 7013, 7019 and 7020
            // blank every column, except that the version column shows the uninstalled text when
            // the event is 7013.
            StatusItem statusItem = workstationStatus[m_sidAntiVirusLastEvent];
            if (statusItem != null && !(statusItem.Value is DBNull) && statusItem.Value != null)
            {
                // A direct unboxing cast, so the stored value must be a boxed int.
                int eventId = (int)statusItem.Value;
                if (eventId == 7013 || eventId == 7019 || eventId == 7020)
                {
                    if (columnInfo.StatusItemId.Equals(m_sidAntiVirusVersion) && eventId == 7013)
                    {
                        strStatus = AntiVirusResourceMgr.GetString("tag_av_Uninstalled");
                    }
                    return strStatus;
                }
            }

            // From here on, the value shown comes from the requested column's own status item.
            statusItem = workstationStatus[columnInfo.StatusItemId];
            if (statusItem != null && !(statusItem.Value is DBNull) && statusItem.Value != null)
            {
                // The policy name column is resolved from the stored policy id rather than shown
                // as stored.
                if (statusItem.StatusItemId.Equals(m_sidAntiVirusPolicyName))
                {
                    Object policyId = workstationStatus.GetStatusItemValue(this.m_sidAntiVirusPolicyId);
                    if (null == policyId)
                        return strStatus;

                    int iPolicyId = 0;
                    // An id that does not parse leaves iPolicyId at 0.
                    int.TryParse(policyId.ToString(), out iPolicyId);

                    // Falls back to the default name; for example, id 5 with no policy whose
                    // PolicyId is 5 shows the default policy name.
                    strStatus = AntiVirusConstants.defaultPolicyName;
                    foreach (AVConfiguration avConfig in this.AntiVirusServerConfiguration.PolicyNameToPolicyConfigList.Values)
                    {
                        if (iPolicyId == avConfig.PolicyId)
                        {
                            strStatus = avConfig.PolicyName;
                            break;

                        }
                    }

                    return strStatus;

                }
                else if (statusItem.StatusItemId.Equals(m_sidAntiVirusVersion) || statusItem.StatusItemId.Equals(m_sidAntiVirusDefinitionsVersion))
                {
                    strStatus = statusItem.Value.ToString();
                }
                else if (statusItem.StatusItemId.Equals(m_sidAntiVirusStatus))
                {
                    // 1 shows protected, 2 shows protecting now, and any other number shows not
                    // protected; text that does not parse throws FormatException.
                    int status = Int32.Parse(statusItem.Value.ToString());

                    switch (status)
                    {
                        case 1:
                            strStatus = AntiVirusResourceMgr.GetString("tag_wlv_Status_Protected");
                            break;
                        case 2:
                            strStatus = AntiVirusResourceMgr.GetString("tag_wlv_Status_ProtectingNow");
                            break;
                        default:
                            strStatus = AntiVirusResourceMgr.GetString("tag_wlv_Status_NotProtected");
                            break;
                    }
                }
                else if (statusItem.StatusItemId.Equals(m_sidAntiVirusScanComplete))
                {
                    // For example, a value of 42 is shown as "42%".
                    strStatus = statusItem.Value.ToString() + "%";
                }
                else if (statusItem.StatusItemId.Equals(m_sidAntiVirusScanEngineVersion))
                {
                    strStatus = statusItem.Value.ToString();
                }
                else if (statusItem.StatusItemId.Equals(m_sidAntiVirusLastScan) ||
                         statusItem.StatusItemId.Equals(m_sidAntiVirusLastUpdate) ||
                         statusItem.StatusItemId.Equals(m_sidAntiVirusLastThreatDetected))
                {
                    // Any date whose year equals the preset's year is left blank, not just the
                    // exact preset value.
                    DateTime dtPreset = new DateTime(1970, 2, 1, 0, 0, 0);
                    DateTime dtWks = (statusItem.Value == null)
                                         ? new DateTime(1970, 2, 1, 0, 0, 0)
                                         : (DateTime)statusItem.Value;    // 'long' becomes DateTime object

                    if (dtPreset.Year != dtWks.Year)
                    {
                        // Formatted with the current culture's default DateTime format.
                        strStatus = statusItem.Value.ToString();    // datetime stays as it is
                    }
                }
                else if (statusItem.StatusItemId.Equals(m_sidAntiVirusFirewall))
                {
                    // 0 and 3 show disabled, 1 enabled, 2 unavailable; any other value leaves the
                    // text empty.
                    switch (int.Parse(statusItem.Value.ToString()))
                    {
                        case 0:
                        case 3:
                            {
                                strStatus = AntiVirusResourceMgr.GetString("tag_wlv_Disabled");
                            }
                            break;
                        case 1:
                            {
                                strStatus = AntiVirusResourceMgr.GetString("tag_wlv_Enabled");
                            }
                            break;
                        case 2:
                            {
                                strStatus = AntiVirusResourceMgr.GetString("tag_Status_Unavailable");
                            }
                            break;
                    }
                }
                else if (statusItem.StatusItemId.Equals(m_sidAntiVirusActiveProtection))
                {
                    // Zero shows disabled and any other number enabled.
                    strStatus = int.Parse(statusItem.Value.ToString()) == 0 ? AntiVirusResourceMgr.GetString("tag_wlv_Disabled") : AntiVirusResourceMgr.GetString("tag_wlv_Enabled");
                }
            }
            return strStatus;
        }

        public override IList<ActionInfo> GetSelectedWorkstationActions(StatusDataResult workstationStatus, bool containsManaged, bool containsUnmanaged)
        {
            // Called for the firewall and active-protection columns before the action list is
            // built.
            GetWksColumnStatus(workstationStatus, m_sidAntiVirusFirewall);
            GetWksColumnStatus(workstationStatus, m_sidAntiVirusActiveProtection);

            List<ActionInfo> actionInfos = new List<ActionInfo>();
            // A selection without managed workstations gets an empty list, not null.
            if (containsManaged)
            {
                foreach (ActionInfo actionInfo in m_antiVirusActions)
                {
                    // View-logs is offered only when at most one workstation is in the status
                    // data; for example, two selected rows drop it.
                    if (actionInfo.ActionId.Equals(AntiVirusConstants.antiVirusViewLogs) && workstationStatus.Data.Count > 1)
                    {
                        continue;
                    }

                    // Actions on the content center menu are never listed for a selection.
                    if (actionInfo.ActionMenu != ActionMenu.ContentCenter)
                    {
                        actionInfos.Add(actionInfo);
                    }
                }
            }

            // Saved after the list is built, replacing the previous selection in the static field.
            m_SelectedWksStatusResult = workstationStatus;

            return actionInfos;
        }

        private Dictionary<WorkstationId, int> _SyncTaskWksInfo;
        /// <summary>
        /// Created empty in the constructor.
        /// </summary>
        private Dictionary<WorkstationId, int> m_dictWksToSync;

        System.Threading.WaitHandle m_WaitHandle;
        System.Threading.RegisteredWaitHandle m_RegisteredWaitHandle;
        /// <summary>
        /// The "Global\\" prefix places the named object in the Windows global namespace, visible
        /// across sessions.
        /// </summary>
        const string FAVE_RELAY_STATUS_CHANGED = "Global\\FAVE_Relay_StatusChanged4";
        bool m_bEventReceivedRecently;
        /// <summary>
        /// Volatile so the flag can be read across threads without taking a lock.
        /// </summary>
        volatile bool m_bRelayDownloading;
        /// <summary>
        /// Separate lock objects for relay work and for saving the relay server configuration,
        /// apart from lockExecuted.
        /// </summary>
        object relayLockExecuted = new object();
        object saveRelayServerConfig = new object();
    }
}
