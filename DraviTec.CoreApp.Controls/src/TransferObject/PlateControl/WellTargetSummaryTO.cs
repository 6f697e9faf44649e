/*
 * Wraps a single list of WellTargetTO entries as an object model, giving callers a list to fill
 * and read instead of a setter.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class WellTargetSummaryTO : ObjectModelBase
    {
        #region Member
        /// <summary>
        /// Created once in the constructor and never reassigned, so the property never returns null
        /// and every reader shares this one instance.
        /// </summary>
        private RalsatraObservableList<WellTargetTO> wellTargetSummary;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Construtor
        /// </summary>
        public WellTargetSummaryTO()
        {
            wellTargetSummary = new RalsatraObservableList<WellTargetTO>();
        }
        #endregion

        #region  Properties
        /// <summary>
        /// Gets WellTargetSummary
        /// </summary>
        public RalsatraObservableList<WellTargetTO> WellTargetSummary
        {
            get { return wellTargetSummary; }
        }
        #endregion
    }
}
