// Stand-in for the Obvilix Console host's data store (Obvilix.Console.SDK.Datastore): the workstations,
// the status items their agents reported and their product events, kept in memory.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obvilix.Console.Common;

namespace Obvilix.Console.SDK.Datastore
{
    /// <summary>What the server knows of the workstations.</summary>
    public class DataStore
    {
        public readonly object SyncRoot = new object();
        public readonly Dictionary<WorkstationId, string> Names = new Dictionary<WorkstationId, string>();
        public readonly Dictionary<WorkstationId, WorkstationStatus> Status = new Dictionary<WorkstationId, WorkstationStatus>();
        public readonly List<ProductEvent> Events = new List<ProductEvent>();

        /// <summary>Event raised after a workstation's status changed.</summary>
        public event EventHandler<StatusChangedArgs> StatusChanged;

        public void SetStatus(WorkstationId id, StatusItemId item, object value)
        {
            WorkstationStatus status;
            lock (SyncRoot)
            {
                if (!Status.TryGetValue(id, out status))
                {
                    Status[id] = status = new WorkstationStatus(id);
                }
                StatusItem existing = status.StatusItems.Find(s => s.StatusItemId == item);
                if (existing == null)
                {
                    status.StatusItems.Add(new StatusItem(item, value));
                }
                else
                {
                    existing.Value = value;
                }
            }
        }

        public void RaiseStatusChanged(WorkstationId id)
        {
            EventHandler<StatusChangedArgs> handler = StatusChanged;
            if (handler != null)
            {
                handler(this, new StatusChangedArgs(Copy(id)));
            }
        }

        public WorkstationStatus Copy(WorkstationId id)
        {
            lock (SyncRoot)
            {
                WorkstationStatus status;
                List<StatusItem> items = new List<StatusItem>();
                if (Status.TryGetValue(id, out status))
                {
                    status.StatusItems.ForEach(s => items.Add(new StatusItem(s.StatusItemId, s.Value)));
                }
                return new WorkstationStatus(id, items);
            }
        }
    }

    public class StatusDataResult
    {
        public StatusDataResult(Dictionary<WorkstationId, WorkstationStatus> data)
        {
            Data = data;
        }

        public Dictionary<WorkstationId, WorkstationStatus> Data { get; private set; }

        /// <summary>One row a workstation, one column "tbl&lt;product&gt;_Status_&lt;item&gt;" a status item.</summary>
        public DataTable DataTable
        {
            get
            {
                DataTable table = new DataTable();
                table.Columns.Add("WorkstationId", typeof(string));
                foreach (WorkstationStatus status in Data.Values)
                {
                    DataRow row = table.NewRow();
                    row["WorkstationId"] = status.WorkstationId.ToString();
                    foreach (StatusItem item in status.StatusItems)
                    {
                        string column = "tbl" + item.StatusItemId.ProductId.Guid.ToString().ToUpperInvariant().Replace('-', '_') + "_Status_" + item.StatusItemId.Name;
                        if (!table.Columns.Contains(column))
                        {
                            table.Columns.Add(column, typeof(object));
                        }
                        row[column] = item.Value;
                    }
                    table.Rows.Add(row);
                }
                return table;
            }
        }
    }

    public class LogHistoryResult
    {
        public LogHistoryResult(Dictionary<WorkstationId, List<ProductEvent>> dataMap)
        {
            DataMap = dataMap;
        }

        public Dictionary<WorkstationId, List<ProductEvent>> DataMap { get; private set; }
    }

    public class DataStoreAccessHelper
    {
        private readonly DataStore m_store;

        public DataStoreAccessHelper(DataStore store)
        {
            m_store = store;
        }

        public StatusDataResult GetStatusData(List<WorkstationId> workstations)
        {
            return GetStatusData(null, workstations);
        }

        public StatusDataResult GetStatusData(ProductId productId, List<WorkstationId> workstations)
        {
            Dictionary<WorkstationId, WorkstationStatus> data = new Dictionary<WorkstationId, WorkstationStatus>();
            foreach (WorkstationId id in workstations)
            {
                WorkstationStatus status = m_store.Copy(id);
                if (productId != null)
                {
                    status.StatusItems.RemoveAll(s => s.StatusItemId.ProductId != productId);
                }
                data[id] = status;
            }
            return new StatusDataResult(data);
        }

        /// <summary>Stores the given status items of a workstation.</summary>
        public void UpdateStatus(WorkstationStatus status)
        {
            foreach (StatusItem item in status.StatusItems)
            {
                m_store.SetStatus(status.WorkstationId, item.StatusItemId, item.Value);
            }
        }

        public StatusDataResult GetStatusData(List<StatusItemId> statusItemIds)
        {
            StatusDataResult result = GetStatusData(GetAllWorkstations());
            foreach (WorkstationStatus status in result.Data.Values)
            {
                status.StatusItems.RemoveAll(s => !statusItemIds.Contains(s.StatusItemId));
            }
            return result;
        }

        public StatusDataResult GetStatusDataRecent()
        {
            return GetStatusData(GetAllWorkstations());
        }

        public List<WorkstationId> GetAllWorkstations()
        {
            lock (m_store.SyncRoot)
            {
                return m_store.Names.Keys.ToList();
            }
        }

        public Dictionary<WorkstationId, string> GetAllWksNames()
        {
            lock (m_store.SyncRoot)
            {
                return new Dictionary<WorkstationId, string>(m_store.Names);
            }
        }

        public LogHistoryResult GetLogHistory(List<WorkstationId> workstations, List<ProductEventId> events, DateTime from, DateTime to)
        {
            // Every workstation asked for has its list, empty when it logged none of the events.
            Dictionary<WorkstationId, List<ProductEvent>> map = workstations.Distinct().ToDictionary(w => w, w => new List<ProductEvent>());
            lock (m_store.SyncRoot)
            {
                foreach (ProductEvent productEvent in m_store.Events)
                {
                    if (workstations.Contains(productEvent.Workstation) && events.Contains(productEvent.EventId)
                        && productEvent.LogTime >= from && productEvent.LogTime <= to)
                    {
                        if (!map.ContainsKey(productEvent.Workstation))
                        {
                            map[productEvent.Workstation] = new List<ProductEvent>();
                        }
                        map[productEvent.Workstation].Add(productEvent);
                    }
                }
            }
            return new LogHistoryResult(map);
        }
    }
}
