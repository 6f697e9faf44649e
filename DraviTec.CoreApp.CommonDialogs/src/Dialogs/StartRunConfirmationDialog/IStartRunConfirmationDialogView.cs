using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.StartRunConfirmationDialog
{
    /// <summary>
    /// Interface for the StartRunConfirmationDialogView.
    /// </summary>
    public interface IStartRunConfirmationDialogView : IView
    {
    }
}
