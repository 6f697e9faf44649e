/*
 * Holds one list of WellControlTO items. The constructor creates the list and the property only
 * returns it, so callers change what the list holds but never the list itself.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class WellControlSummaryTO : ObjectModelBase
    {
        #region Member
        /// <summary>
        /// Only the constructor assigns this, so the list is never null and the property needs no
        /// change notification.
        /// </summary>
        private RalsatraObservableList<WellControlTO> wellControlSummary;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Construtor
        /// </summary>
        public WellControlSummaryTO()
        {
            wellControlSummary = new RalsatraObservableList<WellControlTO>();
        }
        #endregion

        #region  Properties
        /// <summary>
        /// Gets WellControlSummary
        /// </summary>
        public RalsatraObservableList<WellControlTO> WellControlSummary
        {
            get { return wellControlSummary; }
        }
        #endregion
    }
}
