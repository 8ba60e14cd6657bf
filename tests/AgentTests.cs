using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obvilix.Console.Common;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Xunit;

namespace Tests
{
    public class AgentTests
    {
        private static AgentNetwork Network()
        {
            CoreHost host = new CoreHost(Path.Combine(Path.GetTempPath(), "AgentTests-" + Guid.NewGuid().ToString("N")));
            AgentNetwork net = new AgentNetwork(host.Store);
            net.Add(XElement.Parse(@"<Workstation Name='WKS-01' Installed='true' Version='1.0.0.0' DefinitionsVersion='7.1'>
                <Quarantine>
                  <Item QID='1' TNAME='Trojan.Agent' DT='2026-03-04T15:20:00' FPATH='\\?\C:\Temp\bad.exe' CATEGORY='Trojan' LEVEL='1' SOURCE='Scanner' />
                  <Item QID='2' TNAME='Adware.Popup' DT='2026-03-05T09:05:00' FPATH='C:\Users\a\pop.dll' CATEGORY='Adware' LEVEL='4' SOURCE='Active Protection' />
                </Quarantine>
                <Logs>
                  <ScanEvent Version='1.0.0.0' ScanType='Deep' RunType='Manual' ThreatDefinitionVersion='7.1' ScanAborted='0'>
                    <ScannerResults><DateTimeStamp ScanStart='3/4/2026 3:00:00 PM' ScanEnd='3/4/2026 3:20:00 PM' /><NumThreats Found='1' /></ScannerResults>
                    <Threats><Threat Name='Trojan.Agent' CleanerResult='Quarantined' Category='Trojan' NumTraces='1' /></Threats>
                  </ScanEvent>
                </Logs>
              </Workstation>"));
            net.Add(XElement.Parse("<Workstation Name='WKS-02' Installed='false' />"));
            return net;
        }

        private static TaskActionResult Run(ActionProcessor processor, AgentNetwork net, string workstation, TaskActionParams actionParams)
        {
            TaskActionResult result = null;
            processor.ProcessActionThreadProc(new ActionThreadProcInfo(new WorkstationId(workstation), actionParams, new DataStoreAccessHelper(net.Store), r => result = r));
            return result;
        }

        [Fact]
        public void QuarantineListsTheAgentsItemsAndDeleteRemovesOne()
        {
            ResourcesTests.InitResources();
            AgentNetwork net = Network();
            QuarantineActionProcessor processor = new QuarantineActionProcessor(AntiVirusConstants.antiVirusViewQuarantine, net);

            QuarantineActionResult list = Assert.IsType<QuarantineActionResult>(Run(processor, net, "WKS-01", new QuarantineActionParams(AntiVirusConstants.antiVirusViewQuarantine)));
            Assert.True(list.Succeeded);
            Assert.Equal(new[] { "Trojan.Agent", "Adware.Popup" }, list.QuarantineItems.QuarItemsList.Select(i => i.TName));
            Assert.Equal("C:\\Temp\\bad.exe", list.QuarantineItems.QuarItemsList[0].FilePath);
            Assert.Equal(new DateTime(2026, 3, 4, 15, 20, 0), list.QuarantineItems.QuarItemsList[0].DT);

            QuarantineActionParams delete = new QuarantineActionParams(AntiVirusConstants.antiVirusDeleteQuarantineItems);
            delete.OptionalParamString = "<?xml version='1.0'?><QuarantineItems><ItemAction>1</ItemAction><Items><Item>1</Item></Items></QuarantineItems>";
            Assert.True(Run(processor, net, "WKS-01", delete).Succeeded);
            Assert.Equal(new[] { "2" }, net["WKS-01"].Quarantine.Select(q => (string)q.Attribute("QID")));

            QuarantineActionParams details = new QuarantineActionParams(AntiVirusConstants.antiVirusGetQuarantineItemDetails);
            details.OptionalParamString = "1";
            Assert.Equal((int)AntiVirusActionFailureCode.error_Quarantine_Failed, Run(processor, net, "WKS-01", details).ResultCode);

            Assert.False(Run(processor, net, "WKS-02", new QuarantineActionParams(AntiVirusConstants.antiVirusViewQuarantine)).Succeeded);
        }

        [Fact]
        public void ViewLogsReadsTheAgentsScanLog()
        {
            ResourcesTests.InitResources();
            AgentNetwork net = Network();
            ViewLogActionProcessor processor = new ViewLogActionProcessor(AntiVirusConstants.antiVirusViewLogs, net);

            ViewLogActionResult result = Assert.IsType<ViewLogActionResult>(Run(processor, net, "WKS-01", new ViewLogActionParams(AntiVirusConstants.antiVirusViewLogs)));
            ScanLogDetails scan = Assert.Single(result.WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs);
            Assert.Equal("7.1", scan.ThreatDB);
            Assert.Equal("Trojan.Agent", Assert.Single(scan.Threats).Name);
        }
    }
}
