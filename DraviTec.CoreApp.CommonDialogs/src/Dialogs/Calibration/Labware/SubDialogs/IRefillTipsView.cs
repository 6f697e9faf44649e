using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    /// <summary>
    /// Interface for the RefillTipsView.
    /// </summary>
    public interface IRefillTipsView : IView
    {
    }
}
