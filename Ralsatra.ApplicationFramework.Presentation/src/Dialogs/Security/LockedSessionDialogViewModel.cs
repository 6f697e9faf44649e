/*
 * Backs a non-modal dialog shown while the application session is locked. Its header and
 * information texts are formatted anew on every read from the current session's mode display name
 * and user name. The session comes from a session controller that is resolved from the container
 * once and then cached. Closing is always allowed and simply closes the dialog.
 */
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using System.Globalization;
using System.Windows;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    public class LockedSessionDialogViewModel : NonModalDialogViewModelBase, ILockedSessionDialogViewModel
    {
        private ISessionController sessionController;

        public LockedSessionDialogViewModel(IUnityContainer container)
            : base(container)
        {
            DisplayName = "LockedSessionDialogViewModel";
        }

        /// <summary>
        /// Resolved from the container on every read, unlike the session controller, so this view
        /// model holds no reference to it.
        /// </summary>
        public IApplicationCommands Commands
        {
            get
            {
                return Container.Resolve<IApplicationCommands>();
            }
        }

        public string InformationMessage
        {
            get
            {
                // Reads through CurrentSession and CurrentUser without null checks, so both must
                // be set whenever a binding reads this property.
                string username = SessionController.CurrentSession.CurrentUser.UserName;
                return StringFormatter.Format(CultureInfo.CurrentCulture, Messages.LockApplication_Info_msg, username);
            }
        }

        public string HeaderText
        {
            get
            {
                return StringFormatter.Format(CultureInfo.CurrentCulture, Labels.LockedSessionDialogView_Application_Locked_lbl, SessionController.CurrentSession.Mode.DisplayName);
            }
        }

        private ISessionController SessionController
        {
            get
            {
                // Resolved on first use only; every later read returns the same cached instance.
                if (this.sessionController == null)
                {
                    this.sessionController = Container.Resolve<ISessionController>();
                }

                return this.sessionController;
            }
        }

        #region Overridden methods

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();
        }

        /// <summary>
        /// Returning true keeps the close command enabled in every state of the dialog.
        /// </summary>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        #endregion Overridden methods
    }
}
