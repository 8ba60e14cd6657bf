using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Fetches the logs of one workstation through the View Logs task, lists them by kind and opens an entry's detail window.
    /// </summary>
    public class ViewLogsDlg : CoreForm, ITaskEventSubscriber
    {
        private const int SCAN_LOGS = 0;
        private const int SYSTEM_LOGS = 1;
        private const int EMAIL_LOGS = 2;

        private ICoreConsole m_ownerConsole;
        private TaskWorkstations m_selectedWorkstations;
        private TaskId m_currentTaskId;
        private WorkstationAntiVirusLogInfo m_wksLogInfo;
        private Tracing m_Tracer;

        private ComboBox m_cmbLogKind;
        private ListView m_lvLogs;
        private Label m_lblStatus;
        private Button m_btnDetails;
        private Button m_btnClose;

        public ViewLogsDlg(ICoreConsole i_coreConsole, TaskWorkstations i_selectedWorkstations)
        {
            m_ownerConsole = i_coreConsole;
            m_selectedWorkstations = i_selectedWorkstations;
            m_Tracer = new Tracing("Anti Virus", "ViewLogsDlg");
            m_wksLogInfo = new WorkstationAntiVirusLogInfo();
            InitializeControls();
            this.Load += new EventHandler(ViewLogsDlg_Load);
        }

        private void InitializeControls()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_ViewLogs_lblViewLogDetail");
            this.ClientSize = new Size(600, 400);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            Label lblView = new Label();
            lblView.Text = AntiVirusResourceMgr.GetString("tag_ViewLogs_lblView");
            lblView.Location = new Point(12, 15);
            lblView.AutoSize = true;

            m_cmbLogKind = new ComboBox();
            m_cmbLogKind.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbLogKind.Location = new Point(100, 12);
            m_cmbLogKind.Width = 250;
            m_cmbLogKind.Items.Add(AntiVirusResourceMgr.GetString("tag_wlv_Rep_ScanHistory"));
            m_cmbLogKind.Items.Add(AntiVirusResourceMgr.GetString("tag_SystemEvents_SystemTabText"));
            m_cmbLogKind.Items.Add(AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_EmailProtection"));
            m_cmbLogKind.SelectedIndex = SCAN_LOGS;
            m_cmbLogKind.SelectedIndexChanged += new EventHandler(cmbLogKind_SelectedIndexChanged);

            m_lvLogs = new ListView();
            m_lvLogs.View = View.Details;
            m_lvLogs.FullRowSelect = true;
            m_lvLogs.MultiSelect = false;
            m_lvLogs.HideSelection = false;
            m_lvLogs.Location = new Point(12, 45);
            m_lvLogs.Size = new Size(576, 280);
            m_lvLogs.Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewLogs_DateTime"), 160);
            m_lvLogs.Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewLogs_lblLog"), 400);
            m_lvLogs.DoubleClick += new EventHandler(btnDetails_Click);
            m_lvLogs.SelectedIndexChanged += new EventHandler(lvLogs_SelectedIndexChanged);

            m_lblStatus = new Label();
            m_lblStatus.Location = new Point(12, 332);
            m_lblStatus.Size = new Size(576, 30);

            m_btnDetails = new Button();
            m_btnDetails.Text = AntiVirusResourceMgr.GetString("tag_ViewLogs_btnDetails");
            m_btnDetails.Location = new Point(432, 367);
            m_btnDetails.Enabled = false;
            m_btnDetails.Click += new EventHandler(btnDetails_Click);

            m_btnClose = new Button();
            m_btnClose.Text = AntiVirusResourceMgr.GetString("tag_QuarEvntDlg_btnClose");
            m_btnClose.Location = new Point(513, 367);
            m_btnClose.DialogResult = DialogResult.Cancel;

            this.CancelButton = m_btnClose;
            this.Controls.AddRange(new Control[] { lblView, m_cmbLogKind, m_lvLogs, m_lblStatus, m_btnDetails, m_btnClose });
        }

        private void ViewLogsDlg_Load(object sender, EventArgs e)
        {
            ViewLogActionParams viewLogTaskParams = new ViewLogActionParams(AntiVirusConstants.antiVirusViewLogs);
            viewLogTaskParams.TaskName = AntiVirusResourceMgr.GetString("tag_ViewLog");
            m_lblStatus.Text = AntiVirusResourceMgr.GetString("tag_vld_RetrievingAntiVirusLogs");
            m_cmbLogKind.Enabled = false;

            Obvilix.Console.SDK.Task currentTask = m_ownerConsole.TaskProcessor.Factory.CreateTask(viewLogTaskParams, m_selectedWorkstations, ETaskTense.ExecuteImmediately);
            currentTask.DisplayOptions = EDisplayOptions.DisplayAfterCompletion;
            m_currentTaskId = currentTask.Id;
            m_ownerConsole.TaskProcessor.SubscribeToTaskEvents(m_currentTaskId, ETaskEventType.TaskCompleted | ETaskEventType.TaskCompletionWithFailure, this);
            m_ownerConsole.TaskProcessor.EnqueueTask(currentTask);
        }

        public void OnTaskEvent(TaskId taskId, Obvilix.Console.SDK.Task task, ETaskEventType taskEventType)
        {
            if (m_currentTaskId != taskId)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { ShowTaskResult(taskId); }));
            }
            else
            {
                ShowTaskResult(taskId);
            }
        }

        private void ShowTaskResult(TaskId taskId)
        {
            string strFailure = null;
            TaskStatus taskStatus = m_ownerConsole.TaskProcessor.GetTaskStatus(taskId);
            if (taskStatus == null)
            {
                strFailure = string.Empty;
            }
            else
            {
                foreach (WorkstationTaskStatus wsTaskStatus in taskStatus.Workstations.All)
                {
                    ViewLogActionResult logResult = wsTaskStatus.ActionResult as ViewLogActionResult;
                    if (wsTaskStatus.ActionResult == null || wsTaskStatus.ActionResult.Failed || logResult == null || logResult.WorkstationAntiVirusLogInfo == null)
                    {
                        strFailure = (wsTaskStatus.ActionResult == null) ? string.Empty : wsTaskStatus.ActionResult.FailureMessage;
                    }
                    else
                    {
                        m_wksLogInfo = logResult.WorkstationAntiVirusLogInfo;
                    }
                }
            }

            if (strFailure != null)
            {
                m_lblStatus.Text = AntiVirusResourceMgr.GetString("tag_vld_FailedToRetrieveAntiVirusLogs") + " " + strFailure;
            }
            else
            {
                m_lblStatus.Text = AntiVirusResourceMgr.GetString("tag_vld_RetrievedAntiVirusLogs");
                m_cmbLogKind.Enabled = true;
            }
            FillLogList();
        }

        private void FillLogList()
        {
            m_lvLogs.BeginUpdate();
            m_lvLogs.Items.Clear();
            switch (m_cmbLogKind.SelectedIndex)
            {
                case SCAN_LOGS:
                    foreach (ScanLogDetails scanLog in m_wksLogInfo.AntiVirusLogs.ScanLogs)
                    {
                        AddLogItem(scanLog.ScannerResult.ScanStart, scanLog.ScanType.GetDescription(), scanLog);
                    }
                    break;
                case SYSTEM_LOGS:
                    foreach (SystemEventLogDetails systemLog in m_wksLogInfo.SystemEventLogs)
                    {
                        AddLogItem(systemLog.EventDate, systemLog.EventDescription.GetDescription(), systemLog);
                    }
                    break;
                case EMAIL_LOGS:
                    foreach (EPLogDetails emailLog in m_wksLogInfo.AntiVirusLogs.EmailProtectionLogs)
                    {
                        AddLogItem(emailLog.Date, emailLog.ActionEnum.GetDescription() + " " + emailLog.Attachment, emailLog);
                    }
                    break;
            }
            m_lvLogs.EndUpdate();
            m_btnDetails.Enabled = false;
        }

        private void AddLogItem(DateTime i_dtEvent, string i_strText, object i_objLog)
        {
            ListViewItem item = new ListViewItem(i_dtEvent.ToString());
            item.SubItems.Add(i_strText);
            item.Tag = i_objLog;
            m_lvLogs.Items.Add(item);
        }

        private void cmbLogKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillLogList();
        }

        private void lvLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_btnDetails.Enabled = (m_lvLogs.SelectedItems.Count == 1);
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            if (m_lvLogs.SelectedItems.Count != 1)
            {
                return;
            }
            object objLog = m_lvLogs.SelectedItems[0].Tag;
            Form detailDlg = null;
            if (objLog is ScanLogDetails)
            {
                detailDlg = new ScanEventDetailDlg((ScanLogDetails)objLog);
            }
            else if (objLog is SystemEventLogDetails)
            {
                detailDlg = new SystemEventDetailDlg((SystemEventLogDetails)objLog);
            }
            else if (objLog is EPLogDetails)
            {
                detailDlg = new EmailEventDetailsDlg((EPLogDetails)objLog);
            }
            if (detailDlg != null)
            {
                try
                {
                    detailDlg.ShowDialog(this);
                }
                catch (Exception ex)
                {
                    m_Tracer.Trace("ViewLogsDlg: detail window failed: " + ex.Message);
                    m_ownerConsole.ShowMessageBox(ex.Message, AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
