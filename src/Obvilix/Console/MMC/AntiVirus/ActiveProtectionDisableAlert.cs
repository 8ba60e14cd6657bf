/*
 * Scans the shared list of workstation events for code 7004 and adds each workstation not already
 * pending to the PendingAPAlertInfo set. That object raises and clears the alert on its own hourly
 * timer. Any new entry sets IsDirty, which writes the set to disk at once.
 */
using System.Collections.Generic;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    class ActiveProtectionDisableAlert : AlertModelBase
    {
        /// <summary>
        /// This is the caller's list itself, not a copy, so events added to it later are seen on
        /// the next check.
        /// </summary>
        private List<WorkstationProductEvent> lstEventsRecievedEveryHour;
        private readonly PendingAPAlertInfo _pendingApAlertInfo;
        
        public ActiveProtectionDisableAlert(List<WorkstationProductEvent> events, PendingAPAlertInfo pendingAPAlertInfo)
        {
            lstEventsRecievedEveryHour = events;
            _pendingApAlertInfo = pendingAPAlertInfo;
        }

        public override void CheckAndAddAlertIfRequired()
        {
            try
            {                
                var bApDisableEvtCameThisTime = false;

                foreach (WorkstationProductEvent productEvent in lstEventsRecievedEveryHour)
                {
                    // Checking before adding keeps each workstation in the set once, even when one
                    // list holds several 7004 events for it; Add would throw on a duplicate key.
                    if (productEvent.EventId.EventCode == 7004 && !_pendingApAlertInfo.APDisabledDetails.APDisabledWks.ContainsKey(productEvent.Workstation))
                    {
                        _pendingApAlertInfo.APDisabledDetails.APDisabledWks.Add(productEvent.Workstation, null);
                        bApDisableEvtCameThisTime = true;
                    }
                }
                
                // Saving once after the loop, and only when something was added, avoids one disk
                // write per event.
                if (bApDisableEvtCameThisTime)
                {
                    _pendingApAlertInfo.IsDirty = true;
                }
            }
            catch (System.Exception ex)
            {
                _Tracer.Error("Got exception in ActiveProtectionDisableAlert.CheckAndAddAlertIfRequired(). ", ex);
            }
        }
    }
}
