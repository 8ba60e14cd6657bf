/*
 * Runs a single HTTP test through the configured proxy and reports the outcome in a dialog. The
 * constructor builds a WebProxy with credentials from AVConfigSettings, lists the settings in a
 * read-only text box and prepares a 100 ms timer. On Load, the timer starts animating the status
 * label and a background thread runs ThreadTask, which performs the request. When the console
 * reports InvokeRequired, ThreadTask posts itself to the console's thread and runs again there,
 * where it stops the timer and writes the result. The fields m_bValid, m_ExceptionMsg and
 * m_ValidateIsCalled carry state between those two runs.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class TestProxySettingsResultsDlg : CoreForm
    {
        /// <summary>
        /// Delegate type used only to post ThreadTask back through the console's
        /// ISynchronizeInvoke.
        /// </summary>
        private delegate void ShowExpiryNotificationDlgDelegate();
        /// <summary>
        /// A Forms timer raises Tick on the UI thread, so Timer_Tick can change lbValidationString
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        private WebProxy m_proxyObject;
        /// <summary>
        /// Set after the worker has validated, so the marshalled second call to ThreadTask skips
        /// the request. It is cleared at the end so a later call would test again.
        /// </summary>
        private bool m_ValidateIsCalled;
        private string m_ExceptionMsg;
        /// <summary>
        /// Outcome of the last request, written on the worker and read by ThreadTask on the UI
        /// thread.
        /// </summary>
        private bool m_bValid;
        private ICoreConsole m_console;
        private IContainer components;
        private Button btnClose;
        private RichTextBox rchtxtbxProxyTestResults;
        private Label lblProxyTestResults;
        private Label lbValidationString;
        
        public TestProxySettingsResultsDlg(ICoreConsole i_console,AVConfigSettings i_avConfig)
        {
            InitializeComponent();
            SetLocalizedStrings();
            Init(i_avConfig);
            rchtxtbxProxyTestResults.Lines = GetProxyStrings(i_avConfig);
            m_console = i_console;
            m_Timer = new System.Windows.Forms.Timer();
            m_Timer.Interval = 100;
            m_Timer.Tick += Timer_Tick;
            Icon = AntiVirusResourceMgr.GetIcon("AntiVirus_16");
        }

        /// <summary>
        /// The NetworkCredential is registered in a CredentialCache under the fixed test URI and
        /// the AuthType scheme, then looked up again for that same pair. The result of that lookup
        /// becomes the proxy's Credentials.
        /// </summary>
        private void Init(AVConfigSettings i_avConfig)
        {
            m_proxyObject = new WebProxy(i_avConfig.Address, i_avConfig.Port);
            var networkCredential = new NetworkCredential(i_avConfig.UserName, i_avConfig.Password, i_avConfig.Domain);

            var myCache = new CredentialCache
              {
                  {new Uri("http://www.google.com"), i_avConfig.AuthType, networkCredential}
              };
            m_proxyObject.Credentials = myCache.GetCredential(new Uri("http://www.google.com"), i_avConfig.AuthType);
        }

        /// <summary>
        /// Builds one display line per setting by appending the value to its localized caption.
        /// When UseCread is false, the user name, domain and auth type lines show only the caption.
        /// The password is never listed.
        /// </summary>
        private string[] GetProxyStrings(AVConfigSettings i_avConfig)
        {
            string strTestTime = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_ProxyTest");
            string strSettings = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_ProxySettings");
            string useProxy = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_UseProxy");
            string proxyServer = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_ProxyServer");
            string proxyPort = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_ProxyPort");
            string isAuthRequired = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_UseAuthentication");
            string userName = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_UserName");
            string domain = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_Domain");
            string authType = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_AuthType");
        
            // The first line stamps the current local date and time in short formats.
            return new[]{strTestTime   +DateTime.Now.ToShortDateString() + " " +DateTime.Now.ToShortTimeString(),
                        strSettings,
                        useProxy   +i_avConfig.UseProxy,
                        proxyServer+i_avConfig.Address,
                        proxyPort  +i_avConfig.Port,
                        isAuthRequired+i_avConfig.UseCread,
                        i_avConfig.UseCread? userName +i_avConfig.UserName :userName,
                        i_avConfig.UseCread? domain +i_avConfig.Domain: domain,
                        i_avConfig.UseCread? authType+i_avConfig.AuthType:authType
                        };
        }

        /// <summary>
        /// Adds one dot per tick until the text reaches 70 characters, then resets it to the
        /// localized testing caption. For example, from the designer text "Testing." (8
        /// characters), 62 ticks of 100 ms reach 70, so the cycle restarts about every 6.2 seconds.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (lbValidationString.Text.Length < 70)
                lbValidationString.Text += ".";
            else
                lbValidationString.Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_Testing");
        }

        private void SetLocalizedStrings()
        {
            Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_TitleText");
            lblProxyTestResults.Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_lblProxyTestResults");
            btnClose.Text = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_btnClose");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

       private void TestProxySettingsResultsDlg_Load(object sender, EventArgs e)
       {
           // The timer starts before the worker so the label animates while the blocking request
           // runs. IsBackground lets the process exit without waiting for that thread.
           m_Timer.Start();
           var o = new Thread(ThreadTask) { IsBackground = true };
           o.Start();
       }

        public void ThreadTask()
        {
            if (!m_ValidateIsCalled)
            {
                ValidateProxySettings(m_proxyObject);
                m_ValidateIsCalled = true;
            }

            // On the worker thread this check leads to a post to the console's thread and an
            // immediate return. On that second pass the flag is already set, so validation is
            // skipped.
            if (((ISynchronizeInvoke)m_console).InvokeRequired)
            {
                ((ISynchronizeInvoke)m_console).BeginInvoke(new ShowExpiryNotificationDlgDelegate(ThreadTask), null);
                return;
            }
            var strTestSucceed = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_TestSucceed");
            var strTestFailed = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_TestFailed");
            var strException = AntiVirusResourceMgr.GetString("tag_ProxySettingsResultDlg_Exception");
            // Stops the animation before the result is written, so no later Tick appends a dot to
            // the outcome text.
            m_Timer.Stop();
            lbValidationString.Text = m_bValid? strTestSucceed: strTestFailed;
            lbValidationString.Text += "\n";
            // On failure, a second line shows the exception message between double asterisks; on
            // success, the second line is empty.
            lbValidationString.Text += !m_bValid? "** " + strException  + m_ExceptionMsg + " **": ""; 
            m_ValidateIsCalled = false;
        }

        /// <summary>
        /// Resets both result fields first. m_bValid becomes true only after a response stream is
        /// obtained, and any exception leaves it false and records its message.
        /// </summary>
        private bool ValidateProxySettings(WebProxy proxyObject)
        {
            m_ExceptionMsg = "";
            m_bValid = false;

            try
            {
                var wr = (HttpWebRequest)WebRequest.Create("http://www.google.com");
                wr.Proxy = proxyObject;
                // Only a successful GetResponse matters here; the reader is closed without reading
                // the body.
                var st = new StreamReader(((HttpWebResponse) wr.GetResponse()).GetResponseStream(),
                                          System.Text.Encoding.ASCII);
                st.Close();            
                m_bValid = true;
            }
            catch (Exception exception)
            {
                m_ExceptionMsg = exception.Message;
                return false;
            }
            return true;
        }

        #region Dispose Code

        /// <summary>
        /// Disposes the designer container only during explicit disposal and when it exists, then
        /// defers to the base form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestProxySettingsResultsDlg));
            btnClose = new Button();
            rchtxtbxProxyTestResults = new RichTextBox();
            lblProxyTestResults = new Label();
            lbValidationString = new Label();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.SystemColors.Control;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(289, 230);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 24);
            btnClose.TabIndex = 1;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // rchtxtbxProxyTestResults
            // 
            rchtxtbxProxyTestResults.BackColor = System.Drawing.SystemColors.Control;
            rchtxtbxProxyTestResults.Location = new System.Drawing.Point(14, 29);
            rchtxtbxProxyTestResults.Name = "rchtxtbxProxyTestResults";
            rchtxtbxProxyTestResults.ReadOnly = true;
            rchtxtbxProxyTestResults.ScrollBars = RichTextBoxScrollBars.Vertical;
            rchtxtbxProxyTestResults.Size = new System.Drawing.Size(347, 195);
            rchtxtbxProxyTestResults.TabIndex = 4;
            rchtxtbxProxyTestResults.Text = AntiVirusResources.tag_wlv_AbortDescription;
            // 
            // lblProxyTestResults
            // 
            lblProxyTestResults.AutoSize = true;
            lblProxyTestResults.Location = new System.Drawing.Point(11, 9);
            lblProxyTestResults.Name = "lblProxyTestResults";
            lblProxyTestResults.Size = new System.Drawing.Size(128, 13);
            lblProxyTestResults.TabIndex = 3;
            lblProxyTestResults.Text = "Proxy settings test results:";
            // 
            // lbValidationString
            // 
            lbValidationString.Location = new System.Drawing.Point(17, 164);
            lbValidationString.Name = "lbValidationString";
            lbValidationString.Size = new System.Drawing.Size(334, 51);
            lbValidationString.TabIndex = 6;
            lbValidationString.Text = "Testing.";
            // 
            // TestProxySettingsResultsDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(376, 269);
            Controls.Add(lbValidationString);
            Controls.Add(rchtxtbxProxyTestResults);
            Controls.Add(lblProxyTestResults);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TestProxySettingsResultsDlg";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Anti-Virus Test Proxy Settings";
            Load += TestProxySettingsResultsDlg_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
