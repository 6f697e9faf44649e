using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunMessageDialog
{
    /// <summary>
    /// Interface for the RunMessageDialogView.
    /// </summary>
    public interface IRunMessageDialogView : IView
    {
    }
}
