using System;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Installer options shown before the client is installed: what to do when another anti-virus product is present; OK or Cancel.
    /// </summary>
    public class FAVEInstallerOptions : CoreForm
    {
        private Label m_lblOtherProduct;
        private RadioButton m_rbInstallAnyway;
        private RadioButton m_rbUninstallExisting;
        private Button m_btnOK;
        private Button m_btnCancel;

        public FAVEInstallerOptions()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_InstallerOptionsTitle");
            this.ClientSize = new Size(400, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            m_lblOtherProduct = new Label();
            m_lblOtherProduct.Text = AntiVirusResourceMgr.GetString("tag_InstallOtherProductPresent");
            m_lblOtherProduct.Location = new Point(12, 12);
            m_lblOtherProduct.Size = new Size(376, 30);

            m_rbUninstallExisting = new RadioButton();
            m_rbUninstallExisting.Text = AntiVirusResourceMgr.GetString("tag_UninstallExistingAV");
            m_rbUninstallExisting.Location = new Point(24, 45);
            m_rbUninstallExisting.Size = new Size(360, 24);
            m_rbUninstallExisting.Checked = true;

            m_rbInstallAnyway = new RadioButton();
            m_rbInstallAnyway.Text = AntiVirusResourceMgr.GetString("tag_InstallFAVEAnyway");
            m_rbInstallAnyway.Location = new Point(24, 72);
            m_rbInstallAnyway.Size = new Size(360, 24);

            m_btnOK = new Button();
            m_btnOK.Text = AntiVirusResourceMgr.GetString("tag_BrowseFoldrDlg_btnOK");
            m_btnOK.Location = new Point(232, 115);
            m_btnOK.DialogResult = DialogResult.OK;

            m_btnCancel = new Button();
            m_btnCancel.Text = AntiVirusResourceMgr.GetString("tag_BrowseFoldrDlg_btnCancel");
            m_btnCancel.Location = new Point(313, 115);
            m_btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = m_btnOK;
            this.CancelButton = m_btnCancel;
            this.Controls.AddRange(new Control[] { m_lblOtherProduct, m_rbUninstallExisting, m_rbInstallAnyway, m_btnOK, m_btnCancel });
        }
    }
}
