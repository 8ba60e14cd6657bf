/*
 * Shows quarantined threats gathered from one or more workstations in a grid, and lets the user
 * restore them, delete them or open the details of one. On load the dialog enqueues a
 * view-quarantine task. Every action goes through EnqueueTask, which creates a fire-and-forget
 * task, stores its id in m_currentTaskId and subscribes the dialog to that task's events.
 * OnTaskEvent reacts only to the completion of that latest id. It re-enables the grid and calls
 * UpdateUI, which branches on the action id to fill, show or prune m_lstQuarInfoItems and then
 * rebuilds the grid from it. Handlers map a grid row index straight to the same index in the list,
 * so the grid is always rebuilt from the list in order and sorting is turned off.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using System.Data;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class ViewQuarantineDlg : CoreForm, ITaskEventSubscriber
    {
        /// <summary>
        /// Quarantine entries from every queried workstation, in grid row order; handlers index it
        /// with DataGridViewRow.Index. It is null until the Load handler creates it, so code that
        /// reads it assumes Load has already run.
        /// </summary>
        List<QuarantineItemInfo> m_lstQuarInfoItems;
        private QuarantineItems m_QuarItems;
        /// <summary>
        /// Id of the most recently enqueued task; events for any other task id are ignored by
        /// OnTaskEvent.
        /// </summary>
        private Obvilix.Console.SDK.TaskId m_currentTaskId;
        private ICoreConsole m_ownerConsole;
        /// <summary>
        /// Workstations the dialog was opened for. When Count is above one, actions target only the
        /// workstations owning the selected rows, and status messages use the generic
        /// multi-workstation wording.
        /// </summary>
        TaskWorkstations m_selectedWorkstation;
        /// <summary>
        /// Passed to the details dialog; the caller sets it through ThreatDetailsXsltPath before
        /// Risk Details is used.
        /// </summary>
        private string m_ThreatDetailsXsltPath;
        Tracing m_Tracer;
        private ITaskProcessor m_taskProcessor;
        /// <summary>
        /// When true, the success message after viewing is always the generic one, with an extra
        /// line noting that other tasks are executing.
        /// </summary>
        bool m_IsWktsListModified;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pctbxQuarantine;
        private System.Windows.Forms.Label lblQuarantine;
        private System.Windows.Forms.Label lblQuarantineDescription;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView datagrdvwRisks;
        private System.Windows.Forms.Label lblQuarantinedRisks;
        private System.Windows.Forms.GroupBox groupBox_Status;
        private System.Windows.Forms.Label lbl_ActionsStatusMessage;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        
        /// <summary>
        /// Stores the console and target workstations and applies localized text; the list is still
        /// empty, so Select All and the action buttons start disabled until the view task
        /// completes.
        /// </summary>
        public ViewQuarantineDlg(ICoreConsole i_coreConsole, TaskWorkstations i_selectedWorkstation, bool i_bIsWktsListModified)
        {
            m_Tracer = new Tracing("Anti Virus", "Anti Virus Velmeto");

            InitializeComponent();
            m_taskProcessor = (i_coreConsole as ICoreBase).TaskProcessor;
            m_QuarItems = new QuarantineItems();
            if (i_coreConsole != null)
            {
                m_ownerConsole = i_coreConsole;
            }

            m_selectedWorkstation = i_selectedWorkstation;
            m_IsWktsListModified = i_bIsWktsListModified;
            SetLocalizedStrings();

            Icon = AntiVirusResourceMgr.GetIcon("AntiVirus_16");

            btnSelectAll.Enabled = false;
            // Passing false never touches m_lstQuarInfoItems, which is still null at this point.
            EnableQuarThreatButtons(false);
        }

        /// <summary>
        /// Delete and Restore follow bState, and Details is enabled only when exactly one row is
        /// selected and its index falls inside the list. For example, 3 selected rows give Delete
        /// and Restore on and Details off. A single selected row whose index lies beyond the list
        /// turns all three off. Any selection count other than one leaves Details off and Delete
        /// and Restore equal to bState.
        /// </summary>
        private void EnableQuarThreatButtons(bool bState)
        {
            bool bEnableRiskDetails = false;
            if (bState)
            {
                if (m_lstQuarInfoItems.Count == 0)
                {
                    // Returns without touching the buttons, so they keep their previous state;
                    // EnqueueTask disables them first, so after an action empties the list they
                    // stay disabled.
                    return; 
                }
                if (datagrdvwRisks.SelectedRows.Count == 1) // Only for 1 item selection
                {
                    if (datagrdvwRisks.SelectedRows[0].Index < m_lstQuarInfoItems.Count)
                    {
                        bEnableRiskDetails = true;
                    }
                    else
                    {
                        bState = false;
                    }
                }
            }

            btnDelete.Enabled = bState;
            btnDetails.Enabled = bEnableRiskDetails;
            btnRestore.Enabled = bState;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds the confirmation text, asks the user, and enqueues the restore task only on OK.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            string strConfirmationMsg = "";
            // Above the item limit, only the count is formatted into the message. Otherwise each
            // selected threat name is listed on its own line, skipping rows whose index is outside
            // the list.
            if (datagrdvwRisks.SelectedRows.Count > (int)AntiVirusConstants.iMaxQuarantineItemsCount)
            {
                strConfirmationMsg = string.Format(AntiVirusResourceMgr.GetString("tag_RestFrmQuarCount_lblConfirmation"), datagrdvwRisks.SelectedRows.Count);
            }
            else
            {
                string strTemp = AntiVirusResourceMgr.GetString("tag_RestFrmQuar_lblConfirmation") + "\n\n";
                for (int i = 0; i < datagrdvwRisks.SelectedRows.Count; i++)
                {
                    if (datagrdvwRisks.SelectedRows[i].Index < m_lstQuarInfoItems.Count)
                    {
                        strTemp = strTemp + m_lstQuarInfoItems[datagrdvwRisks.SelectedRows[i].Index].TName + "\n";
                    }
                }

                strConfirmationMsg = strTemp;
            }
            if (m_ownerConsole.ShowMessageBox(strConfirmationMsg, AntiVirusResourceMgr.GetString("tag_RestFrmQuar_TitleText"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // Restore the Threats
                EnqueueRestoreQuarantineItemTask();
            }
        }

        /// <summary>
        /// Selects grid rows 0 through Count-1, which assumes the grid holds exactly one row per
        /// list item.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int QuarItems = 0; QuarItems < m_lstQuarInfoItems.Count; QuarItems++)
            {
                datagrdvwRisks.Rows[QuarItems].Selected = true;
            }
            EnableQuarThreatButtons(true);
        }

        /// <summary>
        /// The list must exist before InitializeDataGridViewControl runs. The empty grid gets its
        /// headers, the view task is enqueued, and the grid stays disabled until the completion
        /// event re-enables it.
        /// </summary>
        private void ViewQuarantineDlg_Load(object sender, EventArgs e)
        {
            m_lstQuarInfoItems = new List<QuarantineItemInfo>();

            InitializeDataGridViewControl();
            EnqueueGetQuarantineItemsInfoTask();
            UnfreezeDialog(false);
        }

        private void UnfreezeDialog(bool i_bEnabled)
        {
            datagrdvwRisks.Enabled = i_bEnabled;
        }

        /// <summary>
        /// Returns the file-name part of a path. If Path.GetFileName throws, the whole input is
        /// returned with each character from Path.GetInvalidFileNameChars replaced by '-'.
        /// </summary>
        private String GetSafeFileName(string strInputFileName)
        {
            String strFileName = "";
            try
            {
                strFileName = Path.GetFileName(strInputFileName);
            }
            catch (Exception)
            {
                strFileName = strInputFileName; // setting to the same string

                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    strFileName = strFileName.Replace(c.ToString(), "-");
                }
            }
            return strFileName;

        }

        /// <summary>
        /// Builds a new DataTable from m_lstQuarInfoItems on every call and rebinds it, so the grid
        /// always mirrors the list order. Column names are localized strings, and other methods
        /// read the workstation-id cell by the same resource key. Any exception is traced, not
        /// propagated.
        /// </summary>
        private void InitializeDataGridViewControl()
        {
            try
            {
                // Select All is available only when there is at least one item.
                btnSelectAll.Enabled = m_lstQuarInfoItems.Count > 0;

                DataSet ds = new DataSet();
                ds.Tables.Add("RiskDetails");
                ds.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColCompName"));
                ds.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColWksID"));
                ds.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColRiskName"));
                ds.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColDateAdded"));
                ds.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColAgeDays"));
                ds.Tables[0].Columns.Add(AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColFilePath"));
                object[] row = null;

                if (m_lstQuarInfoItems != null)
                {
                    foreach (QuarantineItemInfo item in m_lstQuarInfoItems)
                    {
                        // Age uses the date parts only, so an item added yesterday at 23:59 shows
                        // 1 day at 00:01 today.
                        TimeSpan span = DateTime.Now.Date - item.DT.Date;
                        // Fetches the full workstation-name map for each item and indexes it by
                        // id; an id missing from the dictionary throws, and the catch below traces
                        // it.
                        string strWorkstationName = m_ownerConsole.CreateDataStoreAccessHelper().GetAllWksNames()[item.WorkStationID];
                        // Values follow the column order above: name, workstation id, threat name,
                        // date added, age in days, file path.
                        row = new object[] { strWorkstationName, item.WorkStationID, item.TName, item.DT, span.Days, item.FilePath };
                        ds.Tables[0].Rows.Add(row);
                        row = null;

                    }
                }

                datagrdvwRisks.RowHeadersVisible = false;
                datagrdvwRisks.DataSource = ds.Tables[0];
                datagrdvwRisks.Columns[0].Width = 100;
                // The id column is hidden but kept, because GetDataGrdSelectedWksIds and UpdateUI
                // read it from the selected rows.
                datagrdvwRisks.Columns[1].Visible = false;
                datagrdvwRisks.Columns[2].Width = 150;
                datagrdvwRisks.Columns[3].Width = 115;
                datagrdvwRisks.Columns[4].Width = 80;
                datagrdvwRisks.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                datagrdvwRisks.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight; 
                datagrdvwRisks.Columns[5].Width = 250;
                datagrdvwRisks.RowsDefaultCellStyle.BackColor = Color.White;
                datagrdvwRisks.AlternatingRowsDefaultCellStyle.BackColor = Color.Gainsboro;
                datagrdvwRisks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                datagrdvwRisks.AllowUserToDeleteRows = false;
                // Sorting stays off; a sorted grid would break the row-index-to-list-index mapping
                // that every handler relies on.
                foreach (DataGridViewColumn column in datagrdvwRisks.Columns)
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Replaces the plain label set in SetLocalizedStrings with the label plus the
                // current item count.
                lblQuarantinedRisks.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_lblQuarantinedRisks") + m_lstQuarInfoItems.Count.ToString();
            }
            catch (Exception Ex)
            {
                m_Tracer.Trace("#ERR: View Quarantine FAILED !!" + Ex.Message + "###" + Ex.StackTrace);
            }


        }

        
        /// <summary>
        /// Overwrites the designer text with resource strings; it runs in the constructor after
        /// InitializeComponent.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_TitleText");
            lblQuarantine.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_lblQuarantine");
            lblQuarantineDescription.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_lblQuarantineDescription");
            lblQuarantinedRisks.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_lblQuarantinedRisks");
            lbl_ActionsStatusMessage.Text = AntiVirusResourceMgr.GetString("tag_avui_lblActionsStatusMessage");
            groupBox_Status.Text = AntiVirusResourceMgr.GetString("tag_avui_grBox_Status");
            btnDetails.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_btnDetails");
            btnSelectAll.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_btnSelectAll");
            btnDelete.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_btnDelete");
            btnRestore.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_btnRestore");
            btnClose.Text = AntiVirusResourceMgr.GetString("tag_ViewQuar_btnClose");
        }


        /// <summary>
        /// The view task is hidden from the console's task display, and EnqueueTask always sends
        /// this action to the full m_selectedWorkstation set.
        /// </summary>
        private void EnqueueGetQuarantineItemsInfoTask()
        {
            QuarantineActionParams actionParams = new QuarantineActionParams(AntiVirusConstants.antiVirusViewQuarantine);
            actionParams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_ViewQuarantineDisplayName");
            StatusMessage = AntiVirusResourceMgr.GetString("tag_avui_RetrievingQI");
            EnqueueTask(actionParams, false);
        }

        /// <summary>
        /// Requests the details of the first selected row's item, passing its QID as the task's
        /// optional parameter; the task is hidden from the console display.
        /// </summary>
        private void EnqueueGetQuarantineItemDetailsTask()
        {
            if (datagrdvwRisks.SelectedRows != null)
            {
                if(datagrdvwRisks.SelectedRows.Count>0)
            {
                if (m_lstQuarInfoItems.Count >= datagrdvwRisks.SelectedRows[0].Index)
                {
                    QuarantineActionParams actionParams = new QuarantineActionParams(AntiVirusConstants.antiVirusGetQuarantineItemDetails);
                    actionParams.OptionalParamString = m_lstQuarInfoItems[datagrdvwRisks.SelectedRows[0].Index].QID;
                    actionParams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_GetQuarantineItemDetails");
                    StatusMessage = AntiVirusResourceMgr.GetString("tag_avui_RetrievingQID");
                    EnqueueTask(actionParams, false);
                }
            }
            }
        }

        /// <summary>
        /// Sends an XML list with ItemAction 1 and one Item element per selected QID. For QIDs A
        /// and B the string becomes "&lt;?xml
        /// version='1.0'?&gt;&lt;QuarantineItems&gt;&lt;ItemAction&gt;1&lt;/ItemAction&gt;&lt;Items&gt;&lt;Item&gt;A&lt;/Item&gt;&lt;Item&gt;B&lt;/Item&gt;&lt;/Items&gt;&lt;/QuarantineItems&gt;".
        /// Rows outside the list are skipped, and the task is shown on the console.
        /// </summary>
        private void EnqueueDeleteQuarantineItemTask()
        {
            if (datagrdvwRisks.SelectedRows != null)
            {
            if (datagrdvwRisks.SelectedRows.Count > 0)
            {
                    QuarantineActionParams actionParams = new QuarantineActionParams(AntiVirusConstants.antiVirusDeleteQuarantineItems);
                    string strXMLParams = "<?xml version='1.0'?><QuarantineItems><ItemAction>1</ItemAction><Items>";
                    for (int i = 0; i < datagrdvwRisks.SelectedRows.Count; i++)
                    {
                        if (datagrdvwRisks.SelectedRows[i].Index < m_lstQuarInfoItems.Count)
                        {
                            strXMLParams = strXMLParams + @"<Item>" + m_lstQuarInfoItems[datagrdvwRisks.SelectedRows[i].Index].QID + @"</Item>";
                        }
                    }
                    
                    strXMLParams = strXMLParams + "</Items></QuarantineItems>";
                    actionParams.OptionalParamString = strXMLParams;
                    actionParams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_DeleteQuarantineItems");
                    StatusMessage = AntiVirusResourceMgr.GetString("tag_avui_DeletingQI");
                    EnqueueTask(actionParams, true);
                }
            }
        }

        /// <summary>
        /// Same XML layout as the delete task, but with ItemAction 0; this task is also shown on
        /// the console.
        /// </summary>
        private void EnqueueRestoreQuarantineItemTask()
        {
            if (datagrdvwRisks.SelectedRows != null)
            {
                if (datagrdvwRisks.SelectedRows.Count > 0)
                {
                    QuarantineActionParams actionParams = new QuarantineActionParams(AntiVirusConstants.antiVirusRestoreQuarantineItems);
                    string strXMLParams = "<?xml version='1.0'?><QuarantineItems><ItemAction>0</ItemAction><Items>";
                    for (int i = 0; i < datagrdvwRisks.SelectedRows.Count; i++)
                    {
                        if (datagrdvwRisks.SelectedRows[i].Index < m_lstQuarInfoItems.Count)
                        {
                            strXMLParams = strXMLParams + @"<Item>" + m_lstQuarInfoItems[datagrdvwRisks.SelectedRows[i].Index].QID + @"</Item>";                            
                        }
                    }

                    strXMLParams = strXMLParams + "</Items></QuarantineItems>";
                    actionParams.OptionalParamString = strXMLParams;
                    actionParams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_RestoreQuarantineItems");
                    StatusMessage = AntiVirusResourceMgr.GetString("tag_avui_RestoringQI");
                    EnqueueTask(actionParams, true);
                }
            }
        }
        
        /// <summary>
        /// Disables the action buttons, creates a fire-and-forget task, and records and subscribes
        /// to its id before enqueuing it, so a task that finishes quickly still reaches
        /// OnTaskEvent. Nothing happens when the console is null.
        /// </summary>
        private void EnqueueTask(QuarantineActionParams taskParams, bool bShowTaskInHistory = false)
        {
            Task task = null;
            if (m_ownerConsole != null)
            {
                EnableQuarThreatButtons(false);
                // For actions other than view, with several workstations, the target list is cut
                // down to the workstations owning the selected rows. For example, with W1, W2 and
                // W3 and selected rows from W1 and W3, the task goes to W1 and W3 only.
                if (m_selectedWorkstation.Count > 1 && !(taskParams.ActionId).Equals(AntiVirusConstants.antiVirusViewQuarantine))
                {
                    List<WorkstationId> SelectedWks = GetDataGrdSelectedWksIds();
                    TaskWorkstations taskWkts = GetTaskWks(SelectedWks);
                    task = m_ownerConsole.TaskProcessor.Factory.CreateTask(taskParams, taskWkts, ETaskTense.FireAndForget);
                }
                else
                {
                    task = m_ownerConsole.TaskProcessor.Factory.CreateTask(taskParams, m_selectedWorkstation, ETaskTense.FireAndForget);
                }
                // Tasks hidden here stay out of the console's task display; only delete and
                // restore pass true.
                if (!bShowTaskInHistory)
                {
                    task.DisplayOptions = EDisplayOptions.DoNotDisplayOnConsole;
                }
                // Overwriting the id means completion of any earlier task no longer updates the
                // dialog.
                m_currentTaskId = task.Id;

                m_ownerConsole.TaskProcessor.SubscribeToTaskEvents(m_currentTaskId, ETaskEventType.Completed | ETaskEventType.TaskStatusReady, this);
                m_ownerConsole.TaskProcessor.EnqueueTask(task);
            }
        }

        /// <summary>
        /// Pairs each id with its display name from the data-store map. An id absent from the map
        /// throws KeyNotFoundException.
        /// </summary>
        private TaskWorkstations GetTaskWks(List<WorkstationId> i_selectedWkslist)
        {
            Dictionary<WorkstationId, string> lstWkstData = new Dictionary<WorkstationId, string>();
            lstWkstData = m_ownerConsole.CreateDataStoreAccessHelper().GetAllWksNames();

            List<WorkstationInfo> lstWkstFilterData = new List<WorkstationInfo>();
            foreach (WorkstationId id in i_selectedWkslist)
            {
                string WksDisplayName = lstWkstData[id];
                WorkstationInfo filteredWkst = new WorkstationInfo(id, WksDisplayName);
                lstWkstFilterData.Add(filteredWkst);
            }

            return new TaskWorkstations(lstWkstFilterData);
        }

        /// <summary>
        /// Reads the hidden workstation-id cell of each selected row by its localized header and
        /// keeps each id once. Duplicates are found with List.Contains, which relies on
        /// WorkstationId's Equals.
        /// </summary>
        private List<WorkstationId> GetDataGrdSelectedWksIds()
        {
            List<WorkstationId> SelectedWksIds = new List<WorkstationId>();
            for (int i = 0; i < datagrdvwRisks.SelectedRows.Count; i++)
            {
                if(!SelectedWksIds.Contains(new WorkstationId(datagrdvwRisks.SelectedRows[i].Cells[AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColWksID")].Value.ToString())))
                {
                    SelectedWksIds.Add(new WorkstationId(datagrdvwRisks.SelectedRows[i].Cells[AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColWksID")].Value.ToString()));
                }
            }

            return SelectedWksIds;
        }

        /// <summary>
        /// Collects the ids of workstations whose state is Failed in the given task status.
        /// </summary>
        private List<WorkstationId> GetFailedWksIds(TaskStatus i_TskStatus)
        {
            List<WorkstationId> FailedWksIds = new List<WorkstationId>();
            for (int i = 0; i < i_TskStatus.Workstations.Count; i++)
            {
                if (i_TskStatus.Workstations.All[i].WksState == EWksState.EWksState_Failed)
                {
                    FailedWksIds.Add(i_TskStatus.Workstations.All[i].WorkstationId);
                }
            }

            return FailedWksIds;
        }

        

        public string ThreatDetailsXsltPath
        {
            set { m_ThreatDetailsXsltPath = value; }
            get { return m_ThreatDetailsXsltPath; }
        }

        /// <summary>
        /// Dispatches on the completed task's action id; when the status is null, nothing changes.
        /// </summary>
        private void UpdateUI(bool p, TaskId taskId)
        {
            TaskStatus tskStatus = m_ownerConsole.TaskProcessor.GetTaskStatus(taskId);
            if (tskStatus != null)
            {
                // View: unless every workstation failed, items from each succeeded workstation are
                // appended and tagged with that workstation's id. This lets rows map back to their
                // owner for later per-workstation actions.
                if ((tskStatus.TaskActionParams.ActionId).Equals(AntiVirusConstants.antiVirusViewQuarantine))
                {
                    if (!tskStatus.Workstations.AllWorkstationsFailed)
                    {
                        for (int iWorkstation = 0; iWorkstation < tskStatus.Workstations.Count; iWorkstation++)
                        {
                            if (tskStatus.Workstations.All[iWorkstation].WksState == EWksState.EWksState_Succeeded)
                            {
                                QuarantineActionResult ar = (QuarantineActionResult)tskStatus.Workstations.All[iWorkstation].ActionResult;
                                if (ar.QuarantineItems.QuarItemsList.Count > 0)
                                {
                                    foreach (QuarantineItemInfo item in ar.QuarantineItems.QuarItemsList)
                                    {
                                        item.WorkStationID = (tskStatus.Workstations.All[iWorkstation].WorkstationId);
                                        m_lstQuarInfoItems.Add(item);
                                    }
                                }
                            }
                        }

                        InitializeDataGridViewControl();
                        // Several workstations, or a modified list, get the generic message. A
                        // single workstation gets the message formatted with its display name.
                        if (tskStatus.Workstations.Count > 1 || m_IsWktsListModified)
                        {
                            StatusMessage = AntiVirusResourceMgr.GetString("tag_wlv_SuccessfullyRetrievedQI_Sel_Wkt");
                            if (m_IsWktsListModified)
                            {
                                StatusMessage = StatusMessage + "\n" + AntiVirusResourceMgr.GetString("tag_executing_other_tasks_note");
                            }
                        }
                        else
                        {
                            StatusMessage = String.Format(AntiVirusResourceMgr.GetString("tag_wlv_SuccessfullyRetrievedQI"), tskStatus.Workstations.All[0].WorkstationDisplayName);
                        }
                    }
                    else
                    {
                        // When all fail, only the first workstation's name and failure reason are
                        // reported.
                        StatusMessage = String.Format(AntiVirusResourceMgr.GetString("tag_wlv_FailedToRetrieveQI"), tskStatus.Workstations.All[0].WorkstationDisplayName) + "\n" + AntiVirusResourceMgr.GetString("tag_tar_Reason") + tskStatus.Workstations.All[0].ActionResult.FailureMessage;
                    }
                }
                else if ((tskStatus.TaskActionParams.ActionId).Equals(AntiVirusConstants.antiVirusGetQuarantineItemDetails))
                {

                    // Details requires every workstation to succeed and reads only the first
                    // result. ShowDialog blocks this handler until the details dialog closes.
                    if (tskStatus.Workstations.AllWorkstationsSucceeded)
                    {
                        QuarantineActionResult ar = (QuarantineActionResult)tskStatus.Workstations.All[0].ActionResult;
                        StatusMessage = String.Format(AntiVirusResourceMgr.GetString("tag_wlv_SuccessfullyRetrievedQID"), tskStatus.Workstations.All[0].WorkstationDisplayName);

                        QuarantineEvntDetailsDlg dlg = new QuarantineEvntDetailsDlg(ar.GetCombinedString(ar.ThreatsDetailsInfo), ThreatDetailsXsltPath);
                        dlg.ShowDialog();
                    }
                    else
                    {
                        StatusMessage = String.Format(AntiVirusResourceMgr.GetString("tag_wlv_FailedToRetrieveQID"), tskStatus.Workstations.All[0].WorkstationDisplayName) + "\n" + AntiVirusResourceMgr.GetString("tag_tar_Reason") + tskStatus.Workstations.All[0].ActionResult.FailureMessage;
                    }
                }
                else if ((tskStatus.TaskActionParams.ActionId).Equals(AntiVirusConstants.antiVirusDeleteQuarantineItems)
                    || (tskStatus.TaskActionParams.ActionId).Equals(AntiVirusConstants.antiVirusRestoreQuarantineItems))
                {

                    // Delete and restore: unless every workstation failed, the QIDs of selected
                    // rows are collected, leaving out rows whose workstation failed. Those items
                    // are removed from the list, and the grid is rebuilt from what remains.
                    if (!tskStatus.Workstations.AllWorkstationsFailed)
                    {
                        List<string> lstFQI = new List<string>();
                        List<WorkstationId> FailedWksIds = GetFailedWksIds(tskStatus);
                        // The selection read here is the grid's selection at completion time.
                        for (int i = 0; i < datagrdvwRisks.SelectedRows.Count; i++)
                        {
                            if (datagrdvwRisks.SelectedRows[i].Index < m_lstQuarInfoItems.Count)
                            {                                
                                if (!FailedWksIds.Contains(new WorkstationId(datagrdvwRisks.SelectedRows[i].Cells[AntiVirusResourceMgr.GetString("tag_ViewQuar_dgvColWksID")].Value.ToString())))
                                {
                                    lstFQI.Add(m_lstQuarInfoItems[datagrdvwRisks.SelectedRows[i].Index].QID);
                                }
                            }
                        }
                        
                        // Iterates over a copy because removing from a List while a foreach walks
                        // it throws InvalidOperationException.
                        QuarantineItemInfo[] itemArray = new QuarantineItemInfo[m_lstQuarInfoItems.Count];
                        m_lstQuarInfoItems.CopyTo(itemArray);
                        foreach (QuarantineItemInfo item in itemArray)
                        {
                            // For example, with A on W1 and B on W2 both selected and W2 failed,
                            // lstFQI holds only A. A is removed and B stays listed.
                            if (lstFQI.Contains(item.QID))
                            {
                                m_lstQuarInfoItems.Remove(item);
                            }
                        }

                        InitializeDataGridViewControl();

                        string strSuccesfulMessage = (tskStatus.TaskActionParams.ActionId).Equals(AntiVirusConstants.antiVirusDeleteQuarantineItems) ?
                                                    AntiVirusResourceMgr.GetString("tag_wlv_SuccessfullyDeletedQI") : AntiVirusResourceMgr.GetString("tag_wlv_SuccessfullyRestoredQI");
                        // With more than one target workstation the generic message is used;
                        // otherwise the action message is formatted with the first workstation's
                        // name.
                        if (m_selectedWorkstation.Count > 1)
                        {
                            if (tskStatus.TaskActionParams.ActionId.Equals(AntiVirusConstants.antiVirusDeleteQuarantineItems))
                            {
                                StatusMessage = AntiVirusResourceMgr.GetString("tag_wlv_SuccessfullyDeletedQI_Sel_Wkt");
                            }
                            else
                            {
                                StatusMessage = AntiVirusResourceMgr.GetString("tag_wlv_SuccessfullyRestoredQI_Sel_Wkt");
                            }
                        }
                        else
                        {
                            StatusMessage = String.Format(strSuccesfulMessage, tskStatus.Workstations.All[0].WorkstationDisplayName);
                        }

                    }
                    else
                    {
                        // When all fail, only the first workstation's name and reason appear.
                        string strFailMessage = (tskStatus.TaskActionParams.ActionId).Equals(AntiVirusConstants.antiVirusDeleteQuarantineItems) ?
                                                AntiVirusResourceMgr.GetString("tag_wlv_FailedToDeleteQI") : AntiVirusResourceMgr.GetString("tag_wlv_FailedToRestoreQI");
                        StatusMessage = String.Format(strFailMessage, tskStatus.Workstations.All[0].WorkstationDisplayName) + "\n" + AntiVirusResourceMgr.GetString("tag_tar_Reason") + tskStatus.Workstations.All[0].ActionResult.FailureMessage;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribed for Completed and TaskStatusReady, but acts only when the Completed bit is
        /// set on the current task. It re-enables the grid, refreshes the data when there are
        /// workstations, then recomputes button state from the refreshed list.
        /// </summary>
        public void OnTaskEvent(TaskId taskId, Task task, ETaskEventType taskEventType)
        {
            if (m_currentTaskId == taskId)
            {
                if ((taskEventType & ETaskEventType.Completed) == ETaskEventType.Completed)
                {
                    UnfreezeDialog(true);
                    if (m_selectedWorkstation.Count != 0)
                    {
                        UpdateUI(true, taskId);
                    }
                    EnableQuarThreatButtons(true);
                }
            }
        }

        /// <summary>
        /// Recomputes button state whenever a row becomes current.
        /// </summary>
        private void datagrdvwRisks_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            EnableQuarThreatButtons(true);
        }

        /// <summary>
        /// The grid stays disabled until the details task completes.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            UnfreezeDialog(false);
            EnqueueGetQuarantineItemDetailsTask();
        }

        /// <summary>
        /// The delete confirmation is a fixed text with no item names; on OK the grid is disabled
        /// and the delete task is enqueued.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (m_ownerConsole.ShowMessageBox(AntiVirusResourceMgr.GetString("tag_DelFrmQuar_lblConfirmation"), AntiVirusResourceMgr.GetString("tag_wlv_DeleteQuarantineItems"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                UnfreezeDialog(false);
                EnqueueDeleteQuarantineItemTask();
            }

        }

        /// <summary>
        /// Reads and writes the status group's label text directly.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return this.lbl_ActionsStatusMessage.Text;
            }

            set
            {
                this.lbl_ActionsStatusMessage.Text = value;
            }
        }

        /// <summary>
        /// Keeps the buttons in step with every selection change, including those made by Select
        /// All.
        /// </summary>
        private void datagrdvwRisks_SelectionChanged(object sender, EventArgs e)
        {
            EnableQuarThreatButtons(true);
        }

        /// <summary>
        /// Disposes designer components, then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. Details is the accept button and Close the cancel
        /// button, and the Text values set here are replaced by SetLocalizedStrings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewQuarantineDlg));
            this.pctbxQuarantine = new System.Windows.Forms.PictureBox();
            this.lblQuarantine = new System.Windows.Forms.Label();
            this.lblQuarantineDescription = new System.Windows.Forms.Label();
            this.btnDetails = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.datagrdvwRisks = new System.Windows.Forms.DataGridView();
            this.lblQuarantinedRisks = new System.Windows.Forms.Label();
            this.groupBox_Status = new System.Windows.Forms.GroupBox();
            this.lbl_ActionsStatusMessage = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxQuarantine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagrdvwRisks)).BeginInit();
            this.groupBox_Status.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pctbxQuarantine
            // 
            this.pctbxQuarantine.Image = ((System.Drawing.Image)(resources.GetObject("pctbxQuarantine.Image")));
            this.pctbxQuarantine.Location = new System.Drawing.Point(12, 15);
            this.pctbxQuarantine.Name = "pctbxQuarantine";
            this.pctbxQuarantine.Size = new System.Drawing.Size(48, 48);
            this.pctbxQuarantine.TabIndex = 0;
            this.pctbxQuarantine.TabStop = false;
            // 
            // lblQuarantine
            // 
            this.lblQuarantine.AutoSize = true;
            this.lblQuarantine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuarantine.Location = new System.Drawing.Point(66, 15);
            this.lblQuarantine.Name = "lblQuarantine";
            this.lblQuarantine.Size = new System.Drawing.Size(69, 13);
            this.lblQuarantine.TabIndex = 1;
            this.lblQuarantine.Text = "Quarantine";
            // 
            // lblQuarantineDescription
            // 
            this.lblQuarantineDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuarantineDescription.Location = new System.Drawing.Point(66, 34);
            this.lblQuarantineDescription.Name = "lblQuarantineDescription";
            this.lblQuarantineDescription.Size = new System.Drawing.Size(624, 29);
            this.lblQuarantineDescription.TabIndex = 2;
            this.lblQuarantineDescription.Text = "The Quarantine screen displays all risks quarantined by Obvilix Anti Virus.You can review individual risk details, restore risks from Quarantine,or delete Quarantined risks from your computer.";
            // 
            // btnDetails
            // 
            this.btnDetails.Location = new System.Drawing.Point(372, 3);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(105, 23);
            this.btnDetails.TabIndex = 4;
            this.btnDetails.Text = "Risk Details...";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AutoSize = true;
            this.btnSelectAll.Location = new System.Drawing.Point(3, 3);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 5;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.Location = new System.Drawing.Point(228, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(138, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete from Computer";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.AutoSize = true;
            this.btnRestore.Location = new System.Drawing.Point(84, 3);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(138, 23);
            this.btnRestore.TabIndex = 7;
            this.btnRestore.Text = "Restore from Quarantine";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(631, 434);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(77, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // datagrdvwRisks
            // 
            this.datagrdvwRisks.AllowUserToAddRows = false;
            this.datagrdvwRisks.BackgroundColor = System.Drawing.SystemColors.Window;
            this.datagrdvwRisks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.datagrdvwRisks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagrdvwRisks.Location = new System.Drawing.Point(12, 88);
            this.datagrdvwRisks.Name = "datagrdvwRisks";
            this.datagrdvwRisks.ReadOnly = true;
            this.datagrdvwRisks.Size = new System.Drawing.Size(696, 271);
            this.datagrdvwRisks.TabIndex = 10;
            this.datagrdvwRisks.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagrdvwRisks_RowEnter);
            this.datagrdvwRisks.SelectionChanged += new System.EventHandler(this.datagrdvwRisks_SelectionChanged);
            // 
            // lblQuarantinedRisks
            // 
            this.lblQuarantinedRisks.AutoSize = true;
            this.lblQuarantinedRisks.Location = new System.Drawing.Point(12, 72);
            this.lblQuarantinedRisks.Name = "lblQuarantinedRisks";
            this.lblQuarantinedRisks.Size = new System.Drawing.Size(106, 13);
            this.lblQuarantinedRisks.TabIndex = 9;
            this.lblQuarantinedRisks.Text = "Quarantined Risks: 4";
            // 
            // groupBox_Status
            // 
            this.groupBox_Status.Controls.Add(this.lbl_ActionsStatusMessage);
            this.groupBox_Status.Location = new System.Drawing.Point(12, 365);
            this.groupBox_Status.Name = "groupBox_Status";
            this.groupBox_Status.Size = new System.Drawing.Size(696, 60);
            this.groupBox_Status.TabIndex = 11;
            this.groupBox_Status.TabStop = false;
            this.groupBox_Status.Text = "Status";
            // 
            // lbl_ActionsStatusMessage
            // 
            this.lbl_ActionsStatusMessage.Location = new System.Drawing.Point(6, 16);
            this.lbl_ActionsStatusMessage.Name = "lbl_ActionsStatusMessage";
            this.lbl_ActionsStatusMessage.Size = new System.Drawing.Size(684, 41);
            this.lbl_ActionsStatusMessage.TabIndex = 0;
            this.lbl_ActionsStatusMessage.Text = "Retrieving Action Status";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnSelectAll);
            this.flowLayoutPanel1.Controls.Add(this.btnRestore);
            this.flowLayoutPanel1.Controls.Add(this.btnDelete);
            this.flowLayoutPanel1.Controls.Add(this.btnDetails);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(9, 431);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(613, 31);
            this.flowLayoutPanel1.TabIndex = 12;
            // 
            // ViewQuarantineDlg
            // 
            this.AcceptButton = this.btnDetails;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(720, 468);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.groupBox_Status);
            this.Controls.Add(this.datagrdvwRisks);
            this.Controls.Add(this.lblQuarantinedRisks);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblQuarantineDescription);
            this.Controls.Add(this.lblQuarantine);
            this.Controls.Add(this.pctbxQuarantine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ViewQuarantineDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Obvilix Anti Virus";
            this.Load += new System.EventHandler(this.ViewQuarantineDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pctbxQuarantine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagrdvwRisks)).EndInit();
            this.groupBox_Status.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
