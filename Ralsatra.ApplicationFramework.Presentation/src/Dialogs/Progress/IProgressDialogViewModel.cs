using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress
{
    /// <summary>
    /// A non-modal dialog with a progress bar.
    /// </summary>
    public interface IProgressDialogViewModel : IViewModel
    {
    }
}
