namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A height (Z) calibration of a tube position of an adapter.
    /// </summary>
    [Serializable]
    public class AdapterZCalibration : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public double PosZ { get; set; }

        public DateTime UpdatedOn { get; set; }

        public DateTime CalibrationDate { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Adapter Adapter { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Tube Tube { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Segment Segment { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Accessory Accessory { get; set; }

        /// <summary>
        /// The same reference under the name some callers use; it is read from the same column.
        /// </summary>
        public DraviTec.CoreEngine.ObjectModel.Worktable.Accessory AccessoryId { get; set; }
    }
}
