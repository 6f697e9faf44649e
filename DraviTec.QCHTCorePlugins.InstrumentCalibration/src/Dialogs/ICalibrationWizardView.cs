namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the calibration wizard.
    /// </summary>
    public interface ICalibrationWizardView : IView
    {
    }
}
