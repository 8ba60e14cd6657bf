/*
 * Holds the workstations waiting for a pending alert as dictionary keys with null values, in a
 * form PendingAPAlertInfo can write to disk and read back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class APDisabledDetails
    {
        public Dictionary<WorkstationId, object> APDisabledWks;
        
        public APDisabledDetails()
        {
            APDisabledWks = new Dictionary<WorkstationId, object>();
        }

        [OnDeserialized]
        public void OnDeserialization(StreamingContext context)
        {
            // Finishes the dictionary's deferred rebuild after binary deserialization, so
            // ContainsKey and Add work on the restored set.
            APDisabledWks.OnDeserialization(this);
        }
    }
}
