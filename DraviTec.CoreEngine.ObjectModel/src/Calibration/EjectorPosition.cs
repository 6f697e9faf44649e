/*
 * A serializable record of the tip ejector position (X, Y, Z) calibrated for one instrument, with
 * the user id and an optional update time that may be null.
 */
namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The calibrated position of the tip ejector.
    /// </summary>
    [Serializable]
    public class EjectorPosition : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public double PosZ { get; set; }

        public DateTime? UpdatedOn { get; set; }
    }
}
