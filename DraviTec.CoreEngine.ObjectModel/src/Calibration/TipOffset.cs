/*
 * A serializable tip calibration of one instrument: a double offset value next to integer Z offset
 * and tip length, the tip it applies to, a nullable update time and a non-nullable calibration
 * timestamp.
 */
namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The length offset of a tip type.
    /// </summary>
    [Serializable]
    public class TipOffset : ObjectModelBase
    {
        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public double OffsetValue { get; set; }

        public int OffsetZ { get; set; }

        public int TipLength { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public DateTime CalibrationTimeStamp { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Tip Tip { get; set; }
    }
}
