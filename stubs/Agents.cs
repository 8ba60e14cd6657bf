// Stand-in for the workstation agents (WMI classes AntiVirusBD_v1, ProductUpdater_2, ObvilixEwi) reached through
// INetworkCommunication: one agent a workstation, answering from its own state and the request, reporting status items
// and product events to the server's DataStore as an agent does. State is seeded from one XML file a workstation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Obvilix.Console.Common;
using Obvilix.Console.SDK.Datastore;

namespace Obvilix.Console.SDK
{
    /// <summary>The channel to the stand-in agents: "root\\ns|Class|" and method go to the workstation's agent.</summary>
    public class AgentNetwork : INetworkCommunication
    {
        private readonly Dictionary<WorkstationId, Agent> m_agents = new Dictionary<WorkstationId, Agent>();

        public AgentNetwork(DataStore store)
        {
            Store = store;
            DelayMs = 2000;
        }

        public DataStore Store { get; private set; }
        /// <summary>How long an agent takes for asynchronous work (scan, install, service restart).</summary>
        public int DelayMs { get; set; }
        /// <summary>The definitions version the update relay offers; an agent's own AvailableDefinitions wins.</summary>
        public string AvailableDefinitionsVersion { get; set; }
        public IEnumerable<Agent> Agents { get { lock (m_agents) { return m_agents.Values.ToList(); } } }

        public Agent this[string name]
        {
            get { lock (m_agents) { Agent agent; return m_agents.TryGetValue(new WorkstationId(name), out agent) ? agent : null; } }
        }

        /// <summary>Loads every *.xml file of the folder as a workstation (see Agent.Load).</summary>
        public void LoadFolder(string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.xml").OrderBy(f => f))
            {
                Add(XElement.Load(file));
            }
        }

        /// <summary>Registers the workstation in the DataStore and reports its initial status.</summary>
        public Agent Add(XElement workstation)
        {
            Agent agent = new Agent(this, workstation);
            lock (m_agents)
            {
                m_agents[agent.Id] = agent;
            }
            lock (Store.SyncRoot)
            {
                Store.Names[agent.Id] = agent.Name;
            }
            agent.Report();
            return agent;
        }

        public CommunicationResult InvokeRemoteMethod(WorkstationId workstation, object connectionInfo, string wmiPath, string method, object[] inputParams, out object[] outputParams)
        {
            outputParams = null;
            Agent agent;
            lock (m_agents)
            {
                m_agents.TryGetValue(workstation, out agent);
            }
            if (agent == null || !agent.Online)
            {
                return new CommunicationResult(true, "Workstation " + workstation + " is not reachable");
            }
            string[] parts = (wmiPath ?? "").Split('|');
            string wmiClass = parts.Length > 1 ? parts[1] : "";
            Dictionary<string, object> input = new Dictionary<string, object>();
            for (int i = 0; inputParams != null && i + 2 < inputParams.Length; i += 3)
            {
                input[(string)inputParams[i]] = inputParams[i + 2];
            }
            Dictionary<string, object> output;
            string failure = agent.Invoke(wmiClass, method, input, out output);
            if (failure != null)
            {
                return new CommunicationResult(true, failure);
            }
            outputParams = output.SelectMany(p => new[] { (object)p.Key, p.Value }).ToArray();
            return new CommunicationResult(false, "");
        }

        public CommunicationResult SendFile(WorkstationId workstation, object connectionInfo, string localFile, bool overwrite, EObvilixDataLocation location, out string remoteFile)
        {
            remoteFile = null;
            Agent agent = this[workstation.ToString()];
            if (agent == null || !agent.Online || !File.Exists(localFile))
            {
                return new CommunicationResult(true, "Cannot send " + localFile + " to " + workstation);
            }
            remoteFile = "C:\\ProgramData\\Obvilix\\" + localFile.Split('\\', '/').Last();
            lock (agent)
            {
                agent.ReceivedFiles[remoteFile] = localFile;
            }
            return new CommunicationResult(false, "");
        }

        public object RetrieveParamValue(object[] outputParams, string name)
        {
            for (int i = 0; outputParams != null && i + 1 < outputParams.Length; i += 2)
            {
                if ((string)outputParams[i] == name)
                {
                    return outputParams[i + 1];
                }
            }
            return null;
        }
    }

