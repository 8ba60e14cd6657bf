/*
 * Holds three firewall switches: whether it is enabled, whether it can be disabled, and whether
 * port scans are logged.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class GeneralSettings:XmlSerializerComparable 
    {
        private bool m_bFWEnabled;
        private bool m_bFWCanBeDisabled;
        private bool m_bLogPortScans;

        /// <summary>
        /// Defaults are firewall off, disabling allowed, and logging off. FWCanBeDisabled is the
        /// only one that differs from a bool's default of false, so it is the assignment that
        /// matters here.
        /// </summary>
        public GeneralSettings()
        {
            m_bFWEnabled = false;
            m_bFWCanBeDisabled = true;
            m_bLogPortScans = false;
       }

        public bool FWEnabled
        {
            get { return m_bFWEnabled; }
            set { m_bFWEnabled = value; }
        }

        public bool FWCanBeDisabled
        {
            get { return m_bFWCanBeDisabled; }
            set { m_bFWCanBeDisabled = value; }
        }

        public bool LogPortScans
        {
            get { return m_bLogPortScans; }
            set { m_bLogPortScans = value; }
        }
    }
}
