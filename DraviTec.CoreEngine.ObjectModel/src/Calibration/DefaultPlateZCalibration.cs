namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The default height (Z) of a plate type on an instrument.
    /// </summary>
    [Serializable]
    public class DefaultPlateZCalibration : ObjectModelBase
    {
        public int InstrumentId { get; set; }

        public string PlateType { get; set; }

        public double PosZ { get; set; }
    }
}
