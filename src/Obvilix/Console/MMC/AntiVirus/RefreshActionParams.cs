using System;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// DTO for getting refresh action parameters.
    /// </summary>
    [Serializable]
    class RefreshActionParams : TaskActionParams
    {
        
        #region Member Variables

        /// <summary>
        /// Stays null until WMIClassName is set; every constructor path leaves it null or copies
        /// the source's value as is.
        /// </summary>
        private string m_strWMIClassName;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the RefreshActionParams class.
        /// </summary>
        /// <param name="actionId">Specifies the Action Id for the refresh action.</param>
        public RefreshActionParams(ActionId actionId)
            : base(actionId)
        {
            // A new instance has no class name yet, so readers must allow for null.
            m_strWMIClassName = null;
        }

        /// <summary>
        /// Initilizes a new instance of the RefreshActionParams class with the parameters provided through the RefreshActionParams class object.
        /// </summary>
        /// <param name="src">ActionParams object through which the instance parameters will be initialised.</param>
        public RefreshActionParams(RefreshActionParams src)
            : base(src)
        {
            // Sharing the string reference is enough, because strings are immutable and setting
            // the property on one instance never changes the other.
            m_strWMIClassName = src.m_strWMIClassName;
        }
        #endregion
        
        #region Public Functions

        /// <summary>
        /// Virtual function to clone the TaskActionParams object
        /// </summary>
        /// <returns>TaskActionParams object - clone created from this class</returns>
        public override TaskActionParams Clone()
        {
            // The clone is built through the copy constructor, so a field added to this class must
            // also be copied there or clones will lose it.
            return new RefreshActionParams(this);
        }

        #endregion
        
        #region Public Properties
        
        /// <summary>
        /// Gets or sets the WMI Class Name
        /// </summary>
        public string WMIClassName
        {
            get { return m_strWMIClassName; }
            set { m_strWMIClassName = value; }
        }
        
        #endregion
    }
}
