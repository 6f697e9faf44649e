using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    /// <summary>
    /// Interface for the WorkListWizardView.
    /// </summary>
    public interface IWorkListWizardView : IView
    {
    }
}
