using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Example;
using Obvilix.Console.Common;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Groups;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsActionsAndStatusColumns()
        {
            Session session = ExampleStart.Start();
            try
            {
                Assert.Contains(session.Plugin.Actions, a => a.ActionId.Name == "antiVirusScan_Quick");
                Dictionary<WorkstationId, Dictionary<string, string>> columns = session.StatusColumns();
                Assert.Equal(3, columns.Count);
                Assert.Equal("Default", columns[new WorkstationId("WKS-01")]["PolicyName"]);
                Assert.Equal("", columns[new WorkstationId("WKS-03")]["Version"]);
                Dictionary<string, List<string>> offered = session.OfferedActions();
                Assert.Contains("antiVirusNewPolicy", offered["product node"]);
                Assert.Contains("antiVirusPolicyControlCenter", offered["policy node Default"]);
                Assert.DoesNotContain("antiVirusDeletePolicy", offered["policy node Default"]);
                Assert.Contains("antiVirusScan_Quick", offered["workstation selection"]);
                Assert.DoesNotContain("antiVirusViewLogs", offered["workstation selection"]);
            }
            finally
            {
                session.Shutdown();
            }
        }

        [Fact]
        public void ServerStartRecordsEvaluationLicenceAndCreatesGroups()
        {
            Session session = ExampleStart.Start();
            try
            {
                LicenseInfo licence = ((AntiVirusServerConfiguration)session.Plugin.ServerConfiguration).LicenseInfo;
                Assert.Equal((int)AntiVirusLicnseType.LicenseType_Eval, licence.Type);
                Assert.Equal("", licence.Key);
                Assert.Equal(licence.InstalledDateTime.Date.AddDays(29), licence.ExpiryDate.Date);
                List<string> groups = session.Host.Groups.GetAllGroups().Select(g => session.Host.Groups.GetGroupInfo(g).Name).ToList();
                Assert.Contains(AntiVirusConstants.defaultPolicyName, groups);
                Assert.Contains(AntiVirusConstants.antiVirusInstalledGroupName, groups);
                Assert.Contains(AntiVirusConstants.antiVirusLicenseGroupName, groups);
                Assert.Contains(AntiVirusConstants.antiVirusHiddenPolicyGroupPrefix + "0", groups);
                Assert.Contains(AntiVirusConstants.antiVirusPolicyExistenceClauseGroupName, groups);
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
