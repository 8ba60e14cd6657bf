using System.Windows.Forms;
using Obvilix.Console.MMC.AntiVirus;
using Xunit;

namespace Tests
{
    public class WorkstationDialogsTests
    {
        [Fact]
        public void DialogsBuildTheirControlsWithResourceTexts()
        {
            ResourcesTests.InitResources();
            using (UpgradeDlg upgrade = new UpgradeDlg())
            {
                Assert.Equal(AntiVirusResourceMgr.GetString("tag_UpgradeDlg_btnUpgrade"), ((Button)upgrade.AcceptButton).Text);
                Assert.Equal(DialogResult.OK, ((Button)upgrade.AcceptButton).DialogResult);
            }
            using (FAVEInstallerOptions options = new FAVEInstallerOptions())
            {
                Assert.Equal(AntiVirusResourceMgr.GetString("tag_InstallerOptionsTitle"), options.Text);
            }
            using (CustomScanScreenDlg customScan = new CustomScanScreenDlg(null, null))
            {
                Assert.Equal(AntiVirusResourceMgr.GetString("tag_CustomScanScrnDlg_TitleText"), customScan.Text);
            }
            using (ViewLogsDlg viewLogs = new ViewLogsDlg(null, null))
            {
                Assert.Equal(AntiVirusResourceMgr.GetString("tag_ViewLogs_lblViewLogDetail"), viewLogs.Text);
            }
            Assert.Equal(7013, (int)OldWorkstationStatus.OldAVNotInstalled);
            Assert.Equal(7020, (int)OldWorkstationStatus.OldAVNoStatus);
        }
    }
}
