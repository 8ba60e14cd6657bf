/*
 * Lets the user pick one policy for a set of workstations and queues a reassign-policy task for
 * them on the console's task processor. The caller fills the combo with InitPolicyList and sets
 * SelectedWorkstations, which also fills the read-only list box. OK stays disabled until a real
 * policy, not the placeholder at index 0, is chosen. OK enqueues the task and closes the dialog,
 * and the dialog re-enables its controls when that task reports a preservation point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Groups;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class ReassignPolicyDlg : CoreForm, ITaskEventSubscriber
    {
        private TaskWorkstations m_SelectedWorkstations;
        private AntiVirusServerConfiguration m_AntiVirusServerConfiguration;
        /// <summary>
        /// Id of the last task this dialog queued; OnTaskEvent ignores events for any other task.
        /// </summary>
        private TaskId m_currentTaskId = null;
        private ICoreConsole m_ownerConsole;

        public ReassignPolicyDlg(ICoreConsole ownerConsole, AntiVirusServerConfiguration antiVirusServerConfiguration)
        {
            InitializeComponent();
            SetLocalizedStrings();
            m_AntiVirusServerConfiguration = antiVirusServerConfiguration;
            m_ownerConsole = ownerConsole;
            btnOK.Enabled = false;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The task is queued before closing. With no console or an empty selection, the dialog
            // closes without queuing anything.
            EnqueueReassignPolicyTask();
            Close();
        }

        /// <summary>
        /// Needs a non-null array, and an empty one leaves only the placeholder. Clear resets the
        /// selection to -1, so setting index 0 raises SelectedIndexChanged, which disables OK.
        /// </summary>
        public void InitPolicyList(string[] i_strarrPolicyNames)
        {
            comboBox1.Items.Clear();

            comboBox1.Items.Add(AntiVirusResourceMgr.GetString("tag_ChoosePolicy"));

            if (i_strarrPolicyNames.Length > 0)
            {
                foreach (string policyName in i_strarrPolicyNames)
                    comboBox1.Items.Add(policyName);
            }

            comboBox1.SelectedIndex = 0;
        }

        private void InitWksListBox()
        {
            if (SelectedWorkstations == null)
                return;

            // The array is sized from Count and filled from All, so both must report the same
            // workstations.
            string[] strarrSelectedWksNames = new string[SelectedWorkstations.Count];

            int i = 0;
            foreach (WorkstationTaskStatus wksTaskStatus in SelectedWorkstations.All)
            {
                strarrSelectedWksNames[i++] = wksTaskStatus.WorkstationDisplayName;
            }

            lstbxWks.Items.Clear();
            lstbxWks.Items.AddRange(strarrSelectedWksNames);
        }


        public TaskWorkstations SelectedWorkstations
        {
            get { return m_SelectedWorkstations; }
            set
            {
                m_SelectedWorkstations = value;
                // Assigning refreshes the list box at once, while null leaves its current entries
                // in place.
                InitWksListBox();
            }
        }

        public void OnTaskEvent(TaskId taskId, Task task, ETaskEventType taskEventType)
        {
            // Flags are tested with a mask because the event type can combine several values.
            // Failed or canceled events for this task are received but change nothing here.
            if (m_currentTaskId == taskId && (taskEventType & ETaskEventType.TaskPreservationPointAchieved) == ETaskEventType.TaskPreservationPointAchieved)
            {
                UnfreezeDialog(true);
            }
        }
       
        private void UnfreezeDialog(bool bUnfreeze)
        {
            comboBox1.Enabled = bUnfreeze;
            btnOK.Enabled = bUnfreeze;
        }

        public void EnqueueReassignPolicyTask()
        {
            Task reassignPolicyTsk = null;

            if (SelectedWorkstations != null && SelectedWorkstations.Count > 0)
            {
                ReassignPolicyActionParams reassignPolicyParams = new ReassignPolicyActionParams(AntiVirusConstants.antiVirusReassignPolicy);

                // The selected item's text is the key into PolicyNameToPolicyConfigList, and that
                // entry is serialized as the task's policy settings.
                reassignPolicyParams.PolicySettingsXml =
                    m_AntiVirusServerConfiguration.PolicyNameToPolicyConfigList[comboBox1.SelectedItem.ToString()].ToXmlString();
                reassignPolicyParams.TaskName = AntiVirusResourceMgr.GetString("tag_wlv_ReassignPolicyDisplayName");

                if (m_ownerConsole != null)
                {
                    reassignPolicyTsk = m_ownerConsole.TaskProcessor.Factory.CreateTask(reassignPolicyParams, m_SelectedWorkstations, ETaskTense.Present);

                    // The id is stored before subscribing so OnTaskEvent can match events from
                    // this task.
                    m_currentTaskId = reassignPolicyTsk.Id;

                    // Subscribing before EnqueueTask ensures the subscription exists by the time
                    // the task is queued.
                    m_ownerConsole.TaskProcessor.SubscribeToTaskEvents(m_currentTaskId,
                        ETaskEventType.TaskFailed | ETaskEventType.TaskCanceled | ETaskEventType.TaskPreservationPointAchieved, this);

                    m_ownerConsole.TaskProcessor.EnqueueTask(reassignPolicyTsk);
                }
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex == 0)
            {
                btnOK.Enabled = false;
                return;
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Returns the first group whose name equals strNewGroup exactly, using a case-sensitive
        /// match, or null when none matches.
        /// </summary>
        private GroupId GetGroupIdFromName(string strNewGroup)
        {
            GroupId fromGroupId = null;

            foreach (GroupId grpId in m_ownerConsole.GroupsManager.GetAllGroups())
            {
                if (m_ownerConsole.GroupsManager.GetGroupInfo(grpId).Name.Equals(strNewGroup))
                {
                    fromGroupId = grpId;
                    break;
                }
            }
            return fromGroupId;
        }

        /// <summary>
        /// Scans all groups in order and returns the first whose contents include the workstation.
        /// Groups with null contents are skipped, and null means no group holds it.
        /// </summary>
        private GroupId GetPolicyOfWks(WorkstationId wksId)
        {
            GroupId srcPolicyId = null;

            foreach (GroupId grpId in m_ownerConsole.GroupsManager.GetAllGroups())
            {
                GroupContents grpContent = m_ownerConsole.GroupsManager.GetGroupContents(grpId);

                if (grpContent != null)
                {
                    if (grpContent.Workstations.Contains(wksId))
                    {
                        srcPolicyId = grpId;
                        break;
                    }
                }
            }
            return srcPolicyId;
        }

        /// <summary>
        /// Adds the workstation to the destination group's filter before removing it from the
        /// source, each step under its own lock with Unlock in a finally block. If the second step
        /// fails, the workstation sits in both groups rather than in neither. If a lock comes back
        /// null, that step's change is skipped but Unlock is still called.
        /// </summary>
        private void MoveWksToNewGroup(WorkstationId WksId, GroupId srcGroup, GroupId destGroup)
        {
            LockId addLockId = m_ownerConsole.GroupsManager.Lock(destGroup);
            GroupInfo grpInfoDest = m_ownerConsole.GroupsManager.GetGroupInfo(destGroup);
            try
            {
                if (addLockId != null)
                {
                    grpInfoDest.Filter.AddWorkstation(WksId);
                    m_ownerConsole.GroupsManager.SetGroupInfo(addLockId, destGroup, grpInfoDest);
                }
            }
            finally
            {
                m_ownerConsole.GroupsManager.Unlock(addLockId, destGroup);
            }

            LockId removeLockId = m_ownerConsole.GroupsManager.Lock(srcGroup);
            GroupInfo grpInfoSrc = m_ownerConsole.GroupsManager.GetGroupInfo(srcGroup);
            try
            {
                if (removeLockId != null)
                {
                    grpInfoSrc.Filter.RemoveWorkstation(WksId);
                    m_ownerConsole.GroupsManager.SetGroupInfo(removeLockId, srcGroup, grpInfoSrc);
                }
            }
            finally
            {
                m_ownerConsole.GroupsManager.Unlock(removeLockId, srcGroup);
            }
        }
        #region Private Functions
        private void SetLocalizedStrings()
        {
            lblChosenWks.Text = AntiVirusResourceMgr.GetString("tag_ReassignPolicyDlg_ChosenWks");
            lblAssignPolicy.Text = AntiVirusResourceMgr.GetString("tag_ReassignPolicyDlg_Assignpolicy");
            this.Text = AntiVirusResourceMgr.GetString("tag_ReassignPolicyDlg_Title");
            btnOK.Text = AntiVirusResourceMgr.GetString("tag_RenPolicyDlg_btnOK");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_RenPolicyDlg_btnCancel");
        }
        #endregion
    }
}
