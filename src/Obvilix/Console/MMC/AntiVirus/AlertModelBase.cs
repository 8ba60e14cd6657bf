/*
 * Base for alert models run by AlertModelManager: each implements the check, and the manager skips
 * any whose IsEnabled is false.
 */
using Obvilix.Console.Common;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    public abstract class AlertModelBase
    {
        public bool IsEnabled = true;
        protected Tracing _Tracer = new Tracing("AntiVirus Velmeto", "AlertModelBase");
        public abstract void CheckAndAddAlertIfRequired();

        protected AlertModelBase()
        {
        }
    }
}
