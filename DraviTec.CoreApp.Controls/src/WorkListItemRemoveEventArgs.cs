/*
 * Carries the four values of a remove request from the publisher to subscribers. Every setter is
 * private, so the constructor is the only place they are set.
 */
namespace DraviTec.CoreApp.Controls
{
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// The argument of the <see cref="WorkListItemRemoveEvent" />: the calibrated items to remove from the work list.
    /// </summary>
    public class WorkListItemRemoveEventArgs
    {
        public WorkListItemRemoveEventArgs(
            int itemIndex,
            bool removeTipRackLabware,
            IRalsatraObservableList<CalibrationWorkTableTO> removeCalibrationItems,
            IRalsatraObservableList<CalibrationWorkTableTO> removeTipRackCalibrationItems)
        {
            this.ItemIndex = itemIndex;
            this.RemoveTipRackLabware = removeTipRackLabware;
            // The lists are stored as references, not copied, so subscribers see any change the
            // publisher makes to them later. Null is accepted as given.
            this.RemoveCalibrationItems = removeCalibrationItems;
            this.RemoveTipRackCalibrationItems = removeTipRackCalibrationItems;
        }

        public int ItemIndex { get; private set; }

        public bool RemoveTipRackLabware { get; private set; }

        public IRalsatraObservableList<CalibrationWorkTableTO> RemoveCalibrationItems { get; private set; }

        public IRalsatraObservableList<CalibrationWorkTableTO> RemoveTipRackCalibrationItems { get; private set; }
    }
}
