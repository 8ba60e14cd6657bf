/*
 * Walks the shared event list for code 7016 and records each workstation not yet pending in the
 * PendingFirewallDisabledAlertInfo set, which reports and clears that set on its own hourly timer.
 * When anything new was recorded, IsDirty is set, and that write-through property saves the set to
 * disk.
 */
using System.Collections.Generic;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    class FirewallProtectionDisableAlert : AlertModelBase
    {
        /// <summary>
        /// A reference to the caller's list, so events the caller adds later are seen by the next
        /// check.
        /// </summary>
        private List<WorkstationProductEvent> m_lstEventsRecievedEveryHour;
        private readonly PendingFirewallDisabledAlertInfo m_pendingFPAlertInfo;
        
        public FirewallProtectionDisableAlert(List<WorkstationProductEvent> events, PendingFirewallDisabledAlertInfo pendingFPAlertInfo)
        {
            m_lstEventsRecievedEveryHour = events;
            m_pendingFPAlertInfo = pendingFPAlertInfo;
        }

        public override void CheckAndAddAlertIfRequired()
        {
            try
            {                
                var bFpDisableEvtCameThisTime = false;

                foreach (WorkstationProductEvent productEvent in m_lstEventsRecievedEveryHour)
                {
                    // Because ContainsKey is checked first, the indexer assignment below always
                    // inserts a new key and acts like Add. Repeated 7016 events for one
                    // workstation, even in the same list, leave a single entry.
                    if (productEvent.EventId.EventCode == 7016 && !m_pendingFPAlertInfo.FirewallDisabledDetails.FirewallDisabledWks.ContainsKey(productEvent.Workstation))
                    {
                        m_pendingFPAlertInfo.FirewallDisabledDetails.FirewallDisabledWks[productEvent.Workstation] = null;
                        bFpDisableEvtCameThisTime = true;
                    }
                }
                
                // One save after the whole loop, and none when nothing changed, instead of a write
                // per event.
                if (bFpDisableEvtCameThisTime)
                {
                    m_pendingFPAlertInfo.IsDirty = true;
                }
            }
            catch (System.Exception ex)
            {
                _Tracer.Error("Got exception in FirewallProtectionDisableAlert.CheckAndAddAlertIfRequired(). ", ex);
            }
        }
    }
}
