/*
 * Carries the outcome of a report request: an antivirus action result code plus an optional list
 * of report entries. The copy constructor assigns the list reference, so a clone shares the same
 * list instance as its source.
 */
using System;
using System.Collections.Generic;

using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class GetReportActionResult : AntiVirusActionResult
    {
        public GetReportActionResult(GetReportActionResult src)
            : base(src)
        {
            this.ReportDataInfo = src.ReportDataInfo;
        }

        /// <summary>
        /// Only the failure code is set here; ReportDataInfo stays null until a caller assigns it.
        /// </summary>
        public GetReportActionResult(AntiVirusActionFailureCode resultCode)
            : base(resultCode)
        {

        }

        public override TaskActionResult Clone()
        {
            return new GetReportActionResult(this);
        }

        public List<ReportDataInfo> ReportDataInfo
        {
            get
            {
                return m_ReportDataInfo;
            }
            set
            {
                m_ReportDataInfo = value;
            }
        }

        private List<ReportDataInfo> m_ReportDataInfo;
    }
}
