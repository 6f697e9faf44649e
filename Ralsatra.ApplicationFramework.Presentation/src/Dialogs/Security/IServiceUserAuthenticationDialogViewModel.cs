using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// A non-modal authentication dialog.
    /// </summary>
    public interface IServiceUserAuthenticationDialogViewModel : IViewModel
    {
        void Show();
    }
}
