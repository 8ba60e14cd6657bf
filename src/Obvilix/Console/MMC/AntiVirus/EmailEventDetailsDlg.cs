/*
 * Shows one email-protection log entry in a fixed-size dialog. The constructor builds the
 * controls, replaces their designer texts with localized labels, and fills in the entry's date,
 * attachment and action. The threat details are rendered as an HTML table in an embedded browser.
 * The entry's XML form is kept in a field so the copy button can put it on the clipboard. Only the
 * row labels are localized; the risk name, level, category, description and advice values are
 * fixed literals written into the HTML.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;



namespace Obvilix.Console.MMC.AntiVirus
{
    public class EmailEventDetailsDlg : Form
    {
        public EmailEventDetailsDlg(EPLogDetails emailProtectionLogs)
        {
            // InitializeComponent has to run first, because the two calls after it write to
            // controls that it creates.
            InitializeComponent();
            SetLocalizedString();
            FormAndPlaceHtml(emailProtectionLogs);
            // Stored after the controls are filled. Until the constructor ends, the field is null
            // and the copy handler would put null on the clipboard.
            m_LogDetailsXMLString = emailProtectionLogs.ToXMLString();
        }

        /// <summary>
        /// Overwrites the English texts set in InitializeComponent with strings looked up by
        /// resource key, including the window caption.
        /// </summary>
        private void SetLocalizedString()
        {
            Text = AntiVirusResourceMgr.GetString("tag_Email_Event_Detail");
            lblDate.Text = AntiVirusResourceMgr.GetString("tag_Date");
            lblAttachment.Text = AntiVirusResourceMgr.GetString("tag_Attachment");
            lblActionTaken.Text = AntiVirusResourceMgr.GetString("tag_ActionTaken");
            lblThreatDetails.Text = AntiVirusResourceMgr.GetString("tag_ThreatDetailsLabel");
            btnCopyToClipboard.Text = AntiVirusResourceMgr.GetString("tag_Copy_ClipBoard");
            btnClose.Text = AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_btnClose");
        }

        /// <summary>
        /// Puts the log entry's values into the value labels and builds the threat-details page.
        /// Passing a null entry throws at the first property read, before the XML string is stored.
        /// </summary>
        private void FormAndPlaceHtml(EPLogDetails emailProtectionLogs)
        {
            lblDateVal.Text = emailProtectionLogs.Date.ToString();
            lblAttachmentVal.Text = emailProtectionLogs.Attachment;
            // GetDescription in ExtensionMethods returns the localized text named by the enum
            // member's DescriptionAttribute, or the member name when it has none.
            lblActionTakenVal.Text = emailProtectionLogs.ActionEnum.GetDescription();

            string resourceCategoryDescription = "Miscellaneous threats include applications that do not fit into other categories or that fall into multiple categories. Miscellaneous threats typically include some form of potentially objectionable functionality that may pose privacy or security risks to users and their PCs.";
            string resourceSecurityImpact = "This is a high risk and should be removed immediately as it may compromise your privacy and security, make dangerous changes to your computer's settings without your knowledge and consent, or severely degrade your computer's performance and stability.";
            
                // Placeholders come in pairs: each even index is a localized row label and the
                // following odd index is its value. The ten arguments therefore make five table
                // rows.
                string threatDetailText = string.Format("<html><body><table style=\"font-size:13;\";> <tr><td style=\"width:auto;\"><b>{0}:</b></td><td>{1}</td></tr>" +
                                        "<tr><td style=\"width:100\"><b>{2}:</b></td><td>{3}</td></tr><tr><td style=\"width:100\"><b>{4}:</b></td>" +
                                        "<td>{5}</td></tr><tr><td style=\"width:100; margin-top:0; vertical-align:text-top \"><b>{6}</b></td>" +
                                        "<td>{7}</td></tr><tr><td style=\"width:100; margin-top:0; vertical-align:text-top \"><b>{8}</b></td>" +
                                        "<td>{9}</td></tr> </table></body></html>",
                                        AntiVirusResourceMgr.GetString("tag_RiskName"), "ELH_Pseudo_3",
                                        AntiVirusResourceMgr.GetString("tag_RiskLevel"), "High",
                                        AntiVirusResourceMgr.GetString("tag_RiskCategory"), "Misc (General)",
                                        AntiVirusResourceMgr.GetString("tag_Report_Description"), resourceCategoryDescription,
                                        AntiVirusResourceMgr.GetString("tag_Advice"), resourceSecurityImpact);


            // Setting DocumentText makes the WebBrowser load this HTML string as its page.
            wbThreatDetails.DocumentText = threatDetailText;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Places the XML captured in the constructor on the clipboard as plain text.
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, m_LogDetailsXMLString);
        }

        /// <summary>
        /// Written once in the constructor and read only by the copy handler.
        /// </summary>
        string m_LogDetailsXMLString = null;

        private IContainer components = null;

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
        /// Places the labels down the left and their value labels at x = 138. The browser sits
        /// inside the bordered panel and is anchored on all four sides so it resizes with the
        /// panel. The sample texts set here are replaced at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmailEventDetailsDlg));
            this.lblDate = new Label();
            this.lblAttachment = new Label();
            this.lblActionTaken = new Label();
            this.lblThreatDetails = new Label();
            this.lblActionTakenVal = new Label();
            this.lblAttachmentVal = new Label();
            this.lblDateVal = new Label();
            this.btnCopyToClipboard = new Button();
            this.btnClose = new Button();
            this.pnlDetails = new Panel();
            this.wbThreatDetails = new WebBrowser();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(14, 17);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(33, 13);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "Date:";
            // 
            // lblAttachment
            // 
            this.lblAttachment.AutoSize = true;
            this.lblAttachment.Location = new Point(14, 43);
            this.lblAttachment.Name = "lblAttachment";
            this.lblAttachment.Size = new Size(64, 13);
            this.lblAttachment.TabIndex = 3;
            this.lblAttachment.Text = "Attachment:";
            // 
            // lblActionTaken
            // 
            this.lblActionTaken.AutoSize = true;
            this.lblActionTaken.Location = new Point(14, 69);
            this.lblActionTaken.Name = "lblActionTaken";
            this.lblActionTaken.Size = new Size(74, 13);
            this.lblActionTaken.TabIndex = 4;
            this.lblActionTaken.Text = "Action Taken:";
            // 
            // lblThreatDetails
            // 
            this.lblThreatDetails.AutoSize = true;
            this.lblThreatDetails.Location = new Point(14, 96);
            this.lblThreatDetails.Name = "lblThreatDetails";
            this.lblThreatDetails.Size = new Size(76, 13);
            this.lblThreatDetails.TabIndex = 5;
            this.lblThreatDetails.Text = "Threat Details:";
            // 
            // lblActionTakenVal
            // 
            this.lblActionTakenVal.AutoSize = true;
            this.lblActionTakenVal.Location = new Point(138, 69);
            this.lblActionTakenVal.Name = "lblActionTakenVal";
            this.lblActionTakenVal.Size = new Size(65, 13);
            this.lblActionTakenVal.TabIndex = 8;
            this.lblActionTakenVal.Text = "Quarantined";
            // 
            // lblAttachmentVal
            // 
            this.lblAttachmentVal.AutoSize = true;
            this.lblAttachmentVal.Location = new Point(138, 43);
            this.lblAttachmentVal.Name = "lblAttachmentVal";
            this.lblAttachmentVal.Size = new Size(66, 13);
            this.lblAttachmentVal.TabIndex = 7;
            this.lblAttachmentVal.Text = "sample4.exe";
            // 
            // lblDateVal
            // 
            this.lblDateVal.AutoSize = true;
            this.lblDateVal.Location = new Point(138, 17);
            this.lblDateVal.Name = "lblDateVal";
            this.lblDateVal.Size = new Size(65, 13);
            this.lblDateVal.TabIndex = 6;
            this.lblDateVal.Text = "09/03/2010";
            // 
            // btnCopyToClipboard
            // 
            this.btnCopyToClipboard.Location = new Point(17, 388);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new Size(153, 24);
            this.btnCopyToClipboard.TabIndex = 10;
            this.btnCopyToClipboard.Text = "Copy To Clipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new EventHandler(this.btnCopyToClipboard_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(399, 388);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(73, 24);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.BorderStyle = BorderStyle.Fixed3D;
            this.pnlDetails.Controls.Add(this.wbThreatDetails);
            this.pnlDetails.Location = new Point(17, 112);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new Size(455, 270);
            this.pnlDetails.TabIndex = 13;
            // 
            // wbThreatDetails
            // 
            this.wbThreatDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.wbThreatDetails.Location = new Point(0, 0);
            this.wbThreatDetails.MinimumSize = new Size(20, 20);
            this.wbThreatDetails.Name = "wbThreatDetails";
            this.wbThreatDetails.Size = new Size(451, 266);
            this.wbThreatDetails.TabIndex = 13;
            // 
            // EmailEventDetailsDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(491, 422);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCopyToClipboard);
            this.Controls.Add(this.lblActionTakenVal);
            this.Controls.Add(this.lblAttachmentVal);
            this.Controls.Add(this.lblDateVal);
            this.Controls.Add(this.lblThreatDetails);
            this.Controls.Add(this.lblActionTaken);
            this.Controls.Add(this.lblAttachment);
            this.Controls.Add(this.lblDate);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailEventDetailsDlg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Email Protection Event Details";
            this.pnlDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblDate;
        private Label lblAttachment;
        private Label lblActionTaken;
        private Label lblThreatDetails;
        private Label lblActionTakenVal;
        private Label lblAttachmentVal;
        private Label lblDateVal;
        private Button btnCopyToClipboard;
        private Button btnClose;
        private Panel pnlDetails;
        private WebBrowser wbThreatDetails;
    }

}
