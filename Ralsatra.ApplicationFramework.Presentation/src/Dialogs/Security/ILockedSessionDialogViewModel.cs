using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The dialog shown while the session is locked.
    /// </summary>
    public interface ILockedSessionDialogViewModel : IViewModel
    {
        void Show();

        void Close();
    }
}
