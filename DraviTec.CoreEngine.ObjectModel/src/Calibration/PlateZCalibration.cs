namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A height (Z) calibration of a plate, on an adapter or accessory or directly in the socket.
    /// </summary>
    [Serializable]
    public class PlateZCalibration : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public string SocketName { get; set; }

        public string PlateId { get; set; }

        public double PosZ { get; set; }

        public DateTime UpdatedOn { get; set; }

        public DateTime CalibrationDate { get; set; }

        public string Method { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Plate Plate { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Adapter Adapter { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Accessory Accessory { get; set; }

        /// <summary>
        /// The same reference under the name some callers use; it is read from the same column.
        /// </summary>
        public DraviTec.CoreEngine.ObjectModel.Worktable.Accessory AccessoryId { get; set; }

        /// <summary>
        /// The same reference under the name some callers use; it is read from the same column.
        /// </summary>
        public DraviTec.CoreEngine.ObjectModel.Worktable.Plate Labware { get; set; }
    }
}
