/*
 * Builds a dialog where the user assigns one of four actions to threat types shown in a
 * three-level tree: one root, eleven category nodes under it, and individual threat types under
 * each category. The constructor fills a context menu and an image list, builds the tree, puts the
 * same four icons on a radio-button legend and checks Allow. Choosing a radio button or a
 * context-menu item passes an image index to SetImageToNode, which changes the icon of the node
 * held in m_CurrentTreeNode and, for the root or a category, of the nodes beneath it.
 * m_CurrentTreeNode is the shared state: selecting a node or right-clicking it sets it, and every
 * action applies to it. Selecting or right-clicking a threat type also shows its localized
 * description.
 */
using System;
using System.Text;
using Obvilix.Console.SDK;
using Obvilix.Console.MMC.AntiVirus;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class ThreatActionsDlg : Obvilix.Console.SDK.CoreForm 
    {
        public ThreatActionsDlg() : base()
        {
            // Creates the tree, radio buttons, label and buttons. Every later step in the
            // constructor uses these controls, so this call must come first.
            InitializeComponent();
            // The designer code declares m_ContextMenuStrip and m_imageList but never creates
            // them, so they are created here, before FillContextMenuStrip and InitializeImageList
            // fill them.
            m_ContextMenuStrip = new ContextMenuStrip();
            m_imageList = new ImageList();
            // Needs both the new strip and the tree created above, because it attaches the strip
            // to the tree and subscribes to the strip's ItemClicked event.
            FillContextMenuStrip();
            // Replaces the fixed English captions set in InitializeComponent with resource
            // strings.
            SetLocalizedStrings();
            // Fills the image list before InitializeTreeCtrl hands it to the tree, so the tree's
            // default index 0 already refers to an icon when the nodes appear.
            InitializeImageList();
            InitializeTreeCtrl();
            ShowImageOnRadioButton();
            // Checking rbtnAllow raises rbtnAllow_CheckedChanged, which calls SetImageToNode(1).
            // If m_CurrentTreeNode is still null at that point, the call returns without changing
            // any icon.
            SetControlsStatus();
            // Replaces the icon that InitializeComponent loaded from the form's resource file.
            base.Icon= AntiVirusResourceMgr.GetIcon("AntiVirus_16");
        }

        #region Button Events

        /// <summary>
        /// btnCancel is also the form's CancelButton and carries DialogResult Cancel, so pressing
        /// Escape and clicking this button both end the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// btnOK is the form's AcceptButton, so pressing Enter reaches this handler as well. The
        /// handler only closes the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region  Context Menu Strip Event

        /// <summary>
        /// Handles a click on any of the four action items for the node in m_CurrentTreeNode. It
        /// first clears the check mark on every other item, so that at most one item appears
        /// checked. It then maps the clicked item's text to an image index. The texts are fetched
        /// with the same resource keys FillContextMenuStrip used to build the items, so each item
        /// matches its own branch.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string strAllow = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_Allow");
            string strReportOnly = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_ReportOnly");
            string strQurantine = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_Quarantine");
            string strDelete = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_Delete");
            // Each item in the strip is cast to ToolStripMenuItem, both here and in the loop
            // below. Adding a separator or any other item type to the strip would make the loop's
            // cast throw InvalidCastException.
            ToolStripMenuItem operationToolStripMenuItem = (ToolStripMenuItem)e.ClickedItem;
            ToolStripMenuItem othersToolStripMenuItem = null;

            for (int i = 0; i < m_ContextMenuStrip.Items.Count; i++)
            {
                othersToolStripMenuItem = (ToolStripMenuItem)m_ContextMenuStrip.Items[i];
                // The clicked item is skipped, so its own checked state, which CheckOnClick
                // toggles, is left alone.
                if (othersToolStripMenuItem != null && !othersToolStripMenuItem.Equals(operationToolStripMenuItem))
                {
                    if (othersToolStripMenuItem.Checked == true)
                    {
                        othersToolStripMenuItem.Checked = false;
                    }
                }
            }
            // The comparison ignores case under the current culture, and the first matching branch
            // wins. If two action strings were localized identically, the earlier action would
            // always be chosen. Example: clicking the Delete item fails the first three tests,
            // reaches the last branch and passes 2, the Delete icon's index.
            if (strAllow.Equals(e.ClickedItem.Text, StringComparison.CurrentCultureIgnoreCase))
            {
                SetImageToNode(1);
            }
            else if (strReportOnly.Equals(e.ClickedItem.Text, StringComparison.CurrentCultureIgnoreCase))
            {
                SetImageToNode(0);
            }
            else if (strQurantine.Equals(e.ClickedItem.Text, StringComparison.CurrentCultureIgnoreCase))
            {
                SetImageToNode(3);
            }
            else if (strDelete.Equals(e.ClickedItem.Text, StringComparison.CurrentCultureIgnoreCase))
            {
                SetImageToNode(2);
            }
        }

        #endregion

        #region TreeCtrl Events

        /// <summary>
        /// Right-clicking does not change the TreeView's SelectedNode, so this handler records the
        /// node under the cursor itself. Without that, a context-menu action would apply to
        /// whichever node was selected earlier.
        /// </summary>
        private void treeViewThreatsTypes_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (treeViewThreatsTypes.GetNodeAt(e.X,e.Y) !=null)
                {
                    // The menu is attached only when the click lands on a node and is detached
                    // otherwise, so right-clicking empty tree space shows no menu.
                    treeViewThreatsTypes.ContextMenuStrip = m_ContextMenuStrip;
                     // The description box follows the right-clicked node, even though the tree's
                     // selection stays where it was.
                     ShowDescription(treeViewThreatsTypes.GetNodeAt(e.X,e.Y).Text);
                    // This is set on mouse down, before the menu opens, so the item chosen from
                    // the menu is applied to this node by SetImageToNode.
                    m_CurrentTreeNode = treeViewThreatsTypes.GetNodeAt(e.X, e.Y);
                }
                else
                {
                    treeViewThreatsTypes.ContextMenuStrip = null;
                }
            }
        }

        /// <summary>
        /// Keyboard or left-click selection also moves m_CurrentTreeNode, so radio-button and menu
        /// actions then apply to the selected node. The root and category texts have no description
        /// entry, so selecting them clears the description box.
        /// </summary>
        private void treeViewThreatsTypes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            m_CurrentTreeNode = e.Node;
            ShowDescription(e.Node.Text);
        }
        #endregion

        #region RadioButton Events

        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the button being checked.
        /// The Checked test lets only the newly checked button act. The event does not fire when a
        /// button that is already checked is clicked again.
        /// </summary>
        private void rbtnAllow_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAllow.Checked == true)
            {
                // Update the TreeView
                SetImageToNode(1);
            }
        }

        /// <summary>
        /// Index 0 is the ReportOnly icon, the first one InitializeImageList adds.
        /// </summary>
        private void rbtnReportOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnReportOnly.Checked == true)
            {
                // Update the TreeView
                SetImageToNode(0);
            }
        }

        /// <summary>
        /// Index 3 is the Quarantine icon, the last one added to the image list.
        /// </summary>
        private void rbtnQuarantine_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnQuarantine.Checked == true)
            {
                // Update the TreeView
                SetImageToNode(3);
            }
        }

        /// <summary>
        /// Index 2 is the Delete icon, the third one in the image list.
        /// </summary>
        private void rbtnDelete_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnDelete.Checked == true)
            {
                // Update the TreeView
                SetImageToNode(2);
            }
        }
        #endregion

        #region private Functions
        /// <summary>
        /// Every visible caption is replaced with a resource string, including the long explanation
        /// in lblDescription, so the designer texts are overwritten at run time.
        /// </summary>
        private void SetLocalizedStrings()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_TitleText");
            btnOK.Text = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_btnOK");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_btnCancel");
            lblDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_lblDescription");
            grpbxThreatActions.Text = AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_grpbxThreatActions");
            // The seven leading spaces match the designer text. They keep each caption clear of
            // the icon that ShowImageOnRadioButton places at the top left of the button; without
            // them, image and text would overlap.
            rbtnAllow.Text = "       " + AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnAllow");
            rbtnDelete.Text = "       " + AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnDelete");
            rbtnQuarantine.Text = "       " + AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnQuarantine");
            rbtnReportOnly.Text = "       " + AntiVirusResourceMgr.GetString("tag_ThreatActionsDlg_rbtnReportOnly");

        }

        /// <summary>
        /// Builds a fixed three-level tree. Level 0 is one root for the default action, level 1
        /// holds eleven categories, and level 2 holds the individual threat types. SetImageToNode
        /// relies on these levels to decide how far an action spreads, and ShowDescription has
        /// entries only for level-2 texts.
        /// </summary>
        private void InitializeTreeCtrl()
        {
            // Nodes without their own ImageIndex use the tree's ImageIndex 0, the ReportOnly icon,
            // until an action sets an index on them.
            treeViewThreatsTypes.ImageList = m_imageList;
            treeViewThreatsTypes.ImageIndex = 0;
            treeViewThreatsTypes.Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TDefaultAction"));
            // The categories are added in this order, and the child lists below refer to them by
            // position: 0 TAdware, 1 TCookie, 2 TDialer, 3 TLowRiskSoftware, 4 TMalware, 5 TMisc,
            // 6 TPotlITRisk, 7 TRemCtrlTool, 8 TSurveillanceTool, 9 TVirus, 10 TWorm. Inserting,
            // removing or reordering a category here shifts those positions and puts the threat
            // types below under the wrong parent.
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdware"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCookie"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TDialer"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TLowRiskSoftware"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMalware"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMisc"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlITRisk"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRemCtrlTool"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSurveillanceTool"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirus"));
            treeViewThreatsTypes.Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWorm"));
            // Level-2 nodes are attached by category position. The blocks for 8 and 7 come before
            // those for 5 and 6, which does no harm, because the parent is chosen by index and not
            // by the order of these calls. Within each category, the on-screen order of children
            // is the order of the calls.
            treeViewThreatsTypes.Nodes[0].Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareGeneral"));
            treeViewThreatsTypes.Nodes[0].Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareDownloader"));
            treeViewThreatsTypes.Nodes[0].Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareInstaller"));
            treeViewThreatsTypes.Nodes[0].Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TBrowserPlugin"));
            treeViewThreatsTypes.Nodes[0].Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_THijacker"));
            treeViewThreatsTypes.Nodes[0].Nodes[0].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TToolbar"));
            treeViewThreatsTypes.Nodes[0].Nodes[1].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCookieGeneral"));
            treeViewThreatsTypes.Nodes[0].Nodes[2].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TDialerGeneral"));
            treeViewThreatsTypes.Nodes[0].Nodes[2].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPornDialer"));
            treeViewThreatsTypes.Nodes[0].Nodes[3].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareBundler"));
            treeViewThreatsTypes.Nodes[0].Nodes[3].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TJokeProgram"));
            treeViewThreatsTypes.Nodes[0].Nodes[3].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TLowRiskAdware"));
            treeViewThreatsTypes.Nodes[0].Nodes[3].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TP2PProgram"));
            treeViewThreatsTypes.Nodes[0].Nodes[3].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlPrivRisk"));
            treeViewThreatsTypes.Nodes[0].Nodes[3].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlyUnwantdPrgrm"));
            treeViewThreatsTypes.Nodes[0].Nodes[4].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TBackdoor"));
            treeViewThreatsTypes.Nodes[0].Nodes[4].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TExploit"));
            treeViewThreatsTypes.Nodes[0].Nodes[4].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMalwareGeneral"));
            treeViewThreatsTypes.Nodes[0].Nodes[4].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRootkit"));
            treeViewThreatsTypes.Nodes[0].Nodes[4].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSecDisabler"));
            treeViewThreatsTypes.Nodes[0].Nodes[4].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojan"));
            treeViewThreatsTypes.Nodes[0].Nodes[4].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanDownloader"));
            // Nodes[8] is the TSurveillanceTool category from the list above.
            treeViewThreatsTypes.Nodes[0].Nodes[8].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCommKeyLoggr"));
            treeViewThreatsTypes.Nodes[0].Nodes[8].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TKeyLoggr"));
            treeViewThreatsTypes.Nodes[0].Nodes[8].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPassCracker"));
            treeViewThreatsTypes.Nodes[0].Nodes[8].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPassRecovery"));
            treeViewThreatsTypes.Nodes[0].Nodes[8].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSurveillanceGeneral"));
            treeViewThreatsTypes.Nodes[0].Nodes[8].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSysSnooper"));
            // Nodes[7] is the TRemCtrlTool category.
            treeViewThreatsTypes.Nodes[0].Nodes[7].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCommRemCtrlTool"));
            treeViewThreatsTypes.Nodes[0].Nodes[7].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TEMailFlooder"));
            treeViewThreatsTypes.Nodes[0].Nodes[7].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TNuker"));
            treeViewThreatsTypes.Nodes[0].Nodes[7].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRAT"));
            treeViewThreatsTypes.Nodes[0].Nodes[7].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanFTP"));
            treeViewThreatsTypes.Nodes[0].Nodes[7].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanTelnet"));
            treeViewThreatsTypes.Nodes[0].Nodes[7].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TZombieBot"));
            treeViewThreatsTypes.Nodes[0].Nodes[5].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMiscGeneral"));
            treeViewThreatsTypes.Nodes[0].Nodes[5].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRogueSecPrgrm"));
            treeViewThreatsTypes.Nodes[0].Nodes[6].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlyDangerTool"));
            treeViewThreatsTypes.Nodes[0].Nodes[6].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TUnauthPrgrm"));
            // Nodes[9] is TVirus, which receives eleven threat types, the most of any category.
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusBoot"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusGeneric"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusJava"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusLinux"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacIntel"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacPPC"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacro"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusVBS"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW32"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW64"));
            treeViewThreatsTypes.Nodes[0].Nodes[9].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW95"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormGeneric"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormJava"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormLinux"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacIntel"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacPPC"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacro"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormVBS"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW32"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW64"));
            treeViewThreatsTypes.Nodes[0].Nodes[10].Nodes.Add(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW95"));
            // Expanding everything shows every threat type, so the user can select or right-click
            // a node at any level without opening its parents first.
            treeViewThreatsTypes.ExpandAll();
        }

        /// <summary>
        /// Creates one checkable item per action and attaches the strip to the tree. The item texts
        /// come from the same resource keys that ContextMenuStrip_ItemClicked compares against, so
        /// changing a key in one method requires the same change in the other.
        /// </summary>
        private void FillContextMenuStrip()
        {
            ToolStripMenuItem allowToolStripMenuItem = new ToolStripMenuItem(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_Allow"));
            ToolStripMenuItem reportOnlyToolStripMenuItem = new ToolStripMenuItem(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_ReportOnly"));
            ToolStripMenuItem quarantineToolStripMenuItem = new ToolStripMenuItem(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_Quarantine"));
            ToolStripMenuItem deleteToolStripMenuItem = new ToolStripMenuItem(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_Context_Delete"));

            // CheckOnClick makes an item toggle its own check mark when clicked.
            // ContextMenuStrip_ItemClicked then clears the other items, which makes the four items
            // behave like radio buttons.
            allowToolStripMenuItem.CheckOnClick = true;
            reportOnlyToolStripMenuItem.CheckOnClick = true;
            quarantineToolStripMenuItem.CheckOnClick = true;
            deleteToolStripMenuItem.CheckOnClick = true;

            // Items are added in the order Allow, ReportOnly, Quarantine, Delete. That is the
            // on-screen menu order and does not depend on the image-list order.
            m_ContextMenuStrip.Items.Add(allowToolStripMenuItem);
            m_ContextMenuStrip.Items.Add(reportOnlyToolStripMenuItem);
            m_ContextMenuStrip.Items.Add(quarantineToolStripMenuItem);
            m_ContextMenuStrip.Items.Add(deleteToolStripMenuItem);
            m_ContextMenuStrip.Opacity = 100;
            m_ContextMenuStrip.AutoSize = true;
            m_ContextMenuStrip.BackColor = System.Drawing.SystemColors.Window;
            
           if (m_ContextMenuStrip != null)
            {
                // The strip is attached here so it exists before any right-click.
                // treeViewThreatsTypes_MouseDown later detaches or reattaches it depending on
                // where the user clicks.
                treeViewThreatsTypes.ContextMenuStrip = m_ContextMenuStrip;
                // treeViewThreatsTypes.ContextMenuStrip is the same object as m_ContextMenuStrip.
                // The handler is therefore bound to the strip itself and stays in place when
                // MouseDown detaches and reattaches the strip.
                treeViewThreatsTypes.ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked); 
                
            }
        }
        /// <summary>
        /// Maps a node's display text back to a threat type. It compares the text, ignoring case
        /// under the current culture, with the resource string of each level-2 label, and shows the
        /// matching description resource. Each branch looks up its label again, so one call can
        /// make dozens of resource lookups before it finds a match.
        /// </summary>
        private void ShowDescription(string i_strNodeText)
        {
            // Null or empty text leaves the current description untouched instead of clearing it.
            if (!String.IsNullOrEmpty(i_strNodeText))
            {
                // Example: the node built from tag_ThreatActnDlg_TRootkit fails every earlier
                // comparison, matches at the TRootkit branch and shows
                // tag_ThreatActnDlg_TRootkitDesc. The root and category texts have no branch, so
                // they fall through to the final else, which empties the box. If two threat types
                // shared the same localized label, the earlier branch would win for both.
                if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareGeneral"), StringComparison.CurrentCultureIgnoreCase))
                { 
                    rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareGeneralDesc"); 
                }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareDownloader"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareDownloaderDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareInstaller"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareInstallerDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TBrowserPlugin"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TBrowserPluginDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_THijacker"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_THijackerDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TToolbar"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TToolbarDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCookieGeneral"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCookieGeneralDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TDialerGeneral"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TDialerGeneralDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPornDialer"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPornDialerDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareBundler"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TAdwareBundlerDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TJokeProgram"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TJokeProgramDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TLowRiskAdware"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TLowRiskAdwareDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TP2PProgram"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TP2PProgramDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlPrivRisk"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlPrivRiskDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlyUnwantdPrgrm"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlyUnwantdPrgrmDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TBackdoor"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TBackdoorDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TExploit"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TExploitDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMalwareGeneral"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMalwareGeneralDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRootkit"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRootkitDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSecDisabler"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSecDisablerDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojan"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanDownloader"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanDownloaderDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMiscGeneral"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TMiscGeneralDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRogueSecPrgrm"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRogueSecPrgrmDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlyDangerTool"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPotlyDangerToolDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TUnauthPrgrm"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TUnauthPrgrmDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCommRemCtrlTool"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCommRemCtrlToolDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TEMailFlooder"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TEMailFlooderDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TNuker"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TNukerDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRAT"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TRATDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanFTP"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanFTPDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanTelnet"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TTrojanTelnetDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TZombieBot"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TZombieBotDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCommKeyLoggr"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TCommKeyLoggrDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TKeyLoggr"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TKeyLoggrDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPassCracker"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPassCrackerDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPassRecovery"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TPassRecoveryDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSurveillanceGeneral"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSurveillanceGeneralDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSysSnooper"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TSysSnooperDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusBoot"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusBootDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusGeneric"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusGenericDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusJava"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusJavaDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusLinux"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusLinuxDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacIntel"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacIntelDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacPPC"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacPPCDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacro"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusMacroDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusVBS"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusVBSDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW32"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW32Desc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW64"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW64Desc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW95"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TVirusW95Desc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormGeneric"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormGenericDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormJava"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormJavaDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormLinux"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormLinuxDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacIntel"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacIntelDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacPPC"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacPPCDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacro"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormMacroDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormVBS"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormVBSDesc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW32"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW32Desc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW64"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW64Desc"); }
                else if (i_strNodeText.Equals(AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW95"), StringComparison.CurrentCultureIgnoreCase))
                { rchtxtbxThreatDescription.Text = AntiVirusResourceMgr.GetString("tag_ThreatActnDlg_TWormW95Desc"); }
                else                 
                {rchtxtbxThreatDescription.Text=""; }

        }
        }

        /// <summary>
        /// Gives each legend button the icon that the tree uses for the same action, so the radio
        /// buttons also serve as a key to the tree's images. ToBitmap is needed because
        /// RadioButton.Image takes an Image, and an Icon is not one.
        /// </summary>
        private void ShowImageOnRadioButton()
        {
            Image img;
            img = AntiVirusResourceMgr.GetIcon("allow").ToBitmap();
            rbtnAllow.Image = img;
            img = AntiVirusResourceMgr.GetIcon("Delete").ToBitmap();
            rbtnDelete.Image = img;
            img = AntiVirusResourceMgr.GetIcon("Quarantine").ToBitmap();
            rbtnQuarantine.Image = img;
            img = AntiVirusResourceMgr.GetIcon("ReportOnly").ToBitmap();
            rbtnReportOnly.Image = img;
       }

        /// <summary>
        /// Setting Checked in code raises CheckedChanged just as a click does, so the legend opens
        /// with Allow selected and its handler runs once.
        /// </summary>
        private void SetControlsStatus()
        {
            rbtnAllow.Checked =true;
         }
        
        /// <summary>
        /// The order of the Add calls fixes the image indices used everywhere else: 0 ReportOnly, 1
        /// Allow, 2 Delete, 3 Quarantine. The handlers pass these numbers as literals, so
        /// reordering these lines would make each action show a different icon.
        /// </summary>
        private void InitializeImageList()
        {
            Icon iconReportOnly = AntiVirusResourceMgr.GetIcon("ReportOnly");
            Icon iconAllow = AntiVirusResourceMgr.GetIcon("allow");
            Icon iconDelete = AntiVirusResourceMgr.GetIcon("Delete");
            Icon iconQuarantine = AntiVirusResourceMgr.GetIcon("Quarantine");

            m_imageList.Images.Add(iconReportOnly);
            m_imageList.Images.Add(iconAllow);
            m_imageList.Images.Add(iconDelete);
            m_imageList.Images.Add(iconQuarantine);
        }

        /// <summary>
        /// Returns the node's depth in the tree: 0 for the root, 1 for a category, 2 for a threat
        /// type. A null node is reported through the out string rather than an exception: the
        /// result is then -1 and o_strNodeStatus is "NullNode". For a non-null node the status is
        /// null, which SetImageToNode treats as valid.
        /// </summary>
        private int NodeLevel(TreeNode i_TreeNode, out string o_strNodeStatus)
        {
            int iLevel = -1;

            if (i_TreeNode != null)
            {
                iLevel = i_TreeNode.Level;
               o_strNodeStatus = null;
            }
            else
           {
                o_strNodeStatus = "NullNode";
            }
            return iLevel;
            }

        /// <summary>
        /// Sets the normal and selected icon of the node's immediate children only; grandchildren
        /// are not visited. A node without children gives the loop nothing to do.
        /// </summary>
        private void SetImageToChildNodes(TreeNode i_TreeNode, int i_iImageIndex)
        {
            TreeNodeCollection currNodeCollection = null;
            if(i_TreeNode!=null)
            {
                currNodeCollection = i_TreeNode.Nodes;

                // loop through child collection
                if (currNodeCollection != null)
                {
                    foreach (TreeNode node in currNodeCollection)
                    {
                        // change the image
                        node.ImageIndex = i_iImageIndex;
                        // SelectedImageIndex is set as well, so a selected node keeps its action
                        // icon instead of switching to the tree's default selected image.
                        node.SelectedImageIndex = i_iImageIndex;
                    }
                }
            }
            }

        /// <summary>
        /// Goes two levels down: it sets each child's icon and then, through SetImageToChildNodes,
        /// each grandchild's. With the root as input, this reaches every category and every threat
        /// type, which is the whole tree, because InitializeTreeCtrl builds no deeper level. The
        /// node passed in is not changed here; SetImageToNode sets it before calling.
        /// </summary>
        private void SetImageToAllNodes(TreeNode i_TreeNode, int i_iImageIndex)
        {
            if (i_TreeNode != null)
            {
                // get immediate child collection
                TreeNodeCollection currNodeCollection = i_TreeNode.Nodes;

                // loop through all child collection
                if (currNodeCollection != null)
                {
                    foreach (TreeNode node in currNodeCollection)
                    {
                        // change the image
                        node.ImageIndex = i_iImageIndex;
                        node.SelectedImageIndex = i_iImageIndex;
                        SetImageToChildNodes(node, i_iImageIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the action icon at i_iImageIndex to m_CurrentTreeNode and spreads it downward
        /// according to the node's level. Example: with the TVirus category current,
        /// SetImageToNode(3) gives that category and its eleven children the Quarantine icon, while
        /// other categories keep theirs. With the root current, every node gets the icon. A later
        /// change on a single threat type overrides only that node, so one category can show mixed
        /// icons.
        /// </summary>
        private void SetImageToNode(int i_iImageIndex)
        {
            string strNodeStatus = null;

            // get the current TreeNode
            int nodeLevel = NodeLevel(m_CurrentTreeNode, out strNodeStatus);
            // A null current node, as before any selection or right-click, ends the call with no
            // change.
            if (strNodeStatus != null)
            {
                // not a valid node, so come out
                if (strNodeStatus.Equals("NullNode") == true)
                {
                    return;
                }
            }
            
            // check the node level
            switch (nodeLevel)
            {
                // A threat type has no children, so only the node itself changes.
                case 2:
                    {
                        // change the image
                        m_CurrentTreeNode.ImageIndex = i_iImageIndex;
                        m_CurrentTreeNode.SelectedImageIndex = i_iImageIndex;
                        break;
                    }

                // A category passes the icon down to its own threat types and to no other node.
                case 1:
                    {
                        // change the image
                        m_CurrentTreeNode.ImageIndex = i_iImageIndex;
                        m_CurrentTreeNode.SelectedImageIndex = i_iImageIndex;

                        // change the image of immediate child nodes
                        SetImageToChildNodes(m_CurrentTreeNode, i_iImageIndex);
                        break;
                    }

                // The root passes the icon to both levels below it.
                case 0:
                    {
                        // change the image
                        m_CurrentTreeNode.ImageIndex = i_iImageIndex;
                        m_CurrentTreeNode.SelectedImageIndex = i_iImageIndex;

                        // change the image of all child nodes
                        SetImageToAllNodes(m_CurrentTreeNode, i_iImageIndex);
                        break;
                    }

                // Deeper levels are ignored; the tree built here has none. The value -1 cannot
                // arrive here, because the null case has already returned.
                default:
                    {
                        return;
                    }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer's components container when one exists. base.Dispose(disposing)
        /// runs in every case so the form can release its own resources.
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
    }
}
