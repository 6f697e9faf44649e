/*
 * Describes a tip rack by its id, name and X and Y origin, the Tip type it holds, and the
 * PlateLayout giving its positions. It also keeps lists that link it to sockets and to XY
 * calibrations.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A tip rack of the labware library.
    /// </summary>
    [Serializable]
    public class TipRack : ObjectModelBase
    {
        /// <summary>
        /// Starts both lists empty, so callers can add socket mappings and calibrations without
        /// creating the lists first.
        /// </summary>
        public TipRack()
        {
            this.SocketTipRackMappingList = new RalsatraObservableList<SocketTipRackMapping>();
            this.TipRackXYCalibrationList = new RalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.TipRackXYCalibration>();
        }

        public string TipRackId { get; set; }

        public string Name { get; set; }

        public double OriginX { get; set; }

        public double OriginY { get; set; }

        public Tip Tip { get; set; }

        public PlateLayout PlateLayout { get; set; }

        /// <summary>
        /// The product name: the tip rack's name.
        /// </summary>
        public string ProductName
        {
            get { return this.Name; }
        }

        public IRalsatraObservableList<SocketTipRackMapping> SocketTipRackMappingList { get; set; }

        public IRalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.TipRackXYCalibration> TipRackXYCalibrationList { get; set; }
    }
}
