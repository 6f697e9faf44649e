namespace DraviTec.CoreApp.Configuration.Dialogs.Calibration
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The calibration tab of the configuration environment.
    /// </summary>
    public interface ICalibrationViewModel : IViewModel
    {
    }
}
