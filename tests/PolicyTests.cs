using Obvilix.Console.MMC.AntiVirus;
using Xunit;

namespace Tests
{
    public class PolicyTests
    {
        [Fact]
        public void PolicyXmlKeepsEverySectionsValues()
        {
            AVConfiguration policy = new AVConfiguration();
            policy.PolicyName = "Sales";
            policy.APEnabled = true;
            policy.ScanSettings.QuickScanSettings = 7;
            policy.ScanSettings.MaxArchiveFileSize = 42;
            policy.WksSettings.Updates.AutoCheckFrequency = 12;
            policy.WksSettings.LogActions.LogFileSize = 9;
            policy.ScanExceptionsSettings.Add(new ScanExceptionsSettings { ItemName = "C:\\Temp", AddedDate = "12/10/2026 18:07", User = "Admin" });
            policy.FirewallProtection.Rules.Add(new Rules { Path = "C:\\app.exe", Allow = true });

            AVConfiguration copy = new AVConfiguration();
            copy.FromXmlString(policy.ToXmlString());

            Assert.Equal("Sales", copy.PolicyName);
            Assert.True(copy.APEnabled);
            Assert.Equal(7, copy.ScanSettings.QuickScanSettings);
            Assert.Equal(42, copy.ScanSettings.MaxArchiveFileSize);
            Assert.Equal(12, copy.WksSettings.Updates.AutoCheckFrequency);
            Assert.Equal(9, copy.WksSettings.LogActions.LogFileSize);
            Assert.Equal("C:\\Temp", copy.ScanExceptionsSettings[0].ItemName);
            Assert.Equal("C:\\app.exe", copy.FirewallProtection.Rules[0].Path);
            Assert.Equal(policy.ToXmlString(), copy.ToXmlString());
        }
    }
}
