using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    /// <summary>
    /// Interface for the FileOptionsView.
    /// </summary>
    public interface IFileOptionsView : IView
    {
    }
}
