using System;
using System.Data.SqlClient;
using Obvilix.Console.Common.Logging;
using Obvilix.Console.SDK;
using Microsoft.ManagementConsole;

namespace Obvilix.Console.MMC.AntiVirus
{
    abstract internal class ReportBase : ActionProcessor ,IAVReportActionProcessor
    {
        protected ReportBase()
            : base(null)
        {
        }

        protected ReportBase(ActionInfo actionInfo)
            : base(null)
        {
            ActionInfo = actionInfo;
        }

        public abstract ActionProcessor CreateReport(ICoreConsole console, ActionId action);
        public abstract ActionProcessor CreateReport(ICoreConsoleMultiServer multiClient, ActionId action);
        public ActionInfo ActionInfo { get; set; }
    }
}
