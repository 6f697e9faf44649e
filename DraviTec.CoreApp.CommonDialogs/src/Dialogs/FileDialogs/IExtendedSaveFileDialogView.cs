using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    /// <summary>
    /// Interface for the ExtendedSaveFileDialogView.
    /// </summary>
    public interface IExtendedSaveFileDialogView : IView
    {
    }
}
