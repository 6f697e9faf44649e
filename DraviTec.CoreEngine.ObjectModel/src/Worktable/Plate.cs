/*
 * Describes a labware plate as a serializable record. It holds identity and catalogue strings, an
 * X and Y origin, a socket extension, and references to its layout, shape, container spec,
 * manufacturer, image and category. It also keeps lists that link the plate to sockets, adapter
 * segments, accessories, availability entries, and XY and Z calibrations. Availability is not
 * stored on the plate itself: IsAvailable and IsCurrentlyAvailable are worked out from the
 * availability entries each time they are read.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A plate of the labware library.
    /// </summary>
    [Serializable]
    public class Plate : ObjectModelBase
    {
        /// <summary>
        /// Creates every list empty, so the availability properties and any caller that enumerates
        /// the mappings start from an empty list and never null. A list replaced with null through
        /// its setter would make the availability getters throw, because Any needs a source.
        /// </summary>
        public Plate()
        {
            this.SocketPlateMappingList = new RalsatraObservableList<SocketPlateMapping>();
            this.SegmentPlateMappingList = new RalsatraObservableList<SegmentPlateMapping>();
            this.AccessoryPlateMappingList = new RalsatraObservableList<AccessoryPlateMapping>();
            this.AvailablePlateList = new RalsatraObservableList<AvailablePlate>();
            this.PlateXYCalibrationList = new RalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.PlateXYCalibration>();
            this.PlateZCalibrationList = new RalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.PlateZCalibration>();
        }

        public string PlateId { get; set; }

        public string Name { get; set; }

        public string PartNo { get; set; }

        public string RalsatraMaterialNumber { get; set; }

        public double OriginX { get; set; }

        public double OriginY { get; set; }

        public bool NeedsAdapter { get; set; }

        public double SocketExtensionX { get; set; }

        public double SocketExtensionY { get; set; }

        public string Description { get; set; }

        public PlatePosition XYCalibrationPositionId { get; set; }

        public InstrumentImage InstrumentImage { get; set; }

        public Category Category { get; set; }

        public PlateLayout PlateLayout { get; set; }

        public Manufacturer Manufacturer { get; set; }

        public LiquidContainerSpec LiquidContainerSpec { get; set; }

        public Shape Shape { get; set; }

        public bool AllowHeightCalibration { get; set; }

        /// <summary>
        /// The product name: the plate's name.
        /// </summary>
        public string ProductName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Whether it is marked available.
        /// </summary>
        public bool IsAvailable
        {
            // True when at least one availability entry is flagged available. An empty list gives
            // false, and among several entries a single true flag is enough.
            get { return this.AvailablePlateList.Any(a => a.IsAvailable); }
        }

        /// <summary>
        /// Whether it is marked currently available.
        /// </summary>
        public bool IsCurrentlyAvailable
        {
            // Read separately from IsAvailable. Each entry's IsCurrentlyAvailable flag is checked
            // on its own, so the two properties can differ for the same plate.
            get { return this.AvailablePlateList.Any(a => a.IsCurrentlyAvailable); }
        }

        public IRalsatraObservableList<SocketPlateMapping> SocketPlateMappingList { get; set; }

        public IRalsatraObservableList<SegmentPlateMapping> SegmentPlateMappingList { get; set; }

        public IRalsatraObservableList<AccessoryPlateMapping> AccessoryPlateMappingList { get; set; }

        public IRalsatraObservableList<AvailablePlate> AvailablePlateList { get; set; }

        public IRalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.PlateXYCalibration> PlateXYCalibrationList { get; set; }

        public IRalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.PlateZCalibration> PlateZCalibrationList { get; set; }
    }
}
