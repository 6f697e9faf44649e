/*
 * Drives a non-modal dialog that replaces the running session by signing in again. OnPrepare fills
 * the mode list and preselects the running session's mode. A non-empty user name and a set
 * PasswordChanged flag enable NewSessionCommand, which runs OnAuthenticate. That method calls
 * StartNewSession and branches on the returned status: it writes audit entries, shows error or
 * deactivation dialogs, or opens a change-password dialog whose Closed handler retries the start.
 * On success the dialog closes, views of the modal dialog region are disposed, and the controller
 * raises its authentication-successful event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using LogMessages = Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages;
using Messages = Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    public class NewSessionDialogViewModel : AuthenticationDialogViewModelBase, INewSessionDialogViewModel, INonModalDialog
    {
        #region Constructors

        /// <summary>
        /// The command is created before the PropertyChanged handler is attached, because that
        /// handler calls NewSessionCommand.RaiseCanExecuteChanged and would otherwise meet a null
        /// command.
        /// </summary>
        public NewSessionDialogViewModel(IUnityContainer container, ISecurityConfiguration securityConfiguration)
            : base(container)
        {
           
            CreateLocalCommands();
            DisplayName = "NewSessionDialogViewModel";
            PropertyChanged += NewSessionDialogViewModel_PropertyChanged;
            this.securityConfiguration = securityConfiguration;
            
        }
        #endregion Constructors

        /// <summary>
        /// Closing needs no confirmation: the result is ignored and the close command can always
        /// execute.
        /// </summary>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        #region Implementation of INewSessionDialogViewModel

        private string dialogTitle;

        /// <summary>
        /// Filled by SetUnsavedChangesDependentDialogFields; the equality check raises
        /// PropertyChanged only on a real change, and each such change also re-queries
        /// NewSessionCommand through the handler attached in the constructor.
        /// </summary>
        public string DialogTitle
        {
            get { return dialogTitle; }
            set
            {
                if (dialogTitle != value)
                {
                    dialogTitle = value;
                    OnPropertyChanged("DialogTitle");
                }
            }
        }

        /// <summary>
        /// Returns false unconditionally, even though OnPrepare still fills ApplicationModes and
        /// preselects the running session's mode.
        /// </summary>
        public override bool IsModeSelectionEnabled
        {
            get { return false; }
        }

        public RalsatraCommand NewSessionCommand { get; private set; }

        /// <summary>
        /// Header text, logo and login name are read from the injected security configuration on
        /// every get rather than cached.
        /// </summary>
        public override string HeaderText
        {
            get { return securityConfiguration.ApplicationName; }
        }

        public override Uri ApplicationLogoIcon
        {
            get { return securityConfiguration.ApplicationLogoIcon; }
        }

        bool isCapslocked;
        /// <summary>
        /// Unlike the other properties, this setter raises PropertyChanged even when the value is
        /// unchanged, so each assignment also re-queries NewSessionCommand.
        /// </summary>
        public bool IsCapsLocked
        {
            get { return isCapslocked; }
            set
            {
                isCapslocked = value;
                OnPropertyChanged("IsCapsLocked");
            }
        }

        public override string LoginApplicationName
        {
            get { return securityConfiguration.LoginApplicationName; }
        }

        private string dialogInformationText;
        private readonly ISecurityConfiguration securityConfiguration;

        public string DialogInformationText
        {
            get { return dialogInformationText; }
            set
            {
                if (dialogInformationText != value)
                {
                    dialogInformationText = value;
                    OnPropertyChanged("DialogInformationText");
                }
            }
        }

        private bool passwordChanged;

        public bool PasswordChanged
        {
            get
            {
                return passwordChanged;
            }
            set
            {
                if (passwordChanged != value)
                {
                    passwordChanged = value;
                    OnPropertyChanged("PasswordChanged");
                }
            }
        }

        #endregion Implementation of INewSessionDialogViewModel

        private void OnNewSessionCommand(EmptyCommandArgument obj)
        {
            OnAuthenticate();
        }

        /// <summary>
        /// Example: UserName "user1" with PasswordChanged false gives false, and with
        /// PasswordChanged true gives true; a null or empty UserName always disables the command.
        /// </summary>
        private bool OnNewSessionCommandCanExecute(EmptyCommandArgument arg)
        {
            return (!string.IsNullOrEmpty(UserName) && PasswordChanged);
        }

        /// <summary>
        /// Reads IsUnsaved, which asks the application manager for unsaved dialogs on each read.
        /// With at least one unsaved dialog, the title warns of unsaved data and the text is
        /// formatted with the current user's name; otherwise the plain start-new-session title and
        /// message are used.
        /// </summary>
        public void SetUnsavedChangesDependentDialogFields()
        {
            if (IsUnsaved)
            {
                DialogTitle = Labels.NewSessionDialogView_StartNewSession_UnsavedData_lbl;
                // The name shown belongs to the user of the session being replaced, not to the
                // name typed into this dialog.
                string userName = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;
                DialogInformationText = StringFormatter.Format(CultureInfo.CurrentCulture, Messages.NewSession_UnsavedData_Information, userName);
            }
            else
            {
                DialogTitle = Labels.NewSessionDialogView_StartNewSession_lbl;
                DialogInformationText = Messages.NewSession_StartNewSession;
            }
        }

        /// <summary>
        /// Loads every application mode and preselects the one equal to the running session's mode;
        /// if none matches, FirstOrDefault leaves SelectedApplicationMode null. An empty repository
        /// skips the list and falls back to the standard default mode.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            IQueryable<ApplicationMode> applicationModes = Container.Resolve<IApplicationModeRepository>().GetAll();

            if (applicationModes.Count() > 0)
            {
                foreach (ApplicationMode mode in applicationModes)
                {
                    ApplicationModes.Add(mode);
                }
                var sessionController = Container.Resolve<ISessionController>();
                SelectedApplicationMode = ApplicationModes.FirstOrDefault(mode => mode == sessionController.CurrentSession.Mode);
            }
            else
            {
                SelectedApplicationMode = StandardApplicationModes.DefaultApplicationMode;
            }
        }

        /// <summary>
        /// Logs in the user to the application
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "TM: we need to convert to lower case.")]
        protected override void OnAuthenticate()
        {
            ISessionController sessionController = Container.Resolve<ISessionController>();

            // The wait cursor covers only the StartNewSession call and ends before any dialog
            // below is opened.
            using (new WaitCursorBlock())
            {
                LastAuthenticationResponse = sessionController.StartNewSession(SelectedApplicationMode, UserName, Password);
            }

            // The lower-cased name goes into the audit entries, the no-roles message and the
            // change-password dialog, while the deactivation dialogs receive UserName as typed.
            // Example: "User1" is audited as "user1". A status not matched below leaves the dialog
            // open with nothing shown.
            string userName = UserName.ToLowerInvariant();

            if (LastAuthenticationResponse.Status == AuthenticationStatus.Authenticated)
            {
                // The flag is set and the audit entry written first; the success event is raised
                // only after this dialog and the modal region's views have been closed.
                IsAuthenticationSuccessful = true;
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.NewSession_Success_adt, userName, SelectedApplicationMode.DisplayName));

                Close();

                ClosePopupDialogs();

                sessionController.RaiseAuthenticationSuccessfulEvent();
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.InvalidCredentials)
            {
                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.NewSession_InvalidCredentials_adt, userName));
                
                //display the message to the user
                IErrorDialogViewModel errorDialog = Container.Resolve<IErrorDialogViewModel>();
                errorDialog.ShowError(new RalsatraMessage(Messages.MessageKeys.NewSession_InvalidUsernameOrPassword),
                    Messages.Login_ErrorCaption, true);
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.PasswordWrongTooManyTimes)
            {
                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_UserEnteredPasswordTooManyTimes_adt, userName));

                IDeactivatedUserDialogViewModel dialogModel = Container.Resolve<IDeactivatedUserDialogViewModel>();
                dialogModel.ShowDialog(new RalsatraMessage(Messages.MessageKeys.NewSession_PasswordWrongTooManyTimes), UserName);
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.InactiveUser)
            {
                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.NewSession_UserDeactivated_adt, userName));

                //shows account deactivated message
                IDeactivatedUserDialogViewModel dialogModel = Container.Resolve<IDeactivatedUserDialogViewModel>();
                dialogModel.ShowDialog(new RalsatraMessage(Messages.MessageKeys.Login_AccountDeactivated), UserName);
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.PasswordChangeRequired)
            {
                //shows the change password dialogue
                IChangePasswordViewModel changePassword = Container.Resolve<IChangePasswordViewModel>();
                // Password.Password hands over the entered plain text. Closed is attached only
                // after Show returns, and its handler casts sender to ChangePasswordViewModel, so
                // the resolved implementation must be that class.
                changePassword.Show(userName, Password.Password);
               
                changePassword.Closed += ChangePasswordDialog_Closed;
            }
            else if (LastAuthenticationResponse.Status == AuthenticationStatus.NoApplicationModesAssigned)
            {
                // Audit trail message
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.NewSession_NoRolesAssigned_adt, userName));

                //display the message to the user
                IErrorDialogViewModel errorDialog = Container.Resolve<IErrorDialogViewModel>();
                errorDialog.ShowError(new RalsatraMessage(Messages.MessageKeys.NewSession_NoRolesAssignedToUser, userName),
                    Messages.Login_ErrorCaption, true);
            }
        }

        private void ClosePopupDialogs()
        {
            var viewCollection = Container.Resolve<IRegionManager>().Regions["ModalDialogRegion"].ActiveViews;
            var disposedDialogs = new List<IView>();
            // The count is taken once, but each pass reads Last() again, so the view reached
            // depends on whether disposing the previous one took it out of ActiveViews.
            // disposedDialogs keeps a modal view from being disposed twice if the same view comes
            // back.
            for (int i = viewCollection.Count(); i > 0; i--)
            {
                var view = (IView)viewCollection.Last();
                if (view.ViewModel is ModalDialogViewModelBase)
                {
                    if (!disposedDialogs.Contains(view))
                    {
                        (view.ViewModel as ModalDialogViewModelBase).Dispose();
                        disposedDialogs.Add(view);
                    }
                }
                else
                {
                    (view.ViewModel as NonModalDialogViewModelBase).Dispose();
                }
            }
        }

        /// <summary>
        /// Every PropertyChanged raised by this view model re-queries the command's availability.
        /// </summary>
        private void NewSessionDialogViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NewSessionCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Runs only on an OK result. The session is started again with the new password and the
        /// rest runs only when the response is authenticated. The audit user name comes from the session's current user
        /// rather than from what was typed.
        /// </summary>
        private void ChangePasswordDialog_Closed(object sender, EventArgs e)
        {
            var dialog = (ChangePasswordViewModel)sender;

            if (dialog.DialogResult == MessageBoxResult.OK)
            {
                ISessionController sessionController = Container.Resolve<ISessionController>();
                // UserName is passed here as typed, although the change-password dialog was opened
                // with the lower-cased name; this call runs without the wait cursor.
                LastAuthenticationResponse = sessionController.StartNewSession(SelectedApplicationMode, UserName, new Foundation.Utility.Wrappers.PasswordWrapper(dialog.NewPassword));
                if (LastAuthenticationResponse.Status != AuthenticationStatus.Authenticated)
                {
                    // On any status other than Authenticated, the handler returns without a
                    // message, an audit entry or closing, so this dialog stays open.
                    return;
                }

                string userName = sessionController.CurrentSession.CurrentUser.UserName;
                IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
                auditTrailLogger.LogSessionChanges(userName, new RalsatraMessage(LogMessages.MessageKeys.NewSession_Success_adt, userName, SelectedApplicationMode.DisplayName));

                IsAuthenticationSuccessful = true;

                Close();
                ClosePopupDialogs();
                sessionController.RaiseAuthenticationSuccessfulEvent();
            }
        }

        #region UnSaved DlgMsg

        /// <summary>
        /// The getter recomputes the value from the application manager on every read and
        /// overwrites isSaved, so a value given through the setter lasts only until the next read.
        /// A null list counts as no unsaved dialogs.
        /// </summary>
        public bool IsUnsaved
        {
            get
            {
                List<string> unsavedDialogs = Container.Resolve<IApplicationManager>().GetUnsavedDialogs();

                if (unsavedDialogs != null && unsavedDialogs.Count > 0)
                {
                    isSaved = true;
                }
                else
                {
                    isSaved = false;
                }

                return isSaved;
            }
            set
            {
                isSaved = value;
                OnPropertyChanged("IsUnsaved");
            }
        }

        bool isSaved;

        #endregion UnSaved DlgMsg

        #region Local commands implementation

        private void CreateLocalCommands()
        {
            NewSessionCommand = new RalsatraCommand(this, OnNewSessionCommand, OnNewSessionCommandCanExecute);
        }

        /// <summary>
        /// Adds nothing to the base; NewSessionCommand is re-queried through the PropertyChanged
        /// handler instead.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion Local commands implementation

    }
}
