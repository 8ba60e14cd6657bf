using System;

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// DTO for getting Retrieve report action parameters.
    /// </summary>
    [Serializable]
    class RetrieveReportActionParams : TaskActionParams
    {
        #region Member Variables
        /// <summary>
        /// Report Type (Eicar or Standard)
        /// </summary>
        private ActionId m_reportType;

        /// <summary>
        /// Report timestamp Start
        /// </summary>
        private DateTime m_dtFrom;

        /// <summary>
        /// Report timestamp End
        /// </summary>
        private DateTime m_dtTo;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the RetrieveReportActionParams class.
        /// </summary>
        /// <param name="i_reportType">Specifies the report type</param>
        /// <param name="i_dtFrom">Specifies the starting date for the report to retrieve.</param>
        /// <param name="i_dtTo">Specifies the ending date for the report to retrieve.</param>
        public RetrieveReportActionParams(ActionId i_reportType, DateTime i_dtFrom, DateTime i_dtTo)
            : base(AntiVirusConstants.antiVirusGenrateReports)
        {
            // The base action id is always AntiVirusConstants.antiVirusGenrateReports here;
            // ReportType is a separate ActionId that picks which report to retrieve.
            m_reportType = i_reportType;
            // The range is stored as given, with no check that it starts before it ends.
            m_dtFrom = i_dtFrom;
            m_dtTo = i_dtTo;
		}

        /// <summary>
        /// Initilizes a new instance of the RetrieveReportActionParams class with the parameters provided through the RetrieveReportActionParams class object.
        /// </summary>
        /// <param name="src">ActionParams object through which the instance parameters will be initialised.</param>
        public RetrieveReportActionParams(RetrieveReportActionParams src)
            : base(src)
        {
            m_reportType = src.m_reportType;
            // DateTime is a value type, so the copy's dates are independent of the source's.
            m_dtFrom = src.m_dtFrom;
            m_dtTo = src.m_dtTo;
        }
        #endregion
		
		#region Public Functions
        /// <summary>
        /// Virtual function to clone the TaskActionParams object
        /// </summary>
        /// <returns>TaskActionParams object - clone created from this class</returns>
        public override TaskActionParams Clone()
        {
            // Going through the copy constructor keeps the source's base action id instead of
            // resetting it to the reports constant, and carries over any later changes to
            // ReportType or the dates.
            return new RetrieveReportActionParams(this);
        }
		#endregion
		
		#region Public Properties
        /// <summary>
        /// Gets or sets the Report Type to retrieve.
        /// </summary>
        public ActionId ReportType
        {
            get { return m_reportType; }
            set { m_reportType = value; }
        }

        /// <summary>
        /// Gets or sets the DateTime to retrieve the Report starting from.
        /// </summary>
        public DateTime DateFrom
        {
            get { return m_dtFrom; }
            set { m_dtFrom = value; }
        }

        /// <summary>
        /// Gets or sets the DateTime to retrieve the Report until.
        /// </summary>
        public DateTime DateTo
        {
            get { return m_dtTo; }
            set { m_dtTo = value; }
        }
		#endregion
    }
}
