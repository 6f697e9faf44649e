namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An XY calibration of a plate in a socket.
    /// </summary>
    [Serializable]
    public class PlateXYCalibration : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public string SocketName { get; set; }

        public string PlateId { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public DateTime UpdatedOn { get; set; }

        public DateTime CalibrationDate { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Plate Plate { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Socket Socket { get; set; }

        /// <summary>
        /// The same reference under the name some callers use; it is read from the same column.
        /// </summary>
        public DraviTec.CoreEngine.ObjectModel.Worktable.Plate Labware { get; set; }
    }
}
