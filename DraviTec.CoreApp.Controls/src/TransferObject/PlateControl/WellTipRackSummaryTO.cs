/*
 * Holds one list of WellTipRackTO items. The constructor creates the list and the property only
 * returns it, so callers change what the list holds but never the list itself.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class WellTipRackSummaryTO : ObjectModelBase
    {
        #region Member
        /// <summary>
        /// Only the constructor assigns this, so the list is never null and the property needs no
        /// change notification.
        /// </summary>
        private RalsatraObservableList<WellTipRackTO> wellTipRackSummary;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Construtor
        /// </summary>
        public WellTipRackSummaryTO()
        {
            wellTipRackSummary = new RalsatraObservableList<WellTipRackTO>();
        }
        #endregion

        #region  Properties
        /// <summary>
        /// Gets WellTipRackSummary
        /// </summary>
        public RalsatraObservableList<WellTipRackTO> WellTipRackSummary
        {
            get { return wellTipRackSummary; }
        }
        #endregion
    }
}
