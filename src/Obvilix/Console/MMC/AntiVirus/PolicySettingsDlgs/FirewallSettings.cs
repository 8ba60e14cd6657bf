/*
 * Shows a fixed firewall header page inside a borderless host form: localized labels for the
 * firewall sub-sections and a 48x48 firewall icon. The constructor builds the controls, then swaps
 * their design-time text for resource strings, then loads the icon. The IAVConfigFormBase members
 * load, save and validate nothing and report success, so the dirty flag is the page's only state.
 */
namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class FirewallSettings : System.Windows.Forms.Form, IAVConfigFormBase
	{
		private bool m_bIsPageDirty;
		private System.Windows.Forms.ImageList	m_imageList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblTrustedZones;
		private System.Windows.Forms.Label lblAdvanceExceptions;
		private System.Windows.Forms.Label lblNetworkExceptions;
		private System.Windows.Forms.Label lblProgramExceptions;
		private System.Windows.Forms.Label lblGeneralSettings;
		private System.Windows.Forms.Label lblFirewallSettings;
		private System.Windows.Forms.GroupBox gbWorkstationSettings;
		private System.Windows.Forms.PictureBox pctbxFirewallProtection;
		
		public FirewallSettings()
		{
			InitializeComponent();
			// Must exist before InitializeImageList, which adds to it and reads index 0.
			m_imageList = new ImageList();
			// Runs after InitializeComponent, because the labels it sets are created there.
			SetLocalizedStrings();
			InitializeImageList();
			
		}

		void SetLocalizedStrings()
		{
			lblFirewallSettings.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_NodeTitle_FirewallProtection");
			lblGeneralSettings.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeGeneralSettings");
			lblProgramExceptions.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeApplicationException");
			lblNetworkExceptions.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeNetworkException");
			lblAdvanceExceptions.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeAdvanceException");
			lblTrustedZones.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeTrustedZones");
		}

		void InitializeImageList() 
		{
			// The cast assumes GetIcon returns an Icon; it is rescaled to 48x48 to match
			// ImageSize, and its bitmap at index 0 fills the 52x52 picture box.
			Icon icon = (Icon)AntiVirusResourceMgr.GetIcon("Firewall");
			Obvilix.Console.SDK.IconInfo nodeinfo = default(Obvilix.Console.SDK.IconInfo);
			nodeinfo.icon = new Icon(icon, 48, 48);
			nodeinfo.tag = "48x48";
			m_imageList.ImageSize = new Size(48,48);
			m_imageList.Images.Add(nodeinfo.icon.ToBitmap());
			pctbxFirewallProtection.Image = m_imageList.Images[0];
		}


				#region IAVConfigFormBase Members

		bool IAVConfigFormBase.LoadConfigSettings()
		{
			
			return true;
		}

		bool IAVConfigFormBase.SaveConfigSettings ()
		{
			return true;
		}

		bool IAVConfigFormBase.ValidatePage (Boolean i_bIsCancel)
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
				// The host PolicyControlCenterDlg is reached three Parent levels up; the cast
				// throws if the form sits at another depth.
				return ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled;
			}
			set
			{
				string pagename = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings");
				// Forwards the value and marks the page dirty only when the host's selected node
				// name equals this title; otherwise the set is ignored.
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
			this.lblTrustedZones = new System.Windows.Forms.Label();
			this.lblAdvanceExceptions = new System.Windows.Forms.Label();
			this.lblNetworkExceptions = new System.Windows.Forms.Label();
			this.lblProgramExceptions = new System.Windows.Forms.Label();
			this.lblGeneralSettings = new System.Windows.Forms.Label();
			this.lblFirewallSettings = new System.Windows.Forms.Label();
			this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
			this.pctbxFirewallProtection = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pctbxFirewallProtection)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTrustedZones
			// 
			this.lblTrustedZones.AutoSize = true;
			this.lblTrustedZones.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTrustedZones.Location = new System.Drawing.Point(12, 156);
			this.lblTrustedZones.Name = "lblTrustedZones";
			this.lblTrustedZones.Size = new System.Drawing.Size(76, 13);
			this.lblTrustedZones.TabIndex = 31;
			this.lblTrustedZones.Text = "Trusted Zones";
			// 
			// lblAdvanceExceptions
			// 
			this.lblAdvanceExceptions.AutoSize = true;
			this.lblAdvanceExceptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAdvanceExceptions.Location = new System.Drawing.Point(12, 135);
			this.lblAdvanceExceptions.Name = "lblAdvanceExceptions";
			this.lblAdvanceExceptions.Size = new System.Drawing.Size(105, 13);
			this.lblAdvanceExceptions.TabIndex = 30;
			this.lblAdvanceExceptions.Text = "Advance Exceptions";
			// 
			// lblNetworkExceptions
			// 
			this.lblNetworkExceptions.AutoSize = true;
			this.lblNetworkExceptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNetworkExceptions.Location = new System.Drawing.Point(12, 114);
			this.lblNetworkExceptions.Name = "lblNetworkExceptions";
			this.lblNetworkExceptions.Size = new System.Drawing.Size(102, 13);
			this.lblNetworkExceptions.TabIndex = 29;
			this.lblNetworkExceptions.Text = "Network Exceptions";
			// 
			// lblProgramExceptions
			// 
			this.lblProgramExceptions.AutoSize = true;
			this.lblProgramExceptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProgramExceptions.Location = new System.Drawing.Point(12, 93);
			this.lblProgramExceptions.Name = "lblProgramExceptions";
			this.lblProgramExceptions.Size = new System.Drawing.Size(101, 13);
			this.lblProgramExceptions.TabIndex = 27;
			this.lblProgramExceptions.Text = "Program Exceptions";
			// 
			// lblGeneralSettings
			// 
			this.lblGeneralSettings.AutoSize = true;
			this.lblGeneralSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGeneralSettings.Location = new System.Drawing.Point(12, 72);
			this.lblGeneralSettings.Name = "lblGeneralSettings";
			this.lblGeneralSettings.Size = new System.Drawing.Size(45, 13);
			this.lblGeneralSettings.TabIndex = 28;
			this.lblGeneralSettings.Text = "Settings";
			// 
			// lblFirewallSettings
			// 
			this.lblFirewallSettings.AutoSize = true;
			this.lblFirewallSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFirewallSettings.Location = new System.Drawing.Point(72, 19);
			this.lblFirewallSettings.Name = "lblFirewallSettings";
			this.lblFirewallSettings.Size = new System.Drawing.Size(150, 20);
			this.lblFirewallSettings.TabIndex = 25;
			this.lblFirewallSettings.Text = "Firewall Settings";
			// 
			// gbWorkstationSettings
			// 
			this.gbWorkstationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbWorkstationSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.gbWorkstationSettings.Location = new System.Drawing.Point(76, 43);
			this.gbWorkstationSettings.Name = "gbWorkstationSettings";
			this.gbWorkstationSettings.Size = new System.Drawing.Size(480, 1);
			this.gbWorkstationSettings.TabIndex = 76;
			this.gbWorkstationSettings.TabStop = false;
			this.gbWorkstationSettings.Text = " ";
			// 
			// pctbxFirewallProtection
			// 
			this.pctbxFirewallProtection.Location = new System.Drawing.Point(12, 12);
			this.pctbxFirewallProtection.Name = "pctbxFirewallProtection";
			this.pctbxFirewallProtection.Size = new System.Drawing.Size(52, 52);
			this.pctbxFirewallProtection.TabIndex = 77;
			this.pctbxFirewallProtection.TabStop = false;
			// 
			// FirewallSettings
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(577, 499);
			this.ControlBox = false;
			this.Controls.Add(this.pctbxFirewallProtection);
			this.Controls.Add(this.gbWorkstationSettings);
			this.Controls.Add(this.lblTrustedZones);
			this.Controls.Add(this.lblAdvanceExceptions);
			this.Controls.Add(this.lblNetworkExceptions);
			this.Controls.Add(this.lblProgramExceptions);
			this.Controls.Add(this.lblGeneralSettings);
			this.Controls.Add(this.lblFirewallSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirewallSettings";
			((System.ComponentModel.ISupportInitialize)(this.pctbxFirewallProtection)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}		
	}
}
