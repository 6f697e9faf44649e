namespace DraviTec.CoreApp.Configuration.Dialogs.Calibration
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the CalibrationView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface ICalibrationView : IView
    {
    }
}
