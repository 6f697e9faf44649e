/*
 * Describes one worktable socket of an instrument: its ids and names, its XY position, the
 * definition it is made from, and its XY calibrations.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A socket of an instrument's worktable.
    /// </summary>
    [Serializable]
    public class Socket : ObjectModelBase
    {
        public Socket()
        {
            // The calibration list starts empty rather than null, so items can be added right
            // after construction.
            this.SocketXYCalibrationList = new RalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.SocketXYCalibration>();
        }

        public string SocketId { get; set; }

        public string Name { get; set; }

        public string SocketName { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public bool IsSplIF { get; set; }

        public Instrument Instrument { get; set; }

        public SocketDefinition SocketDefinition { get; set; }

        public IRalsatraObservableList<DraviTec.CoreEngine.ObjectModel.Calibration.SocketXYCalibration> SocketXYCalibrationList { get; set; }
    }
}
