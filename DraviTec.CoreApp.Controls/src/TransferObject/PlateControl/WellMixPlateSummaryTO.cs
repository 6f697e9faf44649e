/*
 * Wraps a single list of WellMixPlateTO entries as an object model, giving callers a list to fill
 * and read instead of a setter.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class WellMixPlateSummaryTO : ObjectModelBase
    {
        #region Member
        /// <summary>
        /// Created once in the constructor and never reassigned, so the property never returns null
        /// and every reader shares this one instance.
        /// </summary>
        private RalsatraObservableList<WellMixPlateTO> wellMixPlateList;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Construtor
        /// </summary>
        public WellMixPlateSummaryTO()
        {
            wellMixPlateList = new RalsatraObservableList<WellMixPlateTO>();
        }
        #endregion

        #region  Properties
        /// <summary>
        /// Gets WellMixPlateList
        /// </summary>
        public RalsatraObservableList<WellMixPlateTO> WellMixPlateList
        {
            get { return wellMixPlateList; }
        }
        #endregion
    }
}
