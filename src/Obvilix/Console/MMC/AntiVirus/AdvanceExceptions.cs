/*
 * Holds one advanced exception rule as plain data: an application's name, description and path,
 * the action to take, the direction it applies to, and three lists of protocols, local port ranges
 * and remote port ranges. Protocols and Ports are the small entry types stored in those lists. All
 * three classes derive from XmlSerializerComparable and are marked [Serializable]. No member
 * checks or combines values, so callers must keep them consistent.
 */
using System;
using System.Collections.Generic;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class AdvanceExceptions: XmlSerializerComparable
    {
        private string m_strAppName;
        private string m_strAppDescription;
        private string m_strApplicationPath;
        private RuleAction m_iActionEnum;
        private AdvanceRuleDirection m_iDirectionEnum;
        private List<Protocols> m_objProtocols;
        private List<Ports> m_objLocalPorts;
        private List<Ports> m_objRemotePorts;

        /// <summary>
        /// Starts all three lists empty rather than null, so callers can Add to Protocols,
        /// LocalPorts and RemotePorts right after construction. A setter can still replace a list
        /// with null later.
        /// </summary>
        public AdvanceExceptions()
        {
            m_objProtocols = new List<Protocols>();
            m_objLocalPorts = new List<Ports>();
            m_objRemotePorts = new List<Ports>();
        }

        public string AppName
        {
            get
            {
                return m_strAppName;
            }
            set
            {
                m_strAppName = value;
            }
        }

        public string AppDescription
        {
            get
            {
                return m_strAppDescription;
            }
            set
            {
                m_strAppDescription = value;
            }
        }

        public string ApplicationPath
        {
            get
            {
                return m_strApplicationPath;
            }
            set
            {
                m_strApplicationPath = value;
            }
        }

        public RuleAction ActionEnum
        {
            get
            {
                return m_iActionEnum;
            }
            set
            {
                m_iActionEnum = value;
            }
        }

        public AdvanceRuleDirection DirectionEnum
        {
            get
            {
                return m_iDirectionEnum;
            }
            set
            {
                m_iDirectionEnum = value;
            }
        }

        /// <summary>
        /// The getter returns the live list, so changes made through it alter this rule directly.
        /// The setter swaps in a whole new list object rather than copying its contents.
        /// </summary>
        public List<Protocols> Protocols
        {
            get
            {
                return m_objProtocols;
            }
            set
            {
                m_objProtocols = value;
            }
        }

        public List<Ports> LocalPorts
        {
            get
            {
                return m_objLocalPorts;
            }
            set
            {
                m_objLocalPorts = value;
            }
        }

        public List<Ports> RemotePorts
        {
            get
            {
                return m_objRemotePorts;
            }
            set
            {
                m_objRemotePorts = value;
            }
        }
    }

    /// <summary>
    /// One entry in AdvanceExceptions.Protocols, wrapping a single ProtocolValue. Until it is set,
    /// that value is the enum's zero value.
    /// </summary>
    [Serializable]
    public class Protocols : XmlSerializerComparable
    {
        private ProtocolValue m_iValueEnum;

        public ProtocolValue ValueEnum
        {
            get
            {
                return m_iValueEnum;
            }
            set
            {
                m_iValueEnum = value;
            }
        }
    }

    [Serializable]
    public class Ports : XmlSerializerComparable
    {
        private PortType m_iPortType;
        /// <summary>
        /// Both ends default to 0, and neither setter checks order or range. Code that reads these
        /// values as a range must itself make sure PortStart is not above PortEnd.
        /// </summary>
        private int m_iPortStart;
        private int m_iPortEnd;

        public PortType PortType
        {
            get
            {
                return m_iPortType;
            }
            set
            {
                m_iPortType = value;
            }
        }

        public int PortStart
        {
            get
            {
                return m_iPortStart;
            }
            set
            {
                m_iPortStart = value;
            }
        }

        public int PortEnd
        {
            get
            {
                return m_iPortEnd;
            }
            set
            {
                m_iPortEnd = value;
            }
        }
    }
}
