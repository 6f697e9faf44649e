using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interface for the TipSelectionView.
    /// </summary>
    public interface ITipSelectionView : IView
    {
    }
}
