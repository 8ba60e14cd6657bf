/*
 * Edits a policy's firewall general settings: whether the firewall is enabled, whether users may
 * disable it, and whether port scans are logged. LoadConfigSettings copies the three
 * GeneralSettings flags into check boxes, and SaveConfigSettings writes the boxes back to the same
 * configuration object given to the constructor. Every check box change goes through
 * chkBox_CheckedChanged, which ties the two dependent boxes to the firewall box and asks the host
 * dialog to enable Apply.
 */
namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class GeneralSettingsDlg : System.Windows.Forms.Form, IAVConfigFormBase
	{
		private bool m_bIsPageDirty;
		/// <summary>
		/// Read by SetControlsStatus and written by SaveConfigSettings.
		/// </summary>
		private AVConfiguration m_avPolicyConfig;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblGeneralSettings;
		private System.Windows.Forms.Label lblBasicFirewallProc;
		private System.Windows.Forms.Label lblBasicFirewallLog;
		private System.Windows.Forms.CheckBox chkBoxEnableBasicFirewall;
		private System.Windows.Forms.CheckBox chkBoxAllowUser;
		private System.Windows.Forms.CheckBox chkBoxLogPortScans;
		private System.Windows.Forms.GroupBox gbWorkstationSettings;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkBoxIntrusionDetection;
		private System.Windows.Forms.CheckBox chkBoxLogPackets;
		
		public GeneralSettingsDlg(AVConfiguration i_avPolicyConfig)
		{
			m_avPolicyConfig = i_avPolicyConfig;
			InitializeComponent();
			SetLocalizedStrings();
			// Runs after SetLocalizedStrings, since localized text can change the auto-sized label
			// width this layout uses.
			SetControlsLocation();
		}

		void SetLocalizedStrings()
		{
			lblGeneralSettings.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeGeneralSettings");
			lblBasicFirewallProc.Text = AntiVirusResourceMgr.GetString("tag_ged_lblBasicFirewallProc");
			chkBoxEnableBasicFirewall.Text = AntiVirusResourceMgr.GetString("tag_ged_chkBoxEnableBasicFirewall");
			chkBoxAllowUser.Text = AntiVirusResourceMgr.GetString("tag_ged_chkBoxAllowUser");
			lblBasicFirewallLog.Text = AntiVirusResourceMgr.GetString("tag_ged_lblBasicFirewallLog");
			chkBoxLogPortScans.Text = AntiVirusResourceMgr.GetString("tag_ged_chkBoxEnableFirewallLogging");
		}

		void SetControlsStatus()
		{
			GeneralSettings gSettings;
			gSettings = m_avPolicyConfig.FirewallProtection.GeneralSettings;

			chkBoxEnableBasicFirewall.Checked = gSettings.FWEnabled;
			chkBoxAllowUser.Checked = gSettings.FWCanBeDisabled;
			chkBoxLogPortScans.Checked = gSettings.LogPortScans;
		}

		void SetControlsLocation()
		{
			// With the designer width 162, the separator starts at x = 177, y = 55 + 5 = 60, and
			// is 550 - 177 = 373 wide.
			int iRightMargin = 550;
			int iLeftMargin = lblBasicFirewallProc.Width + 15;
			groupBox1.Location = new System.Drawing.Point(iLeftMargin, lblBasicFirewallProc.Location.Y+5);
			groupBox1.Width = iRightMargin - iLeftMargin;
		}
		private void chkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Setting Checked in SetControlsStatus also raises this when a value changes, so
			// loading can reach the ApplyEnabled setter.
			chkBoxAllowUser.Enabled = chkBoxEnableBasicFirewall.Checked;
			chkBoxLogPortScans.Enabled = chkBoxEnableBasicFirewall.Checked;
			ApplyEnabled = true;
		}

		#region IAVConfigFormBase Members

		bool IAVConfigFormBase.LoadConfigSettings()
		{
			try
			{
				// Any exception here is swallowed, leaving the boxes unchanged, and the method
				// still reports success.
				SetControlsStatus();

			}
			catch (Exception)
			{
			}
			return true;
		}

		bool IAVConfigFormBase.SaveConfigSettings()
		{
			GeneralSettings gSettings;
			gSettings = m_avPolicyConfig.FirewallProtection.GeneralSettings;
			// Disabled boxes are saved too, so a dependent box keeps its last value after the
			// firewall box is cleared.
			gSettings.FWEnabled = chkBoxEnableBasicFirewall.Checked;
			gSettings.FWCanBeDisabled = chkBoxAllowUser.Checked;
			gSettings.LogPortScans = chkBoxLogPortScans.Checked;
			return true;
		}

		bool IAVConfigFormBase.ValidatePage(Boolean i_bIsCancel)
		{
			return true;
		}
		
		bool IAVConfigFormBase.IsPageDirty
		{
			get
			{
				return m_bIsPageDirty;
			}

			set
			{
				m_bIsPageDirty = value;
			}
		}

		#endregion

		bool ApplyEnabled
		{
			get
			{
				return ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled;
			}
			set
			{
				string pagename = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeGeneralSettings");
				// Forwards only while the host's selected node name equals this page's localized
				// title, and then also marks the page dirty.
				if (((PolicyControlCenterDlg)this.Parent.Parent.Parent).CurrentTreeNodeName == pagename)
				{
					((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled = value;
					((IAVConfigFormBase)this).IsPageDirty = true;
				}
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.lblGeneralSettings = new System.Windows.Forms.Label();
			this.lblBasicFirewallProc = new System.Windows.Forms.Label();
			this.lblBasicFirewallLog = new System.Windows.Forms.Label();
			this.chkBoxEnableBasicFirewall = new System.Windows.Forms.CheckBox();
			this.chkBoxAllowUser = new System.Windows.Forms.CheckBox();
			this.chkBoxLogPortScans = new System.Windows.Forms.CheckBox();
			this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkBoxIntrusionDetection = new System.Windows.Forms.CheckBox();
			this.chkBoxLogPackets = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblGeneralSettings
			// 
			this.lblGeneralSettings.AutoSize = true;
			this.lblGeneralSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGeneralSettings.Location = new System.Drawing.Point(10, 19);
			this.lblGeneralSettings.Name = "lblGeneralSettings";
			this.lblGeneralSettings.Size = new System.Drawing.Size(150, 20);
			this.lblGeneralSettings.TabIndex = 1;
			this.lblGeneralSettings.Text = "General Settings";
			// 
			// lblBasicFirewallProc
			// 
			this.lblBasicFirewallProc.AutoSize = true;
			this.lblBasicFirewallProc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBasicFirewallProc.Location = new System.Drawing.Point(11, 55);
			this.lblBasicFirewallProc.Name = "lblBasicFirewallProc";
			this.lblBasicFirewallProc.Size = new System.Drawing.Size(162, 13);
			this.lblBasicFirewallProc.TabIndex = 2;
			this.lblBasicFirewallProc.Text = "Firewall Protection Settings";
			// 
			// lblBasicFirewallLog
			// 
			this.lblBasicFirewallLog.AutoSize = true;
			this.lblBasicFirewallLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBasicFirewallLog.Location = new System.Drawing.Point(11, 150);
			this.lblBasicFirewallLog.Name = "lblBasicFirewallLog";
			this.lblBasicFirewallLog.Size = new System.Drawing.Size(99, 13);
			this.lblBasicFirewallLog.TabIndex = 4;
			this.lblBasicFirewallLog.Text = "Firewall Logging";
			this.lblBasicFirewallLog.Visible = false;
			// 
			// chkBoxEnableBasicFirewall
			// 
			this.chkBoxEnableBasicFirewall.AutoSize = true;
			this.chkBoxEnableBasicFirewall.Location = new System.Drawing.Point(26, 76);
			this.chkBoxEnableBasicFirewall.Name = "chkBoxEnableBasicFirewall";
			this.chkBoxEnableBasicFirewall.Size = new System.Drawing.Size(147, 17);
			this.chkBoxEnableBasicFirewall.TabIndex = 5;
			this.chkBoxEnableBasicFirewall.Text = "Enable firewall protection ";
			this.chkBoxEnableBasicFirewall.UseVisualStyleBackColor = true;
			this.chkBoxEnableBasicFirewall.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
			// 
			// chkBoxAllowUser
			// 
			this.chkBoxAllowUser.AutoSize = true;
			this.chkBoxAllowUser.Location = new System.Drawing.Point(46, 99);
			this.chkBoxAllowUser.Name = "chkBoxAllowUser";
			this.chkBoxAllowUser.Size = new System.Drawing.Size(165, 17);
			this.chkBoxAllowUser.TabIndex = 6;
			this.chkBoxAllowUser.Text = "Allow users to disable firewall ";
			this.chkBoxAllowUser.UseVisualStyleBackColor = true;
			this.chkBoxAllowUser.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
			// 
			// chkBoxLogPortScans
			// 
			this.chkBoxLogPortScans.AutoSize = true;
			this.chkBoxLogPortScans.Location = new System.Drawing.Point(46, 123);
			this.chkBoxLogPortScans.Name = "chkBoxLogPortScans";
			this.chkBoxLogPortScans.Size = new System.Drawing.Size(138, 17);
			this.chkBoxLogPortScans.TabIndex = 8;
			this.chkBoxLogPortScans.Text = "Enable Firewall Logging";
			this.chkBoxLogPortScans.UseVisualStyleBackColor = true;
			this.chkBoxLogPortScans.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
			// 
			// gbWorkstationSettings
			// 
			this.gbWorkstationSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.gbWorkstationSettings.Location = new System.Drawing.Point(112, 156);
			this.gbWorkstationSettings.Name = "gbWorkstationSettings";
			this.gbWorkstationSettings.Size = new System.Drawing.Size(430, 1);
			this.gbWorkstationSettings.TabIndex = 76;
			this.gbWorkstationSettings.TabStop = false;
			this.gbWorkstationSettings.Text = " ";
			this.gbWorkstationSettings.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.groupBox1.Location = new System.Drawing.Point(174, 61);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 1);
			this.groupBox1.TabIndex = 76;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " ";
			// 
			// chkBoxIntrusionDetection
			// 
			this.chkBoxIntrusionDetection.AutoSize = true;
			this.chkBoxIntrusionDetection.Location = new System.Drawing.Point(245, 99);
			this.chkBoxIntrusionDetection.Name = "chkBoxIntrusionDetection";
			this.chkBoxIntrusionDetection.Size = new System.Drawing.Size(183, 17);
			this.chkBoxIntrusionDetection.TabIndex = 77;
			this.chkBoxIntrusionDetection.Text = "Enable intrusion detection system";
			this.chkBoxIntrusionDetection.UseVisualStyleBackColor = true;
			this.chkBoxIntrusionDetection.Visible = false;
			this.chkBoxIntrusionDetection.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
			// 
			// chkBoxLogPackets
			// 
			this.chkBoxLogPackets.AutoSize = true;
			this.chkBoxLogPackets.Location = new System.Drawing.Point(26, 205);
			this.chkBoxLogPackets.Name = "chkBoxLogPackets";
			this.chkBoxLogPackets.Size = new System.Drawing.Size(191, 17);
			this.chkBoxLogPackets.TabIndex = 80;
			this.chkBoxLogPackets.Text = "Log packets going to unopen ports";
			this.chkBoxLogPackets.UseVisualStyleBackColor = true;
			this.chkBoxLogPackets.Visible = false;
			this.chkBoxLogPackets.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
			// 
			// GeneralSettingsDlg
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(577, 499);
			this.ControlBox = false;
			this.Controls.Add(this.chkBoxLogPackets);
			this.Controls.Add(this.chkBoxIntrusionDetection);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbWorkstationSettings);
			this.Controls.Add(this.chkBoxLogPortScans);
			this.Controls.Add(this.chkBoxAllowUser);
			this.Controls.Add(this.chkBoxEnableBasicFirewall);
			this.Controls.Add(this.lblBasicFirewallLog);
			this.Controls.Add(this.lblBasicFirewallProc);
			this.Controls.Add(this.lblGeneralSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GeneralSettingsDlg";
			this.ResumeLayout(false);
			this.PerformLayout();

		}		
	}
}
