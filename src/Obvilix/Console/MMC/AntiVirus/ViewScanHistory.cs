/*
 * Shows the anti-virus scan history of the selected workstations in a grid, fetched by a view-logs
 * task that runs through the console's task processor. On load the form enqueues the task and
 * disables its controls. When the processor reports completion through OnTaskEvent, UpdateUI
 * merges each successful workstation's scan logs into one shared list, adds a grid row per log and
 * sets the status text. Each row keeps its position in that list in a hidden column, so Details
 * and double-click open the matching log even after the grid is sorted or filtered by the risks
 * checkbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class ViewScanHistory : CoreForm, ITaskEventSubscriber
    {
        private Tracing m_Tracer;
        /// <summary>
        /// Id of the task enqueued by EnqueueTask; OnTaskEvent ignores events for any other task.
        /// </summary>
        private TaskId m_currentTaskId;
        private ICoreConsole m_ownerConsole;
        private TaskWorkstations m_selectedWorkstations;
        /// <summary>
        /// Accumulates the scan logs of every workstation that answered; the hidden index column of
        /// each grid row is a position in its ScanLogs list.
        /// </summary>
        private WorkstationAntiVirusLogInfo WorkstationAntiVirusLogInfo;
        /// <summary>
        /// When true, a note is appended to the partial-failure and success status messages.
        /// </summary>
        private bool m_IsWktsListModified;
        public ViewScanHistory(ICoreConsole i_coreConsole, TaskWorkstations i_selectedWorkstations, bool i_bIsWktsListModified)
        {
            InitializeComponent();

            // A null console leaves m_ownerConsole unset, and EnqueueTask then queues nothing, so
            // the controls frozen on load stay disabled.
            if (i_coreConsole != null)
            {
                m_ownerConsole = i_coreConsole;
            }
            SetLocalizedStrings();

            m_selectedWorkstations = i_selectedWorkstations;
            m_IsWktsListModified = i_bIsWktsListModified;
            m_Tracer = new Tracing("Anti Virus", "Anti Virus Velmeto");
            WorkstationAntiVirusLogInfo = new WorkstationAntiVirusLogInfo();
            // Runs after m_Tracer is created so that a failure while building the grid can be
            // traced.
            InitializeDataGridViewControl();

        }
        /// <summary>
        /// Replaces the designer's fixed texts with strings from the resource manager.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_TitleText");

            lblScanTitle.Text = AntiVirusResourceMgr.GetString("tag_wlv_Rep_ScanHistory");
            lblScanDesc.Text = AntiVirusResourceMgr.GetString("tag_ScanHistoryDesc");
            chkThreatFound.Text = AntiVirusResourceMgr.GetString("tag_ScanWithRisk");
            groupBox_Status.Text = AntiVirusResourceMgr.GetString("tag_avui_grBox_Status");
            btnDetails.Text = AntiVirusResourceMgr.GetString("tag_BtnDetails");
            btnClose.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_btnClose");
        }
        private void InitializeDataGridViewControl()
        {
            try
            {
                // Removes the seven designer-defined columns; the grid then builds its columns
                // from the DataTable bound below.
                dgvScanHistory.Columns.Clear();
                DataTable dt = new DataTable();
                // Hidden column holding each row's position in ScanLogs, used by the Details
                // handlers.
                dt.Columns.Add("index");
                // Typed as DateTime so the descending sort below is chronological; the strings
                // added by UpdateAntivirusScanLogDetails are converted into dates by the
                // DataTable.
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_StartDtTime"), typeof(DateTime));
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_DurationMin"));
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_ColScanType"));
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_WksName"));
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_TotalRisk"));
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_RisksCleared"));
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_wlv_ColumnDefVersion"));
                dt.Columns.Add(AntiVirusResourceMgr.GetString("tag_ColRunType"));

                BindingSource bindingSrc = new BindingSource();
                bindingSrc.DataSource = dt;

                dgvScanHistory.DataSource = bindingSrc;
                // Column 0 is the index column added first to the DataTable.
                dgvScanHistory.Columns[0].Visible = false;
                dgvScanHistory.RowHeadersVisible = false;

                //To change the alignment of total risks, risks cleared and definition version
                dgvScanHistory.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvScanHistory.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvScanHistory.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                //to change the color of the rows
                dgvScanHistory.RowsDefaultCellStyle.BackColor = Color.White;
                dgvScanHistory.AlternatingRowsDefaultCellStyle.BackColor = Color.Gainsboro;

                dgvScanHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvScanHistory.AllowUserToDeleteRows = false;

                //to set the width of the columns
                foreach (DataGridViewColumn col in dgvScanHistory.Columns)
                {
                    col.Width = 120;
                }

                // Looks the column up by its localized header, which is also the DataTable column
                // name, and sorts newest scans first.
                dgvScanHistory.Sort(dgvScanHistory.Columns[AntiVirusResourceMgr.GetString("tag_StartDtTime")], System.ComponentModel.ListSortDirection.Descending);
            }
            catch (Exception ex)
            {
                // Any failure is only traced; the form still opens with whatever grid state was
                // reached.
                m_Tracer.Trace("#ERR: View Scan Details FAILED !!" + ex.Message + "###" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fetches the full id-to-name map from the data store on every call and returns an empty
        /// string when the id is not in it.
        /// </summary>
        private string GetWksNameFromId(WorkstationId WorkStationID)
        {
            Dictionary<WorkstationId, string> oWksId = new Dictionary<WorkstationId, string>();
            oWksId = m_ownerConsole.CreateDataStoreAccessHelper().GetAllWksNames();
            if (oWksId.Keys.Contains(WorkStationID))
            {
                return oWksId[WorkStationID];
            }
            return "";
        }

        private void UpdateAntivirusScanLogDetails(List<ScanLogDetails> lstScanLogDetails)
        {
            DataTable dt = (dgvScanHistory.DataSource as BindingSource).DataSource as DataTable;

            // Numbers rows 0, 1, 2… in list order, so the value stored in the hidden column equals
            // the log's position in the list passed in.
            int index = 0;
            foreach (ScanLogDetails scanLogDetails in lstScanLogDetails)
            {
                // The difference is shown as TimeSpan text, for example a scan from 10:00:00 to
                // 10:02:30 shows 00:02:30.
                TimeSpan durInSec = scanLogDetails.ScannerResult.ScanEnd - scanLogDetails.ScannerResult.ScanStart;
                // Values follow the DataTable column order: index, start, duration, scan type
                // (prefixed with the aborted text when the scan was aborted), workstation name,
                // total found, total cleaned, threat database, run type.
                dt.Rows.Add(new string[]
                    {
                        index.ToString(),
                        scanLogDetails.ScannerResult.ScanStart.ToString(),
                        durInSec.ToString(),
                        scanLogDetails.IsScanAborted  ?
                        AntiVirusResourceMgr.GetString("tag_ScanAborted")+" "+scanLogDetails.ScanType.GetDescription() :
                        scanLogDetails.ScanType.GetDescription(),
                        GetWksNameFromId(scanLogDetails.WksId),
                        scanLogDetails.ScannerResult.TotalFound.ToString(),
                        scanLogDetails.CleanerResult.Total.ToString(),
                        scanLogDetails.ThreatDB,
                        scanLogDetails.RunType.GetDescription()
                     });
                index++;
            }
        }

        /// <summary>
        /// Reads the finished task's status and fills the grid and status label from it; the first
        /// parameter is not read.
        /// </summary>
        private void UpdateUI(Boolean p, TaskId taskId)
        {
            TaskStatus taskStatus = m_ownerConsole.TaskProcessor.GetTaskStatus(taskId);
            bool isDetailsEnabled = false;
            if (taskStatus != null)
            {
                if (taskStatus.TaskActionParams.ActionId.Equals(AntiVirusConstants.antiVirusViewLogs))
                {
                    int failureCount = 0;
                    StringBuilder failedWksList = new StringBuilder();
                    // Failed workstations are collected into a comma-separated name list;
                    // successful ones have their scan logs appended to the shared list.
                    foreach (WorkstationTaskStatus wsTaskStatus in taskStatus.Workstations.All)
                    {
                        if (wsTaskStatus.ActionResult.Failed)
                        {
                            if (failureCount > 0)
                            {
                                failedWksList.Append(", ");
                            }
                            failedWksList.Append(GetWksNameFromId(wsTaskStatus.WorkstationId));
                            failureCount++;
                        }
                        else
                        {
                            ViewLogActionResult logResult = (ViewLogActionResult)wsTaskStatus.ActionResult;
                            WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs = WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs.Concat(logResult.WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs).ToList();
                        }
                    }
                    UpdateAntivirusScanLogDetails(WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs);
                    // True when no logs were gathered; passed to FreezeDialog as the freeze flag,
                    // so Details is enabled only when there is at least one log.
                    isDetailsEnabled = (WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs.Count == 0);

                    // Every workstation failed: the reason shown is the failure message of the
                    // first workstation only.
                    if (failureCount == taskStatus.Workstations.All.Count())
                    {
                        StatusMessage = AntiVirusResourceMgr.GetString("tag_ScanHistoryFailed") + "\n" + AntiVirusResourceMgr.GetString("tag_tar_Reason") + taskStatus.Workstations.All[0].ActionResult.FailureMessage;
                    }
                    else if (failureCount > 0)
                    {
                        StatusMessage = string.Format(AntiVirusResourceMgr.GetString("tag_ScanHistoryExcept"), failedWksList.ToString());

                        if (m_IsWktsListModified)
                        {
                            StatusMessage += "\n" + AntiVirusResourceMgr.GetString("tag_executing_other_tasks_note");
                        }
                    }
                    else
                    {
                        StatusMessage = string.Format(AntiVirusResourceMgr.GetString("tag_ScanHistorySuccess"));
                        if (m_IsWktsListModified)
                        {
                            StatusMessage += "\n" + AntiVirusResourceMgr.GetString("tag_executing_other_tasks_note");
                        }
                    }
                }
            }
            else
            {
                // No status is available for the task, so only the failure text is shown.
                StatusMessage = AntiVirusResourceMgr.GetString("tag_ScanHistoryFailed");
            }
            FreezeDialog(false, isDetailsEnabled);
        }

        /// <summary>
        /// The first flag disables the grid, Close and the checkbox; the second disables Details on
        /// its own, so Details can stay off while the rest is usable.
        /// </summary>
        private void FreezeDialog(Boolean i_bFreeze, bool i_bFreezeDetails)
        {
            dgvScanHistory.Enabled = !i_bFreeze;
            btnClose.Enabled = !i_bFreeze;
            btnDetails.Enabled = !i_bFreezeDetails;
            chkThreatFound.Enabled = !i_bFreeze;
        }

        private void EnqueueTask(ViewLogActionParams taskParams)
        {
            Obvilix.Console.SDK.Task currentTask = null;

            if (m_ownerConsole != null)
            {
                // The task targets the workstations passed to the constructor and is created to
                // execute immediately.
                currentTask = m_ownerConsole.TaskProcessor.Factory.CreateTask(taskParams, m_selectedWorkstations, ETaskTense.ExecuteImmediately);
                currentTask.DisplayOptions = EDisplayOptions.DisplayAfterCompletion;
                // The id is stored and the subscription made before the task is enqueued, so the
                // form is already listening when the task completes.
                m_currentTaskId = currentTask.Id;
                m_ownerConsole.TaskProcessor.SubscribeToTaskEvents(m_currentTaskId, ETaskEventType.TaskCompleted | ETaskEventType.TaskCompletionWithFailure,
                                                                                                                                    this);
                m_ownerConsole.TaskProcessor.EnqueueTask(currentTask);
            }
        }

        private void EnqueueGetScanInfoTask()
        {
            ViewLogActionParams viewLogTaskParams = new ViewLogActionParams(AntiVirusConstants.antiVirusViewLogs);
            viewLogTaskParams.TaskName = AntiVirusResourceMgr.GetString("tag_ViewLog");
            StatusMessage = string.Format(AntiVirusResourceMgr.GetString("tag_RetrievingScanHistory"));
            EnqueueTask(viewLogTaskParams);
        }

        public void OnTaskEvent(TaskId taskId, Obvilix.Console.SDK.Task task, ETaskEventType taskEventType)
        {
            // Acts only on this form's task and only when the event carries the TaskCompleted
            // flag.
            if (m_currentTaskId == taskId && (taskEventType & ETaskEventType.TaskCompleted) == ETaskEventType.TaskCompleted)
            {
                // Unfreezes everything first; UpdateUI then sets Details again from the number of
                // logs gathered.
                FreezeDialog(false, false);
                UpdateUI(true, taskId);
            }
        }

        private void ViewScanHistory_Load(object sender, EventArgs e)
        {
            EnqueueGetScanInfoTask();
            // Controls stay disabled until OnTaskEvent receives the completion of the task just
            // enqueued.
            FreezeDialog(true, true); // Freeze all controls
        }

        /// <summary>
        /// Function Name   : StatusMessage
        /// Description     : This function used to set value of status message label
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return lbl_ActionsStatusMessage.Text;
            }
            set
            {
                lbl_ActionsStatusMessage.Text = value;
            }
        }

        private void dgvScanHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // e.RowIndex is -1 for a header double-click, which is ignored.
            if (dgvScanHistory.SelectedRows.Count > 0)
            {
                if (e.RowIndex >= 0)
                {
                    // Reads the hidden index of the selected row rather than using e.RowIndex,
                    // because sorting and filtering change row positions; a row showing index 4
                    // opens ScanLogs[4].
                    int rowIndex = int.Parse(dgvScanHistory.SelectedRows[0].Cells[0].Value.ToString());
                    ScanEventDetailDlg scanEventViewerDlg = new ScanEventDetailDlg(WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs[rowIndex]);
                    scanEventViewerDlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Also runs on Enter, since the designer sets Details as the form's AcceptButton.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            if (dgvScanHistory.SelectedRows.Count > 0)
            {
                int rowIndex = int.Parse(dgvScanHistory.SelectedRows[0].Cells[0].Value.ToString());
                ScanEventDetailDlg scanEventViewerDlg = new ScanEventDetailDlg(WorkstationAntiVirusLogInfo.AntiVirusLogs.ScanLogs[rowIndex]);
                scanEventViewerDlg.ShowDialog();
            }
        }

        private void chkThreatFound_CheckedChanged(object sender, EventArgs e)
        {
            BindingSource bindingsrc = (BindingSource)dgvScanHistory.DataSource;
            if (bindingsrc != null)
            {
                if (chkThreatFound.Checked)
                {
                    // The total-risks column holds strings, so this is a string comparison: "0" is
                    // excluded, while "5" or "12" compare greater than "0" and stay visible. The
                    // brackets allow spaces in the localized column name.
                    bindingsrc.Filter = string.Format("[{0}] > '0'", AntiVirusResourceMgr.GetString("tag_TotalRisk"));
                }
                else
                {
                    // An empty filter shows every row again.
                    bindingsrc.Filter = "";
                }
            }
        }

        /// <summary>
        /// Enables Details whenever a row is selected, independent of FreezeDialog's setting.
        /// </summary>
        private void dgvScanHistory_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvScanHistory.SelectedRows.Count > 0)
            {
                btnDetails.Enabled = true;
            }
            else
            {
                btnDetails.Enabled = false;
            }
        }
    }
}
