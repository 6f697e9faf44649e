namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;

    /// <summary>
    /// The pipetting parameters a volume calibration value is measured with.
    /// </summary>
    [Serializable]
    public class VolumeCalibrationParameter
    {
    }
}
