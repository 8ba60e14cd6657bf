/*
 * Talks to a relay server over HTTP to read and change virus-definition update settings, and
 * builds the hidden workstation subgroups and saved configuration that the anti-virus module uses.
 * RelayWebResponse builds each URL from the server and port it took at construction and sends a
 * GET that waits about ten seconds. It then either parses the XML reply into its public properties
 * or only checks that a reply came back, and GetErrorCode turns the last download status into an
 * update error code. Each group builder assembles one filter rule and registers a hidden product
 * group, and SaveConfiguration retries lock, save and unlock through the console or server core.
 * ProxySettings moves proxy values between AVConfigSettings, its own properties and the
 * ProxySetting section of a relay configuration XML file.
 */
using System;
using System.IO;
using System.Security;
using System.Xml;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Security.Permissions;

using Obvilix.Console.SDK;
using Obvilix.Console.Common;
using Obvilix.Console.SDK.Groups;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Defines the contract between the Console and an AntiVirus Module Velmeto in the MMC.
    /// 
    /// The Velmeto communicates with the Core Console and the Core Console Server to perform tasks in the Console,
    /// such as the Group and Status Bar tasks.
    /// 
    /// IActionHandler Defines the contract between the Console and an Anti Virus Module's Action Handler in the MMC.
    /// 
    /// The Handler communicates with the Core Console and the Core Console Server to perform tasks in the Console,
    /// such as the Group, Status Bar, and Action tasks.
    /// </summary>
    public partial class AntiVirusVelmeto : Velmeto, IActionHandler
    {
        /// <summary>
        /// Holds one relay server's address and the last values read from it. Every public method
        /// except GetErrorCode sends one HTTP GET, and the parsing ones overwrite the properties
        /// below from the reply.
        /// </summary>
        public class RelayWebResponse
        {
            /// <summary>
            /// Trace channel used by every catch block and status message in this class.
            /// </summary>
            private Tracing m_tracer = new Tracing("Anti Virus", "Anti Virus Velmeto"); 
            private VirusDefServerInfo m_virusDefServerInfo = null;
            /// <summary>
            /// Server and port are copied once in the constructor, so every URL built later uses
            /// those values even if the VirusDefServerInfo changes afterwards.
            /// </summary>
            private string m_Server = null;
            private int m_Port = 0;

            /// <summary>
            /// Filled by ParseRelayServerResponse; DownLoadStatus and ForceUpdateNow are also
            /// overwritten by GetRelayServerDownloadStatus.
            /// </summary>
            public int PackageVersion { get; set; }
            public DateTime ReleaseDate { get; set; }
            public DateTime LastUpdateCheckTime { get; set; }
            public DateTime NextUpdateCheckTime { get; set; }
            public int LastUpdateTimeInterval { get; set; }
            public int DownLoadStatus { get; set; }
            public bool ForceUpdateNow { get; set; }
            public bool AutoUpdate { get; set; }
            public int PackageVersion32bit { get; set; }
            public DateTime ReleaseDate32bit { get; set; }
            public int PackageVersion64bit { get; set; }
            public DateTime ReleaseDate64bit { get; set; }
            public byte DefinitionType { get; set; }

            /// <summary>
            /// Copies server and port and sets the numbers and flags to neutral values.
            /// DownLoadStatus starts as NotStarted, so GetErrorCode on a fresh instance returns
            /// FailedToConnectServer. The DateTime properties stay DateTime.MinValue until a
            /// successful parse sets them.
            /// </summary>
            public RelayWebResponse(VirusDefServerInfo virusDefServerInfo)
            {
                m_virusDefServerInfo = virusDefServerInfo;
                m_Server = virusDefServerInfo.Server;
                m_Port = virusDefServerInfo.Port;

                PackageVersion = 0;
                LastUpdateTimeInterval = 0;
                DownLoadStatus = (int)VirusDefServerStatus.AntiVirusUpdateEngine_NotStarted;
                ForceUpdateNow = false;
                AutoUpdate = false;
                PackageVersion32bit = 0;
                PackageVersion64bit = 0;
                DefinitionType = 0;
            }

            /// <summary>
            /// Maps DownLoadStatus onto an update error code. Checking and Downloading both give
            /// DownLoading, while Failed, Success, NoDefs and LicExpired map to their namesakes.
            /// Any other value, including NotStarted and numbers outside the enum, falls through to
            /// FailedToConnectServer.
            /// </summary>
            public VirusDefUpdateErrorCode GetErrorCode()
            {
                // Default result, kept when no branch below matches.
                VirusDefUpdateErrorCode sErrorCode = VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_FailedToConnectServer;

                if ((int)VirusDefServerStatus.AntiVirusUpdateEngine_Checking == DownLoadStatus || (int)VirusDefServerStatus.AntiVirusUpdateEngine_Downloading == DownLoadStatus)
                {
                    sErrorCode = VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_DownLoading;
                }
                else if ((int)VirusDefServerStatus.AntiVirusUpdateEngine_Failed == DownLoadStatus)
                {
                    sErrorCode = VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_Failed;
                }
                else if ((int)VirusDefServerStatus.AntiVirusUpdateEngine_Success == DownLoadStatus)
                {
                    sErrorCode = VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_Success;
                }
                else if ((int)VirusDefServerStatus.AntiVirusUpdateEngine_NoDefs == DownLoadStatus)
                {
                    sErrorCode = VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_NoDefs;
                }
                else if ((int)VirusDefServerStatus.AntiVirusUpdateEngine_LicExpired == DownLoadStatus)
                {
                    sErrorCode = VirusDefUpdateErrorCode.VirusDefUpdateErrorCode_LicExpired;
                }

                return sErrorCode;
            }

            /// <summary>
            /// Shared path for the config getter and the URL-based setters: it fetches the reply,
            /// then either parses it into the properties or only reports whether a non-empty reply
            /// arrived. Exceptions from the fetch, including those rethrown by
            /// GetRelayServerResponseContents, are traced here and become false, so callers never
            /// see them.
            /// </summary>
            private bool GetSetRelayServerSettings(string url, bool bParseResponse = true)
            {
                bool bSuccess = false;

                try
                {
                    string sResponseContents = GetRelayServerResponseContents(url);

                    // Get the response content
                    if (bParseResponse)
                    {
                        bSuccess = ParseRelayServerResponse(sResponseContents);
                    }
                    else
                    {
                        // Callers that pass false only need an acknowledgement. The reply body is
                        // discarded and the properties stay unchanged.
                        bSuccess = !string.IsNullOrEmpty(sResponseContents);
                    }
                }
                catch (Exception ex)
                {
                    m_tracer.Trace("Got an exception in RelayWebResponse::GetSetRelayServerSettings(), url: " + url, ex);
                }

                return bSuccess;
            }

            /// <summary>
            /// Sends an asynchronous GET and waits on an AutoResetEvent that
            /// WebRequestResponseHandler sets. The wait is split into up to 10 one-second slices,
            /// so after about ten seconds without a reply it returns an empty string, which callers
            /// treat as failure. Errors are traced and rethrown to the caller.
            /// </summary>
            private string GetRelayServerResponseContents(string url)
            {
                string sResponseContents = String.Empty;
                try
                {
                    WebRequest req = WebRequest.Create(url);
                    req.Method = "GET";
                    AutoResetEvent ar = new AutoResetEvent(false);
                    // The event travels as AsyncState so the callback can find and signal it.
                    IAsyncResult asyncRes = req.BeginGetResponse(new AsyncCallback(WebRequestResponseHandler), ar);
                    bool bSignal = false;
                    // Stops at the first signalled wait. For example, a reply after 2.5 s ends the
                    // loop on the third pass with bSignal true.
                    for (int iCount = 0; !bSignal && iCount < 10; iCount++)
                    {
                        bSignal = ar.WaitOne(1000, false);
                    }

                    if (bSignal)
                    {
                        // Called only after the callback has fired, so the response is already
                        // complete. An HTTP error status surfaces here as an exception.
                        WebResponse resp = req.EndGetResponse(asyncRes);

                        if (resp != null)
                        {
                            // Disposing the reader also closes the response stream it wraps.
                            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                            {
                                sResponseContents = sr.ReadToEnd();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_tracer.Trace("Got an exception in RelayWebResponse::GetRelayServerResponseContents()", ex);
                    // The rethrown exception goes on to GetSetRelayServerSettings or
                    // GetRelayServerDownloadStatus, which catch it and report failure.
                    throw ex;
                }

                return sResponseContents;
            }

            /// <summary>
            /// Reads a WebResponse XML document into the properties. A missing element makes
            /// SelectSingleNode return null and throws on InnerText, and a date that does not match
            /// the format throws from ParseExact. Either way the method returns false, but
            /// properties assigned before the failing element keep their new values. Null or empty
            /// input returns false at once and touches no property.
            /// </summary>
            private bool ParseRelayServerResponse(string configString)
            {
                bool configFound = false;
                if (String.IsNullOrEmpty(configString))
                    return configFound;

                // Two-digit month and day, four-digit year, hour without a leading zero and an
                // AM/PM designator. It is parsed with the invariant culture, so the machine's
                // culture does not change the result.
                string sDateTimeFormat = "MM/dd/yyyy h:mm:ss tt";

                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTD references in the reply are not
                    // resolved.
                    doc.XmlResolver = null;
                    doc.LoadXml(configString);
                    
                    // The root element must be named WebResponse; otherwise webResNode is null and
                    // the next line throws into the catch.
                    XmlNode webResNode = doc.SelectSingleNode("WebResponse");

                    int iTempValue = 0;
                    // TryParse leaves 0 for non-numeric text, so "abc" reads as version 0 instead
                    // of failing the parse.
                    Int32.TryParse(webResNode.SelectSingleNode("PackageVersion").InnerText, out iTempValue);
                    PackageVersion = iTempValue;

                    CultureInfo provider = CultureInfo.InvariantCulture;
                    // The release date is read only when a version is present. With version 0 the
                    // ReleaseDate element may be absent, and ReleaseDate keeps its earlier value.
                    if (iTempValue > 0)
                    {
                        ReleaseDate = DateTime.ParseExact(webResNode.SelectSingleNode("ReleaseDate").InnerText, sDateTimeFormat, provider);
                    }

                    // These two dates are parsed unconditionally, so a missing or malformed value
                    // fails the whole parse.
                    LastUpdateCheckTime = DateTime.ParseExact(webResNode.SelectSingleNode("LastUpdateCheckTime").InnerText, sDateTimeFormat, provider);
                    NextUpdateCheckTime = DateTime.ParseExact(webResNode.SelectSingleNode("NextUpdateCheckTime").InnerText, sDateTimeFormat, provider);

                    int iInterval = 0;
                    Int32.TryParse(webResNode.SelectSingleNode("LastUpdateTimeInterval").InnerText, out iInterval);
                    LastUpdateTimeInterval = iInterval;

                    int downloadStatus = 0;
                    Int32.TryParse(webResNode.SelectSingleNode("DownLoadStatus").InnerText, out downloadStatus);
                    DownLoadStatus = downloadStatus;

                    // Only the exact text "1" counts as true; "true" or "01" give false.
                    ForceUpdateNow = webResNode.SelectSingleNode("ForceUpdateNow").InnerText == "1" ? true : false;
                    AutoUpdate = webResNode.SelectSingleNode("AutoUpdate").InnerText == "1" ? true : false;

                    int commonVersion = 0;
                    // Same rule as ReleaseDate: each per-architecture date is read only when its
                    // version is above zero.
                    Int32.TryParse(webResNode.SelectSingleNode("PackageVersion32bit").InnerText, out commonVersion);
                    PackageVersion32bit = commonVersion;
                    if (PackageVersion32bit > 0)
                    {
                        ReleaseDate32bit = DateTime.ParseExact(webResNode.SelectSingleNode("ReleaseDate32bit").InnerText, sDateTimeFormat, provider);
                    }

                    int common32HotFixVersion = 0;
                    Int32.TryParse(webResNode.SelectSingleNode("PackageVersion64bit").InnerText, out common32HotFixVersion);
                    PackageVersion64bit = common32HotFixVersion;
                    if (PackageVersion64bit > 0)
                    {
                        ReleaseDate64bit = DateTime.ParseExact(webResNode.SelectSingleNode("ReleaseDate64bit").InnerText, sDateTimeFormat, provider);
                    }

                    byte defType = 0x00;
                    // Text outside 0 to 255, or non-numeric text, leaves DefinitionType at 0; for
                    // example "300" gives 0.
                    Byte.TryParse(webResNode.SelectSingleNode("DefinitionType").InnerText, out defType);
                    DefinitionType = defType;
                    
                    // Reached only when every element above was found and every required date
                    // parsed.
                    configFound = true;
                }
                catch (Exception ex)
                {
                    m_tracer.Trace("Got an exception in RelayWebResponse::ParseRelayServerResponse(), configString: " + configString, ex);
                    configFound = false;
                }

                return configFound;
            }


            /// <summary>
            /// Reads the full update settings from the UpdateDefs endpoint and, on success,
            /// refreshes every property that ParseRelayServerResponse sets.
            /// </summary>
            public bool GetRelayServerConfigSettings()
            {
                string url = String.Format("http://{0}:{1}/UpdateDefs", m_Server, m_Port);

                return GetSetRelayServerSettings(url);
            }

            /// <summary>
            /// setting update hours
            /// </summary>
            /// <param name="updateHours"></param>
            /// <returns>Success status</returns>
            public bool SetUpdateHoursAndAutoUpdate(int updateHours, bool bAutoUpdate)
            {
                // Booleans format as True or False, so 4 hours with auto-update on produce the
                // query UpInt=4&UpAuto=True. The reply is parsed like a plain settings read, so
                // the properties are refreshed from it too.
                string url = String.Format("http://{0}:{1}/UpdateDefs?/UpInt={2}&UpAuto={3}", m_Server, m_Port, updateHours, bAutoUpdate);                
                return GetSetRelayServerSettings(url);
            }

            /// <summary>
            /// Only the acknowledgement matters: any non-empty reply counts as success and no
            /// property is touched.
            /// </summary>
            public bool SetRelayServerUpdateNow(bool updateNow)
            {
                string url = String.Format("http://{0}:{1}/UpdateDefs?/UpNow={2}", m_Server, m_Port, updateNow);
                return GetSetRelayServerSettings(url, false);
            }


            /// <summary>
            /// setting proxy
            /// </summary>
            /// <param name="useProxy"></param>
            /// <returns>Success status</returns>
            public bool SetRelayServerProxySettings(bool useProxy)
            {
                // Acknowledgement only, as above; useProxy false sends Enabled=False.
                string url = String.Format("http://{0}:{1}/UseProxy?Enabled={2}", m_Server, m_Port, useProxy);
                return GetSetRelayServerSettings(url, false);
            }

            /// <summary>
            /// The result of the request is discarded, so the caller cannot tell a failed or
            /// timed-out call; only the trace records it.
            /// </summary>
            public void SetRelayServerLicenseExpire(bool bExpired)
            {
                string url = String.Format("http://{0}:{1}/UpdateLicenceInfo?Expired={2}", m_Server, m_Port, bExpired);

                GetSetRelayServerSettings(url, false);
            }

            /// <summary>
            /// Polls the GetDownLoadStatus endpoint, whose WebResponse text must be two
            /// pipe-separated integers: status, then force flag. For example, "3|1" sets
            /// DownLoadStatus to 3, sets ForceUpdateNow to true and returns true. A lone "3" or
            /// malformed XML is traced as invalid and leaves both properties unchanged. An
            /// exception from the request resets them to NotStarted and false.
            /// </summary>
            public bool GetRelayServerDownloadStatus()
            {
                bool configFound = false;
                int downloadStatus = 0;
                int forceUpdate = 0;

                string url = String.Format("http://{0}:{1}/GetDownLoadStatus", m_Server, m_Port);

                try
                {
                    string responseContent = GetRelayServerResponseContents(url);
                    string[] res = null;
                    if (!String.IsNullOrEmpty(responseContent))
                    {
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.LoadXml(responseContent);
                            // InnerText joins all text under WebResponse, so any nested elements
                            // would be merged before the split.
                            res = doc.SelectSingleNode("WebResponse").InnerText.Split(new char[] { '|' });
                        }
                        catch(Exception ex)
                        {
                            m_tracer.Trace("Got an excepetion in RelayWebResponse::GetRelayServerDownloadStatus(), Error while parsing download string.", ex);
                        }
                       
                        // Any other number of parts is rejected, so "3|1|0" fails as well.
                        if (res != null && res.Length == 2)
                        {
                            // A non-numeric part becomes 0 instead of rejecting the reply, so
                            // "x|1" gives status 0 with force on.
                            Int32.TryParse(res[0], out downloadStatus);
                            Int32.TryParse(res[1], out forceUpdate);
                           
                            DownLoadStatus = downloadStatus;
                            ForceUpdateNow = (forceUpdate == 1) ? true : false;
                            configFound = true;
                            m_tracer.Trace(String.Format("In RelayWebResponse::GetRelayServerDownloadStatus(), downloadStatus: {0}, forceUpdate: {1}.", downloadStatus, forceUpdate));
                        }
                        else
                        {
                            m_tracer.Trace("In RelayWebResponse::GetRelayServerDownloadStatus(), Got invalid contents");                            
                        }
                    }
                    else
                    {
                        // Reached both for an empty body and for a timeout, since
                        // GetRelayServerResponseContents returns an empty string in both cases.
                        m_tracer.Trace("In RelayWebResponse::GetRelayServerDownloadStatus(), Got null contents");
                    }

                }
                catch (Exception ex)
                {
                    m_tracer.Trace("Got an exception in RelayWebResponse::GetRelayServerDownloadStatus()", ex);
                    // Only exceptions reset the state; the parse problems handled above leave the
                    // previous values in place.
                    DownLoadStatus = (int)VirusDefServerStatus.AntiVirusUpdateEngine_NotStarted;
                    ForceUpdateNow = false;
                }

                return configFound;
            }

            /// <summary>
            /// Runs on the thread that completes the request. It only signals the waiting thread,
            /// which then calls EndGetResponse itself.
            /// </summary>
            private void WebRequestResponseHandler(IAsyncResult info)
            {
                (info.AsyncState as AutoResetEvent).Set();
            }
        }
        /// <summary>
        /// Configure Group Wizard
        /// </summary>
        /// <param name="groupManager">Group Manager</param>
        public void CreateAutoInstalledSubGroup(IWorkstationGroupsManager groupManager)
        {
            // Builds one rule from a string clause on the version attribute, a less-than clause
            // against this assembly's version and three last-event clauses for 7013, 7019 and
            // 7020, then registers it as a hidden product group. The new group's id is kept in
            // m_AutoInstalledGroupId, which none of the other subgroup builders here do.
            WorkstationFilter antiVirusSubGrp10Filter = groupManager.Factory.CreateFilter();
            Rule antiVirusSubGrp10Rule = groupManager.Factory.CreateRule();

            antiVirusSubGrp10Rule.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusVersion,
                                                                              EClauseOperations.ClauseOperations_IsLike,
                                                                              string.Empty,
                                                                              EStringCompareOptions.StringCompareOptions_IgnoreCase));

            antiVirusSubGrp10Rule.Add(groupManager.Factory.CreateVersionClause(m_sidAntiVirusVersion,
                                                                               EClauseOperations.ClauseOperations_IsLessThan,
                                                                               new VersionNumber(AntiVirusConstants.AssemblyVersion)));

            // Each event code gets its own clause, and the rule carries all three.
            antiVirusSubGrp10Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7013L));
            antiVirusSubGrp10Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7019L));
            antiVirusSubGrp10Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7020L));
            antiVirusSubGrp10Filter.AddRule(antiVirusSubGrp10Rule);

            GroupInfo antiVirusSubGrp10Info = null;
            antiVirusSubGrp10Info = groupManager.Factory.CreateProductGroup(
                                                                  AntiVirusConstants.ProductId,
                                                                  AntiVirusConstants.antiVirusAutoInstalledGroupName,
                                                                  antiVirusSubGrp10Filter);
            // IsGroupExist compares against this Name property.
            antiVirusSubGrp10Info.Name = AntiVirusConstants.antiVirusAutoInstalledGroupName;
            antiVirusSubGrp10Info.Visible = false;
            // The group is registered only after its name and visibility are set.
            groupManager.AddGroup(antiVirusSubGrp10Info);
            m_AutoInstalledGroupId = antiVirusSubGrp10Info.Id;
        }

        /// <summary>
        /// Configure Group Wizard
        /// </summary>
        /// <param name="groupManager">Group Manager</param>
        private void CreatePolicyExistenceCheckSubGroup(IWorkstationGroupsManager groupManager)
        {
            // Like the auto-installed subgroup, but it swaps the version comparison for a
            // PolicyExistenceClause built from the policy id attribute and the current
            // AntiVirusServerConfiguration. It also sets the group's contents to refresh every 15
            // minutes and stores no group id.
            WorkstationFilter antiVirusSubGrp20Filter = groupManager.Factory.CreateFilter();
            Rule antiVirusSubGrp20Rule = groupManager.Factory.CreateRule();

            antiVirusSubGrp20Rule.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusVersion,
                                                                              EClauseOperations.ClauseOperations_IsLike,
                                                                              string.Empty,
                                                                              EStringCompareOptions.StringCompareOptions_IgnoreCase));


            // The clause receives the configuration object as it stands at this call.
            Clause policyExistenceClause = new PolicyExistenceClause(m_sidAntiVirusPolicyId, AntiVirusServerConfiguration);
            antiVirusSubGrp20Rule.Add(policyExistenceClause);
            antiVirusSubGrp20Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7013L));
            antiVirusSubGrp20Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7019L));
            antiVirusSubGrp20Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7020L));
            antiVirusSubGrp20Filter.AddRule(antiVirusSubGrp20Rule);

            GroupInfo antiVirusSubGrp20Info = null;
            antiVirusSubGrp20Info = groupManager.Factory.CreateProductGroup(
                                                                  AntiVirusConstants.ProductId,
                                                                  AntiVirusConstants.antiVirusPolicyExistenceClauseGroupName,
                                                                  antiVirusSubGrp20Filter);
            antiVirusSubGrp20Info.Name = AntiVirusConstants.antiVirusPolicyExistenceClauseGroupName;
            antiVirusSubGrp20Info.Visible = false;
            // 0 hours, 15 minutes, 0 seconds.
            antiVirusSubGrp20Info.ContentRefreshPeriod = new TimeSpan(0, 15, 0);
            groupManager.AddGroup(antiVirusSubGrp20Info);
        }

        /// <summary>
        /// Configure Group Wizard
        /// </summary>
        /// <param name="groupManager">Group Manager</param>
        public void CreateVersionLessThan1Point2SubGroup(IWorkstationGroupsManager groupManager)
        {
            // Same shape as the other version subgroups, with a fixed bound of 1.20.2100.96
            // instead of the assembly version.
            WorkstationFilter antiVirusSubGrp12Filter = groupManager.Factory.CreateFilter();
            Rule antiVirusSubGrp12Rule = groupManager.Factory.CreateRule();

            antiVirusSubGrp12Rule.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusVersion,
                                                                              EClauseOperations.ClauseOperations_IsLike,
                                                                              string.Empty,
                                                                              EStringCompareOptions.StringCompareOptions_IgnoreCase));

            antiVirusSubGrp12Rule.Add(groupManager.Factory.CreateVersionClause(m_sidAntiVirusVersion,
                                                                               EClauseOperations.ClauseOperations_IsLessThan,
                                                                               new VersionNumber("1.20.2100.96")));

            antiVirusSubGrp12Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7013L));
            antiVirusSubGrp12Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7019L));
            antiVirusSubGrp12Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7020L));
            antiVirusSubGrp12Filter.AddRule(antiVirusSubGrp12Rule);

            GroupInfo antiVirusSubGrp12Info = null;
            antiVirusSubGrp12Info = groupManager.Factory.CreateProductGroup(
                                                                  AntiVirusConstants.ProductId,
                                                                  AntiVirusConstants.antiVirusVersionLessThan1Point2,
                                                                  antiVirusSubGrp12Filter);
            antiVirusSubGrp12Info.Name = AntiVirusConstants.antiVirusVersionLessThan1Point2;
            antiVirusSubGrp12Info.Visible = false;
            groupManager.AddGroup(antiVirusSubGrp12Info);
        }

        /// <summary>
        /// Configure Group Wizard
        /// </summary>
        /// <param name="groupManager">Group Manager</param>
        public void CreateVersionLessThan2Point0SubGroup(IWorkstationGroupsManager groupManager)
        {
            // Same shape, with a fixed bound of 2.0.2100.120.
            WorkstationFilter antiVirusSubGrp11Filter = groupManager.Factory.CreateFilter();
            Rule antiVirusSubGrp11Rule = groupManager.Factory.CreateRule();

            antiVirusSubGrp11Rule.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusVersion,
                                                                              EClauseOperations.ClauseOperations_IsLike,
                                                                              string.Empty,
                                                                              EStringCompareOptions.StringCompareOptions_IgnoreCase));

            antiVirusSubGrp11Rule.Add(groupManager.Factory.CreateVersionClause(m_sidAntiVirusVersion,
                                                                               EClauseOperations.ClauseOperations_IsLessThan,
                                                                               new VersionNumber("2.0.2100.120")));

            antiVirusSubGrp11Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7013L));
            antiVirusSubGrp11Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7019L));
            antiVirusSubGrp11Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7020L));
            antiVirusSubGrp11Filter.AddRule(antiVirusSubGrp11Rule);

            GroupInfo antiVirusSubGrp11Info = null;
            antiVirusSubGrp11Info = groupManager.Factory.CreateProductGroup(
                                                                  AntiVirusConstants.ProductId,
                                                                  AntiVirusConstants.antiVirusVersionLessThan2Point0,
                                                                  antiVirusSubGrp11Filter);
            antiVirusSubGrp11Info.Name = AntiVirusConstants.antiVirusVersionLessThan2Point0;
            antiVirusSubGrp11Info.Visible = false;
            groupManager.AddGroup(antiVirusSubGrp11Info);
        }

        /// <summary>
        /// Same clauses as CreateAutoInstalledSubGroup, including the assembly-version bound, but
        /// registered under the 3.0 group name and without storing the id.
        /// </summary>
        public void CreateVersionLessThan3Point0SubGroup(IWorkstationGroupsManager groupManager)
        {
            WorkstationFilter antiVirusSubGrp13Filter = groupManager.Factory.CreateFilter();
            Rule antiVirusSubGrp13Rule = groupManager.Factory.CreateRule();

            antiVirusSubGrp13Rule.Add(groupManager.Factory.CreateStringClause(m_sidAntiVirusVersion,
                                                                              EClauseOperations.ClauseOperations_IsLike,
                                                                              string.Empty,
                                                                              EStringCompareOptions.StringCompareOptions_IgnoreCase));


            antiVirusSubGrp13Rule.Add(groupManager.Factory.CreateVersionClause(m_sidAntiVirusVersion,
                                                                     EClauseOperations.ClauseOperations_IsLessThan,
                                                                     new VersionNumber(AntiVirusConstants.AssemblyVersion)));
            
            antiVirusSubGrp13Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7013L));
            antiVirusSubGrp13Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7019L));
            antiVirusSubGrp13Rule.Add(groupManager.Factory.CreateIntClause(m_sidAntiVirusLastEvent, EClauseOperations.ClauseOperations_IsLike, 7020L));
            antiVirusSubGrp13Filter.AddRule(antiVirusSubGrp13Rule);

            GroupInfo antiVirusSubGrp13Info = null;
            antiVirusSubGrp13Info = groupManager.Factory.CreateProductGroup(
                                                                  AntiVirusConstants.ProductId,
                                                                  AntiVirusConstants.antiVirusVersionLessThan3Point0,
                                                                  antiVirusSubGrp13Filter);
            antiVirusSubGrp13Info.Name = AntiVirusConstants.antiVirusVersionLessThan3Point0;
            antiVirusSubGrp13Info.Visible = false;
            groupManager.AddGroup(antiVirusSubGrp13Info);
        }

        /// <summary>
        /// Looks only at direct children of the anti-virus root group and returns the first whose
        /// Name matches. string.Equals here is ordinal and case-sensitive, so "Group" and "group"
        /// differ. With no match or no children it returns false and groupId stays null.
        /// </summary>
        public bool IsGroupExist(IWorkstationGroupsManager groupManager, string groupName, out GroupId groupId)
        {
            groupId = null;
            bool isGroupExist = false;
            IList<GroupId> groupChildren = groupManager.GetGroupChildren(AntiVirusConstants.antiVirusGroupId);
            foreach (GroupId group in groupChildren)
            {
                // One GetGroupInfo call per child until a match, so the cost grows with the number
                // of subgroups.
                GroupInfo groupInfo = groupManager.GetGroupInfo(group);
                if (groupInfo.Name.Equals(groupName))
                {
                    groupId = group;
                    isGroupExist = true;
                    break;
                }
            }

            return isGroupExist;

        }

        /// <summary>
        /// Saves the configuration loading for re-loading anti-virus when service restarts
        /// </summary>
        /// <param name="coreConsole">Core Console object</param>
        /// <returns></returns>
        private bool SaveConfiguration(ICoreConsole coreConsole)
        {

            // Tries up to five times to lock the configuration through the console core, save a
            // new AntiVirusServerConfiguration built from the current one, and unlock with that
            // same object. After each failed lock it sleeps 5 s, even after the last attempt, so a
            // call that never gets the lock blocks about 25 s before returning false.
            int maxCount = 5;

            int iCount = 0;

            bool bSaveSuccess = false;

            while (iCount < maxCount)
            {
                // A null lock id means the lock was not granted, and the loop waits and tries
                // again.
                LockId lockIdClient = coreConsole.Lock(AntiVirusServerConfiguration);
                if (lockIdClient != null)
                {


                    AntiVirusServerConfiguration newAntiVirusServerConfiguration = new AntiVirusServerConfiguration(this.AntiVirusServerConfiguration);
                    // The lock id from Lock is passed to both SaveConfiguration and Unlock, and
                    // Unlock also receives the saved object.
                    coreConsole.SaveConfiguration(lockIdClient, newAntiVirusServerConfiguration);
                    coreConsole.Unlock(lockIdClient, newAntiVirusServerConfiguration);
                    bSaveSuccess = true;
                    m_tracer.Trace(String.Format("In AntiVirusVelmeto.SaveConfiguration(ICoreConsole), iCount: {0}, bSuccess: {1}, UpNow: {2}, NextUpdateDate: {3}", iCount, bSaveSuccess, AntiVirusServerConfiguration.AVConfigSettings.UpdateNow, AntiVirusServerConfiguration.AVConfigSettings.NextUpdateDate));
                    break;
                }
                else
                {
                    // Same trace as on success but with bSaveSuccess still false, which marks a
                    // retry.
                    m_tracer.Trace(String.Format("In AntiVirusVelmeto.SaveConfiguration(ICoreConsole), lockid is NULL, iCount: {0}, bSuccess: {1}, UpNow: {2}, NextUpdateDate: {3}", iCount, bSaveSuccess, AntiVirusServerConfiguration.AVConfigSettings.UpdateNow, AntiVirusServerConfiguration.AVConfigSettings.NextUpdateDate));
                }

                ++iCount;

                // Skipped on success because of the break above.
                Thread.Sleep(5000);
            }

            return bSaveSuccess;
        }

        /// <summary>
        /// Saves the configuration loading for re-loading anti-virus when service restarts
        /// </summary>
        /// <param name="coreServer">Core Server Object</param>
        /// <returns></returns>
        private bool SaveConfiguration(ICoreServer coreServer)
        {
            // Same retry scheme as the console overload, going through the server core. It also
            // waits 5 s after each failed lock, up to about 25 s in total.
            int maxCount = 5;

            int iCount = 0;

            bool bSaveSuccess = false;

            while (iCount < maxCount)
            {

                LockId lockIdServer = coreServer.Lock(AntiVirusServerConfiguration);
                if (lockIdServer != null)
                {
                    AntiVirusServerConfiguration newAntiVirusServerConfiguration = new AntiVirusServerConfiguration(this.AntiVirusServerConfiguration);
                    coreServer.SaveConfiguration(lockIdServer, newAntiVirusServerConfiguration);
                    coreServer.Unlock(lockIdServer, newAntiVirusServerConfiguration);
                    bSaveSuccess = true;
                    m_tracer.Trace(String.Format("In AntiVirusVelmeto.SaveConfiguration(ICoreServer), iCount: {0}, bSuccess: {1}, UpNow: {2}, NextUpdateDate: {3}", iCount, bSaveSuccess, AntiVirusServerConfiguration.AVConfigSettings.UpdateNow, AntiVirusServerConfiguration.AVConfigSettings.NextUpdateDate));
                    break;
                }
                else
                {
                    m_tracer.Trace(String.Format("In AntiVirusVelmeto.SaveConfiguration(ICoreServer), lockid is NULL, iCount: {0}, bSuccess: {1}, UpNow: {2}, NextUpdateDate: {3}", iCount, bSaveSuccess, AntiVirusServerConfiguration.AVConfigSettings.UpdateNow, AntiVirusServerConfiguration.AVConfigSettings.NextUpdateDate));
                }

                ++iCount;

                Thread.Sleep(5000);
            }

            return bSaveSuccess;
        }

        private partial class ProxySettings
        {
            /// <summary>
            /// Defaults describe no proxy: flags false, port and AuthType 0, and strings empty
            /// rather than null.
            /// </summary>
            public ProxySettings()
            {
                UseProxy = false;
                Address = string.Empty;
                Port = 0;
                UseCread = false;
                AuthType = 0;
                UserName = string.Empty;
                Password = string.Empty;
                Domain = string.Empty;
            }


            /// <summary>
            /// Copies the proxy values from AVConfigSettings and turns its text AuthType into a
            /// number with GetAuthTypeValue, so "NTLM" becomes 2. It always returns true; a null
            /// configSettings throws on the first read instead.
            /// </summary>
            public bool LoadSettings(AVConfigSettings configSettings)
            {
                bool bRetVal = true;

                UseProxy = configSettings.UseProxy;
                Address = configSettings.Address;
                Port = configSettings.Port;
                UseCread = configSettings.UseCread;
                AuthType = GetAuthTypeValue(configSettings.AuthType);
                UserName = configSettings.UserName;
                Password = configSettings.Password;
                Domain = configSettings.Domain;

                return bRetVal;
            }

            /// <summary>
            /// The three GetAttributeValue overloads return false when the node is null or the
            /// attribute is missing, because the indexer yields null and reading Value throws. The
            /// out value then keeps its default. This overload treats only "1" as true.
            /// </summary>
            bool GetAttributeValue(XmlNode node, string attributeName, out bool value)
            {
                value = false;
                try
                {
                    string strVal = node.Attributes[attributeName].Value;
                    if (!string.IsNullOrEmpty(strVal) && strVal == "1")
                    {
                        value = true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Non-numeric text still returns true, with value 0, because TryParse does not throw.
            /// </summary>
            bool GetAttributeValue(XmlNode node, string attributeName, out int value)
            {
                value = (int)0;
                try
                {
                    Int32.TryParse(node.Attributes[attributeName].Value, out value);
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// An existing attribute with empty text returns true and an empty string.
            /// </summary>
            bool GetAttributeValue(XmlNode node, string attributeName, out string value)
            {
                value = string.Empty;
                try
                {
                    value = node.Attributes[attributeName].Value;

                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Only updates attributes that already exist. A missing attribute or a null node
            /// returns false, and nothing is added to the document.
            /// </summary>
            bool SetAttributeValue(XmlNode node, string attributeName, string value)
            {
                try
                {
                    node.Attributes[attributeName].Value = value;
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            public bool UseProxy { get; set; }
            public string Address { get; set; }
            public int Port { get; set; }
            public bool UseCread { get; set; }
            public int AuthType { get; set; }
            public string UserName { get; set; }
            public string Password { get; set; }
            public string Domain { get; set; }


            /// <summary>
            /// Loads the relay configuration file, overwrites the proxy attributes under
            /// ServerConfig/ProxySetting, its ProxyServer child and that child's UserAuth node,
            /// then saves back to the same path. SetAttributeValue results are ignored, so missing
            /// attributes are skipped silently. A missing ProxySetting or ProxyServer element
            /// throws on the next SelectSingleNode, returns false and leaves the file unsaved.
            /// </summary>
            public bool SaveToFile(string relayServerConfigFilePath)
            {
                try
                {
                    XmlDocument xDocument = new XmlDocument();
                    xDocument.XmlResolver = null;
                    xDocument.Load(relayServerConfigFilePath);

                    // The XPath starts at the document root, so the file's root element must be
                    // ServerConfig with a ProxySetting child.
                    XmlNode proxySettingNode = xDocument.SelectSingleNode("ServerConfig/ProxySetting");
                    SetAttributeValue(proxySettingNode, "enabled", UseProxy ? "1" : "0");

                    XmlNode proxyServerNode = proxySettingNode.SelectSingleNode("ProxyServer");
                    SetAttributeValue(proxyServerNode, "address", Address);
                    SetAttributeValue(proxyServerNode, "port", Port.ToString());
                    SetAttributeValue(proxyServerNode, "requiresauth", UseCread ? "1" : "0");
                    // The enc attribute is always set to 0, whatever value it held before.
                    SetAttributeValue(proxyServerNode, "enc", "0");
                    XmlNode UserAuthNode = proxyServerNode.SelectSingleNode("UserAuth");
                    SetAttributeValue(UserAuthNode, "authtype", AuthType.ToString());
                    SetAttributeValue(UserAuthNode, "un", UserName);
                    SetAttributeValue(UserAuthNode, "pwd", Password);
                    SetAttributeValue(UserAuthNode, "domain", Domain);

                    xDocument.Save(relayServerConfigFilePath);
                    // Pauses half a second after the save before returning true.
                    Thread.Sleep(500);
                }
                catch (Exception e)
                {
                    // Uses System.Diagnostics.Trace, because m_tracer belongs to RelayWebResponse.
                    Trace.WriteLine("SaveToFile(relayServerConfig) failed. Error: " + e.Message);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The reverse of SaveToFile: it reads the same attributes back into the properties. A
            /// missing attribute leaves its property at false, 0 or empty through the
            /// GetAttributeValue defaults, and so does a missing UserAuth node. A missing
            /// ProxySetting or ProxyServer element throws on SelectSingleNode and returns false,
            /// with the properties assigned so far already changed.
            /// </summary>
            public bool LoadSettings(string relayServerConfigFilePath)
            {
                bool processed = false;
                try
                {
                    XmlDocument xDocument = new XmlDocument();
                    xDocument.XmlResolver = null;
                    // Load throws if the file is missing or is not well-formed XML, which ends in
                    // the catch with false.
                    xDocument.Load(relayServerConfigFilePath);

                    XmlNode proxySettingNode = xDocument.SelectSingleNode("ServerConfig/ProxySetting");
                    bool boolValue;
                    // Return values are ignored throughout, so each property simply takes the
                    // overload's default when its attribute is absent.
                    GetAttributeValue(proxySettingNode, "enabled", out boolValue);
                    UseProxy = boolValue;

                    string strValue;
                    int intValue;
                    XmlNode proxyServerNode = proxySettingNode.SelectSingleNode("ProxyServer");
                    GetAttributeValue(proxyServerNode, "address", out strValue);
                    Address = strValue;
                    GetAttributeValue(proxyServerNode, "port", out intValue);
                    Port = intValue;
                    GetAttributeValue(proxyServerNode, "requiresauth", out boolValue);
                    UseCread = boolValue;

                    XmlNode UserAuthNode = proxyServerNode.SelectSingleNode("UserAuth");
                    GetAttributeValue(UserAuthNode, "authtype", out intValue);
                    AuthType = intValue;
                    GetAttributeValue(UserAuthNode, "un", out strValue);
                    UserName = strValue;
                    GetAttributeValue(UserAuthNode, "pwd", out strValue);
                    Password = strValue;
                    GetAttributeValue(UserAuthNode, "domain", out strValue);
                    Domain = strValue;

                    processed = true;
                }
                catch (Exception e)
                {
                    Trace.WriteLine("LoadSettings(filePath) failed. Error: " + e.Message);
                }
                return processed;
            }

            /// <summary>
            /// Maps the text auth type without regard to case: Basic gives 1, NTLM gives 2 and
            /// Digest gives 8. Any other text, including an empty string, also gives 1, so "ntlm"
            /// yields 2 and an unknown scheme yields 1.
            /// </summary>
            public int GetAuthTypeValue(string sAuthType)
            {
                int value = 1;

                if (sAuthType.Equals("Basic", StringComparison.InvariantCultureIgnoreCase))
                {
                    value = 1;
                }
                else if (sAuthType.Equals("NTLM", StringComparison.InvariantCultureIgnoreCase))
                {
                    value = 2;
                }
                else if (sAuthType.Equals("Digest", StringComparison.InvariantCultureIgnoreCase))
                {
                    value = 8;
                }

                return value;
            }
        }
    }
}
