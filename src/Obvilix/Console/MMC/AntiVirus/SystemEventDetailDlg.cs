/*
 * Shows one system event log entry in a fixed-size dialog. The constructor builds the controls,
 * replaces their designer captions with localized text from AntiVirusResourceMgr, and then fills
 * the value labels from the given SystemEventLogDetails. The same details are serialized to an XML
 * string once, at construction. That stored string, not the visible label text, is what the copy
 * button puts on the clipboard. The close button only sets DialogResult to OK, which ends the
 * dialog when it was shown modally.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obvilix.Console.SDK;
using Obvilix.Console.MMC.AntiVirus;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class SystemEventDetailDlg : Form
    {
        /// <summary>
        /// XML snapshot taken once in the constructor; anything done to the details object
        /// afterwards does not change what Copy places on the clipboard.
        /// </summary>
        private string m_LogDetailsXMLString = string.Empty;
        private IContainer components;
        private Label lblEventType;
        private Label lblEventTypeInfo;
        private Label lblDate;
        private Label lblDateInfo;
        private Label lblSystemComponent;
        private Label lblSystemComponentInfo;
        private Label lblDescription;
        private Label lblDescriptionInfo;
        private Label lblMoreInfo;
        private Label lblMoreInfoDetail;
        private Button btnCopy;
        private Button btnClose;
        #region constructors

        public SystemEventDetailDlg(
            SystemEventLogDetails systemEventLogDetails
            )
        {
            // The controls must exist before SetLocalizedString and FillData write to their Text
            // properties, so InitializeComponent has to run first.
            InitializeComponent();
            SetLocalizedString();
            FillData(systemEventLogDetails);
            m_LogDetailsXMLString = systemEventLogDetails.ToXMLString();
        }

        #endregion

        /// <summary>
        /// Copies each field into its value label. EventType, SubSystem and EventDescription go
        /// through GetDescription for readable text, EventDate uses its parameterless ToString, and
        /// EventInfo is shown as it is.
        /// </summary>
        private void FillData(SystemEventLogDetails systemEventLogDetails)
        {
            lblEventTypeInfo.Text = systemEventLogDetails.EventType.GetDescription();
            lblDateInfo.Text = systemEventLogDetails.EventDate.ToString();
            lblSystemComponentInfo.Text = systemEventLogDetails.SubSystem.GetDescription();
            lblDescriptionInfo.Text = systemEventLogDetails.EventDescription.GetDescription();
            lblMoreInfoDetail.Text = systemEventLogDetails.EventInfo;
        }

        /// <summary>
        /// Overwrites the designer's fixed English captions, including the window title and both
        /// button captions, with resource strings looked up by key.
        /// </summary>
        private void SetLocalizedString()
        {
            Text = AntiVirusResourceMgr.GetString("tag_System_Event_Detail");
            lblEventType.Text = AntiVirusResourceMgr.GetString("tag_EventType");
            lblDate.Text = AntiVirusResourceMgr.GetString("tag_Date");
            lblSystemComponent.Text = AntiVirusResourceMgr.GetString("tag_System_Component");
            lblDescription.Text = AntiVirusResourceMgr.GetString("tag_ViewQREventDetail_Report_Description");
            lblMoreInfo.Text = AntiVirusResourceMgr.GetString("tag_MoreInfo");
            btnCopy.Text = AntiVirusResourceMgr.GetString("tag_Copy_ClipBoard");
            btnClose.Text = AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_btnClose");
        }

        /// <summary>
        /// Wired to btnClose in InitializeComponent. Assigning DialogResult closes a form shown
        /// with ShowDialog and returns OK to the caller.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, m_LogDetailsXMLString);
        }

        #region Dispose Code

        /// <summary>
        /// Disposes the designer component container only during explicit disposal and only when it
        /// exists, then lets the base Form release its controls and window handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemEventDetailDlg));
            lblEventType = new Label();
            lblEventTypeInfo = new Label();
            lblDate = new Label();
            lblDateInfo = new Label();
            lblSystemComponent = new Label();
            lblSystemComponentInfo = new Label();
            lblDescription = new Label();
            lblDescriptionInfo = new Label();
            lblMoreInfo = new Label();
            lblMoreInfoDetail = new Label();
            btnCopy = new Button();
            btnClose = new Button();
            SuspendLayout();
            // 
            // lblEventType
            // 
            lblEventType.AutoSize = true;
            lblEventType.Location = new System.Drawing.Point(9, 18);
            lblEventType.Name = "lblEventType";
            lblEventType.Size = new System.Drawing.Size(68, 13);
            lblEventType.TabIndex = 0;
            lblEventType.Text = "Event Type: ";
            // 
            // lblEventTypeInfo
            // 
            lblEventTypeInfo.AutoSize = true;
            lblEventTypeInfo.Location = new System.Drawing.Point(158, 18);
            lblEventTypeInfo.Name = "lblEventTypeInfo";
            lblEventTypeInfo.Size = new System.Drawing.Size(59, 13);
            lblEventTypeInfo.TabIndex = 1;
            lblEventTypeInfo.Text = "Information";
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(9, 44);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(33, 13);
            lblDate.TabIndex = 2;
            lblDate.Text = "Date:";
            // 
            // lblDateInfo
            // 
            lblDateInfo.AutoSize = true;
            lblDateInfo.Location = new System.Drawing.Point(158, 44);
            lblDateInfo.Name = "lblDateInfo";
            lblDateInfo.Size = new System.Drawing.Size(123, 13);
            lblDateInfo.TabIndex = 3;
            lblDateInfo.Text = "30/08/2011 2:24:15 PM";
            // 
            // lblSystemComponent
            // 
            lblSystemComponent.AutoSize = true;
            lblSystemComponent.Location = new System.Drawing.Point(9, 72);
            lblSystemComponent.Name = "lblSystemComponent";
            lblSystemComponent.Size = new System.Drawing.Size(101, 13);
            lblSystemComponent.TabIndex = 4;
            lblSystemComponent.Text = "System Component:";
            // 
            // lblSystemComponentInfo
            // 
            lblSystemComponentInfo.AutoSize = true;
            lblSystemComponentInfo.Location = new System.Drawing.Point(158, 72);
            lblSystemComponentInfo.Name = "lblSystemComponentInfo";
            lblSystemComponentInfo.Size = new System.Drawing.Size(94, 13);
            lblSystemComponentInfo.TabIndex = 5;
            lblSystemComponentInfo.Text = "Definition Updates";
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new System.Drawing.Point(9, 101);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(63, 13);
            lblDescription.TabIndex = 6;
            lblDescription.Text = "Description:";
            // 
            // lblDescriptionInfo
            // 
            lblDescriptionInfo.AutoSize = true;
            lblDescriptionInfo.Location = new System.Drawing.Point(158, 101);
            lblDescriptionInfo.Name = "lblDescriptionInfo";
            lblDescriptionInfo.Size = new System.Drawing.Size(140, 13);
            lblDescriptionInfo.TabIndex = 7;
            lblDescriptionInfo.Text = "Definition Update Download";
            // 
            // lblMoreInfo
            // 
            lblMoreInfo.AutoSize = true;
            lblMoreInfo.Location = new System.Drawing.Point(9, 131);
            lblMoreInfo.Name = "lblMoreInfo";
            lblMoreInfo.Size = new System.Drawing.Size(57, 13);
            lblMoreInfo.TabIndex = 8;
            lblMoreInfo.Text = "More info: ";
            // 
            // lblMoreInfoDetail
            // 
            lblMoreInfoDetail.Location = new System.Drawing.Point(161, 131);
            lblMoreInfoDetail.Name = "lblMoreInfoDetail";
            lblMoreInfoDetail.Size = new System.Drawing.Size(228, 29);
            lblMoreInfoDetail.TabIndex = 9;
            lblMoreInfoDetail.Text = "{66F8C343-CA81-48-9252-739D56740A54}";
            // 
            // btnCopy
            // 
            btnCopy.Location = new System.Drawing.Point(12, 181);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new System.Drawing.Size(153, 23);
            btnCopy.TabIndex = 10;
            btnCopy.Text = "C&opy to Clipboard";
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += btnCopy_Click;
            // 
            // btnClose
            // 
            btnClose.Location = new System.Drawing.Point(314, 181);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 11;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += button2_Click;
            // 
            // SystemEventDetailDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(401, 211);
            Controls.Add(btnClose);
            Controls.Add(btnCopy);
            Controls.Add(lblMoreInfoDetail);
            Controls.Add(lblMoreInfo);
            Controls.Add(lblDescriptionInfo);
            Controls.Add(lblDescription);
            Controls.Add(lblSystemComponentInfo);
            Controls.Add(lblSystemComponent);
            Controls.Add(lblDateInfo);
            Controls.Add(lblDate);
            Controls.Add(lblEventTypeInfo);
            Controls.Add(lblEventType);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SystemEventDetailDlg";
            StartPosition = FormStartPosition.CenterParent;
            Text = "System Event Details";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
