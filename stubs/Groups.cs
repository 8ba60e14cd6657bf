// Stand-in for the Obvilix Console host's workstation groups (Obvilix.Console.SDK.Groups): groups whose
// filter (rules OR-ed, clauses of a rule AND-ed) is evaluated against each workstation's status.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Obvilix.Console.Common;

namespace Obvilix.Console.SDK.Groups
{
    /// <summary>One operation; the spellings the plug-in uses for the same test share a value (its IsLike clauses mean "differs from").</summary>
    public enum EClauseOperations
    {
        CLAUSE_OP_EQUAL = 0,
        CLAUSE_OP_NOT_EQUAL = 1, ClauseOperations_IsLike = 1,
        CLAUSE_OP_BIT_AND = 2,
        eLessThan = 3, ClauseOperations_IsLessThan = 3,
        eNotExist = 4
    }

    public enum EStringCompareOptions { SCO_SUBSTRING = 0, StringCompareOptions_IgnoreCase = 1 }

    public enum FilterMatchReason { NoResult, StaticMatched, DynamicMatched, NeitherMatched }

    public enum EWorkstationGroupsEvents { WorkstationsJoining }

    /// <summary>A test of one status item of a workstation.</summary>
    [Serializable]
    public class Clause
    {
        private readonly StatusItemId m_statusItem;
        private readonly EClauseOperations m_operation;
        private readonly object m_value;

        public Clause(StatusItemId statusItem, EClauseOperations operation, object value)
        {
            m_statusItem = statusItem;
            m_operation = operation;
            m_value = value;
        }

        public object GetValue(WorkstationStatus status)
        {
            return m_statusItem == null ? null : status.GetStatusItemValue(m_statusItem);
        }

        public virtual bool Evaluate(WorkstationStatus status)
        {
            object value = GetValue(status);
            if (m_operation == EClauseOperations.eNotExist)
            {
                return value == null;
            }
            string text = value == null ? "" : value.ToString();
            int compare;
            if (m_value is long)
            {
                long number;
                if (!long.TryParse(text, out number))
                {
                    return m_operation == EClauseOperations.CLAUSE_OP_NOT_EQUAL;
                }
                if (m_operation == EClauseOperations.CLAUSE_OP_BIT_AND)
                {
                    return (number & (long)m_value) != 0;
                }
                compare = number.CompareTo((long)m_value);
            }
            else if (m_value is VersionNumber)
            {
                if (text.Length == 0)
                {
                    return false;
                }
                VersionNumber version = new VersionNumber(text);
                compare = VersionNumber.LessThan(version, (VersionNumber)m_value, true) ? -1 : (version.ToString() == m_value.ToString() ? 0 : 1);
            }
            else
            {
                compare = string.Compare(text, Convert.ToString(m_value), StringComparison.OrdinalIgnoreCase);
            }
            switch (m_operation)
            {
                case EClauseOperations.CLAUSE_OP_EQUAL: return compare == 0;
                case EClauseOperations.CLAUSE_OP_NOT_EQUAL: return compare != 0;
                case EClauseOperations.eLessThan: return compare < 0;
                default: return false;
            }
        }
    }

    [Serializable]
    internal class RegExpClause : Clause
    {
        private readonly EClauseOperations m_operation;
        private readonly string m_pattern;

        public RegExpClause(StatusItemId statusItem, EClauseOperations operation, string pattern) : base(statusItem, operation, pattern)
        {
            m_operation = operation;
            m_pattern = pattern;
        }

        public override bool Evaluate(WorkstationStatus status)
        {
            object value = GetValue(status);
            bool match = value != null && Regex.IsMatch(value.ToString(), m_pattern);
            return m_operation == EClauseOperations.CLAUSE_OP_NOT_EQUAL ? !match : match;
        }
    }

    [Serializable]
    internal class ProductClause : Clause
    {
        private readonly ProductId m_productId;

        public ProductClause(ProductId productId) : base(null, EClauseOperations.CLAUSE_OP_EQUAL, null)
        {
            m_productId = productId;
        }

        public override bool Evaluate(WorkstationStatus status)
        {
            return status.StatusItems.Exists(item => item.StatusItemId.ProductId == m_productId);
        }
    }

