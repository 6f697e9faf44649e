namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An XY calibration of a tip rack in a socket.
    /// </summary>
    [Serializable]
    public class TipRackXYCalibration : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public DateTime UpdatedOn { get; set; }

        public DateTime Date { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.TipRack TipRack { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Socket Socket { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Adapter Adapter { get; set; }

        /// <summary>
        /// The same reference under the name some callers use; it is read from the same column.
        /// </summary>
        public DraviTec.CoreEngine.ObjectModel.Worktable.TipRack Labware { get; set; }
    }
}
