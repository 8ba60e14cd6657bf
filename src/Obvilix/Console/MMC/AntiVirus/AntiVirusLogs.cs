using System;
using System.Collections.Generic;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Anti-virus logs of a workstation: scans, active protection and e-mail protection
    /// </summary>
    [Serializable]
    public class AntiVirusLogs
    {
        public List<ScanLogDetails> ScanLogs { get; set; }
        public List<APLogDetails> ActiveProtectionLogs { get; set; }
        public List<EPLogDetails> EmailProtectionLogs { get; set; }

        public AntiVirusLogs()
        {
            ScanLogs = new List<ScanLogDetails>();
            ActiveProtectionLogs = new List<APLogDetails>();
            EmailProtectionLogs = new List<EPLogDetails>();
        }

        public string ToXMLString()
        {
            string strXml = "";
            foreach (ScanLogDetails scanLog in ScanLogs)
            {
                strXml += scanLog.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (APLogDetails apLog in ActiveProtectionLogs)
            {
                strXml += apLog.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (EPLogDetails epLog in EmailProtectionLogs)
            {
                strXml += epLog.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            return strXml;
        }
    }

    /// <summary>
    /// Firewall logs of a workstation, by kind
    /// </summary>
    [Serializable]
    public class FirewallLogs
    {
        public List<HIPSLogDetail> ProcessProtection { get; set; }
        public List<PacketsToUnopenedPortEvent> PacketsToUnopenPorts { get; set; }
        public List<AdapterEvent> AdapterEvent { get; set; }
        public List<IDSEvent> IntrusionDetectionSystem { get; set; }
        public List<FilterRule> AdvancedRules { get; set; }
        public List<ApplicationRule> ProgramRules { get; set; }
        public List<NetworkRule> NetworkRules { get; set; }

        public FirewallLogs()
        {
            ProcessProtection = new List<HIPSLogDetail>();
            PacketsToUnopenPorts = new List<PacketsToUnopenedPortEvent>();
            AdapterEvent = new List<AdapterEvent>();
            IntrusionDetectionSystem = new List<IDSEvent>();
            AdvancedRules = new List<FilterRule>();
            ProgramRules = new List<ApplicationRule>();
            NetworkRules = new List<NetworkRule>();
        }

        public string ToXMLString()
        {
            string strXml = "";
            foreach (HIPSLogDetail hipsLog in ProcessProtection)
            {
                strXml += hipsLog.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (PacketsToUnopenedPortEvent packetEvent in PacketsToUnopenPorts)
            {
                strXml += packetEvent.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (AdapterEvent adapterEvent in AdapterEvent)
            {
                strXml += adapterEvent.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (IDSEvent idsEvent in IntrusionDetectionSystem)
            {
                strXml += idsEvent.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (FilterRule advancedRule in AdvancedRules)
            {
                strXml += advancedRule.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (ApplicationRule programRule in ProgramRules)
            {
                strXml += programRule.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            foreach (NetworkRule networkRule in NetworkRules)
            {
                strXml += networkRule.ToXMLString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\" standalone=\"yes\"?>", "");
            }
            return strXml;
        }
    }
}
