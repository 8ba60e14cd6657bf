/*
 * Serializable holder for one quarantined item's record: an identifier, a name, a timestamp, a
 * file path and a workstation id, each exposed through a plain get/set property with no checks.
 */
using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    public class QuarantineItemInfo
    {
        private string m_QID;
        private string m_TName;
        /// <summary>
        /// When QuarantineItems.FromXML fills the record, this holds the parsed DT text, or the
        /// current time if that text could not be parsed.
        /// </summary>
        private DateTime m_DT;
        private string m_FPath;
        /// <summary>
        /// FromXML never sets this, so it keeps its default value unless the caller assigns it.
        /// </summary>
        private WorkstationId m_WksID;

        public string QID
        {
            get
            {
                return m_QID;
            }

            set
            {
                m_QID = value;
            }
        }

        public string TName
        {
            get
            {
                return m_TName;
            }
            set
            {
                m_TName = value;
            }
        }

        public DateTime DT
        {
            get
            {
                return m_DT;
            }
            set
            {
                m_DT = value;
            }
        }

        public String FilePath
        {
            get
            {
                return m_FPath;
            }
            set
            {
                m_FPath = value;
            }
        }

        public WorkstationId WorkStationID
        {
            get
            {
                return m_WksID;
            }
            set
            {
                m_WksID = value;
            }
        }
    }
}
