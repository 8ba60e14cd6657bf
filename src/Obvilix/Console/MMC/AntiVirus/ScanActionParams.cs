/*
 * Parameters for the scan actions. The action id chooses the scan kind, and the optional string is
 * forwarded as the ScanSetting argument when a scan is started. Clone copies both through the copy
 * constructor.
 */
using System;

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class ScanActionParams : TaskActionParams
    {
        protected string m_OptionalParamString;
        public string OptionalParamString
        {
            get { return m_OptionalParamString; }
            set { m_OptionalParamString = value; }
        }

        public ScanActionParams(ActionId actionId) : base(actionId) { }
        public ScanActionParams(ScanActionParams src) : base(src) 
        {
            m_OptionalParamString = src.m_OptionalParamString;
        }
        public override TaskActionParams Clone()
        {
            return new ScanActionParams(this);
        }
    }
}
