using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Server property page: shows the server's licence and lets a user holding the licence privilege enter a key, checked by AntiVirusLiscenseValidater.
    /// </summary>
    public class AntiVirusServerPropertyPage : CorePropertyPage
    {
        private const string LicensePrivilegeName = "License";

        private ICoreConsole m_console;
        private AntiVirusServerConfiguration m_avServerConfig;
        private bool m_bCanEditLicense;

        private Label lblTitle;
        private Label lblVersion;
        private Label lblVersionValue;
        private Label lblLicenseType;
        private Label lblLicenseTypeValue;
        private Label lblLicenseExpiry;
        private Label lblLicenseExpiryValue;
        private Label lblLicenseKey;
        private Label lblLicenseKeyValue;
        private Label lblEnterLicense;
        private TextBox txtbxLicenseKey;
        private Button btnEdit;

        public AntiVirusServerPropertyPage(ICoreConsole i_console, AntiVirusServerConfiguration i_avServerConfig, List<Privilege> i_lstPrivileges)
        {
            m_console = i_console;
            m_avServerConfig = i_avServerConfig;
            m_bCanEditLicense = i_lstPrivileges != null && i_lstPrivileges.Exists(p => p != null && p.Name == LicensePrivilegeName);
            InitializeComponent();
            SetLocalizedStrings();
            ShowLicenseInfo();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new Size(420, 260);

            lblTitle = NewLabel(10, 10, 400);
            lblVersion = NewLabel(10, 45, 130);
            lblVersionValue = NewLabel(150, 45, 260);
            lblLicenseType = NewLabel(10, 70, 130);
            lblLicenseTypeValue = NewLabel(150, 70, 260);
            lblLicenseExpiry = NewLabel(10, 95, 130);
            lblLicenseExpiryValue = NewLabel(150, 95, 260);
            lblLicenseKey = NewLabel(10, 120, 130);
            lblLicenseKeyValue = NewLabel(150, 120, 260);
            lblEnterLicense = NewLabel(10, 160, 400);
            txtbxLicenseKey = new TextBox();
            txtbxLicenseKey.Location = new Point(10, 185);
            txtbxLicenseKey.Size = new Size(300, 20);
            btnEdit = new Button();
            btnEdit.Location = new Point(320, 183);
            btnEdit.Size = new Size(90, 25);

            lblLicenseTypeValue.Name = "lblLicenseTypeValue";
            lblLicenseExpiryValue.Name = "lblLicenseExpiryValue";
            lblLicenseKeyValue.Name = "lblLicenseKeyValue";
            txtbxLicenseKey.Name = "txtbxLicenseKey";
            btnEdit.Name = "btnEdit";
            this.Controls.AddRange(new Control[] { lblTitle, lblVersion, lblVersionValue, lblLicenseType, lblLicenseTypeValue,
                                                   lblLicenseExpiry, lblLicenseExpiryValue, lblLicenseKey, lblLicenseKeyValue,
                                                   lblEnterLicense, txtbxLicenseKey, btnEdit });

            txtbxLicenseKey.Enabled = m_bCanEditLicense;
            btnEdit.Enabled = m_bCanEditLicense;
            btnEdit.Click += new EventHandler(btnEdit_Click);
            this.ResumeLayout(false);
        }

        private static Label NewLabel(int x, int y, int width)
        {
            Label label = new Label();
            label.Location = new Point(x, y);
            label.Size = new Size(width, 20);
            return label;
        }

        private void SetLocalizedStrings()
        {
            this.Text = AntiVirusResourceMgr.GetString("tag_PropPageServerProperties_TitleTxt");
            lblTitle.Text = this.Text;
            lblVersion.Text = AntiVirusResourceMgr.GetString("tag_LicenseKey_lblVersion");
            lblLicenseType.Text = AntiVirusResourceMgr.GetString("tag_License_Title");
            lblLicenseExpiry.Text = AntiVirusResourceMgr.GetString("tag_LicenseKey_lblLicenseExpiry");
            lblLicenseKey.Text = AntiVirusResourceMgr.GetString("tag_PropPageServerProperties_lblLicenseKey");
            lblEnterLicense.Text = AntiVirusResourceMgr.GetString("tag_License_lbl_EnterLicense");
            btnEdit.Text = AntiVirusResourceMgr.GetString("tag_PropPageServerProperties_btnEdit");
        }

        private void ShowLicenseInfo()
        {
            LicenseInfo licenseInfo = m_avServerConfig.LicenseInfo;
            lblVersionValue.Text = AntiVirusConstants.AssemblyVersion;

            AntiVirusLicnseType licenseType = (AntiVirusLicnseType)licenseInfo.Type;
            lblLicenseTypeValue.Text = Enum.IsDefined(typeof(AntiVirusLicnseType), licenseType) ?
                                       AntiVirusConstants.GetEnumDisplayString(licenseType) : licenseInfo.Type.ToString();

            if (licenseInfo.HasExpiryDate)
            {
                lblLicenseExpiryValue.Text = licenseInfo.ExpiryDate.ToShortDateString();
                if (licenseInfo.ExpiryDate < DateTime.Now)
                {
                    lblLicenseExpiryValue.Text += " " + AntiVirusResourceMgr.GetString("tag_LicenseKey_lblExpired");
                }
            }
            else
            {
                lblLicenseExpiryValue.Text = string.Empty;
            }

            string strKey = string.Empty;
            if (!string.IsNullOrEmpty(licenseInfo.Key))
            {
                MsiHelper.DecryptString(licenseInfo.Key, ref strKey);
            }
            lblLicenseKeyValue.Text = strKey;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (ApplyLicenseKey(txtbxLicenseKey.Text))
            {
                txtbxLicenseKey.Text = string.Empty;
                ShowLicenseInfo();
            }
        }

        internal bool ApplyLicenseKey(string i_strLicenseKey)
        {
            if (!m_bCanEditLicense)
            {
                return false;
            }

            string strLicenseKey = (i_strLicenseKey ?? string.Empty).Trim();
            bool bExpired = false;
            int iLicenseType = 0;
            int iDays = 0;
            bool bValid = false;
            if (strLicenseKey.Length > 0)
            {
                DateTime dtInstalled = m_avServerConfig.LicenseInfo.InstalledDateTime.Subtract(new TimeSpan(1, 0, 0, 0));
                bValid = AntiVirusLiscenseValidater._ValidateLicense(strLicenseKey, dtInstalled.ToString(), ref bExpired, ref iLicenseType, ref iDays);
            }

            if (!bValid || bExpired)
            {
                m_console.ShowMessageBox(AntiVirusResourceMgr.GetString(bValid ? "tag_tar_ExpiredLicenseKey" : "tag_tar_InvalidLicenseKey"),
                                         AntiVirusResourceMgr.GetString("tag_tar_InvalidLicenseKeyCaption"),
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string strEncryptedKey = string.Empty;
            if (!MsiHelper.EncryptString(strLicenseKey, ref strEncryptedKey))
            {
                return false;
            }

            AntiVirusLicnseType licenseType = (AntiVirusLicnseType)iLicenseType;
            DateTime dtExpiry = new DateTime(1970, 2, 1);
            if (licenseType != AntiVirusLicnseType.LicenseType_NotForResale && licenseType != AntiVirusLicnseType.LicenseType_Standard)
            {
                dtExpiry = DateTime.Now.AddDays(iDays);
            }

            LicenseInfo oldInfo = m_avServerConfig.LicenseInfo;
            LicenseInfo newInfo = new LicenseInfo();
            newInfo.Key = strEncryptedKey;
            newInfo.Type = iLicenseType;
            newInfo.InstalledDate = oldInfo.InstalledDate;
            newInfo.InstalledDateTime = oldInfo.InstalledDateTime;
            newInfo.ExpiryDate = dtExpiry;
            newInfo.HasExpiryDate = dtExpiry.Year != 1970;

            LockId lockId = m_console.Lock(m_avServerConfig);
            if (lockId == null)
            {
                return false;
            }
            m_avServerConfig.LicenseInfo = newInfo;
            m_console.SaveConfiguration(lockId, m_avServerConfig);
            m_console.Unlock(lockId, m_avServerConfig);
            return true;
        }
    }
}