    /// <summary>One workstation's agent: its state, the WMI methods and its reports to the server.</summary>
    public class Agent
    {
        public static readonly ProductId AvProduct = new ProductId(new Guid("{88561F19-F5FE-4551-B29B-181B8E281D38}"));
        public static readonly ProductId CoreProduct = new ProductId(new Guid("{B6267655-C0DE-4057-B801-F9FF8612A9C9}"));
        public static readonly ProductId LegacyAvProduct = new ProductId(new Guid("{C9B803FF-F88C-4E6C-9F01-D0D42ECD6323}"));
        private static readonly CultureInfo s_us = new CultureInfo("en-US");
        /// <summary>StatusFlags bit of a client that has not been initialised (no policy received since its installation).</summary>
        private const int AvUnInitializedBit = 30;
        private readonly AgentNetwork m_net;
        private int m_iScanGeneration;
        private int m_iNextQid;
        /// <summary>The folders and drives of a running custom scan (its FILELIST); null for a quick or deep scan of the whole workstation.</summary>
        private List<string> m_lstScanFolders;

        public Agent(AgentNetwork net, XElement w)
        {
            m_net = net;
            Name = (string)w.Attribute("Name");
            Id = new WorkstationId(Name);
            Online = (bool?)w.Attribute("Online") ?? true;
            OsInfo = (string)w.Attribute("OsInfo") ?? "v1-T-6-1-7601-0-1-0-0-1-64";
            CoreVersion = (string)w.Attribute("CoreVersion") ?? "4.10.0.0";
            Domain = (string)w.Attribute("Domain") ?? "WORKGROUP";
            Installed = (bool?)w.Attribute("Installed") ?? false;
            Version = (string)w.Attribute("Version") ?? "";
            ProductCode = (string)w.Attribute("ProductCode") ?? "";
            ProductName = (string)w.Attribute("ProductName") ?? "Obvilix Anti-Virus Enterprise Workstation";
            OtherAntiVirus = (string)w.Attribute("OtherAntiVirus") ?? "";
            LegacyVersion = (string)w.Attribute("LegacyVersion") ?? "";
            PolicyName = (string)w.Attribute("PolicyName") ?? "";
            PolicyId = (int?)w.Attribute("PolicyId") ?? 0;
            PolicyTimeStamp = (string)w.Attribute("PolicyTimeStamp") ?? "";
            PolicyAPEnabled = (bool?)w.Attribute("PolicyAPEnabled") ?? true;
            PolicyAPCanBeDisabled = (bool?)w.Attribute("PolicyAPCanBeDisabled") ?? true;
            PolicyFirewallEnabled = (bool?)w.Attribute("PolicyFirewallEnabled") ?? true;
            DefinitionsVersion = (string)w.Attribute("DefinitionsVersion") ?? "";
            AvailableDefinitions = (string)w.Attribute("AvailableDefinitions");
            ScanEngineVersion = (string)w.Attribute("ScanEngineVersion") ?? "";
            LastUpdate = Date(w, "LastUpdate");
            LastScan = Date(w, "LastScan");
            LastThreatDetected = Date(w, "LastThreatDetected");
            License = (string)w.Attribute("License") ?? "";
            LicenseType = (int?)w.Attribute("LicenseType") ?? 0;
            LicenseExpiry = (DateTime?)w.Attribute("LicenseExpiry") ?? DateTime.Now.AddDays(30);
            Firewall = (int?)w.Attribute("Firewall") ?? 0;
            ActiveProtection = (int?)w.Attribute("ActiveProtection") ?? 1;
            StatusFlags = (int?)w.Attribute("StatusFlags") ?? 0;
            LastEvent = (int?)w.Attribute("LastEvent") ?? (Installed ? 7014 : 0);
            LastCoreEvent = 1300;
            CoreEventTime = DateTime.Now;
            Quarantine = (w.Element("Quarantine") ?? new XElement("Quarantine")).Elements("Item").Select(e => new XElement(e)).ToList();
            Threats = (w.Element("Threats") ?? new XElement("Threats")).Elements("Threat").Select(e => new XElement(e)).ToList();
            Logs = (w.Element("Logs") ?? new XElement("Logs")).Elements().Select(e => new XElement(e)).ToList();
            Files = new XElement(w.Element("Files") ?? new XElement("Files"));
            ReceivedFiles = new Dictionary<string, string>();
            LoadEvents(w.Element("Events"));
            m_iNextQid = Quarantine.Select(q => { int n; return int.TryParse((string)q.Attribute("QID"), out n) ? n : 0; }).DefaultIfEmpty(0).Max() + 1;
        }

