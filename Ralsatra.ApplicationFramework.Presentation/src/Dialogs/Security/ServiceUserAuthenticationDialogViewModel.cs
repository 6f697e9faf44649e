/*
 * Logs the service user on with a PIN and a service file instead of a user name and password. The
 * file path is kept in the base class's UserName, exposed as ServiceFileName, and is set by
 * BrowseCommand from an open file dialog. OnPrepare fills and preselects the application modes as
 * the user log-on dialog does. OnAuthenticate starts a service session; success writes an audit
 * entry, closes the dialog and raises the success event. Any other status selects an error
 * message, writes a failed-login audit entry, shows the error, empties the PIN and raises
 * ClearPinField and FocusWindow.
 */
using System;
using System.Linq;
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Model;
using LogMessages = Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages;
using Messages = Ralsatra.ApplicationFramework.Presentation.Resources.Messages;
using Labels = Ralsatra.ApplicationFramework.Presentation.Resources.Labels;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The log-on dialog of the service user: starts a service session with the PIN entered and
    /// the signed service file chosen. The chosen file stands in the user name field, so the
    /// authenticate command is enabled once a file is chosen.
    /// </summary>
    public class ServiceUserAuthenticationDialogViewModel : AuthenticationDialogViewModelBase, IServiceUserAuthenticationDialogViewModel
    {
        private bool isCapslockOn;
        /// <summary>
        /// Starts empty rather than null, so the PIN passed to the session controller is a string
        /// even if nothing was typed.
        /// </summary>
        private string pin = string.Empty;

        public ServiceUserAuthenticationDialogViewModel(IUnityContainer container)
            : base(container)
        {
            DisplayName = "ServiceUserAuthenticationDialogViewModel";
            BrowseCommand = new RalsatraCommand(this, OnBrowseCommand);
        }

        /// <summary>Raised when the view should clear its PIN box.</summary>
        public event EventHandler ClearPinField;

        /// <summary>Raised when the view should take the focus back to the dialog.</summary>
        public event EventHandler FocusWindow;

        /// <summary>Whether caps lock is on; the view shows a warning then.</summary>
        public bool IsCapslockOn
        {
            get { return isCapslockOn; }
            set
            {
                if (isCapslockOn != value)
                {
                    isCapslockOn = value;
                    OnPropertyChanged("IsCapslockOn");
                }
            }
        }

        /// <summary>The PIN entered.</summary>
        public string Pin
        {
            get { return pin; }
            set
            {
                // Notifies only on a real change; clearing an already empty PIN raises nothing.
                if (pin != value)
                {
                    pin = value;
                    OnPropertyChanged("Pin");
                }
            }
        }

        /// <summary>The path of the service file.</summary>
        public string ServiceFileName
        {
            // No field of its own: the path is the base class's UserName, so anything that reads
            // UserName sees the file path.
            get { return UserName; }
            set
            {
                UserName = value;
                // Announced separately because a UserName change does not raise a notification
                // under this property's name.
                OnPropertyChanged("ServiceFileName");
            }
        }

        /// <summary>Chooses the service file in an open file dialog.</summary>
        public RalsatraCommand BrowseCommand { get; private set; }

        public override string HeaderText
        {
            get { return Labels.LogOnDialogView_HeaderText_LogOn_lbl; }
        }

        public override Uri ApplicationLogoIcon
        {
            get { return null; }
        }

        public override string LoginApplicationName
        {
            get { return null; }
        }

        public override bool IsModeSelectionEnabled
        {
            get { return ApplicationModes.Count > 1; }
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Cleared first so that preparing the dialog again does not duplicate the modes.
            ApplicationModes.Clear();
            foreach (ApplicationMode mode in Container.Resolve<IApplicationModeRepository>().GetAll())
            {
                ApplicationModes.Add(mode);
            }

            // First repository mode, or the standard default mode when the repository returns
            // none.
            SelectedApplicationMode = ApplicationModes.Count > 0 ? ApplicationModes.First() : StandardApplicationModes.DefaultApplicationMode;
            // The mode count may have changed, and IsModeSelectionEnabled has no setter, so its
            // change is announced here.
            OnPropertyChanged("IsModeSelectionEnabled");
        }

        private void OnBrowseCommand(EmptyCommandArgument argument)
        {
            var openFileDialog = Container.Resolve<IOpenFileDialogViewModel>();
            // One file only, so SelectedPath is a single path.
            openFileDialog.MultiSelect = false;
            // Only OK takes the chosen path; cancelling leaves the previous file name as it was.
            if (openFileDialog.ShowDialog(
                    Labels.ServiceUserAuthenticationDialogView_OpenFiledialog_Header,
                    Labels.ServiceUserAuthenticationDialogView_InitialFilepath_lbl,
                    Labels.ServiceUserAuthenticationDialogView_FilenameFilter_lbl) == MessageBoxResult.OK)
            {
                ServiceFileName = openFileDialog.SelectedPath;
            }
        }

        protected override void OnAuthenticate()
        {
            ISessionController sessionController = Container.Resolve<ISessionController>();
            using (new WaitCursorBlock())
            {
                // The PIN and the file path take the place of the password and user name in the
                // service session call.
                LastAuthenticationResponse = sessionController.StartNewServiceUserSession(SelectedApplicationMode, Pin, ServiceFileName);
            }

            IAuditTrailLogger auditTrailLogger = Container.Resolve<IAuditTrailLogger>();
            // Assigned in every branch that ends with break, so it is always set by the time the
            // code after the switch runs.
            RalsatraMessage error;
            switch (LastAuthenticationResponse.Status)
            {
                case AuthenticationStatus.Success:
                    IsAuthenticationSuccessful = true;
                    auditTrailLogger.LogSessionChanges(ServiceFileName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_LoginSuccess_adt, ServiceFileName));
                    Close();
                    sessionController.RaiseAuthenticationSuccessfulEvent();
                    // Returns rather than breaking, so a success skips the failure handling after
                    // the switch.
                    return;
                // Each file problem below has its own message naming the file path.
                case AuthenticationStatus.RalsatraServiceFileNotFound:
                    error = new RalsatraMessage(Messages.MessageKeys.Authentication_RalsatraServiceFileNotFoundError_msg, ServiceFileName);
                    break;
                case AuthenticationStatus.RalsatraServiceFileUnauthorizedAccess:
                    error = new RalsatraMessage(Messages.MessageKeys.Authentication_RalsatraServiceFileUnauthorizeAccessError_msg, ServiceFileName);
                    break;
                case AuthenticationStatus.SignatureNotFound:
                    error = new RalsatraMessage(Messages.MessageKeys.Authentication_RalsatraServiceFileSignatureNotFound_msg, ServiceFileName);
                    break;
                case AuthenticationStatus.InvalidSignature:
                    error = new RalsatraMessage(Messages.MessageKeys.Authentication_RalsatraServiceFileInvalidSignature_msg, ServiceFileName);
                    break;
                case AuthenticationStatus.InvalidXmlData:
                    error = new RalsatraMessage(Messages.MessageKeys.Authentication_RalsatraServiceFileInvalidXmlData_msg, ServiceFileName);
                    break;
                default:
                    // Any other status gets the generic wrong credentials message, without the
                    // file name.
                    error = new RalsatraMessage(Messages.MessageKeys.Login_WrongUsernameOrPassword);
                    break;
            }

            // Every failure, whatever its status, writes the same failed-login audit entry under
            // the file path.
            auditTrailLogger.LogSessionChanges(ServiceFileName, new RalsatraMessage(LogMessages.MessageKeys.Authentication_InvalidCredentials_adt));
            Container.Resolve<IErrorDialogViewModel>().ShowError(error, Messages.Login_ErrorCaption, true);
            // Emptying the PIN notifies the binding, and the ClearPinField event below lets the
            // view empty its PIN box as well.
            Pin = string.Empty;
            // Handlers are copied into locals so that one removed between the check and the call
            // cannot cause a null reference.
            var clearPinField = ClearPinField;
            if (clearPinField != null)
            {
                clearPinField(this, EventArgs.Empty);
            }

            var focusWindow = FocusWindow;
            if (focusWindow != null)
            {
                focusWindow(this, EventArgs.Empty);
            }
        }
    }
}
