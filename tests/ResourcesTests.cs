using System.Drawing;
using System.IO;
using Obvilix.Console.MMC.AntiVirus;
using Xunit;

namespace Tests
{
    public class ResourcesTests
    {
        internal static void InitResources()
        {
            AntiVirusResourceMgr.Initialize("Obvilix.Console.MMC.AntiVirus.AntiVirusResources", typeof(AVConfiguration).Assembly);
        }

        [Fact]
        public void ResourceManagerReadsStringsIconsAndBitmaps()
        {
            InitResources();
            Assert.False(string.IsNullOrEmpty(AntiVirusResourceMgr.GetString("tag_av_ProductMotto")));
            Assert.IsType<Icon>(AntiVirusResourceMgr.GetIcon("QuickScan"));
            Assert.IsType<Bitmap>(AntiVirusResourceMgr.GetObject("FAVELOGO"));
        }

        [Fact]
        public void PublicResourcesWriteTheDefaultPolicyThatReadsBack()
        {
            InitResources();
            AntiVirusPublicResources resources = new AntiVirusPublicResources();
            resources.EnsureAVPublicResourcesExist(true);
            foreach (string name in new[] { "Xslt\\AVConsoleReportFormat.xslt", "Xslt\\ThreadDetails.xslt",
                "Xslt\\APDetails.xslt", "Xslt\\FWDetails.xslt", "Xslt\\HIPSDetails.xslt", "Xslt\\WebFilterDetails.xslt" })
            {
                Assert.True(File.Exists(resources.AVDataDir + name), name);
            }

            AVConfiguration policy = new AVConfiguration();
            Assert.True(policy.FromXmlPath(resources.AVDataDir + "DefaultPolicy\\DefaultPolicyConfig.xml"));
            Assert.Equal(24, policy.WksSettings.Updates.AutoCheckFrequency);
            Assert.Equal(115, policy.ScanSettings.QuickScanSettings);
        }
    }
}
