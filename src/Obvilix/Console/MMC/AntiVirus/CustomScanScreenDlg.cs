using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Custom scan of one workstation: browses its drives and folders remotely, picks the scan areas and enqueues the custom scan.
    /// </summary>
    public class CustomScanScreenDlg : CoreForm, ITaskEventSubscriber
    {
        private ICoreConsole m_ownerConsole;
        private TaskWorkstations m_selectedWorkstations;
        private Dictionary<TaskId, TreeNode> m_dictPendingTasks = new Dictionary<TaskId, TreeNode>();
        private Tracing m_Tracer;

        private CheckBox m_chkDrivesAndFolders;
        private Button m_btnBrowse;
        private TreeView m_tvFileSystem;
        private CheckBox m_chkRunningProcess;
        private CheckBox m_chkRegistry;
        private CheckBox m_chkCookies;
        private CheckBox m_chkShutdown;
        private Button m_btnScanNow;
        private Button m_btnCancel;

        public CustomScanScreenDlg(ICoreConsole i_coreConsole, TaskWorkstations i_selectedWorkstations)
        {
            m_ownerConsole = i_coreConsole;
            m_selectedWorkstations = i_selectedWorkstations;
            m_Tracer = new Tracing("Anti Virus", "CustomScanScreenDlg");
            InitializeControls();
        }

        public TaskWorkstations SelectedWorkstations
        {
            get { return m_selectedWorkstations; }
            set
            {
                if (!value.WorkstationIds.SequenceEqual(m_selectedWorkstations.WorkstationIds))
                {
                    m_tvFileSystem.Nodes.Clear();
                    UpdateScanNowButton();
                }
                m_selectedWorkstations = value;
            }
        }

        private void InitializeControls()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_CustomScanScrnDlg_TitleText");
            this.ClientSize = new Size(440, 430);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            m_chkDrivesAndFolders = new CheckBox();
            m_chkDrivesAndFolders.Text = AntiVirusResourceMgr.GetString("tag_CustomScanScrnDlg_chkbxDrivesAndFolders");
            m_chkDrivesAndFolders.Location = new Point(12, 12);
            m_chkDrivesAndFolders.Size = new Size(320, 24);
            m_chkDrivesAndFolders.Checked = true;
            m_chkDrivesAndFolders.CheckedChanged += new EventHandler(chkDrivesAndFolders_CheckedChanged);

            m_btnBrowse = new Button();
            m_btnBrowse.Text = AntiVirusResourceMgr.GetString("tag_CustomScanScrnDlg_btnBrowse");
            m_btnBrowse.Location = new Point(353, 12);
            m_btnBrowse.Click += new EventHandler(btnBrowse_Click);

            m_tvFileSystem = new TreeView();
            m_tvFileSystem.CheckBoxes = true;
            m_tvFileSystem.Location = new Point(12, 42);
            m_tvFileSystem.Size = new Size(416, 230);
            m_tvFileSystem.BeforeExpand += new TreeViewCancelEventHandler(tvFileSystem_BeforeExpand);
            m_tvFileSystem.AfterCheck += new TreeViewEventHandler(tvFileSystem_AfterCheck);

            m_chkRunningProcess = CreateAreaCheckBox("tag_CustomScanScrnDlg_chkbxScanRunningProcess", 280);
            m_chkRegistry = CreateAreaCheckBox("tag_CustomScanScrnDlg_chkbxScanRegistry", 305);
            m_chkCookies = CreateAreaCheckBox("tag_CustomScanScrnDlg_chkbxScanCookies", 330);
            m_chkShutdown = CreateAreaCheckBox("tag_CustomScanScrnDlg_chkbxShutdownComputer", 355);

            m_btnScanNow = new Button();
            m_btnScanNow.Text = AntiVirusResourceMgr.GetString("tag_CustomScanScrnDlg_btnScanNow");
            m_btnScanNow.Location = new Point(272, 395);
            m_btnScanNow.Enabled = false;
            m_btnScanNow.Click += new EventHandler(btnScanNow_Click);

            m_btnCancel = new Button();
            m_btnCancel.Text = AntiVirusResourceMgr.GetString("tag_BrowseFoldrDlg_btnCancel");
            m_btnCancel.Location = new Point(353, 395);
            m_btnCancel.DialogResult = DialogResult.Cancel;

            this.CancelButton = m_btnCancel;
            this.Controls.AddRange(new Control[] { m_chkDrivesAndFolders, m_btnBrowse, m_tvFileSystem, m_chkRunningProcess, m_chkRegistry, m_chkCookies, m_chkShutdown, m_btnScanNow, m_btnCancel });
        }

        private CheckBox CreateAreaCheckBox(string i_strResourceKey, int i_iTop)
        {
            CheckBox chkArea = new CheckBox();
            chkArea.Text = AntiVirusResourceMgr.GetString(i_strResourceKey);
            chkArea.Location = new Point(12, i_iTop);
            chkArea.Size = new Size(416, 24);
            chkArea.CheckedChanged += new EventHandler(chkArea_CheckedChanged);
            return chkArea;
        }

        private void EnqueueEnumTask(TreeNode i_parentNode, string i_strRoot)
        {
            EnumRemoteFileSystemParams enumParams = new EnumRemoteFileSystemParams(AntiVirusConstants.antiVirusEnumRemoteFileSystem, i_strRoot, false);
            enumParams.TaskName = AntiVirusResourceMgr.GetString("tag_CustomScanScrnDlg_btnBrowse");
            Obvilix.Console.SDK.Task enumTask = m_ownerConsole.TaskProcessor.Factory.CreateTask(enumParams, m_selectedWorkstations, ETaskTense.ExecuteImmediately);
            if (enumTask == null)
            {
                return;
            }
            enumTask.DisplayOptions = EDisplayOptions.DoNotDisplayOnConsole;
            lock (m_dictPendingTasks)
            {
                m_dictPendingTasks[enumTask.Id] = i_parentNode;
            }
            m_ownerConsole.TaskProcessor.SubscribeToTaskEvents(enumTask.Id, ETaskEventType.TaskCompleted | ETaskEventType.TaskCompletionWithFailure, this);
            m_ownerConsole.TaskProcessor.EnqueueTask(enumTask);
        }

        public void OnTaskEvent(TaskId taskId, Obvilix.Console.SDK.Task task, ETaskEventType taskEventType)
        {
            TreeNode parentNode;
            lock (m_dictPendingTasks)
            {
                if (!m_dictPendingTasks.TryGetValue(taskId, out parentNode))
                {
                    return;
                }
                m_dictPendingTasks.Remove(taskId);
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { FillNodes(taskId, parentNode); }));
            }
            else
            {
                FillNodes(taskId, parentNode);
            }
        }

        private void FillNodes(TaskId i_taskId, TreeNode i_parentNode)
        {
            TreeNodeCollection nodes = (i_parentNode == null) ? m_tvFileSystem.Nodes : i_parentNode.Nodes;
            nodes.Clear();

            TaskStatus taskStatus = m_ownerConsole.TaskProcessor.GetTaskStatus(i_taskId);
            if (taskStatus == null)
            {
                return;
            }
            foreach (WorkstationTaskStatus wsTaskStatus in taskStatus.Workstations.All)
            {
                EnumRemoteFileSystemActionResult enumResult = wsTaskStatus.ActionResult as EnumRemoteFileSystemActionResult;
                if (enumResult == null || enumResult.Failed)
                {
                    string strFailure = (wsTaskStatus.ActionResult == null) ? string.Empty : wsTaskStatus.ActionResult.FailureMessage;
                    m_Tracer.Trace("CustomScanScreenDlg: EnumFileSystem failed: " + strFailure);
                    m_ownerConsole.ShowMessageBox(strFailure, AntiVirusResourceMgr.GetString("tag_ErrorMsgBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                if (string.IsNullOrEmpty(enumResult.EnumFileSystemResult))
                {
                    continue;
                }
                foreach (string strItem in enumResult.EnumFileSystemResult.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    FAVBROWSEITEM browseItem = new FAVBROWSEITEM(false);
                    if (!browseItem.ExtractParam(strItem, "", "", FAVRemoteScanType.FAVRemoteScanType_Use_AE))
                    {
                        continue;
                    }
                    AVTreeNode node = new AVTreeNode();
                    node.lParam = browseItem;
                    node.Text = string.IsNullOrEmpty(browseItem.cstrDisplayName) ? browseItem.cstrInternalName : browseItem.cstrDisplayName;
                    node.Checked = (i_parentNode != null && i_parentNode.Checked);
                    if (browseItem.Type != FAVBrowseItemType.FAVBrowseItem_File)
                    {
                        node.Nodes.Add(new TreeNode(string.Empty));
                    }
                    nodes.Add(node);
                }
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            m_tvFileSystem.Nodes.Clear();
            EnqueueEnumTask(null, string.Empty);
        }

        private void tvFileSystem_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            AVTreeNode node = e.Node as AVTreeNode;
            if (node == null || node.IsAlreadyExpanded)
            {
                return;
            }
            node.IsAlreadyExpanded = true;
            EnqueueEnumTask(node, node.lParam.cstrInternalName);
        }

        private void tvFileSystem_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                SetChildrenChecked(e.Node.Nodes, e.Node.Checked);
            }
            UpdateScanNowButton();
        }

        private void SetChildrenChecked(TreeNodeCollection i_nodes, bool i_bChecked)
        {
            foreach (TreeNode node in i_nodes)
            {
                node.Checked = i_bChecked;
                SetChildrenChecked(node.Nodes, i_bChecked);
            }
        }

        private void chkDrivesAndFolders_CheckedChanged(object sender, EventArgs e)
        {
            m_tvFileSystem.Enabled = m_chkDrivesAndFolders.Checked;
            m_btnBrowse.Enabled = m_chkDrivesAndFolders.Checked;
            UpdateScanNowButton();
        }

        private void chkArea_CheckedChanged(object sender, EventArgs e)
        {
            UpdateScanNowButton();
        }

        private void GetCheckedPaths(TreeNodeCollection i_nodes, List<string> io_lstPaths)
        {
            foreach (TreeNode node in i_nodes)
            {
                AVTreeNode avNode = node as AVTreeNode;
                if (avNode == null)
                {
                    continue;
                }
                if (avNode.Checked && avNode.lParam.bSelectable)
                {
                    io_lstPaths.Add(avNode.lParam.cstrInternalName);
                }
                else
                {
                    GetCheckedPaths(avNode.Nodes, io_lstPaths);
                }
            }
        }

        private List<string> GetSelectedPaths()
        {
            List<string> lstPaths = new List<string>();
            if (m_chkDrivesAndFolders.Checked)
            {
                GetCheckedPaths(m_tvFileSystem.Nodes, lstPaths);
            }
            return lstPaths;
        }

        private void UpdateScanNowButton()
        {
            bool bFoldersOk = !m_chkDrivesAndFolders.Checked || GetSelectedPaths().Count > 0;
            bool bAnyArea = m_chkDrivesAndFolders.Checked || m_chkRunningProcess.Checked || m_chkRegistry.Checked || m_chkCookies.Checked;
            m_btnScanNow.Enabled = bFoldersOk && bAnyArea;
        }

        private void btnScanNow_Click(object sender, EventArgs e)
        {
            StringBuilder sbFileList = new StringBuilder();
            foreach (string strPath in GetSelectedPaths())
            {
                sbFileList.Append("<PATHNAME>").Append(SecurityElement.Escape(strPath)).Append("</PATHNAME>");
            }

            ScanActionParams scanTaskActionparams = new ScanActionParams(AntiVirusConstants.antiVirusScan_Custom);
            scanTaskActionparams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_CustomScan");
            scanTaskActionparams.OptionalParamString = string.Format(@"<SCANSETTING><SCANTYPE>2</SCANTYPE><SHUTDOWN>{0}</SHUTDOWN><SCANAREA><PROCESSES>{1}</PROCESSES><REGISTRY>{2}</REGISTRY><COOKIES>{3}</COOKIES><FILELIST>{4}</FILELIST></SCANAREA></SCANSETTING>",
                m_chkShutdown.Checked ? 1 : 0, m_chkRunningProcess.Checked ? 1 : 0, m_chkRegistry.Checked ? 1 : 0, m_chkCookies.Checked ? 1 : 0, sbFileList.ToString());

            Obvilix.Console.SDK.Task scanTask = m_ownerConsole.TaskProcessor.Factory.CreateTask(scanTaskActionparams, m_selectedWorkstations, ETaskTense.Present);
            if (scanTask != null)
            {
                m_ownerConsole.TaskProcessor.EnqueueTask(scanTask);
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
