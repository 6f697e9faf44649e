using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    /// <summary>
    /// Interface for the ExtendedOpenFileDialogView.
    /// </summary>
    public interface IExtendedOpenFileDialogView : IView
    {
    }
}
