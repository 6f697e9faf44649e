/*
 * Declares the modal information dialog: a message and caption go in, and the MessageBoxResult the
 * dialog closed with comes back.
 */
using System.Windows;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// A modal dialog that shows an information.
    /// </summary>
    public interface IInformationDialogViewModel : IViewModel
    {
        MessageBoxResult ShowInformation(RalsatraMessageBase message, string caption);

        /// <summary>
        /// Adds a flag for whether the dialog background is opaque.
        /// </summary>
        MessageBoxResult ShowInformation(RalsatraMessageBase message, string caption, bool isDialogBackgroundOpaque);
    }
}
