namespace Obvilix.Console.MMC.AntiVirus
{
    partial class AntiVirusConfigurationDlg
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntiVirusConfigurationDlg));
            this.tcConfigureAntiVirus = new System.Windows.Forms.TabControl();
            this.tabPageUpdates = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabPageProxyServer = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.statusStripConfigureAV = new System.Windows.Forms.StatusStrip();
            this.tsslConfigureAV = new System.Windows.Forms.ToolStripStatusLabel();
            this.tcConfigureAntiVirus.SuspendLayout();
            this.tabPageUpdates.SuspendLayout();
            this.tabPageProxyServer.SuspendLayout();
            this.statusStripConfigureAV.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcConfigureAntiVirus
            // 
            this.tcConfigureAntiVirus.Controls.Add(this.tabPageUpdates);
            this.tcConfigureAntiVirus.Controls.Add(this.tabPageProxyServer);
            this.tcConfigureAntiVirus.Location = new System.Drawing.Point(9, 9);
            this.tcConfigureAntiVirus.Name = "tcConfigureAntiVirus";
            this.tcConfigureAntiVirus.SelectedIndex = 0;
            this.tcConfigureAntiVirus.Size = new System.Drawing.Size(552, 307);
            this.tcConfigureAntiVirus.TabIndex = 0;
            this.tcConfigureAntiVirus.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcConfigureAntiVirus_Selecting);
            // 
            // tabPageUpdates
            // 
            this.tabPageUpdates.BackColor = System.Drawing.Color.Transparent;
            this.tabPageUpdates.Controls.Add(this.panel1);
            this.tabPageUpdates.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpdates.Name = "tabPageUpdates";
            this.tabPageUpdates.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpdates.Size = new System.Drawing.Size(544, 281);
            this.tabPageUpdates.TabIndex = 1;
            this.tabPageUpdates.Text = "tabPageUpdates";
            this.tabPageUpdates.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 282);
            this.panel1.TabIndex = 0;
            // 
            // tabPageProxyServer
            // 
            this.tabPageProxyServer.Controls.Add(this.panel2);
            this.tabPageProxyServer.Location = new System.Drawing.Point(4, 22);
            this.tabPageProxyServer.Name = "tabPageProxyServer";
            this.tabPageProxyServer.Size = new System.Drawing.Size(544, 281);
            this.tabPageProxyServer.TabIndex = 2;
            this.tabPageProxyServer.Text = "tabPageProxyServer";
            this.tabPageProxyServer.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Location = new System.Drawing.Point(-1, -1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(550, 282);
            this.panel2.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(400, 330);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(486, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // statusStripConfigureAV
            // 
            this.statusStripConfigureAV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslConfigureAV});
            this.statusStripConfigureAV.Location = new System.Drawing.Point(0, 362);
            this.statusStripConfigureAV.Name = "statusStripConfigureAV";
            this.statusStripConfigureAV.Size = new System.Drawing.Size(573, 22);
            this.statusStripConfigureAV.SizingGrip = false;
            this.statusStripConfigureAV.TabIndex = 3;
            this.statusStripConfigureAV.Text = "statusStrip1";
            // 
            // tsslConfigureAV
            // 
            this.tsslConfigureAV.Name = "tsslConfigureAV";
            this.tsslConfigureAV.Size = new System.Drawing.Size(0, 17);
            // 
            // AntiVirusConfigurationDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(573, 384);
            this.Controls.Add(this.statusStripConfigureAV);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tcConfigureAntiVirus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AntiVirusConfigurationDlg";
            this.Text = "Obvilix Anti-Virus 4 - Configure";
            this.tcConfigureAntiVirus.ResumeLayout(false);
            this.tabPageUpdates.ResumeLayout(false);
            this.tabPageProxyServer.ResumeLayout(false);
            this.statusStripConfigureAV.ResumeLayout(false);
            this.statusStripConfigureAV.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tcConfigureAntiVirus;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tabPageProxyServer;
        private System.Windows.Forms.StatusStrip statusStripConfigureAV;
        private System.Windows.Forms.ToolStripStatusLabel tsslConfigureAV;
        private System.Windows.Forms.TabPage tabPageUpdates;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
    }
}
