/*
 * Describes an exception for a named network, with a description and one RuleAction for each
 * pairing of trusted or not-trusted with inbound or outbound traffic. It mirrors
 * ApplicationExceptions but has no path and no UserCanDelete flag. All members are unchecked
 * get/set pairs.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class NetworkException:XmlSerializerComparable
    {
        private string m_strNetworkName;
        private string m_strNetworkDescription;
        /// <summary>
        /// Each of the four actions is set on its own. A new instance starts with all of them at
        /// the RuleAction enum's zero value.
        /// </summary>
        private RuleAction m_bTrustedIn;
        private RuleAction m_bTrustedOut;
        private RuleAction m_bNotTrustedIn;
        private RuleAction m_bNotTrustedOut;

        public string NetworkName
        {
            get
            {
                return m_strNetworkName;
            }
            set
            {
                m_strNetworkName = value;
            }
        }

        public string NetworkDescription
        {
            get
            {
                return m_strNetworkDescription;
            }
            set
            {
                m_strNetworkDescription = value;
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

        /// <summary>
        /// The empty constructor leaves both strings null and every action at its default. Callers
        /// must fill in the properties after construction.
        /// </summary>
        public NetworkException()
        {

        }
    }
}
