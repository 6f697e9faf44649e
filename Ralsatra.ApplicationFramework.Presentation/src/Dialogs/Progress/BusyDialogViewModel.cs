/*
 * Shows a non-modal busy dialog with a caption and switches the application to a wait cursor until
 * the dialog is closed. Show(caption) sets the caption, turns on the wait cursor through an
 * endpoint resolved from the container, and then shows the dialog. Close undoes both. The close
 * command can never execute, so the user cannot dismiss the dialog through it.
 */
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress
{
    public class BusyDialogViewModel : NonModalDialogViewModelBase, IBusyDialogViewModel
    {
        private string captionText;

        public BusyDialogViewModel(IUnityContainer container) : base(container)
        {
            DisplayName = "BusyDialogViewModel";
        }

        public void Show(string caption)
        {
            CaptionText = caption;
            Container.Resolve<IWaitCursorEndpoint>().ShowWaitCursor();
            Show();
        }

        public string CaptionText
        {
            get => captionText;
            set
            {
                // Raises the change notification only when the text actually differs, so setting
                // the same caption again does not refresh bindings.
                if (captionText != value)
                {
                    captionText = value;
                    OnPropertyChanged("CaptionText");
                }
            }
        }

        public void Close()
        {
            base.Close();
            // Resets the wait cursor that Show(caption) set, after the base close has run.
            Container.Resolve<IWaitCursorEndpoint>().ResetWaitCursor();
        }

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Returning false keeps the close command permanently disabled.
            return false;
        }
    }
}
