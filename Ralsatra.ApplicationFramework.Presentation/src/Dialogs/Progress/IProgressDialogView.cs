using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress
{
    /// <summary>
    /// The view of the dialog, as it is registered in the container.
    /// </summary>
    public interface IProgressDialogView : IView
    {
    }
}
