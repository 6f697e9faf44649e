using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using System;
using System.IO;
using System.Windows;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// A view model class for displaying and handling a dialog for information about a deactivated user.
    /// </summary>
    public class DeactivatedUserDialogViewModel : ModalDialogViewModelBase, IDeactivatedUserDialogViewModel
    {
        private string bodyText;
        private string userName;
        private string confirmationCaption;
        private IAuthenticationService authenticationService;
        private IUserManagementService userManagementService;
        private bool isUnlockFileOptionVisible;
        private IPasswordGeneratorInfo passwordGeneratorInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeactivatedUserDialogViewModel"/> class.
        /// </summary>
        /// <param name="container">An instance of an <see cref="IUnityContainer"/> for dependency injection and service resolution</param>
        /// <param name="dispatcher">An instance of an <see cref="IDispatcher"/></param>
        /// <param name="componentDispatcher">An instance of an <see cref="IComponentDispatcher"/></param>
        public DeactivatedUserDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher) :
            base(container, dispatcher, componentDispatcher)
        {
            // The command is created before any binding reads it, so the view never sees a null
            // command.
            CreateLocalCommands();
            DisplayName = "DeactivatedUserDialogViewModel";
        }

        #region Overridden methods

        /// <summary>
        /// This method may be overridden to react on "close" command execution completely.
        /// </summary>
        /// <param name="result">The result</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();
        }

        /// <summary>
        /// This method may be overridden, to decide if "close" command can be executed in the current state.
        /// </summary>
        /// <param name="result">The result</param>
        /// <returns>"true" if the ok button command can be executed</returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        #endregion Overridden methods

        #region Properties

        /// <summary>
        /// Gets the body text of the dialog.
        /// </summary>
        public string BodyText
        {
            get
            {
                return this.bodyText;
            }

            private set
            {
                if (this.bodyText != value)
                {
                    this.bodyText = value;
                    OnPropertyChanged("BodyText");
                }
            }
        }

        /// <summary>
        /// Gets the Caption for the confirmation (ok) button.
        /// </summary>
        public string ConfirmationCaption
        {
            get
            {
                return this.confirmationCaption;
            }

            private set
            {
                if (this.confirmationCaption != value)
                {
                    this.confirmationCaption = value;
                    OnPropertyChanged("ConfirmationCaption");
                }
            }
        }

        /// <summary>
        /// Gets the user name for which this dialog is shown.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            private set
            {
                if (this.userName != value)
                {
                    this.userName = value;
                    OnPropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the option to generate an unlock file is shown in the Dialog.
        /// </summary>
        public bool IsUnlockFileOptionVisible
        {
            get { return this.isUnlockFileOptionVisible; }
            set
            {
                if (this.isUnlockFileOptionVisible != value)
                {
                    this.isUnlockFileOptionVisible = value;
                    OnPropertyChanged("IsUnlockFileOptionVisible");
                }
            }
        }

        /// <summary>
        /// Gets the resolved <see cref="IAuthenticationService"/>
        /// </summary>
        public IAuthenticationService AuthenticationService
        {
            get { return this.authenticationService ?? (this.authenticationService = Container.Resolve<IAuthenticationService>()); }
        }

        /// <summary>
        /// Gets the resolved <see cref="IUserManagementService"/>
        /// </summary>
        public IUserManagementService UserManagementService
        {
            get { return this.userManagementService ?? (this.userManagementService = Container.Resolve<IUserManagementService>()); }
        }

        /// <summary>
        /// Gets the resolved <seealso cref="IPasswordGeneratorInfo"/>
        /// </summary>
        public IPasswordGeneratorInfo PasswordGeneratorInfo
        {
            get { return this.passwordGeneratorInfo ?? (this.passwordGeneratorInfo = Container.Resolve<IPasswordGeneratorInfo>()); }
        }

        /// <summary>
        /// Gets or sets the command to create an unlock file
        /// </summary>
        public RalsatraCommand CreateLockFileCommand { get; set; }

        #endregion Properties

        #region Commands

        private void OnCreateLockFileCommand(EmptyCommandArgument parameter)
        {
            ISaveFileDialogViewModel saveFileDialog = Container.Resolve<ISaveFileDialogViewModel>();

            try
            {
                MessageBoxResult messageBoxResult = saveFileDialog.ShowDialog(
                    Labels.DeactivatedUserSaveUnlockFile,
                    Labels.DeactivatedUserDialogView_InitialFilepath_lbl,
                    Labels.DeactivatedUser_UnlockFile_Filter,
                    Labels.DeactivatedUserDialogView_UnlockFileName_lbl + UserName);

                if (messageBoxResult == MessageBoxResult.OK)
                {
                    // An existing file at the chosen path is removed first, so the unlock file is
                    // always written fresh rather than merged with old content.
                    if (File.Exists(saveFileDialog.SelectedPath))
                    {
                        File.Delete(saveFileDialog.SelectedPath);
                    }

                    // The e-mail is read before the token is built; if the user lookup fails, the
                    // catch block logs it and shows the error dialog, and nothing is reactivated.
                    var email = Container.Resolve<IUserManagementService>().GetUser(UserName).Email;
                    var unlockToken = UserName + "," + email + "," + DateTime.Now.Ticks + "," + PasswordGeneratorInfo.ApplicationID;
                    Container.Resolve<IPasswordGenerator>().CreateUnlockFile(unlockToken, saveFileDialog.SelectedPath);
                    // The temporary password is derived from the file just written, so it must run
                    // after CreateUnlockFile at the same path.
                    var tempPassword = Container.Resolve<IPasswordGenerator>().GeneratePasswordFromLockFile(saveFileDialog.SelectedPath);

                    // An empty password stops the flow before activation, so the account is never
                    // reactivated without a usable password.
                    if (string.IsNullOrEmpty(tempPassword))
                    {
                        throw new RalsatraException();
                    }

                    // Activation comes before the password reset; if the reset is refused, the account
                    // stays active with its old password and the error dialog is shown.
                    this.UserManagementService.ActivateUser(UserName);

                    if (this.AuthenticationService.ResetPassword(tempPassword, UserName).Status != AuthenticationStatus.ChangePasswordSuccessful)
                    {
                        throw new RalsatraException();
                    }

                    // The dialog closes only after every step has succeeded; on any exception it
                    // stays open for another try.
                    Close();
                }
            }
            catch (Exception ex)
            {
                GetLogger().Log(RalsatraLogCategory.Exception, ex);
                IErrorDialogViewModel errorDialogViewModel = Container.Resolve<IErrorDialogViewModel>();
                errorDialogViewModel.ShowError(new RalsatraMessage(Messages.MessageKeys.EmailRequestFailed_msg), Labels.DeactivatedUserErrorCaption);
            }
        }

        private bool OnCreateLockFileCommandCanExecute(EmptyCommandArgument parameter)
        {
            // The command is enabled exactly when the unlock option is shown, so the flag set in
            // ShowDialog also decides whether it can run.
            return isUnlockFileOptionVisible;
        }

        #endregion Commands

        #region Public methods

        /// <summary>
        /// Shows this dialog as a modal dialog
        /// </summary>
        /// <param name="message">A <see cref="RalsatraMessageBase"/> to be displayed in this dialog</param>
        /// <param name="userName">Name of the deactivated user</param>
        /// <returns>A <see cref="MessageBoxResult"/> that describes the user's choice in the dialog</returns>
        public MessageBoxResult ShowDialog(RalsatraMessageBase message, string userName)
        {
            UserName = userName;

            // Without a registered IPasswordGeneratorInfo the option is hidden and resolving it is
            // skipped, so the dialog still works where password generation is not configured.
            if (IsPasswordGenerationInfoProvided())
            {
                // Both checks must pass: the user may request a password by mail and is approved.
                IsUnlockFileOptionVisible = IsUserAuthorized() && UserManagementService.IsUserApproved(UserName);
            }
            else
            {
                IsUnlockFileOptionVisible = false;
            }

            // When the unlock option is available its own message replaces the caller's message;
            // otherwise the caller's message is shown unchanged.
            BodyText = IsUnlockFileOptionVisible
                ? new RalsatraMessage(Messages.MessageKeys.DeactivatedUser_UnlockFile_Available_Message).ToStringUIWithId()
                : message.ToStringUIWithId();

            // With an unlock action present the plain button means declining it, so it reads
            // Cancel rather than OK.
            ConfirmationCaption = IsUnlockFileOptionVisible ? Labels.DialogView_Cancel_btn : Labels.DialogView_OK_btn;

            // UserName and the visibility flag are set before showing, so bindings and the command
            // read their final values.
            return ShowModal();
        }

        private bool IsUserAuthorized()
        {
            return Container.Resolve<IPasswordGeneratorInfo>().CanRequestPasswordViaMail(UserName);
        }

        private bool IsPasswordGenerationInfoProvided()
        {
            return Container.IsRegistered<IPasswordGeneratorInfo>();
        }

        #endregion Public methods

        /// <summary>
        /// Creates the local commands of this view model
        /// </summary>
        private void CreateLocalCommands()
        {
            CreateLockFileCommand = new RalsatraCommand(this, OnCreateLockFileCommand, OnCreateLockFileCommandCanExecute);
        }

        /// <summary>
        /// This method is responsible for the re-evaluation of the command can execute state.
        /// Because this method will be executed many times it is important that the execution time of this method is short. Time consuming functionalities should be located in other favourable methods.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
    }
}
