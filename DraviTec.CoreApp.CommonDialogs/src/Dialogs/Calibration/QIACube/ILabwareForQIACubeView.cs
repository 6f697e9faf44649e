using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interface for the LabwareForQIACubeView.
    /// </summary>
    public interface ILabwareForQIACubeView : IView
    {
    }
}
