/*
 * Parameters for the set-license action: the action id plus a license key string. The processor
 * sends the key unchanged and also decrypts it to check the reported status. Clone copies the key.
 */
using System;

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class SetLicenseActionParams : TaskActionParams
    {
        protected string m_LicenseKey;
        public string LicenseKey
        {
            get { return m_LicenseKey; }
            set { m_LicenseKey = value; }
        }

        public SetLicenseActionParams(ActionId actionId) : base(actionId) { }
        public SetLicenseActionParams(SetLicenseActionParams src) : base(src) 
        {
            m_LicenseKey = src.m_LicenseKey;
        }
        public override TaskActionParams Clone()
        {
            return new SetLicenseActionParams(this);
        }
    }
}
