namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class QuarantineEvntDetailsDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuarantineEvntDetailsDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.datagrdvwRiskTraces = new System.Windows.Forms.DataGridView();
            this.webbrwsrRiskDetails = new System.Windows.Forms.WebBrowser();
            this.lblRiskTraces = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagrdvwRiskTraces)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.datagrdvwRiskTraces);
            this.panel1.Controls.Add(this.webbrwsrRiskDetails);
            this.panel1.Controls.Add(this.lblRiskTraces);
            this.panel1.Location = new System.Drawing.Point(2, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(697, 391);
            this.panel1.TabIndex = 1;
            // 
            // datagrdvwRiskTraces
            // 
            this.datagrdvwRiskTraces.AllowUserToAddRows = false;
            this.datagrdvwRiskTraces.AllowUserToDeleteRows = false;
            this.datagrdvwRiskTraces.AllowUserToOrderColumns = true;
            this.datagrdvwRiskTraces.AllowUserToResizeRows = false;
            this.datagrdvwRiskTraces.BackgroundColor = System.Drawing.Color.White;
            this.datagrdvwRiskTraces.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagrdvwRiskTraces.Location = new System.Drawing.Point(6, 283);
            this.datagrdvwRiskTraces.Name = "datagrdvwRiskTraces";
            this.datagrdvwRiskTraces.ReadOnly = true;
            this.datagrdvwRiskTraces.RowHeadersVisible = false;
            this.datagrdvwRiskTraces.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datagrdvwRiskTraces.Size = new System.Drawing.Size(686, 100);
            this.datagrdvwRiskTraces.TabIndex = 4;
            // 
            // webbrwsrRiskDetails
            // 
            this.webbrwsrRiskDetails.Location = new System.Drawing.Point(6, 3);
            this.webbrwsrRiskDetails.MinimumSize = new System.Drawing.Size(20, 20);
            this.webbrwsrRiskDetails.Name = "webbrwsrRiskDetails";
            this.webbrwsrRiskDetails.Size = new System.Drawing.Size(686, 254);
            this.webbrwsrRiskDetails.TabIndex = 3;
            // 
            // lblRiskTraces
            // 
            this.lblRiskTraces.AutoSize = true;
            this.lblRiskTraces.Location = new System.Drawing.Point(3, 265);
            this.lblRiskTraces.Name = "lblRiskTraces";
            this.lblRiskTraces.Size = new System.Drawing.Size(89, 13);
            this.lblRiskTraces.TabIndex = 1;
            this.lblRiskTraces.Text = "Traces in this risk";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(616, 429);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // QuarantineEvntDetailsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 462);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuarantineEvntDetailsDlg";
            this.Text = "Quarantine Event Details";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagrdvwRiskTraces)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblRiskTraces;
        private System.Windows.Forms.WebBrowser webbrwsrRiskDetails;
        private System.Windows.Forms.DataGridView datagrdvwRiskTraces;
    }
}
