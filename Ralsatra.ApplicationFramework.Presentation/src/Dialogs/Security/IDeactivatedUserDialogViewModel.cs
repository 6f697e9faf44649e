using System.Windows;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The modal dialog that tells a user the account is deactivated.
    /// </summary>
    public interface IDeactivatedUserDialogViewModel : IViewModel
    {
        MessageBoxResult ShowDialog(RalsatraMessageBase message, string userName);
    }
}
