/*
 * Holds one calibrated instrument together with every kind of calibration recorded for it, each
 * kind in its own observable list that the constructor creates empty. A new instance has no null
 * list until a caller replaces one through its setter. The calibration records point back here
 * through their own CalibratedInstrument property. Read-only properties derive the matching and
 * lookup values from the attached serial number record, the user id and the product reference.
 */
namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// An instrument (serial number and pipettor head) with its calibrations.
    /// </summary>
    [Serializable]
    public class CalibratedInstrument : ObjectModelBase
    {
        /// <summary>
        /// Every list is created here rather than left null, so code can add or enumerate
        /// calibrations right after construction; a list assigned through its setter replaces the
        /// one made here.
        /// </summary>
        public CalibratedInstrument()
        {
            this.InstrumentSerialNumberList = new RalsatraObservableList<InstrumentSerialNumber>();
            this.SocketXYCalibrationList = new RalsatraObservableList<SocketXYCalibration>();
            this.PlateXYCalibrationList = new RalsatraObservableList<PlateXYCalibration>();
            this.PlateZCalibrationList = new RalsatraObservableList<PlateZCalibration>();
            this.AdapterXYCalibrationList = new RalsatraObservableList<AdapterXYCalibration>();
            this.AdapterZCalibrationList = new RalsatraObservableList<AdapterZCalibration>();
            this.TipRackXYCalibrationList = new RalsatraObservableList<TipRackXYCalibration>();
            this.TipOffsetList = new RalsatraObservableList<TipOffset>();
            this.EjectorPositionList = new RalsatraObservableList<EjectorPosition>();
            this.VolumeCalibrationList = new RalsatraObservableList<VolumeCalibration>();
        }

        /// <summary>
        /// The serial number of the instrument, which a connected instrument is matched by.
        /// </summary>
        public string Comment1
        {
            // Returns null rather than throwing when no serial number record is attached.
            get { return this.InstrumentSerialNumber == null ? null : this.InstrumentSerialNumber.SerialNumber; }
        }

        /// <summary>
        /// The instrument type as the text the engine records in UserId, which a connected
        /// instrument is matched by.
        /// </summary>
        public string Comment2
        {
            // Passes UserId through unchanged, so setting UserId is the only way to change this
            // value.
            get { return this.UserId; }
        }

        public string PipettorHeadId { get; set; }

        public string UserId { get; set; }

        public bool IsAvailable { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public DateTime InsertDateTime { get; set; }

        public DateTime CalibrationTimeStamp { get; set; }

        public double WorktableHeightCalibrationOffset { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Instrument Instrument { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Instrument Product { get; set; }

        /// <summary>
        /// The id of the calibrated product (the instrument type).
        /// </summary>
        public int ProductId
        {
            // Returns 0 when no product is attached, so a result of 0 cannot tell a missing
            // product from one whose Id is 0.
            get { return this.Product == null ? 0 : this.Product.Id; }
        }

        /// <summary>
        /// The single serial number record that Comment1 reads; it is separate from
        /// InstrumentSerialNumberList, and nothing here keeps the two in step.
        /// </summary>
        public InstrumentSerialNumber InstrumentSerialNumber { get; set; }

        public IRalsatraObservableList<InstrumentSerialNumber> InstrumentSerialNumberList { get; set; }

        public IRalsatraObservableList<SocketXYCalibration> SocketXYCalibrationList { get; set; }

        public IRalsatraObservableList<PlateXYCalibration> PlateXYCalibrationList { get; set; }

        public IRalsatraObservableList<PlateZCalibration> PlateZCalibrationList { get; set; }

        public IRalsatraObservableList<AdapterXYCalibration> AdapterXYCalibrationList { get; set; }

        public IRalsatraObservableList<AdapterZCalibration> AdapterZCalibrationList { get; set; }

        public IRalsatraObservableList<TipRackXYCalibration> TipRackXYCalibrationList { get; set; }

        public IRalsatraObservableList<TipOffset> TipOffsetList { get; set; }

        public IRalsatraObservableList<EjectorPosition> EjectorPositionList { get; set; }

        public IRalsatraObservableList<VolumeCalibration> VolumeCalibrationList { get; set; }
    }
}
