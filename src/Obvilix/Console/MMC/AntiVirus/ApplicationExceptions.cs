/*
 * Describes a per-application exception: the application's name, path and description, a
 * RuleAction for each pairing of trusted or not-trusted with inbound or outbound traffic, and
 * whether a user may delete the entry. Every member is a plain get/set pair with no checks. A new
 * instance therefore has null strings, each RuleAction at its enum's zero value, and UserCanDelete
 * false.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class ApplicationExceptions: XmlSerializerComparable
    {
        private string m_strAppName;
        private string m_strAppPath;
        private string m_strAppDescription;
        /// <summary>
        /// Four independent actions, one for each combination of trust state and direction. None of
        /// them is derived from another.
        /// </summary>
        private RuleAction m_bTrustedIn;
        private RuleAction m_bTrustedOut;
        private RuleAction m_bNotTrustedIn;
        private RuleAction m_bNotTrustedOut;
        private bool m_bUserCanDelete;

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

        public string AppPath
        {
            get
            {
                return m_strAppPath;
            }
            set
            {
                m_strAppPath = value;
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

        public RuleAction TrustedIn
        {
            get
            {
                return m_bTrustedIn;
            }
            set
            {
                m_bTrustedIn = value;
            }
        }

        public RuleAction TrustedOut
        {
            get
            {
                return m_bTrustedOut;
            }
            set
            {
                m_bTrustedOut = value;
            }
        }

        public RuleAction NotTrustedIn
        {
            get
            {
                return m_bNotTrustedIn;
            }
            set
            {
                m_bNotTrustedIn = value;
            }
        }

        public RuleAction NotTrustedOut
        {
            get
            {
                return m_bNotTrustedOut;
            }
            set
            {
                m_bNotTrustedOut = value;
            }
        }

        public bool UserCanDelete
        {
            get
            {
                return m_bUserCanDelete;
            }
            set
            {
                m_bUserCanDelete = value;
            }
        }

        /// <summary>
        /// The empty constructor leaves every field at its type default. It provides a public
        /// parameterless constructor for code that creates instances before filling in their
        /// properties.
        /// </summary>
        public ApplicationExceptions()
        {
        }
    }
}
