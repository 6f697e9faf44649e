namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A volume calibration of an instrument: the P values for its target volumes.
    /// </summary>
    [Serializable]
    public class VolumeCalibration : ObjectModelBase
    {
        public VolumeCalibration()
        {
            this.VolumeCalibrationValues = new RalsatraObservableList<VolumeCalibrationValue>();
        }

        public CalibratedInstrument CalibratedInstrument { get; set; }

        public string UserId { get; set; }

        public DateTime UpdatedOn { get; set; }

        public DateTime CalibrationDate { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Tip Tip { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Tube Tube { get; set; }

        public IRalsatraObservableList<VolumeCalibrationValue> VolumeCalibrationValues { get; set; }

        /// <summary>
        /// The values under the name some callers use: the same list as <see cref="VolumeCalibrationValues"/>.
        /// </summary>
        public IRalsatraObservableList<VolumeCalibrationValue> VolumeCalibrationValueList
        {
            get { return this.VolumeCalibrationValues; }
        }
    }
}
