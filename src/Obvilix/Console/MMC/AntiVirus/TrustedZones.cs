/*
 * Describes one trust entry tied to a network adapter: the adapter's ID and description, whether
 * the zone is trusted, a named address given as a TrustedAddressType, a start IP, an end IP and a
 * subnet mask, and whether a user may delete the entry. Addresses are kept as strings and never
 * parsed or validated here. Which of IPStart, IPEnd and SubnetMask is meaningful is left to the
 * code that reads AddressTypeEnum.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class TrustedZones: XmlSerializerComparable
    {
        /// <summary>
        /// Both adapter fields are free text. Nothing here ties AdapterId to a real adapter.
        /// </summary>
        private string m_strAdapterId;
        private string m_strAdapterDescription;
        private bool m_bTrusted;
        private string m_strAddressName;
        /// <summary>
        /// Defaults to the enum's zero value until set. No setter clears or checks the IP fields
        /// when this value changes.
        /// </summary>
        private TrustedAddressType m_iAddressTypeEnum;
        /// <summary>
        /// Plain strings, so an empty, malformed or reversed start/end pair is stored as given.
        /// </summary>
        private string m_strIPStart;
        private string m_strIPEnd;
        private string m_strSubnetMask;
        /// <summary>
        /// Defaults to false because no constructor sets it.
        /// </summary>
        private bool m_bUserCanDelete;

        public string AdapterId
        {
            get
            {
                return m_strAdapterId;
            }
            set
            {
                m_strAdapterId = value;
            }
        }

        public string AdapterDescription
        {
            get
            {
                return m_strAdapterDescription;
            }
            set
            {
                m_strAdapterDescription = value;
            }
        }

        public bool Trusted
        {
            get
            {
                return m_bTrusted;
            }
            set
            {
                m_bTrusted = value;
            }
        }

        public string AddressName
        {
            get
            {
                return m_strAddressName;
            }
            set
            {
                m_strAddressName = value;
            }
        }

        public TrustedAddressType AddressTypeEnum
        {
            get
            {
                return m_iAddressTypeEnum;
            }
            set
            {
                m_iAddressTypeEnum = value;
            }
        }

        public string IPStart
        {
            get
            {
                return m_strIPStart;
            }
            set
            {
                m_strIPStart = value;
            }
        }

        public string IPEnd
        {
            get
            {
                return m_strIPEnd;
            }
            set
            {
                m_strIPEnd = value;
            }
        }

        public string SubnetMask
        {
            get
            {
                return m_strSubnetMask;
            }
            set
            {
                m_strSubnetMask = value;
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
    }
}
