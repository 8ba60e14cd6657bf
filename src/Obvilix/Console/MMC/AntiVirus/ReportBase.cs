/*
 * Abstract base for report action processors. It passes null to the ActionProcessor constructor
 * and keeps its ActionInfo in a settable property. Subclasses build the processor for a console, a
 * multi-server client or a server, and supply the task parameters.
 */
using System;
using System.Data.SqlClient;
using Obvilix.Console.SDK;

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
        public abstract ActionProcessor Create(ICoreServer console, ActionId action, INetworkCommunication netComm, ProductInfo pi);
        public abstract TaskActionParams GetActionParams();
        public ActionInfo ActionInfo { get; set; }
    }
}
