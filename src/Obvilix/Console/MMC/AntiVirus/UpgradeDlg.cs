using System;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Asks for confirmation that the selected workstations must first be upgraded; Upgrade returns OK, Cancel returns Cancel.
    /// </summary>
    public class UpgradeDlg : CoreForm
    {
        private Label m_lblMessage;
        private Label m_lblNote;
        private Button m_btnUpgrade;
        private Button m_btnCancel;

        public UpgradeDlg()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_av_ProductMotto");
            this.ClientSize = new Size(420, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            m_lblMessage = new Label();
            m_lblMessage.Text = AntiVirusResourceMgr.GetString("tag_UpgradeDlg_message");
            m_lblMessage.Location = new Point(12, 12);
            m_lblMessage.Size = new Size(396, 60);

            m_lblNote = new Label();
            m_lblNote.Text = AntiVirusResourceMgr.GetString("tag_UpgradeDlg_note");
            m_lblNote.Location = new Point(12, 78);
            m_lblNote.Size = new Size(396, 45);

            m_btnUpgrade = new Button();
            m_btnUpgrade.Text = AntiVirusResourceMgr.GetString("tag_UpgradeDlg_btnUpgrade");
            m_btnUpgrade.Location = new Point(252, 135);
            m_btnUpgrade.DialogResult = DialogResult.OK;

            m_btnCancel = new Button();
            m_btnCancel.Text = AntiVirusResourceMgr.GetString("tag_UpgradeDlg_btnCancel");
            m_btnCancel.Location = new Point(333, 135);
            m_btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = m_btnUpgrade;
            this.CancelButton = m_btnCancel;
            this.Controls.AddRange(new Control[] { m_lblMessage, m_lblNote, m_btnUpgrade, m_btnCancel });
        }
    }
}
