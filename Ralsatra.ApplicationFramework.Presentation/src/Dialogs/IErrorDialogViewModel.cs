/*
 * Declares the modal error dialog: a message and caption go in, and the MessageBoxResult the
 * dialog closed with comes back.
 */
using System.Windows;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// A modal dialog that shows an error.
    /// </summary>
    public interface IErrorDialogViewModel : IViewModel
    {
        MessageBoxResult ShowError(RalsatraMessageBase message, string caption);

        /// <summary>
        /// Adds a flag for whether the dialog background is opaque.
        /// </summary>
        MessageBoxResult ShowError(RalsatraMessageBase message, string caption, bool isDialogBackgroundOpaque);
    }
}
