using System.Windows;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// A modal dialog that asks the user to confirm.
    /// </summary>
    public interface IConfirmationDialogViewModel : IViewModel
    {
        MessageBoxResult ShowConfirmation(RalsatraMessageBase message, string caption);

        MessageBoxResult ShowConfirmation(RalsatraMessageBase message, string caption, ConfirmationDialogType confirmationType);
    }
}
