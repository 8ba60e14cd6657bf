/*
 * Builds a borderless page with a heading, three labels, a 48x48 icon and a thin divider line.
 * Localized strings replace the designer text after InitializeComponent. The icon is loaded into
 * an ImageList and shown in the picture box. Its IAVConfigFormBase methods return true without
 * reading or writing any settings. The ApplyEnabled setter acts only while the parent dialog's
 * current node is the workstation settings title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
	public class WebFiltering : Form, IAVConfigFormBase
	{
        #region UI Controls
        private System.ComponentModel.IContainer components = null;
        private Label lblAllowedDomains;
        private Label lblGeneralSettings;
        private Label lblWebFiltering;
        private GroupBox gbWorkstationSettings;
        private PictureBox pctbxWebFiltering;
        private Label lblBlockedDomains;
        #endregion
		#region	Private members


		/// <summary>
		/// Exposed only through IAVConfigFormBase.IsPageDirty and the ApplyEnabled setter.
		/// </summary>
		private bool m_bIsPageDirty = false;
        /// <summary>
        /// Holds the single 48x48 bitmap shown in pctbxWebFiltering.
        /// </summary>
        private ImageList m_imageList;
		#endregion


		#region Constructor

        public WebFiltering(AVConfiguration i_avPolicyConfig)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Must exist before InitializeImageList runs, since that method fills it.
            m_imageList = new ImageList();
            SetLocalizedStrings();

			// Runs after InitializeComponent because it assigns pctbxWebFiltering.Image.
			InitializeImageList();
		}
        
        private void SetLocalizedStrings()
        {
            lblWebFiltering.Text = AntiVirusResourceMgr.GetString("tag_Web_Filtering");
            lblGeneralSettings.Text = AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeGeneralSettings");
            lblAllowedDomains.Text = AntiVirusResourceMgr.GetString("tag_Allowed_Domains");
            lblBlockedDomains.Text = AntiVirusResourceMgr.GetString("tag_Blocked_Domains");

        }
		#endregion
		#region Private Functions
		private void InitializeImageList()
		{
			// Set the image to be displayed in the image list defined for the tree view
			Icon icon1 = AntiVirusResourceMgr.GetIcon("Firewall");
			IconInfo icon;
			// Icon(Icon, int, int) picks the image in the source icon closest to 48x48.
			icon.icon = new Icon(icon1,48,48);
			icon.tag = "48x48";

			// Create and add images to the image list
			m_imageList.ImageSize = new System.Drawing.Size(48,48);
			m_imageList.Images.Add(icon.icon.ToBitmap());


            // Index 0 is valid because exactly one image was added just above.
            pctbxWebFiltering.Image = m_imageList.Images[0];


		}

        #endregion 

        #region IAVConfigFormBase Members

        /// <summary>
        /// Reads nothing from the configuration and always reports success.
        /// </summary>
        bool IAVConfigFormBase.LoadConfigSettings()
        {

            return true ;
        }

        /// <summary>
        /// Writes nothing and always reports success, so saving this page changes no setting.
        /// </summary>
        bool IAVConfigFormBase.SaveConfigSettings()
        {
            return true;
            
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }
    
        bool IAVConfigFormBase.IsPageDirty
        {
            get{return this.m_bIsPageDirty;}
            set{this.m_bIsPageDirty = value;}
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
                // The name compared here is the workstation settings title, not this page's web
                // filtering title.
                string name = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings");
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// gbWorkstationSettings is 1 pixel high with a dark background and is anchored left and
        /// right, so it draws a horizontal rule that stretches with the page width.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAllowedDomains = new System.Windows.Forms.Label();
            this.lblGeneralSettings = new System.Windows.Forms.Label();
            this.lblWebFiltering = new System.Windows.Forms.Label();
            this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
            this.pctbxWebFiltering = new System.Windows.Forms.PictureBox();
            this.lblBlockedDomains = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxWebFiltering)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAllowedDomains
            // 
            this.lblAllowedDomains.AutoSize = true;
            this.lblAllowedDomains.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllowedDomains.Location = new System.Drawing.Point(12, 94);
            this.lblAllowedDomains.Name = "lblAllowedDomains";
            this.lblAllowedDomains.Size = new System.Drawing.Size(88, 13);
            this.lblAllowedDomains.TabIndex = 29;
            this.lblAllowedDomains.Text = "Allowed Domains";
            // 
            // lblGeneralSettings
            // 
            this.lblGeneralSettings.AutoSize = true;
            this.lblGeneralSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneralSettings.Location = new System.Drawing.Point(12, 72);
            this.lblGeneralSettings.Name = "lblGeneralSettings";
            this.lblGeneralSettings.Size = new System.Drawing.Size(45, 13);
            this.lblGeneralSettings.TabIndex = 28;
            this.lblGeneralSettings.Text = "Settings";
            // 
            // lblWebFiltering
            // 
            this.lblWebFiltering.AutoSize = true;
            this.lblWebFiltering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebFiltering.Location = new System.Drawing.Point(72, 19);
            this.lblWebFiltering.Name = "lblWebFiltering";
            this.lblWebFiltering.Size = new System.Drawing.Size(121, 20);
            this.lblWebFiltering.TabIndex = 25;
            this.lblWebFiltering.Text = "Web Filtering";
            // 
            // gbWorkstationSettings
            // 
            this.gbWorkstationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWorkstationSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbWorkstationSettings.Location = new System.Drawing.Point(76, 43);
            this.gbWorkstationSettings.Name = "gbWorkstationSettings";
            this.gbWorkstationSettings.Size = new System.Drawing.Size(480, 1);
            this.gbWorkstationSettings.TabIndex = 76;
            this.gbWorkstationSettings.TabStop = false;
            this.gbWorkstationSettings.Text = " ";
            // 
            // pctbxWebFiltering
            // 
            this.pctbxWebFiltering.Location = new System.Drawing.Point(12, 12);
            this.pctbxWebFiltering.Name = "pctbxWebFiltering";
            this.pctbxWebFiltering.Size = new System.Drawing.Size(52, 52);
            this.pctbxWebFiltering.TabIndex = 77;
            this.pctbxWebFiltering.TabStop = false;
            // 
            // lblBlockedDomains
            // 
            this.lblBlockedDomains.AutoSize = true;
            this.lblBlockedDomains.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlockedDomains.Location = new System.Drawing.Point(12, 116);
            this.lblBlockedDomains.Name = "lblBlockedDomains";
            this.lblBlockedDomains.Size = new System.Drawing.Size(90, 13);
            this.lblBlockedDomains.TabIndex = 78;
            this.lblBlockedDomains.Text = "Blocked Domains";
            // 
            // WebFiltering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.lblBlockedDomains);
            this.Controls.Add(this.pctbxWebFiltering);
            this.Controls.Add(this.gbWorkstationSettings);
            this.Controls.Add(this.lblAllowedDomains);
            this.Controls.Add(this.lblGeneralSettings);
            this.Controls.Add(this.lblWebFiltering);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebFiltering";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxWebFiltering)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

   
}
