namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The entity type the calibration data repository is typed on; the calibration records
    /// themselves are the classes beside it.
    /// </summary>
    [Serializable]
    public class CalibrationData : ObjectModelBase
    {
    }
}
