using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Interface for the CalibrateItemWizardView.
    /// </summary>
    public interface ICalibrateItemWizardView : IView
    {
    }
}
