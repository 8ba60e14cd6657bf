/*
 * A Windows Forms page that edits the log settings (logging level, rolling log file count and
 * per-file size) held in the workstation settings of the AVConfiguration passed to its
 * constructor. The constructor builds the designer controls and fills the level list. It then lays
 * two NumericTextBox controls over the designer text boxes and hides the originals. On Load, or
 * when the host calls LoadConfigSettings, values are copied from the config into the controls, and
 * UpdateText clamps them and shows their product as total disk space. Edits raise ApplyEnabled on
 * the PolicyControlCenterDlg three parents up, and SaveConfigSettings writes the control values
 * back into the same LogActions object.
 */
using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    public class LogActionsDlg : Form , IAVConfigFormBase
    {
        /// <summary>
        /// Set to true by the ApplyEnabled setter when the host's current tree node is this page;
        /// it is cleared only through the IsPageDirty setter.
        /// </summary>
        private bool m_bIsPageDirty = false;
        /// <summary>
        /// Created in the constructor; this box and DiskSpacetxtbx, not the hidden designer text
        /// boxes, hold the values that are read, clamped and saved.
        /// </summary>
        private NumericTextBox RollLogFilestxtbx;
        private NumericTextBox DiskSpacetxtbx;
        /// <summary>
        /// Shared with the caller: SaveConfigSettings writes straight into its LogActions object,
        /// so no copy is kept here.
        /// </summary>
        private AVConfiguration m_avPolicyConfig;
        private System.ComponentModel.IContainer components = null;
        private Label lblLogLevel;
        private ComboBox cmbbxLogLevel;
        private TextBox txtbxRollLogFiles;
        private Label lblRollLogFiles;
        private TextBox txtbxDiskSpace;
        private Label lblDiskSpace;
        private Label lblEvntReportLevel;
        private ComboBox cmbbxEvntReportingLevel;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblLogActions;

        public LogActionsDlg( AVConfiguration i_avPolicyConfig )
        {
            m_avPolicyConfig = i_avPolicyConfig;
            InitializeComponent();
            // This must follow InitializeComponent, which creates cmbbxLogLevel.
            InitializeControls();
            RollLogFilestxtbx = new NumericTextBox();
            DiskSpacetxtbx = new NumericTextBox();
            // Leaving either box runs UpdateText, so clamping and the total refresh on focus loss
            // rather than on each keystroke.
            RollLogFilestxtbx.LostFocus += new EventHandler( RollLogFilestxtbx_LostFocus );
            DiskSpacetxtbx.LostFocus += new EventHandler( DiskSpacetxtbx_LostFocus );
            RollLogFilestxtbx.TextChanged += new EventHandler( txtbx_TextChanged );
            DiskSpacetxtbx.TextChanged += new EventHandler( txtbx_TextChanged );
            // This needs both NumericTextBox instances to exist, so it must come after they are
            // created above.
            AddCustomControls();
            SetLocalizedStrings();
            // The roll count box accepts up to 10 here, while UpdateText clamps the roll count to
            // 1..4.
            RollLogFilestxtbx.Max = 10;
            RollLogFilestxtbx.Min = 1;
            DiskSpacetxtbx.Max = 10;
            DiskSpacetxtbx.Min = 1;


        }
        private void AddCustomControls()
        {
            // The new box takes the designer box's parent, position, size and tab order, so it
            // appears and tabs in its place.
            RollLogFilestxtbx.Parent = txtbxRollLogFiles.Parent;
            RollLogFilestxtbx.Location = txtbxRollLogFiles.Location;
            RollLogFilestxtbx.Size = txtbxRollLogFiles.Size;
            RollLogFilestxtbx.TabIndex = txtbxRollLogFiles.TabIndex;
            txtbxRollLogFiles.Hide();
            RollLogFilestxtbx.Show();
            DiskSpacetxtbx.Parent = txtbxDiskSpace.Parent;
            DiskSpacetxtbx.Location = txtbxDiskSpace.Location;
            DiskSpacetxtbx.Size = txtbxDiskSpace.Size;
            DiskSpacetxtbx.TabIndex = txtbxDiskSpace.TabIndex;
            txtbxDiskSpace.Hide();
            DiskSpacetxtbx.Show();
            // Two characters are enough for the largest allowed value, "10".
            RollLogFilestxtbx.MaxLength = 2;
            DiskSpacetxtbx.MaxLength = 2;
        }

        private void SetControlsStatus()
        {
         
                LogActions la = m_avPolicyConfig.WksSettings.LogActions;
                // Stored levels above 2 are shown as the last item, index 2.
                if( la.LoggingLevel <= 2 )
                {
                    cmbbxLogLevel.SelectedIndex = la.LoggingLevel;
                }
                else
                {
                    cmbbxLogLevel.SelectedIndex = 2;
                }
            
                
                RollLogFilestxtbx.Text = la.RollingLogFileCount.ToString();
                DiskSpacetxtbx.Text = la.LogFileSize.ToString();

                // This clamps the just-loaded values; for example, a stored RollingLogFileCount of
                // 6 is shown as 4.
                UpdateText();
        }

        private void SetLocalizedStrings()
        {
            lblLogLevel.Text = AntiVirusResourceMgr.GetString( "tag_TabLogActionDlg_lblLogLevel" );
            lblRollLogFiles.Text = AntiVirusResourceMgr.GetString( "tag_TabLogActionDlg_lblRollLogFiles" );
            lblDiskSpace.Text = AntiVirusResourceMgr.GetString( "tag_TabLogActionDlg_lblDiskSpace" );
            lblEvntReportLevel.Text = AntiVirusResourceMgr.GetString( "tag_TabLogActionDlg_lblEvntReportLevel" );
            lblLogActions.Text = AntiVirusResourceMgr.GetString( "tag_LogActions_btnLogActions" );
        }

        private void InitializeControls()
        {
            // The order of these items sets their indexes 0, 1 and 2, which map directly to
            // LoggingLevel on load and save.
            cmbbxLogLevel.Items.Add( AntiVirusResourceMgr.GetString( "tag_TabLogActionDlg_Log_ReportLevel_None" ) );
            cmbbxLogLevel.Items.Add( AntiVirusResourceMgr.GetString( "tag_TabLogActionDlg_LoggingLevel_Limited" ) );
            cmbbxLogLevel.Items.Add( AntiVirusResourceMgr.GetString( "tag_TabLogActionDlg_LoggingLevel_Verbose" ) );
        }

        private void LogActionsDlg_Load( object sender, EventArgs e )
        {
            SetControlsStatus();
        }

        private void UpdateText()
        {
            LogActions la = m_avPolicyConfig.WksSettings.LogActions;
            // An empty box falls back to the value stored in the config.
            int _DiskSpace = ( string.IsNullOrEmpty( DiskSpacetxtbx.Text ) ) ? la.LogFileSize : int.Parse( DiskSpacetxtbx.Text );
            int _RollLogFiles = ( string.IsNullOrEmpty( RollLogFilestxtbx.Text ) ) ? la.RollingLogFileCount : int.Parse( RollLogFilestxtbx.Text );
            if( _DiskSpace < 1 )
            {
                _DiskSpace = 1;
            }
            else if( _DiskSpace > 10 )
            {
                _DiskSpace = 10;
            }
            if( _RollLogFiles < 1 )
            {
                _RollLogFiles = 1;
            }
            else if( _RollLogFiles > 4 )
            {
                _RollLogFiles = 4;
            }

            // For example, a size of 10 and a count of 4 give 40, which is formatted into
            // lblDiskSpace.
            int _TotalDiskSpace = _DiskSpace * _RollLogFiles;
            lblDiskSpace.Text = string.Format( AntiVirusResourceMgr.GetString( "tag_tar_totalDiskSpace" ), _TotalDiskSpace );
            // Writing the clamped values back raises TextChanged, which sets ApplyEnabled to true.
            DiskSpacetxtbx.Text = _DiskSpace.ToString();
            RollLogFilestxtbx.Text = _RollLogFiles.ToString();
        }


        private void DiskSpacetxtbx_LostFocus( object sender, EventArgs e )
        {
            UpdateText();
        }

        private void RollLogFilestxtbx_LostFocus( object sender, EventArgs e )
        {
            UpdateText();
        }
        private void txtbx_TextChanged( object sender, EventArgs e )
        {
            
                ApplyEnabled = true;
            
        }
        private void cmbbx_SelectedIndexChanged( object sender, EventArgs e )
        {
            
                ApplyEnabled = true;


        }

        #region IAVConfigFormBase Members
         
        bool IAVConfigFormBase.SaveConfigSettings()
        {
            try
            {
                LogActions la = m_avPolicyConfig.WksSettings.LogActions;

                // The selected index is stored as the level; it is -1 if nothing is selected.
                la.LoggingLevel = cmbbxLogLevel.SelectedIndex;
                // An empty box is saved as 1. The text is otherwise saved as it stands, clamped
                // only if UpdateText ran after the last edit.
                la.RollingLogFileCount = ( string.IsNullOrEmpty( RollLogFilestxtbx.Text ) ) ? 1 : int.Parse( RollLogFilestxtbx.Text );
                la.LogFileSize = ( string.IsNullOrEmpty( DiskSpacetxtbx.Text ) ) ? 1 : int.Parse( DiskSpacetxtbx.Text );
            }
            catch( Exception )
            {
            }
            return true;
        }



        bool IAVConfigFormBase.LoadConfigSettings()
        {
            try
            {
                SetControlsStatus();
            }
            catch( Exception )
            {
            }
            return true;
        }

        /// <summary>
        /// Every page is accepted, whatever i_bIsCancel is.
        /// </summary>
        bool IAVConfigFormBase.ValidatePage( bool i_bIsCancel )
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
        /// <summary>
        /// Reaches the host by casting Parent.Parent.Parent to PolicyControlCenterDlg, so the form
        /// must sit exactly three levels below that dialog.
        /// </summary>
        private bool ApplyEnabled
        {
            get
            {
                return ( (PolicyControlCenterDlg)( this.Parent.Parent.Parent ) ).ApplyEnabled;
            }
            set
            {
                // Changes are forwarded only when the host's current tree node name equals this
                // page's localized title; otherwise neither Apply nor the dirty flag changes.
                string sLogActionsDlgTreeNode = AntiVirusResourceMgr.GetString( "tag_LogActions_btnLogActions" );
                if( ( (PolicyControlCenterDlg)( this.Parent.Parent.Parent ) ).CurrentTreeNodeName == sLogActionsDlgTreeNode )
                {
                    ( (PolicyControlCenterDlg)( this.Parent.Parent.Parent ) ).ApplyEnabled = value;
                    ( this as IAVConfigFormBase ).IsPageDirty = true;
                }
            }
        }
        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. tableLayoutPanel2, which holds the event reporting level combo, is
        /// created hidden, and that combo gets no items in this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLogLevel = new Label();
            this.cmbbxLogLevel = new ComboBox();
            this.txtbxRollLogFiles = new TextBox();
            this.lblRollLogFiles = new Label();
            this.txtbxDiskSpace = new TextBox();
            this.lblDiskSpace = new Label();
            this.lblEvntReportLevel = new Label();
            this.cmbbxEvntReportingLevel = new ComboBox();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblLogActions = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.Anchor = AnchorStyles.Left;
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Location = new System.Drawing.Point( 3, 7 );
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size( 77, 13 );
            this.lblLogLevel.TabIndex = 0;
            this.lblLogLevel.Text = "Logging Level:";
            // 
            // cmbbxLogLevel
            // 
            this.cmbbxLogLevel.Anchor = AnchorStyles.Left;
            this.cmbbxLogLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbbxLogLevel.FormattingEnabled = true;
            this.cmbbxLogLevel.Location = new System.Drawing.Point( 86, 3 );
            this.cmbbxLogLevel.Name = "cmbbxLogLevel";
            this.cmbbxLogLevel.Size = new System.Drawing.Size( 121, 21 );
            this.cmbbxLogLevel.TabIndex = 0;
            this.cmbbxLogLevel.SelectedIndexChanged += new EventHandler( this.cmbbx_SelectedIndexChanged );
            // 
            // txtbxRollLogFiles
            // 
            this.txtbxRollLogFiles.Anchor = AnchorStyles.Left;
            this.txtbxRollLogFiles.Location = new System.Drawing.Point( 3, 4 );
            this.txtbxRollLogFiles.Name = "txtbxRollLogFiles";
            this.txtbxRollLogFiles.Size = new System.Drawing.Size( 25, 20 );
            this.txtbxRollLogFiles.TabIndex = 1;
            this.txtbxRollLogFiles.Text = "4";
            this.txtbxRollLogFiles.TextAlign = HorizontalAlignment.Right;
            this.txtbxRollLogFiles.TextChanged += new EventHandler( this.txtbx_TextChanged );
            // 
            // lblRollLogFiles
            // 
            this.lblRollLogFiles.Anchor = AnchorStyles.Left;
            this.lblRollLogFiles.AutoSize = true;
            this.lblRollLogFiles.Location = new System.Drawing.Point( 34, 7 );
            this.lblRollLogFiles.Name = "lblRollLogFiles";
            this.lblRollLogFiles.Size = new System.Drawing.Size( 102, 13 );
            this.lblRollLogFiles.TabIndex = 3;
            this.lblRollLogFiles.Text = "rolling log files, up to";
            // 
            // txtbxDiskSpace
            // 
            this.txtbxDiskSpace.Anchor = AnchorStyles.Left;
            this.txtbxDiskSpace.Location = new System.Drawing.Point( 142, 4 );
            this.txtbxDiskSpace.Name = "txtbxDiskSpace";
            this.txtbxDiskSpace.Size = new System.Drawing.Size( 27, 20 );
            this.txtbxDiskSpace.TabIndex = 2;
            this.txtbxDiskSpace.Text = "10";
            this.txtbxDiskSpace.TextAlign = HorizontalAlignment.Right;
            this.txtbxDiskSpace.TextChanged += new EventHandler( this.txtbx_TextChanged );
            // 
            // lblDiskSpace
            // 
            this.lblDiskSpace.Anchor = AnchorStyles.Left;
            this.lblDiskSpace.AutoSize = true;
            this.lblDiskSpace.Location = new System.Drawing.Point( 175, 7 );
            this.lblDiskSpace.Name = "lblDiskSpace";
            this.lblDiskSpace.Size = new System.Drawing.Size( 137, 13 );
            this.lblDiskSpace.TabIndex = 5;
            this.lblDiskSpace.Text = "MB, 40 MB total disk space";
            // 
            // lblEvntReportLevel
            // 
            this.lblEvntReportLevel.Anchor = AnchorStyles.Left;
            this.lblEvntReportLevel.AutoSize = true;
            this.lblEvntReportLevel.Location = new System.Drawing.Point( 3, 7 );
            this.lblEvntReportLevel.Name = "lblEvntReportLevel";
            this.lblEvntReportLevel.Size = new System.Drawing.Size( 204, 13 );
            this.lblEvntReportLevel.TabIndex = 6;
            this.lblEvntReportLevel.Text = "Workstation system event reporting level: ";
            // 
            // cmbbxEvntReportingLevel
            // 
            this.cmbbxEvntReportingLevel.Anchor = AnchorStyles.Left;
            this.cmbbxEvntReportingLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbbxEvntReportingLevel.FormattingEnabled = true;
            this.cmbbxEvntReportingLevel.Location = new System.Drawing.Point( 213, 3 );
            this.cmbbxEvntReportingLevel.Name = "cmbbxEvntReportingLevel";
            this.cmbbxEvntReportingLevel.Size = new System.Drawing.Size( 121, 21 );
            this.cmbbxEvntReportingLevel.TabIndex = 3;
            this.cmbbxEvntReportingLevel.SelectedIndexChanged += new EventHandler( this.cmbbx_SelectedIndexChanged );
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel.Controls.Add( this.txtbxRollLogFiles, 0, 0 );
            this.tableLayoutPanel.Controls.Add( this.lblRollLogFiles, 1, 0 );
            this.tableLayoutPanel.Controls.Add( this.txtbxDiskSpace, 2, 0 );
            this.tableLayoutPanel.Controls.Add( this.lblDiskSpace, 3, 0 );
            this.tableLayoutPanel.Location = new System.Drawing.Point( 10, 90 );
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel.Size = new System.Drawing.Size( 443, 28 );
            this.tableLayoutPanel.TabIndex = 13;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel1.Controls.Add( this.lblLogLevel, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.cmbbxLogLevel, 1, 0 );
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 10, 53 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 210, 27 );
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel2.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel2.Controls.Add( this.lblEvntReportLevel, 0, 0 );
            this.tableLayoutPanel2.Controls.Add( this.cmbbxEvntReportingLevel, 1, 0 );
            this.tableLayoutPanel2.Location = new System.Drawing.Point( 10, 171 );
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel2.Size = new System.Drawing.Size( 398, 28 );
            this.tableLayoutPanel2.TabIndex = 15;
            this.tableLayoutPanel2.Visible = false;
            // 
            // lblLogActions
            // 
            this.lblLogActions.AutoSize = true;
            this.lblLogActions.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblLogActions.Location = new System.Drawing.Point( 10, 19 );
            this.lblLogActions.Name = "lblLogActions";
            this.lblLogActions.Size = new System.Drawing.Size( 109, 20 );
            this.lblLogActions.TabIndex = 18;
            this.lblLogActions.Text = "Log Actions";
            // 
            // LogActionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size( 577, 499 );
            this.ControlBox = false;
            this.Controls.Add( this.lblLogActions );
            this.Controls.Add( this.tableLayoutPanel2 );
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Controls.Add( this.tableLayoutPanel );
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogActionsDlg";
            this.Load += new EventHandler( this.LogActionsDlg_Load );
            this.tableLayoutPanel.ResumeLayout( false );
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout( false );
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

    }
}
