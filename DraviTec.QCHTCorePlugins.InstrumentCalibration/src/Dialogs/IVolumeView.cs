namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the volume calibration page.
    /// </summary>
    public interface IVolumeView : IView
    {
    }
}
