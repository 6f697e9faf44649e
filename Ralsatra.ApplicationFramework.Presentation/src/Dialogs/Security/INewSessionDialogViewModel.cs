using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The dialog that starts a new session from a locked one.
    /// </summary>
    public interface INewSessionDialogViewModel : IViewModel
    {
        void SetUnsavedChangesDependentDialogFields();

        void Show();
    }
}
