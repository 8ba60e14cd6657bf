/*
 * Provides a borderless Windows Forms page for the email-protection policy settings, meant to be
 * hosted inside a PolicyControlCenterDlg. The constructor builds the controls, replaces their text
 * with localized strings, loads the page icon and limits both port boxes to 1–65535. Checkbox
 * handlers cascade enabled state: the master checkbox enables the three client checkboxes, and the
 * other-clients checkbox governs the two port boxes. Every user edit goes through the ApplyEnabled
 * setter, which lights the host's Apply button and marks the page dirty. ValidatePage blocks
 * leaving with protection on but no client chosen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

using Microsoft.CSharp;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Implements IAVConfigFormBase explicitly, so load, save, validate and the dirty flag are
    /// reached only through that interface, normally by the host dialog.
    /// </summary>
    public class EmailProtectionDlg : Form, IAVConfigFormBase
    {
        #region Variable Declaration

        /// <summary>
        /// Set to true by the ApplyEnabled setter; the host may read or reset it through
        /// IAVConfigFormBase.IsPageDirty.
        /// </summary>
        private bool                m_bIsPageDirty                      = false;
        private AVConfiguration     m_avPolicyConfig                    = null;

        /// <summary>
        /// Refers to the same object as txtbxInbound through a chained assignment in
        /// InitializeComponent, typed as NumericTextBox so Min and Max can be set.
        /// </summary>
        private NumericTextBox      m_ntbInbound;
        private NumericTextBox      m_ntbOutbound;

        private ImageList           m_imageList;

        #endregion

        #region Constructor

        public EmailProtectionDlg( AVConfiguration i_avPolicyConfig)
        {            
            m_avPolicyConfig    = i_avPolicyConfig;
            // Must run first, because the later steps and the Min and Max settings touch controls
            // that this call creates.
            InitializeComponent();
            SetSizeOfControls();
            // The image list has to exist before InitializeImageList adds the icon to it.
            m_imageList = new ImageList();
            SetLocalizedStrings();
            InitializeImageList();
            // 1 to 65535 is the range of valid TCP port numbers; 0 is excluded.
            m_ntbInbound.Min = 1;
            m_ntbInbound.Max = 65535;
            m_ntbOutbound.Min = 1;
            m_ntbOutbound.Max = 65535;
            m_ntbInbound.TextChanged += new EventHandler( txtbx_TextChanged );
            m_ntbOutbound.TextChanged += new EventHandler( txtbx_TextChanged );
        }

        #endregion

        #region Helper Functions

        private void                SetControlsStatus()
        {
        }

        private void                SetSizeOfControls()
        {
        }

        private void                SetLocalizedStrings()
        {
            // Each label and checkbox gets its resource string, overriding the English text set in
            // InitializeComponent.
            lblEmailProtection.Text                         = AntiVirusResourceMgr.GetString( "tag_avPolicyCtrlDlg_TabTitle_EmailProtection" );
            lblConfigureEmail.Text                          = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_lblConfigureEmail" );
            chkbxEnableEmailProtection.Text                 = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_chkbxEnableEmailProtection" );
            lblChangeSettings.Text                          = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_lblChangeSettings" );
            chkbxOutlookProtection.Text                     = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_chkbxOutlookProtection" );
            chkbxOutlookWindProtection.Text                 = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_chkbxOutlookWindProtection" );
            chkbxEmailClientsProtection.Text                = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_chkbxEmailClientsProtection" );
            lblNonSSLClients.Text                           = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_lblNonSSLClients" );
            lblEmailPortSettings.Text                       = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_lblEmailPortSettings" );
            lblInbound.Text                                 = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_lblInbound" );
            lblOutbound.Text                                = AntiVirusResourceMgr.GetString( "tag_TabEmailProtection_lblOutbound" );
        }

        private void InitializeImageList()
        {
            // The Email icon is rescaled to 48x48, converted to a bitmap and shown as image 0 in
            // the 52x52 picture box.
            Icon icon1 = AntiVirusResourceMgr.GetIcon("Email");

            IconInfo iconinfo = new IconInfo {
                icon = new Icon(icon1, 48, 48), tag = "48x48"
            };

            m_imageList.ImageSize = new System.Drawing.Size(48, 48);
            m_imageList.Images.Add(iconinfo.icon.ToBitmap());
            pctbxEmailProtection.Image = m_imageList.Images[0];
        }

        #endregion

        #region Event Handlers

        private void chkbxEnableEmailProtection_CheckedChanged( object sender, EventArgs e )
        {
            // Only Enabled changes; the client checkboxes keep their checked state, so unchecking
            // and rechecking the master restores earlier choices.
            chkbxOutlookProtection.Enabled              = chkbxEnableEmailProtection.Checked;
            chkbxOutlookWindProtection.Enabled          = chkbxEnableEmailProtection.Checked;
            chkbxEmailClientsProtection.Enabled         = chkbxEnableEmailProtection.Checked;
            ApplyEnabled = true;
        }

        private void chkbxEmailClientsProtection_CheckedChanged( object sender, EventArgs e )
        {
            // Port boxes are editable only while other-client protection is checked.
            m_ntbInbound.Enabled                        = chkbxEmailClientsProtection.Checked;
            m_ntbOutbound.Enabled                       = chkbxEmailClientsProtection.Checked;
            ApplyEnabled = true;
        }

        private void chkbxEmailClientsProtection_EnabledChanged( object sender, EventArgs e )
        {
            // Fires when the master checkbox disables this one, so the port boxes follow both
            // checkboxes; for example, master unchecked with this box still checked leaves the
            // ports disabled.
            if(chkbxEmailClientsProtection.Enabled && chkbxEmailClientsProtection.Checked)
            {
                m_ntbInbound.Enabled = true;
                m_ntbOutbound.Enabled = true;
            }
            else
            {
                m_ntbInbound.Enabled = false;
                m_ntbOutbound.Enabled = false;
            }
            ApplyEnabled = true;
        }

        private void ntbOutbound_LostFocus( object sender, EventArgs e )
        {

        }

        private void chkbx_CheckedChanged( object sender, EventArgs e )
        {
            ApplyEnabled = true;
        }

        private void txtbx_TextChanged( object sender, EventArgs e )
        {
            ApplyEnabled = true;
        }
        #endregion


        #region IAVConfigFormBase Members

        bool IAVConfigFormBase.LoadConfigSettings()
        {
            // Any exception from SetControlsStatus is swallowed, so the caller always receives
            // true.
            try
            {
                SetControlsStatus();                
            }
            catch ( Exception )
            {
                
            }

            return true;
        }

        bool IAVConfigFormBase.SaveConfigSettings()
        {
            
            return true;
        }

        bool IAVConfigFormBase.ValidatePage(bool i_bIsCancel)
        {
            // Protection may be off with any client boxes set, but when it is on, at least one of
            // the three clients must be selected or the page stays invalid.
            if ( chkbxEnableEmailProtection.Checked && 
                !chkbxOutlookProtection.Checked &&
                 !chkbxOutlookWindProtection.Checked &&
                 !chkbxEmailClientsProtection.Checked )
            {
                MessageBox.Show( AntiVirusResourceMgr.GetString( "tag_tar_ErrSelectOneEmailCilent" ), AntiVirusResourceMgr.GetString( "tag_ErrorMsgBoxTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                // Returning false shows the error and signals the host to keep this page.
                return false;
            }            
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
        
        /// <summary>
        /// Reaches the host by casting the third ancestor to PolicyControlCenterDlg, so the page
        /// must be nested exactly three levels below that dialog or the cast fails.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled;
            }

            set
            {
                String                  strCurrentPageName          = AntiVirusResourceMgr.GetString( "tag_avPolicyCtrlDlg_TabTitle_EmailProtection" );

                // Acts only when the host's current tree node title matches this page's localized
                // title, so events raised while another page is current change neither Apply nor
                // the dirty flag.
                if ( ( ( PolicyControlCenterDlg ) this.Parent.Parent.Parent ).CurrentTreeNodeName == strCurrentPageName )
                {
                    ((PolicyControlCenterDlg)this.Parent.Parent.Parent).ApplyEnabled = value;
                    ((IAVConfigFormBase)this).IsPageDirty = true;
                }
            }
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing explicitly, then lets the Form base
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblConfigureEmail = new System.Windows.Forms.Label();
            this.chkbxEnableEmailProtection = new System.Windows.Forms.CheckBox();
            this.lblChangeSettings = new System.Windows.Forms.Label();
            this.chkbxOutlookProtection = new System.Windows.Forms.CheckBox();
            this.chkbxOutlookWindProtection = new System.Windows.Forms.CheckBox();
            this.chkbxEmailClientsProtection = new System.Windows.Forms.CheckBox();
            this.lblNonSSLClients = new System.Windows.Forms.Label();
            this.lblEmailPortSettings = new System.Windows.Forms.Label();
            this.lblInbound = new System.Windows.Forms.Label();
            this.lblOutbound = new System.Windows.Forms.Label();
            this.txtbxInbound = this.m_ntbInbound = new NumericTextBox();
            this.txtbxOutbound = this.m_ntbOutbound = new NumericTextBox();
            this.lblEmailProtection = new System.Windows.Forms.Label();
            this.gbWorkstationSettings = new System.Windows.Forms.GroupBox();
            this.pctbxEmailProtection = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxEmailProtection)).BeginInit();
            this.SuspendLayout();
            // 
            // lblConfigureEmail
            // 
            this.lblConfigureEmail.Location = new System.Drawing.Point(12, 72);
            this.lblConfigureEmail.Name = "lblConfigureEmail";
            this.lblConfigureEmail.Size = new System.Drawing.Size(559, 40);
            this.lblConfigureEmail.TabIndex = 1;
            this.lblConfigureEmail.Text = "Email protection allows you to configure email Anti-Virus for Outlook, Outlook Ex" +
                "press/Windows Mail or other email clients. You may enable protection for any or " +
                "all of these products.";
            // 
            // chkbxEnableEmailProtection
            // 
            this.chkbxEnableEmailProtection.AutoSize = true;
            this.chkbxEnableEmailProtection.Location = new System.Drawing.Point(15, 114);
            this.chkbxEnableEmailProtection.Name = "chkbxEnableEmailProtection";
            this.chkbxEnableEmailProtection.Size = new System.Drawing.Size(138, 17);
            this.chkbxEnableEmailProtection.TabIndex = 2;
            this.chkbxEnableEmailProtection.Text = "Enable Email Protection";
            this.chkbxEnableEmailProtection.UseVisualStyleBackColor = true;
            this.chkbxEnableEmailProtection.CheckedChanged += new System.EventHandler(this.chkbxEnableEmailProtection_CheckedChanged);
            // 
            // lblChangeSettings
            // 
            this.lblChangeSettings.Location = new System.Drawing.Point(31, 135);
            this.lblChangeSettings.Name = "lblChangeSettings";
            this.lblChangeSettings.Size = new System.Drawing.Size(474, 27);
            this.lblChangeSettings.TabIndex = 5;
            this.lblChangeSettings.Text = "Changing any of the settings below will require your end-users to stop and restart" +
                " the affected email clients for the changes to take effect.";
            // 
            // chkbxOutlookProtection
            // 
            this.chkbxOutlookProtection.AutoSize = true;
            this.chkbxOutlookProtection.Location = new System.Drawing.Point(32, 169);
            this.chkbxOutlookProtection.Name = "chkbxOutlookProtection";
            this.chkbxOutlookProtection.Size = new System.Drawing.Size(164, 17);
            this.chkbxOutlookProtection.TabIndex = 6;
            this.chkbxOutlookProtection.Text = "Enable protection for Outlook";
            this.chkbxOutlookProtection.UseVisualStyleBackColor = true;
            this.chkbxOutlookProtection.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxOutlookWindProtection
            // 
            this.chkbxOutlookWindProtection.AutoSize = true;
            this.chkbxOutlookWindProtection.Location = new System.Drawing.Point(32, 192);
            this.chkbxOutlookWindProtection.Name = "chkbxOutlookWindProtection";
            this.chkbxOutlookWindProtection.Size = new System.Drawing.Size(275, 17);
            this.chkbxOutlookWindProtection.TabIndex = 7;
            this.chkbxOutlookWindProtection.Text = "Enable protection for Outlook Express/Windows Mail";
            this.chkbxOutlookWindProtection.UseVisualStyleBackColor = true;
            this.chkbxOutlookWindProtection.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxEmailClientsProtection
            // 
            this.chkbxEmailClientsProtection.AutoSize = true;
            this.chkbxEmailClientsProtection.Location = new System.Drawing.Point(32, 215);
            this.chkbxEmailClientsProtection.Name = "chkbxEmailClientsProtection";
            this.chkbxEmailClientsProtection.Size = new System.Drawing.Size(211, 17);
            this.chkbxEmailClientsProtection.TabIndex = 8;
            this.chkbxEmailClientsProtection.Text = "Enable protection for other email clients";
            this.chkbxEmailClientsProtection.UseVisualStyleBackColor = true;
            this.chkbxEmailClientsProtection.CheckedChanged += new System.EventHandler(this.chkbxEmailClientsProtection_CheckedChanged);
            this.chkbxEmailClientsProtection.EnabledChanged += new System.EventHandler(this.chkbxEmailClientsProtection_EnabledChanged);
            // 
            // lblNonSSLClients
            // 
            this.lblNonSSLClients.Location = new System.Drawing.Point(31, 245);
            this.lblNonSSLClients.Name = "lblNonSSLClients";
            this.lblNonSSLClients.Size = new System.Drawing.Size(458, 27);
            this.lblNonSSLClients.TabIndex = 9;
            this.lblNonSSLClients.Text = "If you use other non SSL email clients (e.g. Thunderbird, Safari, etc), configure" +
                " the POP3 and SMTP settings below.";
            // 
            // lblEmailPortSettings
            // 
            this.lblEmailPortSettings.AutoSize = true;
            this.lblEmailPortSettings.Location = new System.Drawing.Point(31, 278);
            this.lblEmailPortSettings.Name = "lblEmailPortSettings";
            this.lblEmailPortSettings.Size = new System.Drawing.Size(95, 13);
            this.lblEmailPortSettings.TabIndex = 10;
            this.lblEmailPortSettings.Text = "Email Port Settings";
            // 
            // lblInbound
            // 
            this.lblInbound.AutoSize = true;
            this.lblInbound.Location = new System.Drawing.Point(64, 302);
            this.lblInbound.Name = "lblInbound";
            this.lblInbound.Size = new System.Drawing.Size(86, 13);
            this.lblInbound.TabIndex = 11;
            this.lblInbound.Text = "Inbound (POP3):";
            // 
            // lblOutbound
            // 
            this.lblOutbound.AutoSize = true;
            this.lblOutbound.Location = new System.Drawing.Point(64, 327);
            this.lblOutbound.Name = "lblOutbound";
            this.lblOutbound.Size = new System.Drawing.Size(96, 13);
            this.lblOutbound.TabIndex = 12;
            this.lblOutbound.Text = "Outbound (SMTP):";
            // 
            // txtbxInbound
            // 
            this.txtbxInbound.BackColor = System.Drawing.SystemColors.Window;
            this.txtbxInbound.Location = new System.Drawing.Point(177, 299);
            this.txtbxInbound.Name = "txtbxInbound";
            this.txtbxInbound.Size = new System.Drawing.Size(41, 20);
            this.txtbxInbound.TabIndex = 13;
            this.txtbxInbound.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // txtbxOutbound
            // 
            this.txtbxOutbound.Location = new System.Drawing.Point(177, 324);
            this.txtbxOutbound.Name = "txtbxOutbound";
            this.txtbxOutbound.Size = new System.Drawing.Size(41, 20);
            this.txtbxOutbound.TabIndex = 14;
            this.txtbxOutbound.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // lblEmailProtection
            // 
            this.lblEmailProtection.AutoSize = true;
            this.lblEmailProtection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmailProtection.Location = new System.Drawing.Point(72, 19);
            this.lblEmailProtection.Name = "lblEmailProtection";
            this.lblEmailProtection.Size = new System.Drawing.Size(148, 20);
            this.lblEmailProtection.TabIndex = 92;
            this.lblEmailProtection.Text = "Email Protection";
            // 
            // gbWorkstationSettings
            // 
            this.gbWorkstationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWorkstationSettings.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbWorkstationSettings.Location = new System.Drawing.Point(76, 43);
            this.gbWorkstationSettings.Name = "gbWorkstationSettings";
            this.gbWorkstationSettings.Size = new System.Drawing.Size(475, 1);
            this.gbWorkstationSettings.TabIndex = 93;
            this.gbWorkstationSettings.TabStop = false;
            this.gbWorkstationSettings.Text = " ";
            // 
            // pctbxEmailProtection
            // 
            this.pctbxEmailProtection.Location = new System.Drawing.Point(12, 12);
            this.pctbxEmailProtection.Name = "pctbxEmailProtection";
            this.pctbxEmailProtection.Size = new System.Drawing.Size(52, 52);
            this.pctbxEmailProtection.TabIndex = 94;
            this.pctbxEmailProtection.TabStop = false;
            // 
            // EmailProtectionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(572, 499);
            this.ControlBox = false;
            this.Controls.Add(this.pctbxEmailProtection);
            this.Controls.Add(this.gbWorkstationSettings);
            this.Controls.Add(this.lblEmailProtection);
            this.Controls.Add(this.txtbxOutbound);
            this.Controls.Add(this.txtbxInbound);
            this.Controls.Add(this.lblOutbound);
            this.Controls.Add(this.lblInbound);
            this.Controls.Add(this.lblEmailPortSettings);
            this.Controls.Add(this.lblNonSSLClients);
            this.Controls.Add(this.chkbxEmailClientsProtection);
            this.Controls.Add(this.chkbxOutlookWindProtection);
            this.Controls.Add(this.chkbxOutlookProtection);
            this.Controls.Add(this.lblChangeSettings);
            this.Controls.Add(this.chkbxEnableEmailProtection);
            this.Controls.Add(this.lblConfigureEmail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailProtectionDlg";
            ((System.ComponentModel.ISupportInitialize)(this.pctbxEmailProtection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblConfigureEmail;
        private System.Windows.Forms.CheckBox chkbxEnableEmailProtection;
        private System.Windows.Forms.Label lblChangeSettings;
        private System.Windows.Forms.CheckBox chkbxOutlookProtection;
        private System.Windows.Forms.CheckBox chkbxOutlookWindProtection;
        private System.Windows.Forms.CheckBox chkbxEmailClientsProtection;
        private System.Windows.Forms.Label lblNonSSLClients;
        private System.Windows.Forms.Label lblEmailPortSettings;
        private System.Windows.Forms.Label lblInbound;
        private System.Windows.Forms.Label lblOutbound;
        /// <summary>
        /// Declared as TextBox but holds the NumericTextBox also stored in m_ntbInbound.
        /// </summary>
        private System.Windows.Forms.TextBox txtbxInbound;
        /// <summary>
        /// Holds the NumericTextBox also stored in m_ntbOutbound.
        /// </summary>
        private System.Windows.Forms.TextBox txtbxOutbound;
        private System.Windows.Forms.Label lblEmailProtection;
        private System.Windows.Forms.GroupBox gbWorkstationSettings;
        private System.Windows.Forms.PictureBox pctbxEmailProtection;
        #endregion
    }
}
