namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    using DraviTec.CoreApp.Infrastructure.Interfaces;

    /// <summary>
    /// The calibration wizard: the view model the plug-in offers the host as its plug-in view
    /// model.
    /// </summary>
    public interface ICalibrationWizardViewModel : IPluginViewModel
    {
    }
}
