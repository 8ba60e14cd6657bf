/*
 * Holds the inputs for the install-client action: a configuration string, the install date and a
 * driver flag string, all bound to the fixed install action id. Clone goes through the copy
 * constructor, so every field is carried over to the new instance.
 */
using System;

using Obvilix.Console.SDK;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class InstallAntiVirusActionParams : TaskActionParams
    {
        #region "Constructor"

        //For passing configuration
        public InstallAntiVirusActionParams(String i_strConfiguration, DateTime dtInstalledDate, string i_strInstallFWEPDrivers)
            : base(AntiVirusConstants.installAntiVirusClient)
        {
            m_strConfiguration = i_strConfiguration;
            m_dtInstalledDate = dtInstalledDate;
            // The driver flag is kept as text, and the install processor quotes it verbatim into
            // the INSTALLFWEPDRIVERS property of the installer command line.
            m_strInstallFWEPDrivers = i_strInstallFWEPDrivers;
        }

        public InstallAntiVirusActionParams(InstallAntiVirusActionParams src) : base(src) 
        {
            m_strConfiguration = src.ConfigurationXml;
            m_dtInstalledDate = src.InstalledDate;
            m_strInstallFWEPDrivers = src.InstallFWEPDrivers;
        }

        public override TaskActionParams Clone()
        {
            return new InstallAntiVirusActionParams(this);
        }
        #endregion "Constructor"

        #region "Private Member and Accessors"
        private String m_strConfiguration = "";
        /// <summary>
        /// The install processor formats this date as yyyyMMddHHmmss and encrypts that text before
        /// sending it; a default DateTime is not rejected here.
        /// </summary>
        private DateTime m_dtInstalledDate;
        private String m_strInstallFWEPDrivers;

        public String ConfigurationXml
        {
            get { return m_strConfiguration; }
            set { m_strConfiguration = value; }
        }

        public DateTime InstalledDate
        {
            get { return m_dtInstalledDate; }
            set { m_dtInstalledDate = value; }
        }

        public String InstallFWEPDrivers
        {
            get { return m_strInstallFWEPDrivers; }
            set { m_strInstallFWEPDrivers = value; }
        }       
        #endregion "Private Member and Accessors"
    }
}
