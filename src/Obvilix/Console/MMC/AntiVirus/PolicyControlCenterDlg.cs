/*
 * Runs a policy editor in which a tree on the left picks one settings page, and that page is shown
 * embedded in the right panel of a split container. The constructor builds the pages around one
 * shared AVConfiguration, pairs each page with a tree node name, embeds the pages as child forms
 * and has each one load its settings. Selecting a node first validates the page being left, then
 * hides it and shows the page whose name matches the node. Apply validates every page before
 * saving any of them, then passes the same configuration object to the antivirus owner for
 * reassignment. OK runs Apply when Apply is enabled, and closes the dialog only once Apply has
 * become disabled.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obvilix.Console.MMC.AntiVirus;
using Obvilix.Console.SDK;
using Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs;
using System.Text;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class PolicyControlCenterDlg : CoreForm
    {
        /// <summary>
        /// Pairs a tree node's Name key with the embedded page it shows. AfterSelect compares the
        /// two strings case-sensitively and GetFormFromTreeNode ignores case, so keeping them
        /// identical makes both lookups agree.
        /// </summary>
        private struct AntiVirusForms
        {
        public string strFormName;
        public Form frmForm;
        }

        /// <summary>
        /// The page fields are assigned in InitializeAntiVirusForm. Only the pages also registered
        /// in InitAntiVirusFormsList take part in embedding, loading, validation, saving and
        /// dirty-state changes.
        /// </summary>
        private WorkstationSettings                    workstationSettings;
        private ActiveProtectionDlg                    activeProtectionDlg;             
        private ProxyDlg                               proxyDlg;                   
        private ScanExceptionsDlg                      scanExceptionsDlg;
        private UpdatesDlg                             updateDlg;
        private UserActionsDlg                         userActionsDlg;
        private LogActionsDlg                          logActionDlg;
        private WindowsSecurityCenterDlg               windSecurityDlg;
        private ScanningSettings                       scanningSettings;
        private ScanSettingsDlg                        scanSettingDlg;
        private USBDevicesSettingsDlg                  usbDevicesSettingsDlg;
        private SchedulingOptionsDlg                   schedulingOptionsDlg;
        private CleanupActionDlg                       cleanupActionDlg;
        private FirewallSettings                       firewallSettings;
        private GeneralSettingsDlg                     generalSettingsDlg;
        private ApplicationExceptionsDlg               applicationExceptionsDlg;
        private NetworkExceptionsDlg                   networkExceptionsDlg;
        private AdvanceExceptionsDlg                   advanceExceptionsDlg;
        private TrustedZonesDlg                        trustedZonesDlg;
        private ProcessProtectionDlg                   processProtectionDlg;
        private AllowedDomiansDlg                      allowedDomiansDlg;
        private BlockedDomainsDlg                      blockedDomainsDlg;
        
        List<IAVConfigFormBase> m_AVConfigFormBaseList;
        string                  m_strPolicyName;        
        /// <summary>
        /// One configuration object is shared by the page constructors and by
        /// ReassignAntiVirusPolicy after a successful save.
        /// </summary>
        AVConfiguration        m_avPolicyConfig;        
        /// <summary>
        /// When true, the constructor disables OK and the whole page panel, so pages can be browsed
        /// from the tree but not edited.
        /// </summary>
        bool                    m_bViewPolicy;        
        string                  m_connectedUserName;    
        /// <summary>
        /// Registry of node names and pages. Its order sets the order in which pages load, validate
        /// and save.
        /// </summary>
        List<AntiVirusForms>    m_lstForms;             
        /// <summary>
        /// While true, both selection handlers return at once, so page switching and
        /// leave-validation are suppressed.
        /// </summary>
        bool                    m_bNodeClicked;         
        /// <summary>
        /// Holds the node and page currently on display. BeforeSelect validates this page before
        /// leaving it, and AfterSelect hides it before showing the next one.
        /// </summary>
        TreeNode                m_CurrentTreeNode;      
        Form                    m_CurrentForm;          
        ImageList               m_imageList;
        AntiVirusVelmeto         m_antiVirus;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private ToolStripStatusLabel tsslPolicyControlCenter;
        private StatusStrip statusStripPCC;
        private TreeView tvPolicyDetails;
        private Button btnApply;
        private SplitContainer splitContPolicySettings;
 
        /// <summary>
        /// The order of calls matters. Controls must exist before the image list and tree are set
        /// up. The pages must be created before InitAntiVirusFormsList copies their references into
        /// the struct entries, because each entry keeps the reference the field held at copy time,
        /// and pages created later would leave nulls in the list. Embedding must also happen before
        /// LoadAllPages.
        /// </summary>
        public PolicyControlCenterDlg( AVConfiguration avPolicyConfig, bool bViewPolicy, string i_connectedUserName, AntiVirusVelmeto antivirus )
        {
            m_bViewPolicy = bViewPolicy;
            m_avPolicyConfig = avPolicyConfig;
            m_strPolicyName = m_avPolicyConfig.PolicyName;
            m_connectedUserName = i_connectedUserName;
            m_antiVirus = antivirus;
            m_AVConfigFormBaseList = new List<IAVConfigFormBase>();
            m_imageList = new ImageList();
            InitializeComponent();
            InitializeImageList();
            InitializeTreeCtrl();

            tsslPolicyControlCenter.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_ToolStripStatusLabel_WksSettings");
            this.Load += PolicyControlCenterDlg_Load;
          
            // As shown, InitializeAntiVirusForm returns true in every case, so construction always
            // continues past this check.
            if (!InitializeAntiVirusForm())
            {
                return;
            }

            InitAntiVirusFormsList();
            AddFormsToMainForm();
            LoadAllPages();
            SetLocalizedStrings();
            
            Icon = AntiVirusResourceMgr.GetIcon("AntiVirus_16");

            // View mode disables only OK and the right panel. Apply keeps its designer default of
            // disabled, and the tree stays usable.
            if (m_bViewPolicy )
            {
                btnOK.Enabled = false;
                splitContPolicySettings.Panel2.Enabled = false;
            }
        }

        /// <summary>
        /// Images are appended in a fixed order, which gives index 0 workstation, 1 scan, 2 active,
        /// 3 email, 4 firewall and 5 blank. InitializeTreeCtrl refers to these positions by number,
        /// so reordering the adds changes node icons. Each icon except the blank one is resized to
        /// 16 by 16 and converted to a bitmap to match ImageSize.
        /// </summary>
        private void InitializeImageList()
        {
            Icon wsIcon = AntiVirusResourceMgr.GetIcon("WorkstationSettings");
            Icon scanIcon = AntiVirusResourceMgr.GetIcon("ScanSettings");
            Icon protectIcon = AntiVirusResourceMgr.GetIcon("Active");
            Icon emailIcon = AntiVirusResourceMgr.GetIcon("Email");
            Icon firewallIcon = AntiVirusResourceMgr.GetIcon("Firewall");
            Icon blankIcon = AntiVirusResourceMgr.GetIcon("BlankIcon");

            IconInfo iconInfo = new IconInfo();
            iconInfo.icon = new Icon(wsIcon, 16, 16);
            iconInfo.tag = "16x16";
            m_imageList.ImageSize = new Size(16,16);
            m_imageList.Images.Add(iconInfo.icon.ToBitmap());

            iconInfo = new IconInfo();
            iconInfo.icon = new Icon(scanIcon, 16, 16);
            iconInfo.tag = "16x16";
            m_imageList.Images.Add(iconInfo.icon.ToBitmap());

            iconInfo = new IconInfo();
            iconInfo.icon = new Icon(protectIcon, 16, 16);
            iconInfo.tag = "16x16";
            m_imageList.Images.Add(iconInfo.icon.ToBitmap());
            
            iconInfo = new IconInfo();
            iconInfo.icon = new Icon(emailIcon, 16, 16);
            iconInfo.tag = "16x16";
            m_imageList.Images.Add(iconInfo.icon.ToBitmap());

            iconInfo = new IconInfo();
            iconInfo.icon = new Icon(firewallIcon, 16, 16);
            iconInfo.tag = "16x16";
            m_imageList.Images.Add(iconInfo.icon.ToBitmap());

            // The blank icon is added as is, without the resize and bitmap conversion applied to
            // the others.
            m_imageList.Images.Add(blankIcon);
            
            
        }


        /// <summary>
        /// Builds nineteen entries, one for each node that InitializeTreeCtrl creates. Every
        /// strFormName here must equal a node Name key there for the page to be found. Each entry
        /// copies the page reference held at call time, so InitializeAntiVirusForm has to run
        /// first.
        /// </summary>
        private void InitAntiVirusFormsList()
        {
            m_lstForms = new List<AntiVirusForms>();

            AntiVirusForms wsSettings = new AntiVirusForms();
            wsSettings.strFormName = "WorkstationSettings";
            wsSettings.frmForm = workstationSettings;
            m_lstForms.Add(wsSettings);

            AntiVirusForms userActions = new AntiVirusForms();
            userActions.strFormName = "UserActions";
            userActions.frmForm = userActionsDlg;
            m_lstForms.Add(userActions);

            AntiVirusForms logActions = new AntiVirusForms();
            logActions.strFormName = "LogActions";
            logActions.frmForm = logActionDlg;
            m_lstForms.Add(logActions);

            AntiVirusForms wndSecCtr = new AntiVirusForms();
            wndSecCtr.strFormName = "WndSecCtr";
            wndSecCtr.frmForm = windSecurityDlg;
            m_lstForms.Add(wndSecCtr);

            AntiVirusForms updates = new AntiVirusForms();
            updates.strFormName = "Updates";
            updates.frmForm = updateDlg;
            m_lstForms.Add(updates);

            AntiVirusForms proxy = new AntiVirusForms();
            proxy.strFormName = "Proxy";
            proxy.frmForm = proxyDlg;
            m_lstForms.Add(proxy);

            AntiVirusForms scanning = new AntiVirusForms();
            scanning.strFormName = "Scanning";
            scanning.frmForm = scanningSettings;
            m_lstForms.Add(scanning);

            AntiVirusForms scanSettings = new AntiVirusForms();
            scanSettings.strFormName = "ScanSettings";
            scanSettings.frmForm = scanSettingDlg;
            m_lstForms.Add(scanSettings);

            AntiVirusForms usbDevices = new AntiVirusForms();
            usbDevices.strFormName = "usbDevices";
            usbDevices.frmForm = usbDevicesSettingsDlg;
            m_lstForms.Add(usbDevices);

            AntiVirusForms schOptions = new AntiVirusForms();
            schOptions.strFormName = "SchOptions";
            schOptions.frmForm = schedulingOptionsDlg;
            m_lstForms.Add(schOptions);

            AntiVirusForms scanExceptions = new AntiVirusForms();
            scanExceptions.strFormName = "ScanExceptions";
            scanExceptions.frmForm = scanExceptionsDlg;
            m_lstForms.Add(scanExceptions);

            AntiVirusForms cleanupAction = new AntiVirusForms();
            cleanupAction.strFormName = "CleanupAction";
            cleanupAction.frmForm = cleanupActionDlg;
            m_lstForms.Add(cleanupAction);

            AntiVirusForms protectionSettings = new AntiVirusForms();
            protectionSettings.strFormName = "ActiveProtection";
            protectionSettings.frmForm = activeProtectionDlg;
            m_lstForms.Add(protectionSettings);

           

            AntiVirusForms firewallProtection = new AntiVirusForms();
            firewallProtection.strFormName = "FirewallProtection";
            firewallProtection.frmForm = firewallSettings;
            m_lstForms.Add(firewallProtection);

            AntiVirusForms generalSettings = new AntiVirusForms();
            generalSettings.strFormName = "GeneralSettings";
            generalSettings.frmForm = generalSettingsDlg;
            m_lstForms.Add(generalSettings);

            AntiVirusForms applicationException = new AntiVirusForms();
            applicationException.strFormName = "ApplicationException";
            applicationException.frmForm = applicationExceptionsDlg;
            m_lstForms.Add(applicationException);

            AntiVirusForms networkException = new AntiVirusForms();
            networkException.strFormName = "NetworkException";
            networkException.frmForm = networkExceptionsDlg;
            m_lstForms.Add(networkException);

            AntiVirusForms advanceException = new AntiVirusForms();
            advanceException.strFormName = "AdvanceException";
            advanceException.frmForm = advanceExceptionsDlg;
            m_lstForms.Add(advanceException);

            AntiVirusForms trustedZones = new AntiVirusForms();
            trustedZones.strFormName = "TrustedZones";
            trustedZones.frmForm = trustedZonesDlg;
            m_lstForms.Add(trustedZones);
        }

        /// <summary>
        /// TopLevel must be false before a Form can be parented inside another control. Dock Fill
        /// then makes the page follow Panel2's size, so the Location and Size values only set the
        /// starting geometry. Embedding does not make a page visible; AfterSelect calls Show for
        /// that.
        /// </summary>
        private void AddFormsToMainForm()
        {
            foreach( AntiVirusForms avForms in m_lstForms )
            {
                avForms.frmForm.TopLevel = false;
                avForms.frmForm.Parent = splitContPolicySettings.Panel2;
                avForms.frmForm.Location = new Point(0, 0);
                avForms.frmForm.Size = splitContPolicySettings.Panel2.Size;
                avForms.frmForm.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Creates every page field. Most pages receive the shared configuration, the scan
        /// exceptions page also receives the connected user name, and WorkstationSettings,
        /// ScanningSettings and FirewallSettings are built without arguments.
        /// </summary>
        public bool InitializeAntiVirusForm()
        {
            workstationSettings     = new WorkstationSettings();
            userActionsDlg          = new UserActionsDlg(m_avPolicyConfig);  
            logActionDlg            = new LogActionsDlg(m_avPolicyConfig);
            windSecurityDlg         = new WindowsSecurityCenterDlg(m_avPolicyConfig);
            updateDlg               = new UpdatesDlg(m_avPolicyConfig);
            proxyDlg                = new ProxyDlg(m_avPolicyConfig);
            scanningSettings        = new ScanningSettings();
            scanSettingDlg          = new ScanSettingsDlg(m_avPolicyConfig);
            usbDevicesSettingsDlg   = new USBDevicesSettingsDlg(m_avPolicyConfig);
            schedulingOptionsDlg    = new SchedulingOptionsDlg(m_avPolicyConfig);
            scanExceptionsDlg       = new ScanExceptionsDlg(m_avPolicyConfig, m_connectedUserName);
            cleanupActionDlg        = new CleanupActionDlg(m_avPolicyConfig);
            activeProtectionDlg            = new ActiveProtectionDlg(m_avPolicyConfig);
            firewallSettings        = new FirewallSettings();
            generalSettingsDlg      = new GeneralSettingsDlg(m_avPolicyConfig);
            applicationExceptionsDlg = new ApplicationExceptionsDlg(m_avPolicyConfig);
            networkExceptionsDlg    = new NetworkExceptionsDlg(m_avPolicyConfig);
            advanceExceptionsDlg    = new AdvanceExceptionsDlg(m_avPolicyConfig);
            trustedZonesDlg         = new TrustedZonesDlg(m_avPolicyConfig);
            processProtectionDlg    = new ProcessProtectionDlg(m_avPolicyConfig);
            allowedDomiansDlg       = new AllowedDomiansDlg(m_avPolicyConfig);
            blockedDomainsDlg       = new BlockedDomainsDlg(m_avPolicyConfig);
            return true;
            
        }


        /// <summary>
        /// The first argument of each Add is the node's Name key, used to find its page. The
        /// top-level order fixes Nodes[0] workstation, Nodes[1] scanning, Nodes[2] active
        /// protection and Nodes[3] firewall. The child additions below address their parents by
        /// these indices, so inserting a top-level node would shift them. Active protection gets no
        /// children.
        /// </summary>
        public void InitializeTreeCtrl()
        {
            tvPolicyDetails.ImageList = m_imageList;
            splitContPolicySettings.Panel1.VerticalScroll.Enabled = true;

            tvPolicyDetails.Nodes.Add("WorkstationSettings", AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_WorkstationSettings"), 0, 0);
            tvPolicyDetails.Nodes.Add("Scanning", AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_Scanning"), 1, 1);
            tvPolicyDetails.Nodes.Add("ActiveProtection", AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_ActiveProtection"), 2, 2);
            tvPolicyDetails.Nodes.Add("FirewallProtection", AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_NodeTitle_FirewallProtection"), 4, 4);
           
            tvPolicyDetails.Nodes[0].Nodes.Add("UserActions", AntiVirusResourceMgr.GetString("tag_UserActions_btnUserActions"), 6, 6);
            tvPolicyDetails.Nodes[0].Nodes.Add("LogActions", AntiVirusResourceMgr.GetString("tag_LogActions_btnLogActions"), 6, 6);
            tvPolicyDetails.Nodes[0].Nodes.Add("WndSecCtr", AntiVirusResourceMgr.GetString("tag_WndSecCtr_btnWndSecCtr"), 6, 6);
            tvPolicyDetails.Nodes[0].Nodes.Add("Updates", AntiVirusResourceMgr.GetString("tag_Updates_btnUpdates"), 6, 6);
            tvPolicyDetails.Nodes[0].Nodes.Add("Proxy", AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_Proxy"), 6, 6);
            
            tvPolicyDetails.Nodes[1].Nodes.Add("ScanSettings", AntiVirusResourceMgr.GetString("tag_ScanSettings_nodeScanningTypes"), 6, 6);
            tvPolicyDetails.Nodes[1].Nodes.Add("usbDevices", AntiVirusResourceMgr.GetString("tag_uss_usbDevices"), 6, 6);
            tvPolicyDetails.Nodes[1].Nodes.Add("SchOptions", AntiVirusResourceMgr.GetString("tag_Schedule_btnSchOptions"), 6, 6);
            tvPolicyDetails.Nodes[1].Nodes.Add("ScanExceptions", AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_ScanExceptions"), 6, 6);
            tvPolicyDetails.Nodes[1].Nodes.Add("CleanupAction", AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TabTitle_CleanupAction"), 6, 6);

            tvPolicyDetails.Nodes[3].Nodes.Add("GeneralSettings", AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeGeneralSettings"), 6, 6);
            tvPolicyDetails.Nodes[3].Nodes.Add("ApplicationException", AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeApplicationException"), 6, 6);
            tvPolicyDetails.Nodes[3].Nodes.Add("NetworkException", AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeNetworkException"), 6, 6);
            tvPolicyDetails.Nodes[3].Nodes.Add("AdvanceException", AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeAdvanceException"), 6, 6);
            tvPolicyDetails.Nodes[3].Nodes.Add("TrustedZones", AntiVirusResourceMgr.GetString("tag_FirewallProtection_nodeTrustedZones"), 6, 6);

            tvPolicyDetails.Update();
        }

        /// <summary>
        /// Marks the first node as selected and records its page as current, so the first switch to
        /// another node hides it. The &amp;= lets every page load even after one fails. For
        /// example, if the second page returns false, the result becomes false but the remaining
        /// pages still load. The cast requires every registered page to implement
        /// IAVConfigFormBase, otherwise it throws InvalidCastException.
        /// </summary>
        private bool LoadAllPages()
        {
            m_CurrentTreeNode = tvPolicyDetails.Nodes[0];
            tvPolicyDetails.SelectedNode = m_CurrentTreeNode;
            m_CurrentForm = GetFormFromTreeNode(m_CurrentTreeNode).frmForm;
            tvPolicyDetails.ExpandAll();

            bool bResult = true;
            foreach (AntiVirusForms antiVirusForm in m_lstForms)
            {
                bResult &= ((IAVConfigFormBase)antiVirusForm.frmForm).LoadConfigSettings();
            }
            return bResult;
        }

        private bool SelectedNodeClicked
        {
            get
            {
                return m_bNodeClicked;
            }
            set
            {
                m_bNodeClicked = value;
            }
        }

        /// <summary>
        /// Uses a linear search with a case-insensitive comparison. When no entry matches, it
        /// returns a default struct whose name and form are null, so a caller reading frmForm gets
        /// null.
        /// </summary>
        private AntiVirusForms GetFormFromTreeNode(TreeNode i_TreeNode)
        {
            AntiVirusForms foundForm = new AntiVirusForms();;
            foreach (AntiVirusForms frm in m_lstForms)
            {
                if (i_TreeNode.Name.Equals(frm.strFormName, StringComparison.CurrentCultureIgnoreCase))
                {
                    foundForm = frm;
                    break;
                }
            }
            return foundForm;
        }

        /// <summary>
        /// Returns the display text of the current node, not its Name key, or an empty string when
        /// no node is current.
        /// </summary>
        public string CurrentTreeNodeName
        {
            get
            {
                if( m_CurrentTreeNode != null )
                {
                    return m_CurrentTreeNode.Text;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Setting this also calls SetTreeNodeFont with the same value.
        /// </summary>
        public bool ApplyEnabled
        {
            get
            {
                return btnApply.Enabled;
            }
            set
            {
                btnApply.Enabled = value;
                SetTreeNodeFont(value);
            }

        }

        /// <summary>
        /// Returns false only when no node is current, and true otherwise whatever the argument.
        /// </summary>
        public bool SetTreeNodeFont(bool i_bChangeFont)
        {
            bool bResult = false;
            if (m_CurrentTreeNode == null)
            {
                return bResult;
            }
            if (i_bChangeFont)
            {
                m_CurrentTreeNode.Text = m_CurrentTreeNode.Text;
            }
            return true;
        }


        /// <summary>
        /// Write-only. Assigning true restyles every node in the tree, and assigning false does
        /// nothing.
        /// </summary>
        public bool ResetAllTreeNodes
        {
            set
            {
                if (value)
                {
                    ResetAllTreeNodeFont(tvPolicyDetails.Nodes);
                }
                
            }
        }

        /// <summary>
        /// Pushes the same dirty flag to every registered page. Apply and FormClosing use it to
        /// clear pending-change state.
        /// </summary>
        private void SetAllPagesDirtyState( bool i_bDirty )
        {
            foreach (AntiVirusForms avForms in m_lstForms)
            {
                ((IAVConfigFormBase)avForms.frmForm).IsPageDirty = i_bDirty;
            }
        }

        /// <summary>
        /// Walks the tree depth-first, resetting children before their parent, so every node at any
        /// depth ends up black with a regular font built from the tree's own font.
        /// </summary>
        private void ResetAllTreeNodeFont(TreeNodeCollection ParentNode)
        {
            foreach (TreeNode tn in ParentNode)
            {
                if (tn.Nodes != null)
                {
                    ResetAllTreeNodeFont(tn.Nodes);
                }

                tn.ForeColor = Color.Black;
                tn.NodeFont = new System.Drawing.Font(tvPolicyDetails.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// The title is the resource prefix followed directly by the policy name. The Load handler
        /// later rewrites it with two spaces between them.
        /// </summary>
        private void SetLocalizedStrings()
        {
            btnOK.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_btnOK");
            btnCancel.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_btnCancel");
            btnApply.Text = AntiVirusResourceMgr.GetString("tag_ApplyButtonText");
            Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TitleText") + m_strPolicyName;
        }

        /// <summary>
        /// Works in two passes so that nothing is saved unless every page validates. It stops at
        /// the first invalid page in registry order and leaves all pages unsaved.
        /// </summary>
        private bool SaveConfig()
        {
            foreach (AntiVirusForms antiVirusForm in m_lstForms)
            {
                if( !((IAVConfigFormBase)antiVirusForm.frmForm).ValidatePage(false))
                {
                    return false;
                }
            }

            foreach (AntiVirusForms antiVirusForm in m_lstForms)
            {
                ((IAVConfigFormBase)antiVirusForm.frmForm).SaveConfigSettings();
            }
            return true;
        }

        /// <summary>
        /// Builds the path recursively from the root down using display texts joined by
        /// backslashes. For example, a node "Proxy" under a root whose text is "Workstation
        /// settings" yields "Workstation settings\Proxy", and a root node yields just its own text.
        /// </summary>
        private string GetNodeFullPath(TreeNode node)
        {
            string strResult = "";
            if( node.Parent != null )
            {
                strResult = GetNodeFullPath(node.Parent);
                strResult = strResult + @"\" + node.Text;
            }
            else
            {
                strResult = node.Text;
            }
            return strResult;
        }

        /// <summary>
        /// Shared by Load, Apply and FormClosing; as shown it only resets node styling.
        /// </summary>
        private void SetupDefaultState()
        {
            ResetAllTreeNodes = true;
        }

        /// <summary>
        /// The setter changes only the stored name. The title reads it in SetLocalizedStrings and
        /// in the Load handler.
        /// </summary>
        public string PolicyName
        {
            get
            {
                return m_strPolicyName;
            }
            set 
            {
                m_strPolicyName = value;
            }
        }

        private void PolicyControlCenterDlg_Load(object sender, EventArgs e)
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_avPolicyCtrlDlg_TitleText") + "  " + PolicyName;
            SetupDefaultState();
        }

        /// <summary>
        /// If Apply is enabled, Apply runs first. When saving succeeds, Apply becomes disabled, the
        /// second check passes and DialogResult OK closes the modal dialog. When validation fails,
        /// Apply stays enabled and the dialog stays open on the invalid data.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if( btnApply.Enabled)
            {
                btnApply_Click(sender, e);
            }

            if (!btnApply.Enabled)
            {
                DialogResult = DialogResult.OK;
            }
        }
    
        /// <summary>
        /// Closes without saving. FormClosing then clears the dirty flags and node styling.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs after BeforeSelect has allowed the change. It hides the previous page and shows the
        /// one registered under the node's Name. It also records the node as current and writes the
        /// display-name prefix plus the node's full path into the status bar.
        /// </summary>
        private void tvPolicyDetails_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_bNodeClicked)
            {
                return;
            }

            if (m_CurrentForm != null)
            {
                m_CurrentForm.Hide();
            }
            foreach (AntiVirusForms antiVirusForm in m_lstForms)
            {
                if (antiVirusForm.strFormName == e.Node.Name)
                {
                    m_CurrentForm = antiVirusForm.frmForm;
                    m_CurrentForm.Show();
                    m_CurrentTreeNode = e.Node;
                    tsslPolicyControlCenter.Text = AntiVirusResourceMgr.GetString("tag_wlv_PolicyDetailsDisplayName") + @"\" + GetNodeFullPath(e.Node);
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the page being left. Cancelling the event keeps the tree on the current node,
        /// so the user cannot move away from a page that fails validation. Reselecting the current
        /// node skips validation.
        /// </summary>
        private void tvPolicyDetails_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (m_bNodeClicked)
            {
                return;
            }

            if (m_CurrentForm != null && e.Node != m_CurrentTreeNode)
            {
                if (!((IAVConfigFormBase)m_CurrentForm).ValidatePage(false))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Apply changes state only when SaveConfig succeeds. It then disables itself, passes the
        /// shared configuration to ReassignAntiVirusPolicy, resets node styling and marks every
        /// page clean. On failure, nothing is saved and Apply stays enabled.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (SaveConfig())
            {
                 btnApply.Enabled = false;
                 m_antiVirus.ReassignAntiVirusPolicy(m_avPolicyConfig);
                 SetupDefaultState();
                 SetAllPagesDirtyState(false);
            }
        }

        /// <summary>
        /// Skipped when another handler has already cancelled the close. It relies on m_CurrentForm
        /// having been set by LoadAllPages during construction.
        /// </summary>
        private void PolicyControlCenterDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel)
            {
                SetAllPagesDirtyState(false);
                m_CurrentForm.Enabled = true;
                SetupDefaultState();
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release its resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out OK, Cancel and Apply at the bottom right, and a split container with the tree
        /// in the fixed-width left panel and pages in the right panel. Enter triggers btnOK_Click
        /// through AcceptButton, Escape triggers Cancel, and Apply starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PolicyControlCenterDlg));
            btnOK = new Button();
            btnCancel = new Button();
            tsslPolicyControlCenter = new ToolStripStatusLabel();
            statusStripPCC = new StatusStrip();
            tvPolicyDetails = new TreeView();
            btnApply = new Button();
            splitContPolicySettings = new SplitContainer();
            statusStripPCC.SuspendLayout();
            splitContPolicySettings.Panel1.SuspendLayout();
            splitContPolicySettings.SuspendLayout();
            SuspendLayout();

            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(588, 520);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(668, 520);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            tsslPolicyControlCenter.Name = "tsslPolicyControlCenter";
            tsslPolicyControlCenter.Size = new Size(0, 17);

            statusStripPCC.Items.AddRange(new ToolStripItem[] { tsslPolicyControlCenter });
            statusStripPCC.Location = new Point(0, 552);
            statusStripPCC.Name = "statusStripPCC";
            statusStripPCC.Size = new Size(837, 22);
            statusStripPCC.TabIndex = 1;
            statusStripPCC.Text = "statusStrip1";

            tvPolicyDetails.BorderStyle = BorderStyle.None;
            tvPolicyDetails.Indent = 5;
            tvPolicyDetails.ItemHeight = 16;
            tvPolicyDetails.Location = new Point(0, 7);
            tvPolicyDetails.Margin = new Padding(50);
            tvPolicyDetails.Name = "tvPolicyDetails";
            tvPolicyDetails.Scrollable = false;
            tvPolicyDetails.ShowLines = false;
            tvPolicyDetails.ShowNodeToolTips = true;
            tvPolicyDetails.Size = new Size(233, 480);
            tvPolicyDetails.TabIndex = 6;
            tvPolicyDetails.AfterSelect += new TreeViewEventHandler(tvPolicyDetails_AfterSelect);
            tvPolicyDetails.BeforeSelect += new TreeViewCancelEventHandler(tvPolicyDetails_BeforeSelect);

            btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApply.Enabled = false;
            btnApply.Location = new Point(751, 520);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(75, 23);
            btnApply.TabIndex = 7;
            btnApply.Text = "&Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += new EventHandler(btnApply_Click);

            splitContPolicySettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContPolicySettings.BorderStyle = BorderStyle.FixedSingle;
            splitContPolicySettings.FixedPanel = FixedPanel.Panel1;
            splitContPolicySettings.Location = new Point(12, 12);
            splitContPolicySettings.Name = "splitContPolicySettings";
            splitContPolicySettings.Panel1.AutoScroll = true;
            splitContPolicySettings.Panel1.BackColor = SystemColors.ButtonHighlight;
            splitContPolicySettings.Panel1.Controls.Add(tvPolicyDetails);
            splitContPolicySettings.Panel2.AutoScroll = true;
            splitContPolicySettings.Size = new Size(813, 501);
            splitContPolicySettings.SplitterDistance = 235;
            splitContPolicySettings.SplitterWidth = 1;
            splitContPolicySettings.TabIndex = 8;

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(837, 574);
            Controls.Add(splitContPolicySettings);
            Controls.Add(btnApply);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(statusStripPCC);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(1200, 1000);
            MinimizeBox = false;
            MinimumSize = new Size(425, 560);
            Name = "PolicyControlCenterDlg";
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Policy details: Default";
            Load += new EventHandler(PolicyControlCenterDlg_Load);
            FormClosing += new FormClosingEventHandler(PolicyControlCenterDlg_FormClosing);
            statusStripPCC.ResumeLayout(false);
            statusStripPCC.PerformLayout();
            splitContPolicySettings.Panel1.ResumeLayout(false);
            splitContPolicySettings.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
