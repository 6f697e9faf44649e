using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunMessageDialog
{
    /// <summary>
    /// Interface for the RunMessageHelpDialogView.
    /// </summary>
    public interface IRunMessageHelpDialogView : IView
    {
    }
}
