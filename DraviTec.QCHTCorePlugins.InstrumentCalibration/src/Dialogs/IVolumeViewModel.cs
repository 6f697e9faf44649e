namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

    /// <summary>
    /// The volume calibration page of the calibration wizard.
    /// </summary>
    public interface IVolumeViewModel : IFixedPageViewModel
    {
    }
}