        public string Name { get; private set; }
        public WorkstationId Id { get; private set; }
        public bool Online { get; set; }
        public string OsInfo { get; set; }
        public string CoreVersion { get; set; }
        /// <summary>The workgroup or domain the core agent reports (WorkgroupNetBios).</summary>
        public string Domain { get; set; }
        public bool Installed { get; set; }
        public string Version { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string OtherAntiVirus { get; set; }
        /// <summary>Version of the legacy anti-virus client (old product) installed beside the agent; empty when none.</summary>
        public string LegacyVersion { get; set; }
        public string PolicyName { get; set; }
        public int PolicyId { get; set; }
        public string PolicyTimeStamp { get; set; }
        public bool PolicyAPEnabled { get; set; }
        public bool PolicyAPCanBeDisabled { get; set; }
        public bool PolicyFirewallEnabled { get; set; }
        public string DefinitionsVersion { get; set; }
        public string AvailableDefinitions { get; set; }
        public string ScanEngineVersion { get; set; }
        public DateTime LastUpdate { get; set; }
        public DateTime LastScan { get; set; }
        public DateTime LastThreatDetected { get; set; }
        public string License { get; set; }
        public int LicenseType { get; set; }
        public DateTime LicenseExpiry { get; set; }
        public int Firewall { get; set; }
        public int ActiveProtection { get; set; }
        public int ScanType { get; private set; } = -1;
        public int ScanProgress { get; private set; }
        public bool ScanRunning { get { return ScanType >= 0; } }
        public bool FixNowRunning { get; private set; }
        public int StatusFlags { get; set; }
        public int LastEvent { get; private set; }
        public int LastCoreEvent { get; private set; }
        public DateTime CoreEventTime { get; private set; }
        public List<XElement> Quarantine { get; private set; }
        public List<XElement> Threats { get; private set; }
        public List<XElement> Logs { get; private set; }
        public XElement Files { get; private set; }
        public Dictionary<string, string> ReceivedFiles { get; private set; }
        private bool TrialExpired { get { return LicenseExpiry < DateTime.Now; } }

        private static DateTime Date(XElement w, string name)
        {
            return (DateTime?)w.Attribute(name) ?? new DateTime(1970, 2, 1);
        }

        /// <summary>Runs one WMI method; returns a failure text when the class or method is not there.</summary>
        public string Invoke(string wmiClass, string method, Dictionary<string, object> input, out Dictionary<string, object> output)
        {
            output = new Dictionary<string, object>();
            Func<string, string> s = n => { object v; return input.TryGetValue(n, out v) && v != null ? v.ToString() : ""; };
            lock (this)
            {
                if (wmiClass == "ObvilixEwi" && method == "SendStatusSynchronous")
                {
                    Report();
                    output["ReturnValue"] = 0;
                    return null;
                }
                if (wmiClass == "ProductUpdater_2")
                {
                    switch (method)
                    {
                        case "InstallAsync": output["ReturnValue"] = InstallAsync(s("msiFilenameAndPath"), s("commandLineOptions")); return null;
                        case "UninstallByName": output["ReturnValue"] = UninstallIf(Installed && s("msiProductName").Equals(ProductName, StringComparison.OrdinalIgnoreCase)); return null;
                        case "UninstallProductCode": output["ReturnValue"] = UninstallIf(Installed && SameCode(s("msiProductCode"))); return null;
                        case "CreateProcess": output["ReturnValue"] = CreateProcess(s("processFilenameAndPath"), s("processCommandLineOptions")); return null;
                    }
                }
                if (wmiClass == "AntiVirusBD_v1" && Installed)
                {
                    int result = -1;
                    int returnValue = 0;
                    switch (method)
                    {
                        case "StartScan": result = StartScan(s("ScanSetting"), false); returnValue = result < 5 ? 1 : 0; break;
                        case "StopScan": result = StopScan(); returnValue = result == 1 ? 1 : 0; break;
                        case "SetConfig": result = SetConfig(s("ConfigXml")); break;
                        case "EnableFirewall": result = EnableFirewall(Convert.ToBoolean(input["Enable"])); break;
                        case "EnableActiveProtection": result = EnableActiveProtection(Convert.ToBoolean(input["Enable"]), input.ContainsKey("DisableMinutes") ? Convert.ToInt32(input["DisableMinutes"]) : 0); break;
                        case "SetLicense": result = SetLicense(s("LicenseKey")); break;
                        case "UpdateThreatDefination": result = UpdateDefinitions(); break;
                        case "FixNow": result = FixNow(Convert.ToInt32(input["ScanType"])); break;
                        case "GetQuarantineItemsInfo": result = 1; returnValue = 1; output["QuarantineItems"] = QuarantineXml(); break;
                        case "GetQuarantineItemDetails": result = QuarantineDetails(s("QRNId"), output); returnValue = result == 1 ? 1 : 0; break;
                        case "PerformQuarantineAction": result = QuarantineAction(s("ThreatsInfoXml")); returnValue = result == 1 ? 1 : 0; break;
                        case "GetLogData": output["LogData"] = LogData(Convert.ToInt32(input["LogDataType"])); result = 0; break;
                        case "EnumFileSystem": result = EnumFileSystem(s("RootDir"), Convert.ToInt32(input["IncludeFiles"]) != 0, output); break;
                        default: return "Method " + method + " not found in " + wmiClass;
                    }
                    output["ResultCode"] = result;
                    output["ReturnValue"] = method.Contains("Quarantine") || method.EndsWith("Scan") ? returnValue : result == 0 ? 1 : 0;
                    return null;
                }
                return "WMI class " + wmiClass + " (" + method + ") not found on " + Name;
            }
        }

        #region Product updater: install and uninstall

        private int InstallAsync(string remoteMsi, string options)
        {
            string local, version = "", code = "";
            if (!ReceivedFiles.TryGetValue(remoteMsi, out local) || !MsiHelper.GetMsiProperty(local, "ProductVersion", ref version))
            {
                return 1603;
            }
            MsiHelper.GetMsiProperty(local, "ProductCode", ref code);
            string name = ProductName;
            MsiHelper.GetMsiProperty(local, "ProductName", ref name);
            if (OtherAntiVirus.Length > 0)
            {
                Event(7019, Ev("EVENT", "TNAME", OtherAntiVirus));
                Report();
                return 0;
            }
            bool drivers = !options.Contains("INSTALLFWEPDRIVERS=\"never\"");
            CoreEvent(1301);
            Later(() =>
            {
                Installed = true;
                Version = version;
                StatusFlags |= 1 << AvUnInitializedBit;
                ProductCode = code;
                ProductName = name;
                if (Firewall == 2 || !drivers)
                {
                    Firewall = drivers ? 0 : 2;
                }
                Event(7014, Ev("EVENT", "VERSION", version));
                CoreEvent(1300);
            });
            return 0;
        }

        private int CreateProcess(string file, string options)
        {
            string[] args = options.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int x = Array.IndexOf(args, "/x");
            bool msiexec = file.Equals("msiexec.exe", StringComparison.OrdinalIgnoreCase) && x >= 0 && x + 1 < args.Length;
            return msiexec ? UninstallIf(Installed && SameCode(args[x + 1])) : 2;
        }

        private bool SameCode(string code)
        {
            return ProductCode.Length == 0 || string.Equals(code.Trim('{', '}'), ProductCode.Trim('{', '}'), StringComparison.OrdinalIgnoreCase);
        }

        private int UninstallIf(bool ok)
        {
            if (!ok)
            {
                return 1605;
            }
            Interlocked.Increment(ref m_iScanGeneration);
            Installed = false;
            ScanType = -1;
            FixNowRunning = false;
            Version = "";
            Event(7013, Ev("EVENT", "TNAME", Name));
            CoreEvent(1301);
            Later(() => CoreEvent(1300));
            return 0;
        }

        #endregion

        #region Anti-virus: scans, Fix Now, definitions, policy, licence, firewall, active protection

        private int StartScan(string setting, bool fixNow)
        {
            if (ScanRunning)
            {
                return FixNowRunning ? 14 : 5;
            }
            if (DefinitionsVersion.Length == 0)
            {
                return 10;
            }
            int type = 0;
            m_lstScanFolders = null;
            try
            {
                XElement scanSetting = XElement.Parse(setting);
                int.TryParse(scanSetting.Element("SCANTYPE")?.Value, out type);
                if (type == 2)
                {
                    m_lstScanFolders = scanSetting.Descendants("PATHNAME").Select(p => p.Value.TrimEnd('\\') + "\\").ToList();
                }
            }
            catch (XmlException)
            {
            }
            ScanType = type;
            FixNowRunning = fixNow;
            ScanProgress = 0;
            DateTime start = DateTime.Now;
            int generation = Interlocked.Increment(ref m_iScanGeneration);
            Event(7005, Ev("EVENT", "SCANTYPE", type.ToString(), "LSCAN", start.ToString(s_us)));
            Report();
            int steps = type == 0 ? 4 : 8;
            for (int i = 1; i <= steps; i++)
            {
                int step = i;
                Later(() =>
                {
                    if (generation != m_iScanGeneration)
                    {
                        return;
                    }
                    ScanProgress = step * 100 / steps;
                    if (step == steps)
                    {
                        FinishScan(start, false);
                    }
                    Report();
                }, m_net.DelayMs * step / 4);
            }
            return 1;
        }

        private int StopScan()
        {
            if (!ScanRunning)
            {
                return 15;
            }
            Interlocked.Increment(ref m_iScanGeneration);
            FinishScan(DateTime.Now, true);
            ScanProgress = 0;
            Report();
            return 1;
        }

        private void FinishScan(DateTime start, bool aborted)
        {
            List<XElement> found = aborted ? new List<XElement>() : Threats.Where(t => m_lstScanFolders == null
                || m_lstScanFolders.Any(f => ((string)t.Attribute("Path") ?? "").StartsWith(f, StringComparison.OrdinalIgnoreCase))).ToList();
            DateTime now = DateTime.Now;
            foreach (XElement threat in found)
            {
                string path = (string)threat.Attribute("Path") ?? "";
                Threats.Remove(threat);
                RemoveFile(path);
                XElement item = new XElement("Item", new XAttribute("QID", (m_iNextQid++).ToString()), new XAttribute("TNAME", (string)threat.Attribute("Name") ?? ""),
                    new XAttribute("DT", now), new XAttribute("FPATH", path), new XAttribute("CATEGORY", (string)threat.Attribute("Category") ?? ""),
                    new XAttribute("LEVEL", (string)threat.Attribute("Level") ?? "3"), new XAttribute("SOURCE", "Scanner"),
                    new XAttribute("DESCRIPTION", (string)threat.Attribute("Description") ?? ""), new XAttribute("ADVICE", (string)threat.Attribute("Advice") ?? ""));
                Quarantine.Add(item);
                Event(7001, Ev("EVENT", "TNAME", (string)item.Attribute("TNAME"), "CATEGORY", (string)item.Attribute("CATEGORY"), "FPATH", path, "LSCAN", now.ToString(s_us)));
                Event(7002, Ev("EVENT", "DT", now.ToString(s_us), "FPATH", path, "TNAME", (string)item.Attribute("TNAME"), "CATEGORY", (string)item.Attribute("CATEGORY"), "SOURCE", "0"));
                LastThreatDetected = now;
            }
            int files = Files.Descendants("File").Count();
            string scanType = ScanType == 1 ? "Deep" : ScanType == 2 ? "Custom" : "Quick";
            Logs.Add(new XElement("ScanEvent", new XAttribute("Version", Version), new XAttribute("ScanType", scanType), new XAttribute("RunType", "Manual"),
                new XAttribute("ThreatDefinitionVersion", DefinitionsVersion), new XAttribute("ScanAborted", aborted ? "1" : "0"),
                new XElement("ScannerResults",
                    new XElement("DateTimeStamp", new XAttribute("ScanStart", start.ToString(s_us)), new XAttribute("ScanEnd", now.ToString(s_us))),
                    new XElement("NumThreats", new XAttribute("Found", found.Count)),
                    new XElement("NumTracesScanned", new XAttribute("Registry", 0), new XAttribute("Files", files), new XAttribute("Processes", 0)),
                    new XElement("NumTracesFound", new XAttribute("Registry", 0), new XAttribute("Files", found.Count), new XAttribute("Processes", 0))),
                new XElement("CleanerResults", new XElement("NumThreats", new XAttribute("Deleted", 0), new XAttribute("Reportonly", 0),
                    new XAttribute("Quarantined", found.Count), new XAttribute("Total", found.Count))),
                new XElement("Threats", found.Select(t => new XElement("Threat", new XAttribute("Name", (string)t.Attribute("Name") ?? ""),
                    new XAttribute("CleanerResult", "Quarantined"), new XAttribute("Category", (string)t.Attribute("Category") ?? ""), new XAttribute("NumTraces", 1))))));
            // The scan history lists each trace found: TYPE 4 is a file's full path.
            XmlDocument history = Ev("SCANHISTORY", "SCANENGINEVERSION", ScanEngineVersion, "DEFVER", DefinitionsVersion, "LSCAN", now.ToString(s_us));
            XmlElement traces = history.CreateElement("TRACES");
            foreach (XElement threat in found)
            {
                XmlElement trace = history.CreateElement("TRACE");
                trace.AppendChild(history.CreateElement("TYPE")).InnerText = "4";
                trace.AppendChild(history.CreateElement("INFO")).InnerText = (string)threat.Attribute("Path") ?? "";
                traces.AppendChild(trace);
            }
            history.DocumentElement.AppendChild(traces);
            Event(aborted ? 7007 : 7006, history);
            if (!aborted)
            {
                LastScan = now;
                Event(7008, Ev("EVENT", "SCANENGINEVERSION", ScanEngineVersion, "THREATCOUNT", found.Count.ToString(), "PROCESSRISKS", "0", "REGISTRYRISKS", "0",
                    "FILERISKS", found.Count.ToString(), "DELETEDTHREATCOUNT", "0", "QRNTHREATCOUNT", found.Count.ToString()));
            }
            ScanType = -1;
            FixNowRunning = false;
        }

        private int FixNow(int scanType)
        {
            if (ScanRunning)
            {
                return FixNowRunning ? 6 : 5;
            }
            if (TrialExpired)
            {
                return 1;
            }
            UpdateDefinitions();
            if (PolicyAPEnabled && ActiveProtection == 0)
            {
                SetAP(1);
            }
            if (scanType >= 0 && DefinitionsVersion.Length > 0)
            {
                StartScan("<SCANSETTING><SCANTYPE>" + scanType + "</SCANTYPE></SCANSETTING>", true);
            }
            Report();
            return PolicyAPEnabled ? 0 : 7;
        }

        private int UpdateDefinitions()
        {
            if (TrialExpired)
            {
                return 1;
            }
            if (ScanRunning)
            {
                return 3;
            }
            string available = AvailableDefinitions ?? m_net.AvailableDefinitionsVersion;
            if (string.IsNullOrEmpty(available) || available == DefinitionsVersion)
            {
                return 5;
            }
            DefinitionsVersion = available;
            LastUpdate = DateTime.Now;
            Report();
            return 0;
        }

        private int SetConfig(string xml)
        {
            XElement root;
            try
            {
                root = XElement.Parse(xml);
            }
            catch (XmlException)
            {
                return 4;
            }
            if (ScanRunning)
            {
                return FixNowRunning ? 2 : 1;
            }
            PolicyName = (string)root.Element("PolicyName") ?? "";
            PolicyId = (int?)root.Element("PolicyId") ?? 0;
            PolicyTimeStamp = (string)root.Element("PolicyTimeStamp") ?? "";
            XElement ap = root.Element("AP"), fw = root.Element("FirewallSettings")?.Element("Firewall");
            PolicyAPEnabled = ap == null || Flag(ap, "Enabled");
            PolicyAPCanBeDisabled = ap == null || Flag(ap, "CanBeDisabled");
            PolicyFirewallEnabled = fw != null && Flag(fw, "Enabled");
            if (!PolicyFirewallEnabled && Firewall == 1)
            {
                Firewall = 0;
            }
            StatusFlags &= ~(1 << AvUnInitializedBit);
            SetAP(PolicyAPEnabled ? 1 : 0);
            Event(7018, Ev("EVENT", "PNAME", PolicyName, "PID", PolicyId.ToString()));
            Report();
            return 0;
        }

        private static bool Flag(XElement e, string name)
        {
            string v = (string)e.Attribute(name);
            return v == "1" || v == "true";
        }

        private int SetLicense(string encrypted)
        {
            // An empty key (the server's evaluation licence) clears the client's key.
            string key = "";
            if (encrypted.Length > 0 && (!MsiHelper.DecryptString(encrypted, ref key) || key.Length == 0))
            {
                return 1;
            }
            License = key;
            Report();
            return 0;
        }

        private int EnableFirewall(bool enable)
        {
            if (Firewall == 2 || Firewall == 3)
            {
                return Firewall == 2 ? 4 : 3;
            }
            if (TrialExpired)
            {
                return 5;
            }
            if (FixNowRunning)
            {
                return 2;
            }
            if (enable && !PolicyFirewallEnabled)
            {
                return 1;
            }
            Firewall = enable ? 1 : 0;
            Event(enable ? 7015 : 7016, Ev("EVENT", "DT", DateTime.Now.ToString(s_us)));
            Report();
            return 0;
        }

        private int EnableActiveProtection(bool enable, int minutes)
        {
            if (TrialExpired)
            {
                return 5;
            }
            if (!enable && !PolicyAPCanBeDisabled)
            {
                return 1;
            }
            SetAP(enable ? 1 : 0);
            if (!enable && minutes > 0)
            {
                Later(() => SetAP(1), minutes * 60000);
            }
            Report();
            return 0;
        }

        private void SetAP(int state)
        {
            if (ActiveProtection != state)
            {
                ActiveProtection = state;
                Event(state == 1 ? 7003 : 7004, Ev("EVENT", "DT", DateTime.Now.ToString(s_us)));
                Report();
            }
        }

        #endregion

        #region Quarantine, logs, file system

        private string QuarantineXml()
        {
            return "<?xml version=\"1.0\" encoding=\"utf-16\"?>" + new XElement("QRNITEMS", Quarantine.Select(q => new XElement("QRNITEM",
                new XElement("QID", (string)q.Attribute("QID")), new XElement("TNAME", (string)q.Attribute("TNAME")),
                new XElement("DT", ((DateTime?)q.Attribute("DT") ?? DateTime.Now).ToString("M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture)),
                new XElement("FPATH", (string)q.Attribute("FPATH"))))).ToString(SaveOptions.DisableFormatting);
        }

        private int QuarantineDetails(string qid, Dictionary<string, object> output)
        {
            XElement q = Quarantine.FirstOrDefault(i => (string)i.Attribute("QID") == qid);
            if (q == null)
            {
                return 16;
            }
            // The risk's traces: TYPE 4 is a file's full path.
            output["ThreatDetailsXML"] = new XElement("QRNDETAILS", new[] { "TNAME", "SOURCE", "DT", "LEVEL", "CATEGORY", "DESCRIPTION", "ADVICE" }
                .Select(n => new XElement(n, (string)q.Attribute(n) ?? "")),
                new XElement("TRACES", new XElement("TRACE", new XElement("TYPE", 4), new XElement("INFO", (string)q.Attribute("FPATH"))))).ToString(SaveOptions.DisableFormatting);
            return 1;
        }

        private int QuarantineAction(string xml)
        {
            XElement root;
            try
            {
                root = XElement.Parse(xml);
            }
            catch (XmlException)
            {
                return 16;
            }
            if (ScanRunning)
            {
                return FixNowRunning ? 14 : 5;
            }
            bool delete = (string)root.Element("ItemAction") == "1";
            List<XElement> items = (root.Element("Items")?.Elements("Item") ?? Enumerable.Empty<XElement>())
                .Select(i => Quarantine.FirstOrDefault(q => (string)q.Attribute("QID") == i.Value.Trim())).ToList();
            if (items.Count == 0 || items.Contains(null))
            {
                return 16;
            }
            foreach (XElement item in items)
            {
                Quarantine.Remove(item);
                if (!delete)
                {
                    AddFile((string)item.Attribute("FPATH") ?? "");
                }
            }
            Report();
            return 1;
        }

        private string LogData(int type)
        {
            Func<string, int> typeOf = n => n == "SystemEvent" ? 1 : n == "FWEvent" || n == "HIPSEvent" ? 3 : n == "WebFilterEvent" ? 4 : 2;
            return string.Join("#$#", Logs.Where(l => typeOf(l.Name.LocalName) == type).Select(l => l.ToString(SaveOptions.DisableFormatting)));
        }

        private int EnumFileSystem(string root, bool includeFiles, Dictionary<string, object> output)
        {
            string[] parts = root.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            XElement node = Find(parts, false);
            if (node == null)
            {
                return 2;
            }
            string prefix = parts.Length == 0 ? "" : string.Join("\\", parts) + "\\";
            output["SubTree"] = string.Join("\n", node.Elements().Where(e => includeFiles || e.Name != "File").Select(e =>
                "P:" + prefix + (string)e.Attribute("Name") + (e.Name == "Volume" ? "\\" : "") + "|T:" + (e.Name == "Volume" ? "v" : e.Name == "Folder" ? "d" : "f") + "|S:" + (string)e.Attribute("Name")));
            return 0;
        }

        private XElement Find(string[] parts, bool create)
        {
            XElement node = Files;
            for (int i = 0; i < parts.Length && node != null; i++)
            {
                XElement next = node.Elements().FirstOrDefault(e => string.Equals((string)e.Attribute("Name"), parts[i], StringComparison.OrdinalIgnoreCase));
                if (next == null && create)
                {
                    node.Add(next = new XElement(i == parts.Length - 1 ? "File" : i == 0 ? "Volume" : "Folder", new XAttribute("Name", parts[i])));
                }
                node = next;
            }
            return node;
        }

        private void RemoveFile(string path)
        {
            XElement file = Find(path.Replace("\\\\?\\", "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries), false);
            if (file != null && file.Name == "File")
            {
                file.Remove();
            }
        }

        private void AddFile(string path)
        {
            string[] parts = path.Replace("\\\\?\\", "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 1)
            {
                Find(parts, true);
            }
        }

        #endregion

        #region Reports to the server

        private void Later(Action action, int delayMs = -1)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                lock (this)
                {
                    action();
                }
            }, null, delayMs < 0 ? m_net.DelayMs : delayMs, Timeout.Infinite);
        }

        private static XmlDocument Ev(string root, params string[] nameValues)
        {
            XElement e = new XElement(root);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                e.Add(new XElement(nameValues[i], nameValues[i + 1] ?? ""));
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(e.ToString());
            return doc;
        }

        /// <summary>
        /// The events the agent logged before the server started (Events/Event: Id, DaysAgo, the event's XML inside),
        /// as the server's data store keeps them from earlier runs.
        /// </summary>
        private void LoadEvents(XElement events)
        {
            if (events == null)
            {
                return;
            }
            foreach (XElement e in events.Elements("Event"))
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(e.Elements().First().ToString());
                DateTime time = DateTime.Now.AddDays(-((double?)e.Attribute("DaysAgo") ?? 0));
                lock (m_net.Store.SyncRoot)
                {
                    m_net.Store.Events.Add(new WorkstationProductEvent(Id, new ProductEventId(AvProduct, (int)e.Attribute("Id")), time, xml));
                }
            }
        }

        /// <summary>Adds a product event to the server's event list; it becomes the LastEvent status item.</summary>
        public void Event(int eventId, XmlDocument xml)
        {
            LastEvent = eventId;
            lock (m_net.Store.SyncRoot)
            {
                m_net.Store.Events.Add(new WorkstationProductEvent(Id, new ProductEventId(AvProduct, eventId), DateTime.Now, xml));
            }
            Report();
        }

        private void CoreEvent(int eventId)
        {
            LastCoreEvent = eventId;
            CoreEventTime = DateTime.Now;
            Report();
        }

        /// <summary>Sends every status item of the agent to the server, as SendStatusSynchronous does.</summary>
        public void Report()
        {
            DataStore store = m_net.Store;
            Action<ProductId, string, object> set = (p, n, v) => store.SetStatus(Id, new StatusItemId(p, n), v);
            set(CoreProduct, "WorkstationStatus", (int)(Online ? EOnlineOfflineStatusValues.Online : EOnlineOfflineStatusValues.Offline));
            set(CoreProduct, "Version", CoreVersion);
            set(CoreProduct, "OsInfo", OsInfo);
            set(CoreProduct, "MachineName", Name);
            set(CoreProduct, "WorkgroupNetBios", Domain);
            set(CoreProduct, "LastCoreEvent", LastCoreEvent);
            set(CoreProduct, "CoreEventDateTime", CoreEventTime);
            // Flag 64: the client is installed and its service runs (the server syncs such clients, the uninstall checks it is gone).
            set(AvProduct, "StatusFlags", Installed ? StatusFlags | 64 : StatusFlags);
            set(AvProduct, "LastEvent", LastEvent == 0 ? (object)DBNull.Value : LastEvent);
            object none = DBNull.Value;
            set(AvProduct, "Version", Installed ? Version : none);
            set(AvProduct, "PolicyName", Installed ? PolicyName : none);
            set(AvProduct, "PolicyId", Installed ? PolicyId : none);
            set(AvProduct, "PolicyTimeStamp", Installed ? PolicyTimeStamp : none);
            set(AvProduct, "Status", Installed ? (ScanRunning ? 2 : ActiveProtection == 1 && DefinitionsVersion.Length > 0 ? 1 : 0) : none);
            set(AvProduct, "ScanComplete", Installed ? ScanProgress : none);
            set(AvProduct, "DefinitionsVersion", Installed ? DefinitionsVersion : none);
            set(AvProduct, "ScanEngineVersion", Installed ? ScanEngineVersion : none);
            set(AvProduct, "LastUpdate", Installed ? LastUpdate : none);
            set(AvProduct, "LastScan", Installed ? LastScan : none);
            set(AvProduct, "LastThreatDetected", Installed ? LastThreatDetected : none);
            set(AvProduct, "License", Installed ? License : none);
            set(AvProduct, "LicenseType", Installed ? LicenseType : none);
            set(AvProduct, "LicenseExpiryDate", Installed ? LicenseExpiry : none);
            set(AvProduct, "FirewallStatus", Installed ? Firewall : none);
            set(AvProduct, "APStatus", Installed ? ActiveProtection : none);
            if (LegacyVersion.Length > 0)
            {
                set(LegacyAvProduct, "Version", LegacyVersion);
                set(LegacyAvProduct, "LastEvent", 7014);
            }
            store.RaiseStatusChanged(Id);
        }

        #endregion
    }
}
