/*
 * Gives the non-modal dialog base a close command that is always enabled and closes the dialog
 * whatever MessageBoxResult the button passes.
 */
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// The non-modal counterpart of <see cref="BasicModalDialogViewModel"/>: any button closes it.
    /// </summary>
    public class BasicNonModalDialogViewModel : NonModalDialogViewModelBase, INonModalErrorDialogViewModel
    {
        public BasicNonModalDialogViewModel(IUnityContainer container)
            : base(container)
        {
            // DisplayName is a fixed string, not a localized message, and it is what the view's
            // text block shows.
            this.DisplayName = "BasicNonModalDialogViewModel";
        }

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }
    }
}
