/*
 * A serializable XY position calibrated for one socket of one instrument. The socket is held both
 * by name and by reference, and UpdatedOn may be null while CalibrationDate always has a value.
 */
namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An XY calibration of a socket.
    /// </summary>
    [Serializable]
    public class SocketXYCalibration : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public string SocketName { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public DateTime CalibrationDate { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Socket Socket { get; set; }
    }
}
