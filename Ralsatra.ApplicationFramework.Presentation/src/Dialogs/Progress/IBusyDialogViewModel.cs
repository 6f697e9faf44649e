using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress
{
    /// <summary>
    /// A non-modal dialog with a busy indicator and a caption.
    /// </summary>
    public interface IBusyDialogViewModel : IViewModel
    {
        void Show(string caption);

        void Close();
    }
}
