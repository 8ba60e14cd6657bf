namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    partial class SchedulingOptionsDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRandomScanStart = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lblMissedScanOptions = new System.Windows.Forms.Label();
            this.rbtnDoNotPerformQuickScan = new System.Windows.Forms.RadioButton();
            this.rbtnPerformQuickScan = new System.Windows.Forms.RadioButton();
            this.lblMinutesAfter = new System.Windows.Forms.Label();
            this.rbtnPromptUser = new System.Windows.Forms.RadioButton();
            this.txtbxQuickScanMinutes = new System.Windows.Forms.TextBox();
            this.txtbxMinutes = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.rbtnQuickTime = new System.Windows.Forms.RadioButton();
            this.rbtnQuickScanComplete = new System.Windows.Forms.RadioButton();
            this.chkbxQuickWednesday = new System.Windows.Forms.CheckBox();
            this.chkbxQuickTuesday = new System.Windows.Forms.CheckBox();
            this.chkbxQuickThursday = new System.Windows.Forms.CheckBox();
            this.chkbxQuickFriday = new System.Windows.Forms.CheckBox();
            this.chkbxQuickSaturday = new System.Windows.Forms.CheckBox();
            this.chkbxQuickMonday = new System.Windows.Forms.CheckBox();
            this.chkbxQuickSunday = new System.Windows.Forms.CheckBox();
            this.lblQuickStop = new System.Windows.Forms.Label();
            this.lblQuickStart = new System.Windows.Forms.Label();
            this.chkbxEnableQuickScan = new System.Windows.Forms.CheckBox();
            this.gbQuickScan = new System.Windows.Forms.GroupBox();
            this.lblQuickScan = new System.Windows.Forms.Label();
            this.gbDeepScan = new System.Windows.Forms.GroupBox();
            this.lblDeepScan = new System.Windows.Forms.Label();
            this.rbtnDeepTime = new System.Windows.Forms.RadioButton();
            this.rbtnDeepScanComplete = new System.Windows.Forms.RadioButton();
            this.chkbxDeepWednesday = new System.Windows.Forms.CheckBox();
            this.chkbxDeepTuesday = new System.Windows.Forms.CheckBox();
            this.chkbxDeepThursday = new System.Windows.Forms.CheckBox();
            this.chkbxDeepFriday = new System.Windows.Forms.CheckBox();
            this.chkbxDeepSaturday = new System.Windows.Forms.CheckBox();
            this.chkbxDeepMonday = new System.Windows.Forms.CheckBox();
            this.chkbxDeepSunday = new System.Windows.Forms.CheckBox();
            this.lblDeepStop = new System.Windows.Forms.Label();
            this.lblDeepStart = new System.Windows.Forms.Label();
            this.chkbxEnableDeepScan = new System.Windows.Forms.CheckBox();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.panelQuickScan = new System.Windows.Forms.Panel();
            this.panelDeepScan = new System.Windows.Forms.Panel();
            this.panelOption = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelQuickScan.SuspendLayout();
            this.panelDeepScan.SuspendLayout();
            this.panelOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRandomScanStart
            // 
            this.lblRandomScanStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRandomScanStart.AutoSize = true;
            this.lblRandomScanStart.Location = new System.Drawing.Point(3, 7);
            this.lblRandomScanStart.Name = "lblRandomScanStart";
            this.lblRandomScanStart.Size = new System.Drawing.Size(205, 13);
            this.lblRandomScanStart.TabIndex = 0;
            this.lblRandomScanStart.Text = "Randomize scheduled scan start times by ";
            // 
            // lblMinutes
            // 
            this.lblMinutes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(250, 7);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(43, 13);
            this.lblMinutes.TabIndex = 2;
            this.lblMinutes.Text = "minutes";
            // 
            // lblMissedScanOptions
            // 
            this.lblMissedScanOptions.AutoSize = true;
            this.lblMissedScanOptions.Location = new System.Drawing.Point(8, 33);
            this.lblMissedScanOptions.Name = "lblMissedScanOptions";
            this.lblMissedScanOptions.Size = new System.Drawing.Size(153, 13);
            this.lblMissedScanOptions.TabIndex = 1;
            this.lblMissedScanOptions.Text = "Missed scan options at start-up";
            // 
            // rbtnDoNotPerformQuickScan
            // 
            this.rbtnDoNotPerformQuickScan.AutoSize = true;
            this.rbtnDoNotPerformQuickScan.Location = new System.Drawing.Point(11, 52);
            this.rbtnDoNotPerformQuickScan.Name = "rbtnDoNotPerformQuickScan";
            this.rbtnDoNotPerformQuickScan.Size = new System.Drawing.Size(150, 17);
            this.rbtnDoNotPerformQuickScan.TabIndex = 0;
            this.rbtnDoNotPerformQuickScan.TabStop = true;
            this.rbtnDoNotPerformQuickScan.Text = "Do not perform quick scan";
            this.rbtnDoNotPerformQuickScan.UseVisualStyleBackColor = true;
            this.rbtnDoNotPerformQuickScan.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // rbtnPerformQuickScan
            // 
            this.rbtnPerformQuickScan.AutoSize = true;
            this.rbtnPerformQuickScan.Location = new System.Drawing.Point(11, 75);
            this.rbtnPerformQuickScan.Name = "rbtnPerformQuickScan";
            this.rbtnPerformQuickScan.Size = new System.Drawing.Size(186, 17);
            this.rbtnPerformQuickScan.TabIndex = 1;
            this.rbtnPerformQuickScan.TabStop = true;
            this.rbtnPerformQuickScan.Text = "Perform quick scan approximately ";
            this.rbtnPerformQuickScan.UseVisualStyleBackColor = true;
            this.rbtnPerformQuickScan.CheckedChanged += new System.EventHandler(this.rbtnPerformQuickScan_CheckedChanged);
            // 
            // lblMinutesAfter
            // 
            this.lblMinutesAfter.AutoSize = true;
            this.lblMinutesAfter.Location = new System.Drawing.Point(241, 77);
            this.lblMinutesAfter.Name = "lblMinutesAfter";
            this.lblMinutesAfter.Size = new System.Drawing.Size(135, 13);
            this.lblMinutesAfter.TabIndex = 5;
            this.lblMinutesAfter.Text = "(5-60) minutes after start-up";
            // 
            // rbtnPromptUser
            // 
            this.rbtnPromptUser.AutoSize = true;
            this.rbtnPromptUser.Location = new System.Drawing.Point(11, 98);
            this.rbtnPromptUser.Name = "rbtnPromptUser";
            this.rbtnPromptUser.Size = new System.Drawing.Size(186, 17);
            this.rbtnPromptUser.TabIndex = 3;
            this.rbtnPromptUser.TabStop = true;
            this.rbtnPromptUser.Text = "Prompt user to perform quick scan";
            this.rbtnPromptUser.UseVisualStyleBackColor = true;
            this.rbtnPromptUser.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // txtbxQuickScanMinutes
            // 
            this.txtbxQuickScanMinutes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtbxQuickScanMinutes.Location = new System.Drawing.Point(205, 75);
            this.txtbxQuickScanMinutes.Name = "txtbxQuickScanMinutes";
            this.txtbxQuickScanMinutes.Size = new System.Drawing.Size(30, 20);
            this.txtbxQuickScanMinutes.TabIndex = 2;
            this.txtbxQuickScanMinutes.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // txtbxMinutes
            // 
            this.txtbxMinutes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtbxMinutes.Location = new System.Drawing.Point(214, 4);
            this.txtbxMinutes.Name = "txtbxMinutes";
            this.txtbxMinutes.Size = new System.Drawing.Size(30, 20);
            this.txtbxMinutes.TabIndex = 0;
            this.txtbxMinutes.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblRandomScanStart, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtbxMinutes, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMinutes, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(481, 28);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gbOptions
            // 
            this.gbOptions.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbOptions.Location = new System.Drawing.Point(68, 331);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(447, 1);
            this.gbOptions.TabIndex = 58;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = " ";
            // 
            // lblOptions
            // 
            this.lblOptions.AutoSize = true;
            this.lblOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptions.Location = new System.Drawing.Point(12, 323);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(50, 13);
            this.lblOptions.TabIndex = 57;
            this.lblOptions.Text = "Options";
            // 
            // rbtnQuickTime
            // 
            this.rbtnQuickTime.AutoSize = true;
            this.rbtnQuickTime.Location = new System.Drawing.Point(201, 55);
            this.rbtnQuickTime.Name = "rbtnQuickTime";
            this.rbtnQuickTime.Size = new System.Drawing.Size(14, 13);
            this.rbtnQuickTime.TabIndex = 3;
            this.rbtnQuickTime.TabStop = true;
            this.rbtnQuickTime.UseVisualStyleBackColor = true;
            this.rbtnQuickTime.CheckedChanged += new System.EventHandler(this.rbtnQuickTime_CheckedChanged);
            // 
            // rbtnQuickScanComplete
            // 
            this.rbtnQuickScanComplete.AutoSize = true;
            this.rbtnQuickScanComplete.Location = new System.Drawing.Point(201, 29);
            this.rbtnQuickScanComplete.Name = "rbtnQuickScanComplete";
            this.rbtnQuickScanComplete.Size = new System.Drawing.Size(136, 17);
            this.rbtnQuickScanComplete.TabIndex = 2;
            this.rbtnQuickScanComplete.TabStop = true;
            this.rbtnQuickScanComplete.Text = "When scan is complete";
            this.rbtnQuickScanComplete.UseVisualStyleBackColor = true;
            // 
            // chkbxQuickWednesday
            // 
            this.chkbxQuickWednesday.AutoSize = true;
            this.chkbxQuickWednesday.Location = new System.Drawing.Point(237, 84);
            this.chkbxQuickWednesday.Name = "chkbxQuickWednesday";
            this.chkbxQuickWednesday.Size = new System.Drawing.Size(49, 17);
            this.chkbxQuickWednesday.TabIndex = 7;
            this.chkbxQuickWednesday.Text = "Wed";
            this.chkbxQuickWednesday.UseVisualStyleBackColor = true;
            this.chkbxQuickWednesday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxQuickTuesday
            // 
            this.chkbxQuickTuesday.AutoSize = true;
            this.chkbxQuickTuesday.Location = new System.Drawing.Point(168, 84);
            this.chkbxQuickTuesday.Name = "chkbxQuickTuesday";
            this.chkbxQuickTuesday.Size = new System.Drawing.Size(45, 17);
            this.chkbxQuickTuesday.TabIndex = 6;
            this.chkbxQuickTuesday.Text = "Tue";
            this.chkbxQuickTuesday.UseVisualStyleBackColor = true;
            this.chkbxQuickTuesday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxQuickThursday
            // 
            this.chkbxQuickThursday.AutoSize = true;
            this.chkbxQuickThursday.Location = new System.Drawing.Point(310, 84);
            this.chkbxQuickThursday.Name = "chkbxQuickThursday";
            this.chkbxQuickThursday.Size = new System.Drawing.Size(45, 17);
            this.chkbxQuickThursday.TabIndex = 8;
            this.chkbxQuickThursday.Text = "Thu";
            this.chkbxQuickThursday.UseVisualStyleBackColor = true;
            this.chkbxQuickThursday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxQuickFriday
            // 
            this.chkbxQuickFriday.AutoSize = true;
            this.chkbxQuickFriday.Location = new System.Drawing.Point(379, 84);
            this.chkbxQuickFriday.Name = "chkbxQuickFriday";
            this.chkbxQuickFriday.Size = new System.Drawing.Size(37, 17);
            this.chkbxQuickFriday.TabIndex = 9;
            this.chkbxQuickFriday.Text = "Fri";
            this.chkbxQuickFriday.UseVisualStyleBackColor = true;
            this.chkbxQuickFriday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxQuickSaturday
            // 
            this.chkbxQuickSaturday.AutoSize = true;
            this.chkbxQuickSaturday.Location = new System.Drawing.Point(440, 84);
            this.chkbxQuickSaturday.Name = "chkbxQuickSaturday";
            this.chkbxQuickSaturday.Size = new System.Drawing.Size(42, 17);
            this.chkbxQuickSaturday.TabIndex = 10;
            this.chkbxQuickSaturday.Text = "Sat";
            this.chkbxQuickSaturday.UseVisualStyleBackColor = true;
            this.chkbxQuickSaturday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxQuickMonday
            // 
            this.chkbxQuickMonday.AutoSize = true;
            this.chkbxQuickMonday.Location = new System.Drawing.Point(97, 84);
            this.chkbxQuickMonday.Name = "chkbxQuickMonday";
            this.chkbxQuickMonday.Size = new System.Drawing.Size(47, 17);
            this.chkbxQuickMonday.TabIndex = 5;
            this.chkbxQuickMonday.Text = "Mon";
            this.chkbxQuickMonday.UseVisualStyleBackColor = true;
            this.chkbxQuickMonday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxQuickSunday
            // 
            this.chkbxQuickSunday.AutoSize = true;
            this.chkbxQuickSunday.Location = new System.Drawing.Point(28, 84);
            this.chkbxQuickSunday.Name = "chkbxQuickSunday";
            this.chkbxQuickSunday.Size = new System.Drawing.Size(45, 17);
            this.chkbxQuickSunday.TabIndex = 4;
            this.chkbxQuickSunday.Text = "Sun";
            this.chkbxQuickSunday.UseVisualStyleBackColor = true;
            this.chkbxQuickSunday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // lblQuickStop
            // 
            this.lblQuickStop.AutoSize = true;
            this.lblQuickStop.Location = new System.Drawing.Point(166, 31);
            this.lblQuickStop.Name = "lblQuickStop";
            this.lblQuickStop.Size = new System.Drawing.Size(29, 13);
            this.lblQuickStop.TabIndex = 84;
            this.lblQuickStop.Text = "Stop";
            // 
            // lblQuickStart
            // 
            this.lblQuickStart.AutoSize = true;
            this.lblQuickStart.Location = new System.Drawing.Point(39, 31);
            this.lblQuickStart.Name = "lblQuickStart";
            this.lblQuickStart.Size = new System.Drawing.Size(29, 13);
            this.lblQuickStart.TabIndex = 1;
            this.lblQuickStart.Text = "Start";
            // 
            // chkbxEnableQuickScan
            // 
            this.chkbxEnableQuickScan.AutoSize = true;
            this.chkbxEnableQuickScan.Location = new System.Drawing.Point(8, 9);
            this.chkbxEnableQuickScan.Name = "chkbxEnableQuickScan";
            this.chkbxEnableQuickScan.Size = new System.Drawing.Size(118, 17);
            this.chkbxEnableQuickScan.TabIndex = 0;
            this.chkbxEnableQuickScan.Text = "Enable Quick Scan";
            this.chkbxEnableQuickScan.UseVisualStyleBackColor = true;
            this.chkbxEnableQuickScan.CheckedChanged += new System.EventHandler(this.chkbxEnableQuickScan_CheckedChanged);
            // 
            // gbQuickScan
            // 
            this.gbQuickScan.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbQuickScan.Location = new System.Drawing.Point(87, 58);
            this.gbQuickScan.Name = "gbQuickScan";
            this.gbQuickScan.Size = new System.Drawing.Size(428, 1);
            this.gbQuickScan.TabIndex = 74;
            this.gbQuickScan.TabStop = false;
            this.gbQuickScan.Text = " ";
            // 
            // lblQuickScan
            // 
            this.lblQuickScan.AutoSize = true;
            this.lblQuickScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuickScan.Location = new System.Drawing.Point(12, 51);
            this.lblQuickScan.Name = "lblQuickScan";
            this.lblQuickScan.Size = new System.Drawing.Size(73, 13);
            this.lblQuickScan.TabIndex = 73;
            this.lblQuickScan.Text = "Quick Scan";
            // 
            // gbDeepScan
            // 
            this.gbDeepScan.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbDeepScan.Location = new System.Drawing.Point(87, 197);
            this.gbDeepScan.Name = "gbDeepScan";
            this.gbDeepScan.Size = new System.Drawing.Size(429, 1);
            this.gbDeepScan.TabIndex = 72;
            this.gbDeepScan.TabStop = false;
            this.gbDeepScan.Text = " ";
            // 
            // lblDeepScan
            // 
            this.lblDeepScan.AutoSize = true;
            this.lblDeepScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeepScan.Location = new System.Drawing.Point(12, 190);
            this.lblDeepScan.Name = "lblDeepScan";
            this.lblDeepScan.Size = new System.Drawing.Size(70, 13);
            this.lblDeepScan.TabIndex = 71;
            this.lblDeepScan.Text = "Deep Scan";
            // 
            // rbtnDeepTime
            // 
            this.rbtnDeepTime.AutoSize = true;
            this.rbtnDeepTime.Location = new System.Drawing.Point(201, 54);
            this.rbtnDeepTime.Name = "rbtnDeepTime";
            this.rbtnDeepTime.Size = new System.Drawing.Size(14, 13);
            this.rbtnDeepTime.TabIndex = 3;
            this.rbtnDeepTime.TabStop = true;
            this.rbtnDeepTime.UseVisualStyleBackColor = true;
            this.rbtnDeepTime.CheckedChanged += new System.EventHandler(this.rbtnDeepTime_CheckedChanged);
            // 
            // rbtnDeepScanComplete
            // 
            this.rbtnDeepScanComplete.AutoSize = true;
            this.rbtnDeepScanComplete.Location = new System.Drawing.Point(201, 28);
            this.rbtnDeepScanComplete.Name = "rbtnDeepScanComplete";
            this.rbtnDeepScanComplete.Size = new System.Drawing.Size(136, 17);
            this.rbtnDeepScanComplete.TabIndex = 2;
            this.rbtnDeepScanComplete.TabStop = true;
            this.rbtnDeepScanComplete.Text = "When scan is complete";
            this.rbtnDeepScanComplete.UseVisualStyleBackColor = true;
            // 
            // chkbxDeepWednesday
            // 
            this.chkbxDeepWednesday.AutoSize = true;
            this.chkbxDeepWednesday.Location = new System.Drawing.Point(237, 82);
            this.chkbxDeepWednesday.Name = "chkbxDeepWednesday";
            this.chkbxDeepWednesday.Size = new System.Drawing.Size(49, 17);
            this.chkbxDeepWednesday.TabIndex = 7;
            this.chkbxDeepWednesday.Text = "Wed";
            this.chkbxDeepWednesday.UseVisualStyleBackColor = true;
            this.chkbxDeepWednesday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxDeepTuesday
            // 
            this.chkbxDeepTuesday.AutoSize = true;
            this.chkbxDeepTuesday.Location = new System.Drawing.Point(168, 82);
            this.chkbxDeepTuesday.Name = "chkbxDeepTuesday";
            this.chkbxDeepTuesday.Size = new System.Drawing.Size(45, 17);
            this.chkbxDeepTuesday.TabIndex = 6;
            this.chkbxDeepTuesday.Text = "Tue";
            this.chkbxDeepTuesday.UseVisualStyleBackColor = true;
            this.chkbxDeepTuesday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxDeepThursday
            // 
            this.chkbxDeepThursday.AutoSize = true;
            this.chkbxDeepThursday.Location = new System.Drawing.Point(310, 82);
            this.chkbxDeepThursday.Name = "chkbxDeepThursday";
            this.chkbxDeepThursday.Size = new System.Drawing.Size(45, 17);
            this.chkbxDeepThursday.TabIndex = 8;
            this.chkbxDeepThursday.Text = "Thu";
            this.chkbxDeepThursday.UseVisualStyleBackColor = true;
            this.chkbxDeepThursday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxDeepFriday
            // 
            this.chkbxDeepFriday.AutoSize = true;
            this.chkbxDeepFriday.Location = new System.Drawing.Point(379, 82);
            this.chkbxDeepFriday.Name = "chkbxDeepFriday";
            this.chkbxDeepFriday.Size = new System.Drawing.Size(37, 17);
            this.chkbxDeepFriday.TabIndex = 9;
            this.chkbxDeepFriday.Text = "Fri";
            this.chkbxDeepFriday.UseVisualStyleBackColor = true;
            this.chkbxDeepFriday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxDeepSaturday
            // 
            this.chkbxDeepSaturday.AutoSize = true;
            this.chkbxDeepSaturday.Location = new System.Drawing.Point(440, 82);
            this.chkbxDeepSaturday.Name = "chkbxDeepSaturday";
            this.chkbxDeepSaturday.Size = new System.Drawing.Size(42, 17);
            this.chkbxDeepSaturday.TabIndex = 10;
            this.chkbxDeepSaturday.Text = "Sat";
            this.chkbxDeepSaturday.UseVisualStyleBackColor = true;
            this.chkbxDeepSaturday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxDeepMonday
            // 
            this.chkbxDeepMonday.AutoSize = true;
            this.chkbxDeepMonday.Location = new System.Drawing.Point(97, 82);
            this.chkbxDeepMonday.Name = "chkbxDeepMonday";
            this.chkbxDeepMonday.Size = new System.Drawing.Size(47, 17);
            this.chkbxDeepMonday.TabIndex = 5;
            this.chkbxDeepMonday.Text = "Mon";
            this.chkbxDeepMonday.UseVisualStyleBackColor = true;
            this.chkbxDeepMonday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // chkbxDeepSunday
            // 
            this.chkbxDeepSunday.AutoSize = true;
            this.chkbxDeepSunday.Location = new System.Drawing.Point(28, 82);
            this.chkbxDeepSunday.Name = "chkbxDeepSunday";
            this.chkbxDeepSunday.Size = new System.Drawing.Size(45, 17);
            this.chkbxDeepSunday.TabIndex = 4;
            this.chkbxDeepSunday.Text = "Sun";
            this.chkbxDeepSunday.UseVisualStyleBackColor = true;
            this.chkbxDeepSunday.CheckedChanged += new System.EventHandler(this.chkbx_CheckedChanged);
            // 
            // lblDeepStop
            // 
            this.lblDeepStop.AutoSize = true;
            this.lblDeepStop.Location = new System.Drawing.Point(166, 31);
            this.lblDeepStop.Name = "lblDeepStop";
            this.lblDeepStop.Size = new System.Drawing.Size(29, 13);
            this.lblDeepStop.TabIndex = 68;
            this.lblDeepStop.Text = "Stop";
            // 
            // lblDeepStart
            // 
            this.lblDeepStart.AutoSize = true;
            this.lblDeepStart.Location = new System.Drawing.Point(39, 31);
            this.lblDeepStart.Name = "lblDeepStart";
            this.lblDeepStart.Size = new System.Drawing.Size(29, 13);
            this.lblDeepStart.TabIndex = 1;
            this.lblDeepStart.Text = "Start";
            // 
            // chkbxEnableDeepScan
            // 
            this.chkbxEnableDeepScan.AutoSize = true;
            this.chkbxEnableDeepScan.Location = new System.Drawing.Point(8, 9);
            this.chkbxEnableDeepScan.Name = "chkbxEnableDeepScan";
            this.chkbxEnableDeepScan.Size = new System.Drawing.Size(116, 17);
            this.chkbxEnableDeepScan.TabIndex = 0;
            this.chkbxEnableDeepScan.Text = "Enable Deep Scan";
            this.chkbxEnableDeepScan.UseVisualStyleBackColor = true;
            this.chkbxEnableDeepScan.CheckedChanged += new System.EventHandler(this.chkbxEnableDeepScan_CheckedChanged);
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSchedule.Location = new System.Drawing.Point(10, 19);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(86, 20);
            this.lblSchedule.TabIndex = 88;
            this.lblSchedule.Text = "Schedule";
            // 
            // panelQuickScan
            // 
            this.panelQuickScan.Controls.Add(this.chkbxEnableQuickScan);
            this.panelQuickScan.Controls.Add(this.lblQuickStart);
            this.panelQuickScan.Controls.Add(this.chkbxQuickSunday);
            this.panelQuickScan.Controls.Add(this.chkbxQuickMonday);
            this.panelQuickScan.Controls.Add(this.chkbxQuickSaturday);
            this.panelQuickScan.Controls.Add(this.chkbxQuickFriday);
            this.panelQuickScan.Controls.Add(this.chkbxQuickThursday);
            this.panelQuickScan.Controls.Add(this.rbtnQuickTime);
            this.panelQuickScan.Controls.Add(this.chkbxQuickTuesday);
            this.panelQuickScan.Controls.Add(this.rbtnQuickScanComplete);
            this.panelQuickScan.Controls.Add(this.chkbxQuickWednesday);
            this.panelQuickScan.Controls.Add(this.lblQuickStop);
            this.panelQuickScan.Location = new System.Drawing.Point(15, 66);
            this.panelQuickScan.Name = "panelQuickScan";
            this.panelQuickScan.Size = new System.Drawing.Size(499, 120);
            this.panelQuickScan.TabIndex = 89;
            // 
            // panelDeepScan
            // 
            this.panelDeepScan.Controls.Add(this.chkbxEnableDeepScan);
            this.panelDeepScan.Controls.Add(this.lblDeepStart);
            this.panelDeepScan.Controls.Add(this.lblDeepStop);
            this.panelDeepScan.Controls.Add(this.rbtnDeepScanComplete);
            this.panelDeepScan.Controls.Add(this.rbtnDeepTime);
            this.panelDeepScan.Controls.Add(this.chkbxDeepSunday);
            this.panelDeepScan.Controls.Add(this.chkbxDeepMonday);
            this.panelDeepScan.Controls.Add(this.chkbxDeepTuesday);
            this.panelDeepScan.Controls.Add(this.chkbxDeepSaturday);
            this.panelDeepScan.Controls.Add(this.chkbxDeepFriday);
            this.panelDeepScan.Controls.Add(this.chkbxDeepThursday);
            this.panelDeepScan.Controls.Add(this.chkbxDeepWednesday);
            this.panelDeepScan.Location = new System.Drawing.Point(15, 205);
            this.panelDeepScan.Name = "panelDeepScan";
            this.panelDeepScan.Size = new System.Drawing.Size(499, 115);
            this.panelDeepScan.TabIndex = 90;
            // 
            // panelOption
            // 
            this.panelOption.Controls.Add(this.lblMissedScanOptions);
            this.panelOption.Controls.Add(this.rbtnDoNotPerformQuickScan);
            this.panelOption.Controls.Add(this.rbtnPerformQuickScan);
            this.panelOption.Controls.Add(this.txtbxQuickScanMinutes);
            this.panelOption.Controls.Add(this.lblMinutesAfter);
            this.panelOption.Controls.Add(this.rbtnPromptUser);
            this.panelOption.Controls.Add(this.tableLayoutPanel1);
            this.panelOption.Location = new System.Drawing.Point(12, 338);
            this.panelOption.Name = "panelOption";
            this.panelOption.Size = new System.Drawing.Size(501, 149);
            this.panelOption.TabIndex = 91;
            // 
            // SchedulingOptionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(577, 499);
            this.ControlBox = false;
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.lblOptions);
            this.Controls.Add(this.gbQuickScan);
            this.Controls.Add(this.lblQuickScan);
            this.Controls.Add(this.gbDeepScan);
            this.Controls.Add(this.lblDeepScan);
            this.Controls.Add(this.panelDeepScan);
            this.Controls.Add(this.panelOption);
            this.Controls.Add(this.panelQuickScan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchedulingOptionsDlg";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelQuickScan.ResumeLayout(false);
            this.panelQuickScan.PerformLayout();
            this.panelDeepScan.ResumeLayout(false);
            this.panelDeepScan.PerformLayout();
            this.panelOption.ResumeLayout(false);
            this.panelOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRandomScanStart;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label lblMissedScanOptions;
        private System.Windows.Forms.RadioButton rbtnDoNotPerformQuickScan;
        private System.Windows.Forms.RadioButton rbtnPerformQuickScan;
        private System.Windows.Forms.Label lblMinutesAfter;
        private System.Windows.Forms.RadioButton rbtnPromptUser;
        private System.Windows.Forms.TextBox txtbxQuickScanMinutes;
        private System.Windows.Forms.TextBox txtbxMinutes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.Label lblOptions;
        private System.Windows.Forms.RadioButton rbtnQuickTime;
        private System.Windows.Forms.RadioButton rbtnQuickScanComplete;
        private System.Windows.Forms.CheckBox chkbxQuickWednesday;
        private System.Windows.Forms.CheckBox chkbxQuickTuesday;
        private System.Windows.Forms.CheckBox chkbxQuickThursday;
        private System.Windows.Forms.CheckBox chkbxQuickFriday;
        private System.Windows.Forms.CheckBox chkbxQuickSaturday;
        private System.Windows.Forms.CheckBox chkbxQuickMonday;
        private System.Windows.Forms.CheckBox chkbxQuickSunday;
        private System.Windows.Forms.Label lblQuickStop;
        private System.Windows.Forms.Label lblQuickStart;
        private System.Windows.Forms.CheckBox chkbxEnableQuickScan;
        private System.Windows.Forms.GroupBox gbQuickScan;
        private System.Windows.Forms.Label lblQuickScan;
        private System.Windows.Forms.GroupBox gbDeepScan;
        private System.Windows.Forms.Label lblDeepScan;
        private System.Windows.Forms.RadioButton rbtnDeepTime;
        private System.Windows.Forms.RadioButton rbtnDeepScanComplete;
        private System.Windows.Forms.CheckBox chkbxDeepWednesday;
        private System.Windows.Forms.CheckBox chkbxDeepTuesday;
        private System.Windows.Forms.CheckBox chkbxDeepThursday;
        private System.Windows.Forms.CheckBox chkbxDeepFriday;
        private System.Windows.Forms.CheckBox chkbxDeepSaturday;
        private System.Windows.Forms.CheckBox chkbxDeepMonday;
        private System.Windows.Forms.CheckBox chkbxDeepSunday;
        private System.Windows.Forms.Label lblDeepStop;
        private System.Windows.Forms.Label lblDeepStart;
        private System.Windows.Forms.CheckBox chkbxEnableDeepScan;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.Panel panelQuickScan;
        private System.Windows.Forms.Panel panelDeepScan;
        private System.Windows.Forms.Panel panelOption;
    }
}
