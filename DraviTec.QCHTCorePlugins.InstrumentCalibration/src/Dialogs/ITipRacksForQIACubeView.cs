namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the tip-rack calibration page.
    /// </summary>
    public interface ITipRacksForQIACubeView : IView
    {
    }
}