    /// <summary>Clauses that must all hold.</summary>
    [Serializable]
    public class Rule : List<Clause>
    {
    }

    /// <summary>Rules of which one must hold.</summary>
    [Serializable]
    public class WorkstationFilter
    {
        private readonly List<Rule> m_lstRules = new List<Rule>();
        private readonly List<WorkstationId> m_lstStatic = new List<WorkstationId>();

        public void AddRule(Rule rule)
        {
            m_lstRules.Add(rule);
        }

        /// <summary>A workstation added by hand is a member whatever its status.</summary>
        public void AddWorkstation(WorkstationId id)
        {
            if (!m_lstStatic.Contains(id))
            {
                m_lstStatic.Add(id);
            }
        }

        public void RemoveWorkstation(WorkstationId id)
        {
            m_lstStatic.Remove(id);
        }

        public bool Matches(WorkstationStatus status)
        {
            return m_lstStatic.Contains(status.WorkstationId) || m_lstRules.Exists(rule => rule.TrueForAll(clause => Evaluate(clause, status)));
        }

        /// <summary>A clause that cannot read the workstation's value does not match it.</summary>
        private static bool Evaluate(Clause clause, WorkstationStatus status)
        {
            try
            {
                return clause.Evaluate(status);
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }

    public class GroupInfo
    {
        public GroupInfo(ProductId productId, string name, WorkstationFilter filter) : this(new GroupId(), productId, name, filter) { }

        public GroupInfo(GroupId id, ProductId productId, string name, WorkstationFilter filter)
        {
            Id = id;
            ProductId = productId;
            Name = name;
            Filter = filter;
            Visible = true;
        }

        public GroupId Id { get; private set; }
        public ProductId ProductId { get; private set; }
        public string Name { get; set; }
        public GroupId Parent { get; set; }
        public bool Visible { get; set; }
        public WorkstationFilter Filter { get; set; }
        public string GroupIconTag { get; set; }
        public Dictionary<FilterMatchReason, string> FilterMatchIcons { get; set; }
        public TimeSpan ContentRefreshPeriod { get; set; }
    }

    public class GroupContents
    {
        public GroupContents(List<WorkstationId> workstations)
        {
            Workstations = workstations;
        }

        public List<WorkstationId> Workstations { get; private set; }
    }

    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(GroupId affectedGroup, List<WorkstationId> joining)
        {
            AffectedGroup = affectedGroup;
            WorkstationsJoining = joining;
        }

        public GroupId AffectedGroup { get; private set; }
        public List<WorkstationId> WorkstationsJoining { get; private set; }
    }

    public class GroupsFactory
    {
        public WorkstationFilter CreateFilter() { return new WorkstationFilter(); }
        public Rule CreateRule() { return new Rule(); }
        public Clause CreateIntClause(StatusItemId id, EClauseOperations op, long value) { return new Clause(id, op, value); }
        public Clause CreateStringClause(StatusItemId id, EClauseOperations op, string value, EStringCompareOptions options) { return new Clause(id, op, value); }
        public Clause CreateVersionClause(StatusItemId id, EClauseOperations op, VersionNumber value) { return new Clause(id, op, value); }
        public Clause CreateRegExpClause(StatusItemId id, EClauseOperations op, string value, EStringCompareOptions options) { return new RegExpClause(id, op, Regex.Escape(value)); }
        public Clause CreateProductClause(ProductId productId, EClauseOperations op) { return new ProductClause(productId); }
        public GroupInfo CreateProductGroup(ProductId productId, string name, WorkstationFilter filter) { return new GroupInfo(productId, name, filter); }
    }

    public interface IWorkstationGroupsManager
    {
        GroupsFactory Factory { get; }
        void AddGroup(GroupInfo group);
        void RemoveGroup(LockId key, GroupId group);
        void SetGroupInfo(LockId key, GroupId id, GroupInfo group);
        GroupInfo GetGroupInfo(GroupId group);
        IList<GroupId> GetGroupChildren(GroupId group);
        IList<GroupId> GetAllGroups();
        GroupContents GetGroupContents(GroupId group);
        LockId Lock(GroupId group);
        void Unlock(LockId key, GroupId group);
        void SubscribeGroupEvents(EWorkstationGroupsEvents events, EventHandler<GroupEventArgs> handler);
    }
}
