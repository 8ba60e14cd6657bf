using System.Collections.Generic;
using System.Linq;
using Example;
using Obvilix.Console.Common;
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
            }
            finally
            {
                session.Shutdown();
            }
        }
    }
}
