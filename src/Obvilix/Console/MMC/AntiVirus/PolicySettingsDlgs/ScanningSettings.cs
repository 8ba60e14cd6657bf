/*
 * Shows a borderless page with a scanning-settings header, an icon and a column of localized
 * labels, and plugs into the policy control center through IAVConfigFormBase. The constructor
 * builds the designer controls, then overwrites their texts with resource strings and loads the
 * header icon. The load, save and validate members do no work and report success, so the dirty
 * flag is the only state kept. ApplyEnabled reaches the control center three parents up.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.SDK;
using System.ComponentModel;
using System.ServiceProcess;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class ScanningSettings : Form,IAVConfigFormBase
    {
        /// <summary>
        /// Backing field for IsPageDirty, which the ApplyEnabled setter also sets to true.
        /// </summary>
        bool m_bIsPageDirty;
        private System.Windows.Forms.ImageList m_imageList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblScanException;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.Label lblUsbDevices;
        private System.Windows.Forms.Label lblScanningTypes;
        private System.Windows.Forms.Label lblScanningSettings;
        private System.Windows.Forms.PictureBox pctbxScanningSettings;
        private System.Windows.Forms.GroupBox gbWorkstationSettings;
        private System.Windows.Forms.Label lblCleanUp;

        public ScanningSettings()
        {
            // Must run first: SetLocalizedStrings and InitializeImageList write to the controls
            // this call creates.
            InitializeComponent();
            m_imageList = new ImageList();
            SetLocalizedStrings();
            InitializeImageList();
        }

        /// <summary>
        /// To localize the static text in UI
        /// </summary>
        private void SetLocalizedStrings()
        {
            lblScanningSettings.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_Scanning");
            lblScanningTypes.Text = AntiVirusResourceMgr.GetString("tag_ScanSettings_nodeScanningTypes");
            lblUsbDevices.Text = AntiVirusResourceMgr.GetString("tag_uss_usbDevices");
            lblSchedule.Text = AntiVirusResourceMgr.GetString("tag_Schedule_btnSchOptions");
            lblScanException.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_ScanExceptions");
            lblCleanUp.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_CleanupAction");
        }

        /// <summary>
        /// To Initialise the Image For the page header
        /// </summary>
        private void InitializeImageList()
        {
            Icon systemIcon = AntiVirusResourceMgr.GetIcon("ScanSettings");
            IconInfo iInfo = new IconInfo();
            // The icon is requested at 48x48 to match the list's ImageSize, and the 52x52 picture
            // box leaves a small margin around it.
            iInfo.icon = new Icon(systemIcon, 48, 48);
            iInfo.tag = "48x48";
            m_imageList.ImageSize = new Size(48, 48);
            m_imageList.Images.Add(iInfo.icon.ToBitmap());
            // The list holds only this one bitmap, so index 0 is always the header image.
            pctbxScanningSettings.Image = m_imageList.Images[0];
            
        }  
      
        /// <summary>
        /// Reads nothing and always reports success.
        /// </summary>
        bool IAVConfigFormBase.LoadConfigSettings()
        {
            return true;
        }

        /// <summary>
        /// Writes nothing and always reports success.
        /// </summary>
        bool IAVConfigFormBase.SaveConfigSettings()
        {
            return true;
        }

        /// <summary>
        /// Returns true whatever i_bIsCancel is, so the page never blocks leaving or cancelling.
        /// </summary>
        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            return true;
        }

        /// <summary>
        /// Gets or sets whether the page has unsaved changes
        /// </summary>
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

        /// <summary>
        /// Returns the apply Enabled property from the main container form (control center)
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                // Expects the form to sit exactly three parents below a PolicyControlCenterDlg.
                // Otherwise the cast throws.
                return ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled;
            }
            set
            {
                 // The value is passed on only while the control center's current tree node name
                 // equals the localized workstation-settings title. With any other node selected,
                 // the value is dropped and the dirty flag stays as it was.
                 string strCurSelHeader = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings");                                 
                if (((PolicyControlCenterDlg)this.Parent.Parent.Parent).CurrentTreeNodeName == strCurSelHeader)
                {
                    ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled = value;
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

        /// <summary>
        /// Designer layout: the section labels sit at x=12 in 21-pixel steps from y=72 to y=156.
        /// The 1-pixel-high dark group box draws a rule under the title. The designer texts are
        /// replaced by SetLocalizedStrings.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScanException = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.lblUsbDevices = new System.Windows.Forms.Label();
            this.lblScanningTypes = new System.Windows.Forms.Label();
            this.lblScanningSettings = new System.Windows.Forms.Label();
            this.pctbxScanningSettings = new System.Windows.Forms.PictureBox();
            this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
            this.lblCleanUp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxScanningSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScanException
            // 
            this.lblScanException.AutoSize = true;
            this.lblScanException.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanException.Location = new System.Drawing.Point(12, 135);
            this.lblScanException.Name = "lblScanException";
            this.lblScanException.Size = new System.Drawing.Size(82, 13);
            this.lblScanException.TabIndex = 30;
            this.lblScanException.Text = "Scan Exception";
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSchedule.Location = new System.Drawing.Point(12, 114);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(52, 13);
            this.lblSchedule.TabIndex = 29;
            this.lblSchedule.Text = "Schedule";
            // 
            // lblUsbDevices
            // 
            this.lblUsbDevices.AutoSize = true;
            this.lblUsbDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsbDevices.Location = new System.Drawing.Point(12, 93);
            this.lblUsbDevices.Name = "lblUsbDevices";
            this.lblUsbDevices.Size = new System.Drawing.Size(71, 13);
            this.lblUsbDevices.TabIndex = 27;
            this.lblUsbDevices.Text = "USB Devices";
            // 
            // lblScanningTypes
            // 
            this.lblScanningTypes.AutoSize = true;
            this.lblScanningTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanningTypes.Location = new System.Drawing.Point(12, 72);
            this.lblScanningTypes.Name = "lblScanningTypes";
            this.lblScanningTypes.Size = new System.Drawing.Size(84, 13);
            this.lblScanningTypes.TabIndex = 28;
            this.lblScanningTypes.Text = "Scanning Types";
            // 
            // lblScanningSettings
            // 
            this.lblScanningSettings.AutoSize = true;
            this.lblScanningSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanningSettings.Location = new System.Drawing.Point(72, 19);
            this.lblScanningSettings.Name = "lblScanningSettings";
            this.lblScanningSettings.Size = new System.Drawing.Size(161, 20);
            this.lblScanningSettings.TabIndex = 25;
            this.lblScanningSettings.Text = "Scanning Settings";
            // 
            // pctbxScanningSettings
            // 
            this.pctbxScanningSettings.Location = new System.Drawing.Point(12, 12);
            this.pctbxScanningSettings.Name = "pctbxScanningSettings";
            this.pctbxScanningSettings.Size = new System.Drawing.Size(52, 52);
            this.pctbxScanningSettings.TabIndex = 31;
            this.pctbxScanningSettings.TabStop = false;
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
            // lblCleanUp
            // 
            this.lblCleanUp.AutoSize = true;
            this.lblCleanUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCleanUp.Location = new System.Drawing.Point(12, 156);
            this.lblCleanUp.Name = "lblCleanUp";
            this.lblCleanUp.Size = new System.Drawing.Size(79, 13);
            this.lblCleanUp.TabIndex = 77;
            this.lblCleanUp.Text = "Cleanup Action";
            // 
            // ScanningSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.lblCleanUp);
            this.Controls.Add(this.gbWorkstationSettings);
            this.Controls.Add(this.pctbxScanningSettings);
            this.Controls.Add(this.lblScanException);
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.lblUsbDevices);
            this.Controls.Add(this.lblScanningTypes);
            this.Controls.Add(this.lblScanningSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanningSettings";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxScanningSettings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
