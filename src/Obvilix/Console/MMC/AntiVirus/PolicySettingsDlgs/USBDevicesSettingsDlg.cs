/*
 * Shows the USB scan options held in a shared AVConfiguration and writes them back.
 * LoadConfigSettings copies ScanUsbUponInsertion, InterruptActiveScan and HideScanProgressDlg into
 * a checkbox, a pair of radio buttons and a second checkbox. SaveConfigSettings writes the
 * controls back, turning the integer fields into 0 or 1. Each control change goes through the
 * ApplyEnabled setter. That setter enables Apply on the PolicyControlCenterDlg three parents up
 * and marks the page dirty, but only while that dialog's current tree node name equals this page's
 * localized title.
 */
using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class USBDevicesSettingsDlg : Form, IAVConfigFormBase
    {
        /// <summary>
        /// Set to true by the ApplyEnabled setter and read or reset through
        /// IAVConfigFormBase.IsPageDirty; nothing else in this class changes it.
        /// </summary>
        private bool m_bIsPageDirty = false;
        /// <summary>
        /// Shared configuration object: load reads from its ScanSettings.USBScanSettings and save
        /// writes straight into the same object.
        /// </summary>
        private AVConfiguration m_avPolicyConfig;

        private System.ComponentModel.IContainer components = null;
        private CheckBox chkBxUsbScanOnInsertion;
        private RadioButton rbtnUsbScan;
        private RadioButton rbtnInterruptUsbScan;
        private Label lblUSBDeviceSettings;
        private CheckBox chkBxSuppressUsbScanDlg;

        public USBDevicesSettingsDlg(AVConfiguration i_avPolicyConfig)
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            // Has to follow InitializeComponent, because it assigns Text to controls that
            // InitializeComponent creates.
            SetLocalizedStrings();
        }

        private void SetLocalizedStrings()
        {
            // The same resource key is used by the ApplyEnabled setter as the tree node name, so
            // this title and that check stay in step.
            lblUSBDeviceSettings.Text = AntiVirusResourceMgr.GetString("tag_uss_usbDevices");
            chkBxUsbScanOnInsertion.Text = AntiVirusResourceMgr.GetString("tag_uss_scanUsb");
            rbtnUsbScan.Text = AntiVirusResourceMgr.GetString("tag_uss_dontScanUsbIfScanning");
            rbtnInterruptUsbScan.Text = AntiVirusResourceMgr.GetString("tag_uss_interruptScanFor");
            chkBxSuppressUsbScanDlg.Text = AntiVirusResourceMgr.GetString("tag_uss_SuppressUSBScanDlg");
        }

        private void SetControlsStatus()
        {
            USBScanSettings USBSettings = m_avPolicyConfig.ScanSettings.USBScanSettings;

            chkBxUsbScanOnInsertion.Checked = USBSettings.ScanUsbUponInsertion;
            // Called directly because CheckedChanged fires only when the value changes. For
            // example, if the box is already checked from the designer and the config is also
            // true, no event runs.
            UpdateControlState(chkBxUsbScanOnInsertion.Checked);

            // A value of 1 selects the interrupt option and 0 selects the other. Any other value,
            // such as 2, leaves both unchecked, and a later save then writes 0.
            rbtnInterruptUsbScan.Checked = (1 == USBSettings.InterruptActiveScan);
            rbtnUsbScan.Checked = (0 == USBSettings.InterruptActiveScan);

            // Only exactly 1 shows as checked; any other number shows as unchecked.
            chkBxSuppressUsbScanDlg.Checked = (1 == USBSettings.HideScanProgressDlg);
        }

        /// <summary>
        /// Greys out the options that depend on scan-on-insertion; their checked values are kept
        /// and are still saved.
        /// </summary>
        private void UpdateControlState(bool bEnabled)
        {
            rbtnInterruptUsbScan.Enabled = bEnabled;
            rbtnUsbScan.Enabled = bEnabled;
            chkBxSuppressUsbScanDlg.Enabled = bEnabled;
        }
        #region IAVConfigFormBase Members

        /// <summary>
        /// Any exception while reading the config is swallowed and true is still returned, so the
        /// caller cannot tell that loading failed.
        /// </summary>
        bool IAVConfigFormBase.LoadConfigSettings()
        {
            try
            {
                SetControlsStatus();
            }
            catch (Exception)
            {
            }

            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            try
            {
                // Writes field by field into the shared object; if an exception occurs partway,
                // the fields already written stay changed and true is returned.
                USBScanSettings USBSettings = m_avPolicyConfig.ScanSettings.USBScanSettings;

                USBSettings.ScanUsbUponInsertion = chkBxUsbScanOnInsertion.Checked;
                if (rbtnInterruptUsbScan.Checked)
                {
                    USBSettings.InterruptActiveScan = 1;
                }
                else
                {
                    USBSettings.InterruptActiveScan = 0;
                }

                // Stores the same 1/0 encoding that SetControlsStatus reads back.
                USBSettings.HideScanProgressDlg = chkBxSuppressUsbScanDlg.Checked ? 1 : 0;

            }
            catch (Exception)
            {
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
                // Assumes this page sits exactly three levels below a PolicyControlCenterDlg; the
                // cast throws if it does not.
                return ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled;
            }
            set
            {
                string name = AntiVirusResourceMgr.GetString("tag_uss_usbDevices");
                // While another tree node is current, a change leaves both the Apply state and the
                // dirty flag untouched.
                if (((PolicyControlCenterDlg)Parent.Parent.Parent).CurrentTreeNodeName == name)
                {
                    ((PolicyControlCenterDlg)Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }
        private void chkBxUsbScanOnInsertion_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlState(chkBxUsbScanOnInsertion.Checked);
            this.ApplyEnabled = true;
        }

        /// <summary>
        /// Shared by both radio buttons. Switching the choice raises it for the button being
        /// checked and for the one being unchecked, and both set the same flag.
        /// </summary>
        private void rbtn_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplyEnabled = true;
        }

        private void chkBxSuppressUsbScanDlg_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplyEnabled = true;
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
        /// Checked = true is set on the scan checkbox and rbtnUsbScan before their handlers are
        /// attached, so construction never reaches ApplyEnabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkBxUsbScanOnInsertion = new System.Windows.Forms.CheckBox();
            this.rbtnUsbScan = new System.Windows.Forms.RadioButton();
            this.rbtnInterruptUsbScan = new System.Windows.Forms.RadioButton();
            this.lblUSBDeviceSettings = new System.Windows.Forms.Label();
            this.chkBxSuppressUsbScanDlg = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkBxUsbScanOnInsertion
            // 
            this.chkBxUsbScanOnInsertion.AutoSize = true;
            this.chkBxUsbScanOnInsertion.Checked = true;
            this.chkBxUsbScanOnInsertion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBxUsbScanOnInsertion.Location = new System.Drawing.Point(15, 54);
            this.chkBxUsbScanOnInsertion.Name = "chkBxUsbScanOnInsertion";
            this.chkBxUsbScanOnInsertion.Size = new System.Drawing.Size(176, 17);
            this.chkBxUsbScanOnInsertion.TabIndex = 0;
            this.chkBxUsbScanOnInsertion.Text = "Scan USB drives upon insertion";
            this.chkBxUsbScanOnInsertion.UseVisualStyleBackColor = true;
            this.chkBxUsbScanOnInsertion.CheckedChanged += new System.EventHandler(this.chkBxUsbScanOnInsertion_CheckedChanged);
            // 
            // rbtnUsbScan
            // 
            this.rbtnUsbScan.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnUsbScan.Checked = true;
            this.rbtnUsbScan.Location = new System.Drawing.Point(32, 77);
            this.rbtnUsbScan.Name = "rbtnUsbScan";
            this.rbtnUsbScan.Size = new System.Drawing.Size(468, 44);
            this.rbtnUsbScan.TabIndex = 1;
            this.rbtnUsbScan.TabStop = true;
            this.rbtnUsbScan.Text = "Do not perform USB scan if another scan is already in progress (The USB device will not be scanned automatically and must be scanned manually once the ongoing scan is complete)";
            this.rbtnUsbScan.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnUsbScan.UseVisualStyleBackColor = true;
            this.rbtnUsbScan.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // rbtnInterruptUsbScan
            // 
            this.rbtnInterruptUsbScan.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnInterruptUsbScan.Location = new System.Drawing.Point(32, 123);
            this.rbtnInterruptUsbScan.Name = "rbtnInterruptUsbScan";
            this.rbtnInterruptUsbScan.Size = new System.Drawing.Size(468, 31);
            this.rbtnInterruptUsbScan.TabIndex = 2;
            this.rbtnInterruptUsbScan.Text = "Interrupt active scan for USB scan (Please note the interrupted scan will not resume)";
            this.rbtnInterruptUsbScan.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rbtnInterruptUsbScan.UseVisualStyleBackColor = true;
            this.rbtnInterruptUsbScan.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // lblUSBDeviceSettings
            // 
            this.lblUSBDeviceSettings.AutoSize = true;
            this.lblUSBDeviceSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUSBDeviceSettings.Location = new System.Drawing.Point(10, 18);
            this.lblUSBDeviceSettings.Name = "lblUSBDeviceSettings";
            this.lblUSBDeviceSettings.Size = new System.Drawing.Size(121, 20);
            this.lblUSBDeviceSettings.TabIndex = 35;
            this.lblUSBDeviceSettings.Text = "USB Devices";
            // 
            // chkBxSuppressUsbScanDlg
            // 
            this.chkBxSuppressUsbScanDlg.AutoSize = true;
            this.chkBxSuppressUsbScanDlg.Location = new System.Drawing.Point(32, 161);
            this.chkBxSuppressUsbScanDlg.Name = "chkBxSuppressUsbScanDlg";
            this.chkBxSuppressUsbScanDlg.Size = new System.Drawing.Size(218, 17);
            this.chkBxSuppressUsbScanDlg.TabIndex = 36;
            this.chkBxSuppressUsbScanDlg.Text = "Suppress USB scan in progress dialogue";
            this.chkBxSuppressUsbScanDlg.UseVisualStyleBackColor = true;
            this.chkBxSuppressUsbScanDlg.CheckedChanged += new System.EventHandler(this.chkBxSuppressUsbScanDlg_CheckedChanged);
            // 
            // USBDevicesSettingsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(545, 413);
            this.ControlBox = false;
            this.Controls.Add(this.chkBxSuppressUsbScanDlg);
            this.Controls.Add(this.lblUSBDeviceSettings);
            this.Controls.Add(this.rbtnInterruptUsbScan);
            this.Controls.Add(this.rbtnUsbScan);
            this.Controls.Add(this.chkBxUsbScanOnInsertion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USBDevicesSettingsDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
