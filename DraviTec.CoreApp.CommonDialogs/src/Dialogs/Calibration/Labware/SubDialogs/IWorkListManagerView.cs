using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    /// <summary>
    /// Interface for the WorkListManagerView.
    /// </summary>
    public interface IWorkListManagerView : IView
    {
    }
}
