namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An XY calibration of an adapter in a socket.
    /// </summary>
    [Serializable]
    public class AdapterXYCalibration : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public string SocketName { get; set; }

        public string AdapterId { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public DateTime UpdatedOn { get; set; }

        public DateTime CalibrationDate { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Adapter Adapter { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Socket Socket { get; set; }

        /// <summary>
        /// The same reference under the name some callers use; it is read from the same column.
        /// </summary>
        public DraviTec.CoreEngine.ObjectModel.Worktable.Adapter Labware { get; set; }
    }
}
