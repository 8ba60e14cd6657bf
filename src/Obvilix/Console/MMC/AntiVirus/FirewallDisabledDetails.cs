/*
 * Holds the workstations waiting for the firewall alert as dictionary keys with null values,
 * serializable so PendingFirewallDisabledAlertInfo can save and restore it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class FirewallDisabledDetails
    {
        public Dictionary<WorkstationId, object> FirewallDisabledWks;
        
        public FirewallDisabledDetails()
        {
            FirewallDisabledWks = new Dictionary<WorkstationId, object>();
        }

        [OnDeserialized]
        public void OnDeserialization(StreamingContext context)
        {
            // Asks the dictionary to finish rebuilding its entries after binary deserialization,
            // so lookups work on the restored set.
            FirewallDisabledWks.OnDeserialization(this);
        }
    }
}
