/*
 * A serializable adapter of the labware library with its identifiers, origin and socket extension
 * coordinates, calibration position and descriptive references. It also holds lists of segments,
 * socket and accessory mappings, availability records, and XY and Z calibrations. The constructor
 * creates each list empty. Read-only properties expose the part number and name under second names
 * and reduce the availability records to two flags.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// An adapter of the labware library; it holds tubes or a plate in its segments.
    /// </summary>
    [Serializable]
    public class Adapter : ObjectModelBase
    {
        /// <summary>
        /// Creating the lists here lets IsAvailable and IsCurrentlyAvailable run on a new adapter;
        /// if AvailableAdapterList is later set to null, both throw.
        /// </summary>
        public Adapter()
        {
            this.SegmentList = new RalsatraObservableList<Segment>();
            this.SocketAdapterMappingList = new RalsatraObservableList<SocketAdapterMapping>();
            this.AccessoryAdapterMappingList = new RalsatraObservableList<AccessoryAdapterMapping>();
            this.AvailableAdapterList = new RalsatraObservableList<AvailableAdapter>();
            this.AdapterXYCalibrationList = new RalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.AdapterXYCalibration>();
            this.AdapterZCalibrationList = new RalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.AdapterZCalibration>();
        }

        public string AdapterId { get; set; }

        public string Name { get; set; }

        public string PartNo { get; set; }

        public string RalsatraMaterialNumber { get; set; }

        public double OriginX { get; set; }

        public double OriginY { get; set; }

        public double SocketExtensionX { get; set; }

        public double SocketExtensionY { get; set; }

        public string Description { get; set; }

        public AdapterPosition XYCalibrationPositionId { get; set; }

        public InstrumentImage InstrumentImage { get; set; }

        public Category Category { get; set; }

        public Manufacturer Manufacturer { get; set; }

        public Shape Shape { get; set; }

        /// <summary>
        /// The part number: the adapter's part no.
        /// </summary>
        public string PartNumber
        {
            // Computed from PartNo on each read, so it has no setter of its own.
            get { return this.PartNo; }
        }

        /// <summary>
        /// The product name: the adapter's name.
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
            // True as soon as any one availability record is marked available. With no records,
            // Any returns false, so an adapter without records counts as unavailable. For example,
            // records with the flags false and true give true.
            get { return this.AvailableAdapterList.Any(a => a.IsAvailable); }
        }

        /// <summary>
        /// Whether it is marked currently available.
        /// </summary>
        public bool IsCurrentlyAvailable
        {
            // Applies the same rule as IsAvailable to IsCurrentlyAvailable. The two flags are read
            // independently, so an adapter can be available but not currently available.
            get { return this.AvailableAdapterList.Any(a => a.IsCurrentlyAvailable); }
        }

        public IRalsatraObservableList<Segment> SegmentList { get; set; }

        public IRalsatraObservableList<SocketAdapterMapping> SocketAdapterMappingList { get; set; }

        public IRalsatraObservableList<AccessoryAdapterMapping> AccessoryAdapterMappingList { get; set; }

        public IRalsatraObservableList<AvailableAdapter> AvailableAdapterList { get; set; }

        public IRalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.AdapterXYCalibration> AdapterXYCalibrationList { get; set; }

        public IRalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.AdapterZCalibration> AdapterZCalibrationList { get; set; }
    }
}
