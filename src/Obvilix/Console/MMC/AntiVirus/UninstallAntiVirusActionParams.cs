/*
 * Parameters for the uninstall-client action, naming the product either by MSI product code or by
 * product name. Each public constructor sets the method flag and fills only the matching field,
 * leaving the other as the default Guid or null. The values cannot change after construction, and
 * Clone copies all three through the copy constructor.
 */
using System;

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class UninstallAntiVirusActionParams : TaskActionParams
    {
        /// <summary>
        /// Private, so outside code must pick one of the two ways of naming the product.
        /// </summary>
        private UninstallAntiVirusActionParams() : base(AntiVirusConstants.uninstallAntiVirusClient) { } // private constructor

        #region "constructors"
        public UninstallAntiVirusActionParams(Guid msiProductCode)
            : base(AntiVirusConstants.uninstallAntiVirusClient)
        {
            m_uninstallMethod = EAntiVirusUninstallMethod.byProductCode;
            m_msiProductCodeForAgent = msiProductCode;
            m_msiProductName = null;
        }

        public UninstallAntiVirusActionParams(string msiProductName)
            : base(AntiVirusConstants.uninstallAntiVirusClient)
        {
            m_uninstallMethod = EAntiVirusUninstallMethod.byName;
            // Left as the default Guid, since only the name is used with byName.
            m_msiProductCodeForAgent = new System.Guid();
            m_msiProductName = msiProductName;
        }

        public UninstallAntiVirusActionParams(UninstallAntiVirusActionParams src) : base(src) 
        {
            m_uninstallMethod = src.m_uninstallMethod;
            m_msiProductCodeForAgent = src.m_msiProductCodeForAgent;
            m_msiProductName = src.m_msiProductName;
        }

        public override TaskActionParams Clone()
        {
            return new UninstallAntiVirusActionParams(this);
        }
        #endregion //constructors

        #region "getter-setters"
        /// <summary>
        /// Tells which of the two other properties was filled by the constructor.
        /// </summary>
        public EAntiVirusUninstallMethod EAntiVirusUninstallMethod
        {
            get
            {
                return m_uninstallMethod;
            }
        }

        public Guid MsiProductCodeForAgent
        {
            get 
            {
                return m_msiProductCodeForAgent;
            }
        }

        public String MsiProductName
        {
            get 
            {
                return m_msiProductName;
            }
        }
        #endregion // "getter-setters"

        private Guid m_msiProductCodeForAgent;
        private string m_msiProductName;
        private EAntiVirusUninstallMethod m_uninstallMethod;
    }
}
