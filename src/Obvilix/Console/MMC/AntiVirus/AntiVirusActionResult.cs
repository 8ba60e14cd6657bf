using System;
using System.ComponentModel;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Task result carrying an AntiVirusActionFailureCode
    /// </summary>
    [Serializable]
    public class AntiVirusActionResult : TaskActionResult
    {
        private int m_resultCode;

        public AntiVirusActionResult()
        {
            m_resultCode = 0;
        }
        public AntiVirusActionResult(AntiVirusActionFailureCode resultCode)
        {
            m_resultCode = (int)resultCode;
        }
        public AntiVirusActionResult(AntiVirusActionResult src)
        {
            m_resultCode = src.ResultCode;
        }

        public override int ResultCode
        {
            get { return m_resultCode; }
        }

        public override bool Succeeded
        {
            get { return m_resultCode == (int)AntiVirusActionFailureCode.no_failure; }
        }

        /// <summary>
        /// Failure message for the Result Code, from its Description resource key
        /// </summary>
        public override string FailureMessage
        {
            get
            {
                AntiVirusActionFailureCode resultCode = (AntiVirusActionFailureCode)m_resultCode;
                System.Reflection.FieldInfo fieldInfo = resultCode.GetType().GetField(resultCode.ToString());
                DescriptionAttribute[] attributes = fieldInfo == null ? new DescriptionAttribute[0] :
                    (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return resultCode.ToString();
                }
                return AntiVirusResourceMgr.GetString(attributes[0].Description);
            }
        }

        public override TaskActionResult Clone()
        {
            return new AntiVirusActionResult(this);
        }
    }
}
