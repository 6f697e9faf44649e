using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    /// <summary>
    /// S/w Upgrade Service Support Package Filter Transfer Object
    /// </summary>
    [HasSelfValidation]
    public class SupportPackageFilterTO : ObjectModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportPackageFilterTO"/> class.
        /// </summary>
        public SupportPackageFilterTO()
        {
            // No setup is done. Both dates start as null, which means no bound on that side of the
            // range.
            ;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Holds the value of start date of date range used as a filter.
        /// </summary>
        private DateTime? startDate;

        /// <summary>
        /// Holds the value of end date of date range used as a filter.
        /// </summary>
        private DateTime? endDate;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the date from which the date range filter is starting.
        /// </summary>      
        public DateTime? StartDate
        {
            get
            {
                return this.startDate;
            }

            set
            {
                // Nullable comparison, so changing from null to a date, or back, counts as a
                // change.
                if (this.startDate != value)
                {
                    this.startDate = value;
                    this.OnPropertyChanged("StartDate");
                    // EndDate is notified too because the end date's valid range depends on the
                    // start date. Its bindings and checks must re-evaluate even though the end
                    // value is unchanged.
                    this.OnPropertyChanged("EndDate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the date from which the date range filter is ending.
        /// </summary>
        public DateTime? EndDate
        {
            get
            {
                return this.endDate;
            }

            set
            {
                if (this.endDate != value)
                {
                    this.endDate = value;
                    // A change to the end date does not re-notify StartDate. Only the start date
                    // drives the re-check of the other side.
                    this.OnPropertyChanged("EndDate");
                }
            }
        }
        #endregion
    }
}
