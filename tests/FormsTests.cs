using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs;
using Xunit;

namespace Tests
{
    public class FormsTests
    {
        [Fact]
        public void FormsReadTheirOwnResources()
        {
            ResourcesTests.InitResources();
            new AntiVirusPublicResources().EnsureAVPublicResourcesExist(false);
            List<Func<Form>> forms = new List<Func<Form>>
            {
                () => new FixNowScanPerformDlg(),
                () => new ThreatActionsDlg(),
                () => new ActionTakingDlg(),
                () => new DeletePolicyDlg("Sales"),
                () => new RestoreFromQuarantineDlg("eicar.com"),
                () => new NewReportDialog(),
                () => new AdvanceRuleDlg(new GenericDataGridView.GenericDataGridView(), "Rule"),
                () => new ApplicationRuleDlg(new GenericDataGridView.GenericDataGridView(), "Rule"),
                () => new AddCodeInjectionDlg(new ListView(), "Injector"),
                () => new AddItems(new ListView(), "Admin"),
                () => new EmailEventDetailsDlg(new EPLogDetails()),
            };
            foreach (Func<Form> create in forms)
            {
                using (Form form = create())
                {
                    Assert.NotNull(form);
                }
            }
        }
    }
}
