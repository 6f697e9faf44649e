/*
 * Groups custom plate well entries in one list that the constructor creates.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class CustomPlateSummaryTO : ObjectModelBase
    {
        private RalsatraObservableList<CustomPlateTO> customPlateWellList;

        public CustomPlateSummaryTO()
        {
            this.customPlateWellList = new RalsatraObservableList<CustomPlateTO>();
        }

        /// <summary>
        /// The property is read-only, so callers fill or clear this same list instance. Because the
        /// list is never replaced, references taken earlier stay current.
        /// </summary>
        public RalsatraObservableList<CustomPlateTO> CustomPlateWellList
        {
            get
            {
                return customPlateWellList;
            }
        }
    }
}
