namespace Obvilix.Console.MMC.AntiVirus
{
    namespace PolicySettingsDlgs
    {
        partial class ScanSettingsDlg
        {
            private System.ComponentModel.IContainer components = null;

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Windows Form Designer generated code

            private void InitializeComponent()
            {
                this.lblRootkitDetection = new System.Windows.Forms.Label();
                this.lblScanArchieves = new System.Windows.Forms.Label();
                this.lblScanAtPriority = new System.Windows.Forms.Label();
                this.lblExcludeRemDrives = new System.Windows.Forms.Label();
                this.lblScanCookies = new System.Windows.Forms.Label();
                this.lblScanRegistry = new System.Windows.Forms.Label();
                this.lblScanProcesses = new System.Windows.Forms.Label();
                this.chkbxQuick_RootkitDetection = new System.Windows.Forms.CheckBox();
                this.lblQuick = new System.Windows.Forms.Label();
                this.chkbxQuick_ScanArchieves = new System.Windows.Forms.CheckBox();
                this.chkbxQuick_ScanAtPriority = new System.Windows.Forms.CheckBox();
                this.chkbxQuick_ScanCookies = new System.Windows.Forms.CheckBox();
                this.chkbxQuick_ScanProc = new System.Windows.Forms.CheckBox();
                this.chkbxQuick_ScanReg = new System.Windows.Forms.CheckBox();
                this.chkbxDeep_ScanReg = new System.Windows.Forms.CheckBox();
                this.chkbxDeep_ScanProc = new System.Windows.Forms.CheckBox();
                this.chkbxDeep_ScanCookies = new System.Windows.Forms.CheckBox();
                this.chkbxDeep_ExclRemDrives = new System.Windows.Forms.CheckBox();
                this.chkbxDeep_ScanAtPriority = new System.Windows.Forms.CheckBox();
                this.chkbxDeep_ScanArchieves = new System.Windows.Forms.CheckBox();
                this.lblDeepSystem = new System.Windows.Forms.Label();
                this.chkbxDeep_RootkitDetection = new System.Windows.Forms.CheckBox();
                this.lblCustom = new System.Windows.Forms.Label();
                this.chkbxCustom_ScanReg = new System.Windows.Forms.CheckBox();
                this.chkbxCustom_ScanProc = new System.Windows.Forms.CheckBox();
                this.chkbxCustom_ScanCookies = new System.Windows.Forms.CheckBox();
                this.chkbxCustom_ScanAtPriority = new System.Windows.Forms.CheckBox();
                this.chkbxCustom_ScanArchieves = new System.Windows.Forms.CheckBox();
                this.chkbxCustom_RootkitDetection = new System.Windows.Forms.CheckBox();
                this.btnRestoreDefaults = new System.Windows.Forms.Button();
                this.lblScanSettings = new System.Windows.Forms.Label();
                this.lblFileSizeLimit = new System.Windows.Forms.Label();
                this.numArchiveFileSize = new System.Windows.Forms.NumericUpDown();
                this.lblMB = new System.Windows.Forms.Label();
                ((System.ComponentModel.ISupportInitialize)(this.numArchiveFileSize)).BeginInit();
                this.SuspendLayout();
                // 
                // lblRootkitDetection
                // 
                this.lblRootkitDetection.AutoSize = true;
                this.lblRootkitDetection.Location = new System.Drawing.Point(12, 87);
                this.lblRootkitDetection.Name = "lblRootkitDetection";
                this.lblRootkitDetection.Size = new System.Drawing.Size(125, 13);
                this.lblRootkitDetection.TabIndex = 0;
                this.lblRootkitDetection.Text = "Enable rootkit detection: ";
                // 
                // lblScanArchieves
                // 
                this.lblScanArchieves.AutoSize = true;
                this.lblScanArchieves.Location = new System.Drawing.Point(12, 112);
                this.lblScanArchieves.Name = "lblScanArchieves";
                this.lblScanArchieves.Size = new System.Drawing.Size(123, 13);
                this.lblScanArchieves.TabIndex = 1;
                this.lblScanArchieves.Text = "Scan inside of archives: ";
                // 
                // lblScanAtPriority
                // 
                this.lblScanAtPriority.AutoSize = true;
                this.lblScanAtPriority.Location = new System.Drawing.Point(12, 306);
                this.lblScanAtPriority.Name = "lblScanAtPriority";
                this.lblScanAtPriority.Size = new System.Drawing.Size(120, 13);
                this.lblScanAtPriority.TabIndex = 2;
                this.lblScanAtPriority.Text = "Scan at a lower priority: ";
                this.lblScanAtPriority.Visible = false;
                // 
                // lblExcludeRemDrives
                // 
                this.lblExcludeRemDrives.AutoSize = true;
                this.lblExcludeRemDrives.Location = new System.Drawing.Point(12, 137);
                this.lblExcludeRemDrives.Name = "lblExcludeRemDrives";
                this.lblExcludeRemDrives.Size = new System.Drawing.Size(183, 13);
                this.lblExcludeRemDrives.TabIndex = 3;
                this.lblExcludeRemDrives.Text = "Exclude removable drives (e.g. USB):";
                // 
                // lblScanCookies
                // 
                this.lblScanCookies.AutoSize = true;
                this.lblScanCookies.Location = new System.Drawing.Point(12, 355);
                this.lblScanCookies.Name = "lblScanCookies";
                this.lblScanCookies.Size = new System.Drawing.Size(78, 13);
                this.lblScanCookies.TabIndex = 4;
                this.lblScanCookies.Text = "Scan cookies: ";
                this.lblScanCookies.Visible = false;
                // 
                // lblScanRegistry
                // 
                this.lblScanRegistry.AutoSize = true;
                this.lblScanRegistry.Location = new System.Drawing.Point(12, 162);
                this.lblScanRegistry.Name = "lblScanRegistry";
                this.lblScanRegistry.Size = new System.Drawing.Size(92, 13);
                this.lblScanRegistry.TabIndex = 5;
                this.lblScanRegistry.Text = "Scan the registry: ";
                // 
                // lblScanProcesses
                // 
                this.lblScanProcesses.AutoSize = true;
                this.lblScanProcesses.Location = new System.Drawing.Point(12, 187);
                this.lblScanProcesses.Name = "lblScanProcesses";
                this.lblScanProcesses.Size = new System.Drawing.Size(127, 13);
                this.lblScanProcesses.TabIndex = 6;
                this.lblScanProcesses.Text = "Scan running processes: ";
                // 
                // chkbxQuick_RootkitDetection
                // 
                this.chkbxQuick_RootkitDetection.AutoSize = true;
                this.chkbxQuick_RootkitDetection.Location = new System.Drawing.Point(242, 87);
                this.chkbxQuick_RootkitDetection.Name = "chkbxQuick_RootkitDetection";
                this.chkbxQuick_RootkitDetection.Size = new System.Drawing.Size(15, 14);
                this.chkbxQuick_RootkitDetection.TabIndex = 7;
                this.chkbxQuick_RootkitDetection.UseVisualStyleBackColor = true;
                this.chkbxQuick_RootkitDetection.Visible = false;
                this.chkbxQuick_RootkitDetection.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // lblQuick
                // 
                this.lblQuick.AutoSize = true;
                this.lblQuick.Location = new System.Drawing.Point(232, 60);
                this.lblQuick.Name = "lblQuick";
                this.lblQuick.Size = new System.Drawing.Size(35, 13);
                this.lblQuick.TabIndex = 8;
                this.lblQuick.Text = "Quick";
                // 
                // chkbxQuick_ScanArchieves
                // 
                this.chkbxQuick_ScanArchieves.AutoSize = true;
                this.chkbxQuick_ScanArchieves.Location = new System.Drawing.Point(242, 112);
                this.chkbxQuick_ScanArchieves.Name = "chkbxQuick_ScanArchieves";
                this.chkbxQuick_ScanArchieves.Size = new System.Drawing.Size(15, 14);
                this.chkbxQuick_ScanArchieves.TabIndex = 9;
                this.chkbxQuick_ScanArchieves.UseVisualStyleBackColor = true;
                this.chkbxQuick_ScanArchieves.Visible = false;
                this.chkbxQuick_ScanArchieves.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxQuick_ScanAtPriority
                // 
                this.chkbxQuick_ScanAtPriority.AutoSize = true;
                this.chkbxQuick_ScanAtPriority.Location = new System.Drawing.Point(242, 306);
                this.chkbxQuick_ScanAtPriority.Name = "chkbxQuick_ScanAtPriority";
                this.chkbxQuick_ScanAtPriority.Size = new System.Drawing.Size(15, 14);
                this.chkbxQuick_ScanAtPriority.TabIndex = 10;
                this.chkbxQuick_ScanAtPriority.UseVisualStyleBackColor = true;
                this.chkbxQuick_ScanAtPriority.Visible = false;
                this.chkbxQuick_ScanAtPriority.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxQuick_ScanCookies
                // 
                this.chkbxQuick_ScanCookies.AutoSize = true;
                this.chkbxQuick_ScanCookies.Location = new System.Drawing.Point(242, 355);
                this.chkbxQuick_ScanCookies.Name = "chkbxQuick_ScanCookies";
                this.chkbxQuick_ScanCookies.Size = new System.Drawing.Size(15, 14);
                this.chkbxQuick_ScanCookies.TabIndex = 12;
                this.chkbxQuick_ScanCookies.UseVisualStyleBackColor = true;
                this.chkbxQuick_ScanCookies.Visible = false;
                this.chkbxQuick_ScanCookies.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxQuick_ScanProc
                // 
                this.chkbxQuick_ScanProc.AutoSize = true;
                this.chkbxQuick_ScanProc.Location = new System.Drawing.Point(242, 187);
                this.chkbxQuick_ScanProc.Name = "chkbxQuick_ScanProc";
                this.chkbxQuick_ScanProc.Size = new System.Drawing.Size(15, 14);
                this.chkbxQuick_ScanProc.TabIndex = 13;
                this.chkbxQuick_ScanProc.UseVisualStyleBackColor = true;
                this.chkbxQuick_ScanProc.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxQuick_ScanReg
                // 
                this.chkbxQuick_ScanReg.AutoSize = true;
                this.chkbxQuick_ScanReg.Location = new System.Drawing.Point(242, 162);
                this.chkbxQuick_ScanReg.Name = "chkbxQuick_ScanReg";
                this.chkbxQuick_ScanReg.Size = new System.Drawing.Size(15, 14);
                this.chkbxQuick_ScanReg.TabIndex = 14;
                this.chkbxQuick_ScanReg.UseVisualStyleBackColor = true;
                this.chkbxQuick_ScanReg.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxDeep_ScanReg
                // 
                this.chkbxDeep_ScanReg.AutoSize = true;
                this.chkbxDeep_ScanReg.Location = new System.Drawing.Point(341, 162);
                this.chkbxDeep_ScanReg.Name = "chkbxDeep_ScanReg";
                this.chkbxDeep_ScanReg.Size = new System.Drawing.Size(15, 14);
                this.chkbxDeep_ScanReg.TabIndex = 22;
                this.chkbxDeep_ScanReg.UseVisualStyleBackColor = true;
                this.chkbxDeep_ScanReg.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxDeep_ScanProc
                // 
                this.chkbxDeep_ScanProc.AutoSize = true;
                this.chkbxDeep_ScanProc.Location = new System.Drawing.Point(341, 187);
                this.chkbxDeep_ScanProc.Name = "chkbxDeep_ScanProc";
                this.chkbxDeep_ScanProc.Size = new System.Drawing.Size(15, 14);
                this.chkbxDeep_ScanProc.TabIndex = 21;
                this.chkbxDeep_ScanProc.UseVisualStyleBackColor = true;
                this.chkbxDeep_ScanProc.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxDeep_ScanCookies
                // 
                this.chkbxDeep_ScanCookies.AutoSize = true;
                this.chkbxDeep_ScanCookies.Location = new System.Drawing.Point(341, 355);
                this.chkbxDeep_ScanCookies.Name = "chkbxDeep_ScanCookies";
                this.chkbxDeep_ScanCookies.Size = new System.Drawing.Size(15, 14);
                this.chkbxDeep_ScanCookies.TabIndex = 20;
                this.chkbxDeep_ScanCookies.UseVisualStyleBackColor = true;
                this.chkbxDeep_ScanCookies.Visible = false;
                this.chkbxDeep_ScanCookies.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxDeep_ExclRemDrives
                // 
                this.chkbxDeep_ExclRemDrives.AutoSize = true;
                this.chkbxDeep_ExclRemDrives.Location = new System.Drawing.Point(341, 137);
                this.chkbxDeep_ExclRemDrives.Name = "chkbxDeep_ExclRemDrives";
                this.chkbxDeep_ExclRemDrives.Size = new System.Drawing.Size(15, 14);
                this.chkbxDeep_ExclRemDrives.TabIndex = 19;
                this.chkbxDeep_ExclRemDrives.UseVisualStyleBackColor = true;
                this.chkbxDeep_ExclRemDrives.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxDeep_ScanAtPriority
                // 
                this.chkbxDeep_ScanAtPriority.AutoSize = true;
                this.chkbxDeep_ScanAtPriority.Location = new System.Drawing.Point(341, 306);
                this.chkbxDeep_ScanAtPriority.Name = "chkbxDeep_ScanAtPriority";
                this.chkbxDeep_ScanAtPriority.Size = new System.Drawing.Size(15, 14);
                this.chkbxDeep_ScanAtPriority.TabIndex = 18;
                this.chkbxDeep_ScanAtPriority.UseVisualStyleBackColor = true;
                this.chkbxDeep_ScanAtPriority.Visible = false;
                this.chkbxDeep_ScanAtPriority.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxDeep_ScanArchieves
                // 
                this.chkbxDeep_ScanArchieves.AutoSize = true;
                this.chkbxDeep_ScanArchieves.Location = new System.Drawing.Point(341, 112);
                this.chkbxDeep_ScanArchieves.Name = "chkbxDeep_ScanArchieves";
                this.chkbxDeep_ScanArchieves.Size = new System.Drawing.Size(15, 14);
                this.chkbxDeep_ScanArchieves.TabIndex = 17;
                this.chkbxDeep_ScanArchieves.UseVisualStyleBackColor = true;
                this.chkbxDeep_ScanArchieves.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // lblDeepSystem
                // 
                this.lblDeepSystem.AutoSize = true;
                this.lblDeepSystem.Location = new System.Drawing.Point(315, 60);
                this.lblDeepSystem.Name = "lblDeepSystem";
                this.lblDeepSystem.Size = new System.Drawing.Size(70, 13);
                this.lblDeepSystem.TabIndex = 16;
                this.lblDeepSystem.Text = "Deep System";
                // 
                // chkbxDeep_RootkitDetection
                // 
                this.chkbxDeep_RootkitDetection.AutoSize = true;
                this.chkbxDeep_RootkitDetection.Location = new System.Drawing.Point(341, 87);
                this.chkbxDeep_RootkitDetection.Name = "chkbxDeep_RootkitDetection";
                this.chkbxDeep_RootkitDetection.Size = new System.Drawing.Size(15, 14);
                this.chkbxDeep_RootkitDetection.TabIndex = 15;
                this.chkbxDeep_RootkitDetection.UseVisualStyleBackColor = true;
                this.chkbxDeep_RootkitDetection.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // lblCustom
                // 
                this.lblCustom.AutoSize = true;
                this.lblCustom.Location = new System.Drawing.Point(423, 60);
                this.lblCustom.Name = "lblCustom";
                this.lblCustom.Size = new System.Drawing.Size(42, 13);
                this.lblCustom.TabIndex = 23;
                this.lblCustom.Text = "Custom";
                // 
                // chkbxCustom_ScanReg
                // 
                this.chkbxCustom_ScanReg.AutoSize = true;
                this.chkbxCustom_ScanReg.Location = new System.Drawing.Point(438, 162);
                this.chkbxCustom_ScanReg.Name = "chkbxCustom_ScanReg";
                this.chkbxCustom_ScanReg.Size = new System.Drawing.Size(15, 14);
                this.chkbxCustom_ScanReg.TabIndex = 30;
                this.chkbxCustom_ScanReg.UseVisualStyleBackColor = true;
                this.chkbxCustom_ScanReg.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxCustom_ScanProc
                // 
                this.chkbxCustom_ScanProc.AutoSize = true;
                this.chkbxCustom_ScanProc.Location = new System.Drawing.Point(438, 187);
                this.chkbxCustom_ScanProc.Name = "chkbxCustom_ScanProc";
                this.chkbxCustom_ScanProc.Size = new System.Drawing.Size(15, 14);
                this.chkbxCustom_ScanProc.TabIndex = 29;
                this.chkbxCustom_ScanProc.UseVisualStyleBackColor = true;
                this.chkbxCustom_ScanProc.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxCustom_ScanCookies
                // 
                this.chkbxCustom_ScanCookies.AutoSize = true;
                this.chkbxCustom_ScanCookies.Location = new System.Drawing.Point(438, 355);
                this.chkbxCustom_ScanCookies.Name = "chkbxCustom_ScanCookies";
                this.chkbxCustom_ScanCookies.Size = new System.Drawing.Size(15, 14);
                this.chkbxCustom_ScanCookies.TabIndex = 28;
                this.chkbxCustom_ScanCookies.UseVisualStyleBackColor = true;
                this.chkbxCustom_ScanCookies.Visible = false;
                this.chkbxCustom_ScanCookies.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxCustom_ScanAtPriority
                // 
                this.chkbxCustom_ScanAtPriority.AutoSize = true;
                this.chkbxCustom_ScanAtPriority.Location = new System.Drawing.Point(438, 306);
                this.chkbxCustom_ScanAtPriority.Name = "chkbxCustom_ScanAtPriority";
                this.chkbxCustom_ScanAtPriority.Size = new System.Drawing.Size(15, 14);
                this.chkbxCustom_ScanAtPriority.TabIndex = 26;
                this.chkbxCustom_ScanAtPriority.UseVisualStyleBackColor = true;
                this.chkbxCustom_ScanAtPriority.Visible = false;
                this.chkbxCustom_ScanAtPriority.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxCustom_ScanArchieves
                // 
                this.chkbxCustom_ScanArchieves.AutoSize = true;
                this.chkbxCustom_ScanArchieves.Location = new System.Drawing.Point(438, 112);
                this.chkbxCustom_ScanArchieves.Name = "chkbxCustom_ScanArchieves";
                this.chkbxCustom_ScanArchieves.Size = new System.Drawing.Size(15, 14);
                this.chkbxCustom_ScanArchieves.TabIndex = 25;
                this.chkbxCustom_ScanArchieves.UseVisualStyleBackColor = true;
                this.chkbxCustom_ScanArchieves.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // chkbxCustom_RootkitDetection
                // 
                this.chkbxCustom_RootkitDetection.AutoSize = true;
                this.chkbxCustom_RootkitDetection.Location = new System.Drawing.Point(438, 87);
                this.chkbxCustom_RootkitDetection.Name = "chkbxCustom_RootkitDetection";
                this.chkbxCustom_RootkitDetection.Size = new System.Drawing.Size(15, 14);
                this.chkbxCustom_RootkitDetection.TabIndex = 24;
                this.chkbxCustom_RootkitDetection.UseVisualStyleBackColor = true;
                this.chkbxCustom_RootkitDetection.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // btnRestoreDefaults
                // 
                this.btnRestoreDefaults.AutoSize = true;
                this.btnRestoreDefaults.BackColor = System.Drawing.SystemColors.Control;
                this.btnRestoreDefaults.Location = new System.Drawing.Point(338, 266);
                this.btnRestoreDefaults.Name = "btnRestoreDefaults";
                this.btnRestoreDefaults.Size = new System.Drawing.Size(122, 23);
                this.btnRestoreDefaults.TabIndex = 31;
                this.btnRestoreDefaults.Text = "Restore Defaults";
                this.btnRestoreDefaults.UseVisualStyleBackColor = false;
                this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
                // 
                // lblScanSettings
                // 
                this.lblScanSettings.AutoSize = true;
                this.lblScanSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lblScanSettings.Location = new System.Drawing.Point(10, 19);
                this.lblScanSettings.Name = "lblScanSettings";
                this.lblScanSettings.Size = new System.Drawing.Size(126, 20);
                this.lblScanSettings.TabIndex = 33;
                this.lblScanSettings.Text = "Scan Settings";
                // 
                // lblFileSizeLimit
                // 
                this.lblFileSizeLimit.AutoSize = true;
                this.lblFileSizeLimit.Location = new System.Drawing.Point(12, 232);
                this.lblFileSizeLimit.Name = "lblFileSizeLimit";
                this.lblFileSizeLimit.Size = new System.Drawing.Size(125, 13);
                this.lblFileSizeLimit.TabIndex = 34;
                this.lblFileSizeLimit.Text = "Max archive file size limit:";
                // 
                // numArchiveFileSize
                // 
                this.numArchiveFileSize.Location = new System.Drawing.Point(235, 232);
                this.numArchiveFileSize.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
                this.numArchiveFileSize.Name = "numArchiveFileSize";
                this.numArchiveFileSize.Size = new System.Drawing.Size(44, 20);
                this.numArchiveFileSize.TabIndex = 35;
                this.numArchiveFileSize.Value = new decimal(new int[] {
                100,
                0,
                0,
                0});
                this.numArchiveFileSize.ValueChanged += new System.EventHandler(this.chkbx_CheckedChanged);
                // 
                // lblMB
                // 
                this.lblMB.AutoSize = true;
                this.lblMB.Location = new System.Drawing.Point(285, 234);
                this.lblMB.Name = "lblMB";
                this.lblMB.Size = new System.Drawing.Size(23, 13);
                this.lblMB.TabIndex = 36;
                this.lblMB.Text = "MB";
                // 
                // ScanSettingsDlg
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.AutoScroll = true;
                this.BackColor = System.Drawing.SystemColors.Window;
                this.ClientSize = new System.Drawing.Size(545, 413);
                this.ControlBox = false;
                this.Controls.Add(this.lblMB);
                this.Controls.Add(this.numArchiveFileSize);
                this.Controls.Add(this.lblFileSizeLimit);
                this.Controls.Add(this.lblScanSettings);
                this.Controls.Add(this.btnRestoreDefaults);
                this.Controls.Add(this.chkbxCustom_ScanReg);
                this.Controls.Add(this.chkbxCustom_ScanProc);
                this.Controls.Add(this.chkbxCustom_ScanCookies);
                this.Controls.Add(this.chkbxCustom_ScanAtPriority);
                this.Controls.Add(this.chkbxCustom_ScanArchieves);
                this.Controls.Add(this.chkbxCustom_RootkitDetection);
                this.Controls.Add(this.lblCustom);
                this.Controls.Add(this.chkbxDeep_ScanReg);
                this.Controls.Add(this.chkbxDeep_ScanProc);
                this.Controls.Add(this.chkbxDeep_ScanCookies);
                this.Controls.Add(this.chkbxDeep_ExclRemDrives);
                this.Controls.Add(this.chkbxDeep_ScanAtPriority);
                this.Controls.Add(this.chkbxDeep_ScanArchieves);
                this.Controls.Add(this.lblDeepSystem);
                this.Controls.Add(this.chkbxDeep_RootkitDetection);
                this.Controls.Add(this.chkbxQuick_ScanReg);
                this.Controls.Add(this.chkbxQuick_ScanProc);
                this.Controls.Add(this.chkbxQuick_ScanCookies);
                this.Controls.Add(this.chkbxQuick_ScanAtPriority);
                this.Controls.Add(this.chkbxQuick_ScanArchieves);
                this.Controls.Add(this.lblQuick);
                this.Controls.Add(this.chkbxQuick_RootkitDetection);
                this.Controls.Add(this.lblScanProcesses);
                this.Controls.Add(this.lblScanRegistry);
                this.Controls.Add(this.lblScanCookies);
                this.Controls.Add(this.lblExcludeRemDrives);
                this.Controls.Add(this.lblScanAtPriority);
                this.Controls.Add(this.lblScanArchieves);
                this.Controls.Add(this.lblRootkitDetection);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "ScanSettingsDlg";
                ((System.ComponentModel.ISupportInitialize)(this.numArchiveFileSize)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();
            }

            #endregion

            private System.Windows.Forms.Label lblRootkitDetection;
            private System.Windows.Forms.Label lblScanArchieves;
            private System.Windows.Forms.Label lblScanAtPriority;
            private System.Windows.Forms.Label lblExcludeRemDrives;
            private System.Windows.Forms.Label lblScanCookies;
            private System.Windows.Forms.Label lblScanRegistry;
            private System.Windows.Forms.Label lblScanProcesses;
            private System.Windows.Forms.CheckBox chkbxQuick_RootkitDetection;
            private System.Windows.Forms.Label lblQuick;
            private System.Windows.Forms.CheckBox chkbxQuick_ScanArchieves;
            private System.Windows.Forms.CheckBox chkbxQuick_ScanAtPriority;
            private System.Windows.Forms.CheckBox chkbxQuick_ScanCookies;
            private System.Windows.Forms.CheckBox chkbxQuick_ScanProc;
            private System.Windows.Forms.CheckBox chkbxQuick_ScanReg;
            private System.Windows.Forms.CheckBox chkbxDeep_ScanReg;
            private System.Windows.Forms.CheckBox chkbxDeep_ScanProc;
            private System.Windows.Forms.CheckBox chkbxDeep_ScanCookies;
            private System.Windows.Forms.CheckBox chkbxDeep_ExclRemDrives;
            private System.Windows.Forms.CheckBox chkbxDeep_ScanAtPriority;
            private System.Windows.Forms.CheckBox chkbxDeep_ScanArchieves;
            private System.Windows.Forms.Label lblDeepSystem;
            private System.Windows.Forms.CheckBox chkbxDeep_RootkitDetection;
            private System.Windows.Forms.Label lblCustom;
            private System.Windows.Forms.CheckBox chkbxCustom_ScanReg;
            private System.Windows.Forms.CheckBox chkbxCustom_ScanProc;
            private System.Windows.Forms.CheckBox chkbxCustom_ScanCookies;
            private System.Windows.Forms.CheckBox chkbxCustom_ScanAtPriority;
            private System.Windows.Forms.CheckBox chkbxCustom_ScanArchieves;
            private System.Windows.Forms.CheckBox chkbxCustom_RootkitDetection;
            private System.Windows.Forms.Button btnRestoreDefaults;
            private System.Windows.Forms.Label lblScanSettings;
            private System.Windows.Forms.Label lblFileSizeLimit;
            private System.Windows.Forms.NumericUpDown numArchiveFileSize;
            private System.Windows.Forms.Label lblMB;
        }
    }
}
