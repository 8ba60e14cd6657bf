using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Policy page of the workstations' automatic definition updates (WksSettings.Updates).
    /// </summary>
    public class UpdatesDlg : Form, IAVConfigFormBase
    {
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;

        private Label lblUpdates;
        private Label lblUpdateSettings;
        private CheckBox chkbxAutoUpdate;
        private Label lblCheckForUpdateSettings;
        private NumericUpDown nudAutoCheckFrequency;
        private Label lblHours;

        public UpdatesDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            lblUpdates.Text = AntiVirusResourceMgr.GetString("tag_Updates_btnUpdates");
            lblUpdateSettings.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblUpdateSettings");
            chkbxAutoUpdate.Text = AntiVirusResourceMgr.GetString("tag_Updates_chkbxAutoUpdate");
            lblCheckForUpdateSettings.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblCheckForUpdateSettings");
            lblHours.Text = AntiVirusResourceMgr.GetString("tag_Updates_lblHours");
        }

        private void control_Changed(object sender, EventArgs e)
        {
            nudAutoCheckFrequency.Enabled = chkbxAutoUpdate.Checked;
            this.ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            Updates updates = m_avPolicyConfig.WksSettings.Updates;
            chkbxAutoUpdate.Checked = updates.Enable;
            nudAutoCheckFrequency.Value = Math.Max(nudAutoCheckFrequency.Minimum, Math.Min(nudAutoCheckFrequency.Maximum, updates.AutoCheckFrequency));
            nudAutoCheckFrequency.Enabled = chkbxAutoUpdate.Checked;
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            Updates updates = m_avPolicyConfig.WksSettings.Updates;
            updates.Enable = chkbxAutoUpdate.Checked;
            updates.AutoCheckFrequency = (int)nudAutoCheckFrequency.Value;
            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        bool IAVConfigFormBase.IsPageDirty
        {
            get { return this.m_bIsPageDirty; }
            set { this.m_bIsPageDirty = value; }
        }
        #endregion

        private bool ApplyEnabled
        {
            get
            {
                return ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled;
            }
            set
            {
                string name = AntiVirusResourceMgr.GetString("tag_Updates_btnUpdates");
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        private void InitializeComponent()
        {
            lblUpdates = new Label();
            lblUpdateSettings = new Label();
            chkbxAutoUpdate = new CheckBox();
            lblCheckForUpdateSettings = new Label();
            nudAutoCheckFrequency = new NumericUpDown();
            lblHours = new Label();
            SuspendLayout();
            lblUpdates.AutoSize = true;
            lblUpdates.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            lblUpdates.Location = new System.Drawing.Point(10, 18);
            lblUpdateSettings.Location = new System.Drawing.Point(15, 54);
            lblUpdateSettings.Size = new System.Drawing.Size(400, 17);
            chkbxAutoUpdate.Name = "chkbxAutoUpdate";
            chkbxAutoUpdate.AutoSize = true;
            chkbxAutoUpdate.Location = new System.Drawing.Point(33, 77);
            chkbxAutoUpdate.CheckedChanged += new EventHandler(control_Changed);
            lblCheckForUpdateSettings.Location = new System.Drawing.Point(51, 103);
            lblCheckForUpdateSettings.Size = new System.Drawing.Size(180, 17);
            nudAutoCheckFrequency.Name = "nudAutoCheckFrequency";
            nudAutoCheckFrequency.Location = new System.Drawing.Point(235, 100);
            nudAutoCheckFrequency.Size = new System.Drawing.Size(60, 20);
            nudAutoCheckFrequency.Minimum = 1;
            nudAutoCheckFrequency.Maximum = 720;
            nudAutoCheckFrequency.ValueChanged += new EventHandler(control_Changed);
            lblHours.Location = new System.Drawing.Point(300, 103);
            lblHours.Size = new System.Drawing.Size(80, 17);
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(545, 413);
            ControlBox = false;
            Controls.Add(lblUpdates);
            Controls.Add(lblUpdateSettings);
            Controls.Add(chkbxAutoUpdate);
            Controls.Add(lblCheckForUpdateSettings);
            Controls.Add(nudAutoCheckFrequency);
            Controls.Add(lblHours);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdatesDlg";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
