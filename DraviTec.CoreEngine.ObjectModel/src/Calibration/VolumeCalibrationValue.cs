namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The P value of one target volume of a volume calibration.
    /// </summary>
    [Serializable]
    public class VolumeCalibrationValue : ObjectModelBase
    {
        public double PValue { get; set; }

        public int TargetVolume { get; set; }

        public VolumeCalibration VolumeCalibration { get; set; }

        public int VolumeCalibrationId { get; set; }

        public VolumeCalibrationParameter Parameters { get; set; }
    }
}
