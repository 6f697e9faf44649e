using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// A non-modal authentication dialog.
    /// </summary>
    public interface IAuthenticationDialogViewModel : IViewModel
    {
        void Show();
    }
}
