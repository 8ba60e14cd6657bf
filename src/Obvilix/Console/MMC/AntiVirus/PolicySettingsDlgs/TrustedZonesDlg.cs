using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Policy page of the firewall's trusted zones (FirewallProtection.TrustedZones): which zones are trusted.
    /// </summary>
    public class TrustedZonesDlg : Form, IAVConfigFormBase
    {
        private bool m_bIsPageDirty = false;
        private AVConfiguration m_avPolicyConfig;

        private Label lblTrustedZones;
        private Label lblTzDesp;
        private ListView lvTrustedZones;

        public TrustedZonesDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            lblTrustedZones.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeTrustedZones");
            lblTzDesp.Text = AntiVirusResourceMgr.GetString("tag_tz_lblTzDesp");
            lvTrustedZones.Columns.Add(AntiVirusResourceMgr.GetString("tag_tz_lvAddress"), 150);
            lvTrustedZones.Columns.Add(AntiVirusResourceMgr.GetString("tag_mtz_IpAddressCol"), 180);
            lvTrustedZones.Columns.Add(AntiVirusResourceMgr.GetString("tag_mtz_colFCSDescription"), 180);
        }

        private static string GetAddressText(TrustedZones i_zone)
        {
            if (i_zone.AddressTypeEnum == TrustedAddressType.Range)
            {
                return i_zone.IPStart + " - " + i_zone.IPEnd;
            }
            if (i_zone.AddressTypeEnum == TrustedAddressType.Subnet)
            {
                return i_zone.IPStart + " / " + i_zone.SubnetMask;
            }
            return i_zone.IPStart;
        }

        private void lvTrustedZones_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.ApplyEnabled = true;
        }

        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            lvTrustedZones.Items.Clear();
            foreach (TrustedZones zone in m_avPolicyConfig.FirewallProtection.TrustedZones)
            {
                ListViewItem item = new ListViewItem(new string[] { zone.AddressName, GetAddressText(zone), zone.AdapterDescription });
                item.Tag = zone;
                lvTrustedZones.Items.Add(item);
                item.Checked = zone.Trusted;
            }
            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            foreach (ListViewItem item in lvTrustedZones.Items)
            {
                ((TrustedZones)item.Tag).Trusted = item.Checked;
            }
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
                string name = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeTrustedZones");
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        private void InitializeComponent()
        {
            lblTrustedZones = new Label();
            lblTzDesp = new Label();
            lvTrustedZones = new ListView();
            SuspendLayout();
            lblTrustedZones.AutoSize = true;
            lblTrustedZones.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            lblTrustedZones.Location = new System.Drawing.Point(10, 18);
            lblTzDesp.Location = new System.Drawing.Point(15, 54);
            lblTzDesp.Size = new System.Drawing.Size(500, 17);
            lvTrustedZones.Name = "lvTrustedZones";
            lvTrustedZones.Location = new System.Drawing.Point(15, 77);
            lvTrustedZones.Size = new System.Drawing.Size(515, 320);
            lvTrustedZones.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvTrustedZones.View = View.Details;
            lvTrustedZones.CheckBoxes = true;
            lvTrustedZones.FullRowSelect = true;
            lvTrustedZones.ItemChecked += new ItemCheckedEventHandler(lvTrustedZones_ItemChecked);
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(545, 413);
            ControlBox = false;
            Controls.Add(lblTrustedZones);
            Controls.Add(lblTzDesp);
            Controls.Add(lvTrustedZones);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TrustedZonesDlg";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
