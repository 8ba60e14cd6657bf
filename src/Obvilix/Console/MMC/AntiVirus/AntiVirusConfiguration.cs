/*
 * Holds the anti-virus product's console and server settings, plus two group clauses that test
 * workstation status against those settings. AntiVirusServerConfiguration keeps policies by
 * case-insensitive name, along with the license, definition packages, task timeouts and alert
 * settings. Its constructor sets the defaults. It changes XML loading only for List<string>
 * properties, and it can copy another instance field by field through reflection.
 * PolicyExistenceClause keeps a reference to a server configuration and reads its policy list on
 * every evaluation, so later policy changes affect the result. VirusDefinitionClause instead
 * captures one server definition version when it is built.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Groups;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class AntiVirusConsoleConfiguration : ConsoleVelmetoConfiguration
    {
        /// <summary>
        /// The notice dialog stores an absolute day here, not a duration: the tick count of the
        /// next reminder date, wrapped in a TimeSpan.
        /// </summary>
        private TimeSpan m_NextAVNoticeTime;
        public TimeSpan NextAVNoticeTime
        {
            get
            {
                return m_NextAVNoticeTime;
            }
            set
            {
                m_NextAVNoticeTime = value;
            }
        }
    }

    public class AntiVirusServerConfiguration : ServerVelmetoConfiguration
    {
        /// <summary>
        /// The constructor creates this with an invariant, case-insensitive comparer, so "Default"
        /// and "default" are the same key. A dictionary assigned through the setter keeps whatever
        /// comparer it was built with.
        /// </summary>
        private Dictionary<string, AVConfiguration> m_PolicyNameToPolicyConfigList;
        private AVConfigSettings   m_AVConfigSettings;
        
        private int                m_LastPolicyId;
        private int                m_iConCurrentWksCount;
        
        private string             m_InstallFWEPDrivers;

        private TimeSpan           m_SyncWksSettingsPeriod;
                
        private TimeSpan           _GeneralTaskTimeOutValue;
        private TimeSpan           _InstallUnInstallTaskTimeOutValue;
        private TimeSpan           _UpdateTaskTimeOutValueTimeOutValue;

        private LicenseInfo        m_LicenseInfo;

        /// <summary>
        /// Sorted by its integer key, so enumeration always runs in ascending key order.
        /// </summary>
        private SortedDictionary<int, string>   m_lstDefinitionPackageList;
        private Dictionary<string, string>      m_InUsePolicyNames;

        private AlertModelConfig   _AlertsConfiguration;

        private TimeSpan           _SystemTasksDelay;

        private VirusDefServerInfo m_VirusDefServerInfo;

        private bool               m_OldAVVelmetoInstalled;
      
        public int ConCurrentWksCount
        {
            get { return m_iConCurrentWksCount; }
            set { m_iConCurrentWksCount = value; }
        }
        
        public VirusDefServerInfo VirusDefServerInfo
        {
            get { return m_VirusDefServerInfo; }
            set { m_VirusDefServerInfo = value; }
        }
                
        public Dictionary<string, AVConfiguration> PolicyNameToPolicyConfigList
        {
            get { return m_PolicyNameToPolicyConfigList; }
            set { m_PolicyNameToPolicyConfigList = value; }
        }

        public AVConfigSettings AVConfigSettings
        {
            get { return m_AVConfigSettings; }
            set { m_AVConfigSettings = value; }
        }

        public int LastPolicyId
        {
            get { return m_LastPolicyId; }
            set { m_LastPolicyId = value; }
        }

        public TimeSpan SyncWksSettingsPeriod
        {
            get { return m_SyncWksSettingsPeriod; }
            set { m_SyncWksSettingsPeriod = value; }
        }

        //This maintains a list of forms mapped to policies which are currently open in Console.
        //The form map is needed so that we don;t launch the form if it is open. Instead switch to that form window.
        public Dictionary<string, string> InUsePolicyNames
        {
            get { return m_InUsePolicyNames; }
            set { m_InUsePolicyNames = value; }
        }

        public LicenseInfo LicenseInfo
        {
            get { return m_LicenseInfo; }
            set { m_LicenseInfo = value; }
        }

        //This list is updated when the signature package 
        //server is sent the NOTIFY_COREAPP_VIRUSDEFSUPDATED
        //stream packet.
        public SortedDictionary<int, string> DefinitionPackageList
        {
            get { return m_lstDefinitionPackageList; }
            set { m_lstDefinitionPackageList = value; }
        }

        public string InstallFWEPDrivers
        {
            get { return m_InstallFWEPDrivers; }
            set { m_InstallFWEPDrivers = value; }
        }

        public TimeSpan GeneralTaskTimeOutValue
        {
            get
            {
                return _GeneralTaskTimeOutValue;
            }
            set
            {
                _GeneralTaskTimeOutValue = value;
            }
        }

        public TimeSpan InstallUnInstallTaskTimeOutValue
        {
            get
            {
                return _InstallUnInstallTaskTimeOutValue;
            }
            set
            {
                _InstallUnInstallTaskTimeOutValue = value;
            }
        }

        public TimeSpan UpdateTaskTimeOutValue
        {
            get
            {
                return _UpdateTaskTimeOutValueTimeOutValue;
            }
            set
            {
                _UpdateTaskTimeOutValueTimeOutValue = value;
            }
        }

        public AlertModelConfig AlertsConfiguration
        {
            get
            {
                return _AlertsConfiguration;
            }
            set
            {
                _AlertsConfiguration = value;
            }
        }

        public TimeSpan SystemTasksDelay
        {
            get
            {
                return _SystemTasksDelay;
            }
            set
            {
                _SystemTasksDelay = value;
            }
        }

        public bool OldAVVelmetoInstalled
        {
            get { return m_OldAVVelmetoInstalled; }
            set { m_OldAVVelmetoInstalled = value; }
        }
        
        #region AntiVirusServerConfiguration Constructors and Other Methods

        /// <summary>
        /// Called for each property during XML loading. Properties whose type is exactly
        /// List&lt;string&gt; are read by ReadList and assigned through reflection. Every other
        /// type goes to the base reader, and so does a subclass of List&lt;string&gt;, because the
        /// type test is an exact match.
        /// </summary>
        protected override void ReadProperty(XmlReader reader, PropertyInfo property)
        {
            if (property.PropertyType == typeof(List<string>))
            {
                List<string> list = ReadList(reader, property);
                property.SetValue(this, list, null);
            }
            else
            {
                base.ReadProperty(reader, property);                
            }
            
        }

         
        /// <summary>
        /// Advances the reader until the end tag whose name equals the property name, and collects
        /// the "value" attribute of each node it passes.
        /// </summary>
        private List<String> ReadList(XmlReader reader, PropertyInfo property)
        {
            List<string> list = new List<string>();
            try
            {
                // Every node that is not an end element adds an entry, so a node without a value
                // attribute adds null. For example, child elements i value="a" and i value="b"
                // followed by the property's end tag yield [a, b].
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement
                        && reader.Name == property.Name)
                    {
                        break;
                    }

                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                       string item = reader.GetAttribute("value");
                        list.Add(item);
                    }
                }
            }

            catch (Exception Exp)
            {
                // A read failure is logged and the items gathered so far are returned, so the
                // exception never leaves this method.
                Tracer.Error("Error reading collection for property: " + property.Name, Exp);
            }

            return list;
        }

        /// <summary>
        /// Sets the defaults that stay in place unless loading overwrites them: 50 concurrent
        /// workstations, a two-hour sync period, 10-minute general task timeout and system task
        /// delay, and 30-minute install/uninstall and update timeouts.
        /// </summary>
        public AntiVirusServerConfiguration()
        {
            Product = AntiVirusConstants.ProductId;
            m_PolicyNameToPolicyConfigList = new Dictionary<string, AVConfiguration>(StringComparer.InvariantCultureIgnoreCase);
            m_LastPolicyId = 0;
            m_iConCurrentWksCount = 50;
            m_SyncWksSettingsPeriod = new TimeSpan(2, 0, 0);//time interval is set for two hours, once TimeOut is reached, sync-workstation-settings task is then generated every time.
            m_LicenseInfo = new LicenseInfo();

            // Unlike the policy dictionary, this map uses the default case-sensitive comparer.
            m_InUsePolicyNames = new Dictionary<string, string>();
            m_InstallFWEPDrivers = "default";

            _GeneralTaskTimeOutValue = new TimeSpan(0, 10, 0);
            _InstallUnInstallTaskTimeOutValue = new TimeSpan(0, 30, 0);
            _UpdateTaskTimeOutValueTimeOutValue = new TimeSpan(0, 30, 0);
            m_lstDefinitionPackageList = new SortedDictionary<int, string>();
            _AlertsConfiguration = new AlertModelConfig();
            _SystemTasksDelay = new TimeSpan(0, 10, 0);
            m_VirusDefServerInfo = new VirusDefServerInfo();
        }

        /// <summary>
        /// Makes a shallow copy. It walks from the source's runtime type up to object and copies
        /// each type's instance fields, because GetFields never returns private fields declared on
        /// a base type. Reference fields such as the policy dictionary and the license object end
        /// up shared, so changing one instance's collections changes the other's.
        /// </summary>
        public AntiVirusServerConfiguration(AntiVirusServerConfiguration src)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;


            for (Type t = src.GetType(); t != null; t = t.BaseType)
            {
                CopyDataForType(t, src, this);
            }
        }

        private static void CopyDataForType(Type type, AntiVirusServerConfiguration source, AntiVirusServerConfiguration destination)
        {
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            foreach (FieldInfo fi in fields)
            {
                fi.SetValue(destination, fi.GetValue(source));
            }

        }

        /// <summary>
        /// Linear scan that returns the first matching policy name, or an empty string when no
        /// policy has that id. For example, with ids 1 and 4, a request for 2 gives the empty
        /// string.
        /// </summary>
        public string GetPolicyNameFromId(int policyId)
        {
            foreach (AVConfiguration avConfig in m_PolicyNameToPolicyConfigList.Values)
            {
                if (avConfig.PolicyId == policyId)
                    return avConfig.PolicyName;
            }

            return "";
        }
        
        /// <summary>
        /// Only the exact, case-sensitive values "1" and "true" count as true; "True", "yes" or a
        /// missing attribute give false.
        /// </summary>
        private bool GetBoolAttribute(XmlNode CurrentNode, string AttributeName)
        {
            bool retVal = false;
            XmlAttribute attr = (XmlAttribute)CurrentNode.Attributes.GetNamedItem(AttributeName);
            if (attr == null) return retVal;

            retVal = attr.Value.Equals("1") || attr.Value.Equals("true");

            return retVal;
        }

        /// <summary>
        /// Returns null when the attribute is absent, so callers can tell that apart from an
        /// attribute present with an empty value.
        /// </summary>
        private string GetStringAttribute(XmlNode CurrentNode, string AttributeName)
        {
            string retVal = null;
            XmlAttribute attr = (XmlAttribute)CurrentNode.Attributes.GetNamedItem(AttributeName);
            if (attr == null) return retVal;

            retVal = attr.Value;

            return retVal;
        }
        
        
        #endregion
    }

    #region Classes supporting groups to write clauses

    [Serializable]
    class PolicyExistenceClause : Clause
    {
        AntiVirusServerConfiguration m_PolicyConfig;

        public PolicyExistenceClause(StatusItemId statusItem, AntiVirusServerConfiguration avServerConfig)
            : base(statusItem, EClauseOperations.eNotExist, "")
        {
            m_PolicyConfig = avServerConfig;
        }

        /// <summary>
        /// True when the workstation reports a policy id that no configured policy has, matching
        /// the eNotExist operation given to the base. Example: with configured ids 1 and 3, a
        /// status value of "2" gives true and "3" gives false. A missing value gives false, and a
        /// non-numeric value makes Int32.Parse throw.
        /// </summary>
        public override bool Evaluate(WorkstationStatus status)
        {
            Object retVal = GetValue(status);

            if (retVal == null)
                return false;

            int nPolicyId = Int32.Parse(retVal.ToString());
            bool bFoundFlag = true;
            foreach (AVConfiguration configForPolicy in m_PolicyConfig.PolicyNameToPolicyConfigList.Values)
            {
                if (nPolicyId == configForPolicy.PolicyId)
                {
                    bFoundFlag = false;
                    break;
                }
            }

            return bFoundFlag;

        }
    }

    [Serializable]
    class VirusDefinitionClause : Clause
    {
        private int _ServerVirusDefVersion;

        public VirusDefinitionClause(StatusItemId statusItem, int serverVirusDefVersion)
            : base(statusItem, EClauseOperations.eLessThan, serverVirusDefVersion)
        {
            _ServerVirusDefVersion = serverVirusDefVersion;
        }

        /// <summary>
        /// Compares numerically itself instead of relying on the base operation. If TryParse fails,
        /// the version stays 0. So with a server version of 120, a status of "abc" counts as
        /// outdated just like "118", while "120" or higher gives false.
        /// </summary>
        public override bool Evaluate(WorkstationStatus status)
        {
            Object retVal = GetValue(status);

            if (retVal == null)
                return false;

            int workstationVirusDefVersion;

            Int32.TryParse(retVal.ToString(), out workstationVirusDefVersion);
                       
            return workstationVirusDefVersion < _ServerVirusDefVersion;
        }
    }

    #endregion
}
