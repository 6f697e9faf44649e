using System;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using static Ralsatra.ApplicationFramework.Presentation.Resources.Messages;
using Ralsatra.GalteLin.Model;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// Needed so the validation block calls the methods marked [SelfValidation] below.
    /// </summary>
    [HasSelfValidation]
    public abstract class AuthenticationDialogViewModelBase : NonModalDialogViewModelBase
    {
        #region Attrubutes

        private readonly ObservableCollection<ApplicationMode> applicationModes = new ObservableCollection<ApplicationMode>();
       
        private ApplicationMode selectedApplicationMode;
        
        private string userName;

        private PasswordWrapper passwordWrapper;

        private AuthenticationResult lastAuthenticationResponse;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationDialogViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        protected AuthenticationDialogViewModelBase(IUnityContainer container)
            : base(container)
        {
            // The command stays disabled while the user name is null or empty; see
            // OnAuthenticateCommandCanExecute.
            this.AuthenticateCommand = new RalsatraCommand(this, OnAuthenticateCommand, OnAuthenticateCommandCanExecute);
            // Starts as empty rather than null, so CheckUserName reports it and the command starts
            // disabled.
            this.UserName = string.Empty;
        }

        #endregion

        /// <summary>
        /// Gets the header text.
        /// </summary>
        /// <value>The header text.</value>
        public abstract string HeaderText { get; }

        /// <summary>
        /// Gets the application logo icon.
        /// </summary>
        /// <value>The application logo icon.</value>
        public abstract Uri ApplicationLogoIcon { get; }

        /// <summary>
        /// Gets the name of the login application.
        /// </summary>
        /// <value>The name of the login application.</value>
        public abstract string LoginApplicationName { get; }

        /// <summary>
        /// Gets a value indicating whether the application mode can be selected.
        /// </summary>
        /// <value><c>true</c> if the mode selection is enabled; otherwise, <c>false</c>.</value>
        public abstract bool IsModeSelectionEnabled { get; }

        /// <summary>
        /// The authentication dialogs have a region of their own, where the bootstrapper looks for
        /// them when a database error occurs.
        /// </summary>
        protected override string DialogRegionName
        {
            get { return "AuthenticationDialogsRegion"; }
        }

        /// <summary>
        /// Gets the available application modes for logging in.
        /// </summary>
        /// <value>The application modes.</value>
        public ObservableCollection<ApplicationMode> ApplicationModes { get { return applicationModes; } }

        /// <summary>
        /// Gets or sets the selected application mode.
        /// </summary>
        /// <value>The selected application mode.</value>
        public ApplicationMode SelectedApplicationMode
        {
            get { return selectedApplicationMode; }
            set
            {
                if (selectedApplicationMode != value)
                {
                    selectedApplicationMode = value;
                    OnPropertyChanged("SelectedApplicationMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is authentication successful.
        /// </summary>
        /// <value><c>true</c> if this instance is authentication successful; otherwise, <c>false</c>.</value>
        public bool IsAuthenticationSuccessful { get; protected set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return userName; }
            set
            {
                if (userName != value)
                {
                    userName = value;
                    // Typing a new user name discards the previous authentication outcome.
                    LastAuthenticationResponse = null;
                    OnPropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Gets the length of the max.
        /// </summary>
        /// <value>The length of the max.</value>
        public int MaxUserNameLength { get { return 40; } }
        /// <summary>
        /// Bound to the PasswordBox MaxLength in XAML, so longer passwords cannot be typed.
        /// </summary>
        public int MaxPasswordLength { get { return 40; } }
    

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public PasswordWrapper Password
        {
            get
            {
                return passwordWrapper;
            }
            set
            {
                // Compared by reference, so assigning a new wrapper with the same password still
                // raises a notification.
                if (!ReferenceEquals(passwordWrapper, value))
                {
                    passwordWrapper = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="RalsatraCommand"/> used to async start an authentication procedure.
        /// </summary>
        /// <value>The authenticate command.</value>
        public RalsatraCommand AuthenticateCommand { get; private set; }

        /// <summary>
        /// Called by self-executing command.
        /// </summary>
        /// <see cref="AuthenticateCommand"/>
        private void OnAuthenticateCommand(EmptyCommandArgument obj)
        {
            OnAuthenticate();
        }

        /// <summary>
        /// Called by self-evaluating command (e.g. button enablement).
        /// </summary>
        /// <see cref="AuthenticateCommand"/>
        private bool OnAuthenticateCommandCanExecute(EmptyCommandArgument arg)
        {
            // Only the user name is checked; an empty password does not disable the command.
            var result = !string.IsNullOrEmpty(UserName);
            return result;
        }

        /// <summary>
        /// Determines whether [is validation active].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is validation active]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsValidationActive() { return true; }

        /// <summary>
        /// Validate Close Command Execute
        /// </summary>
        /// <param name="result">The result.</param>
        protected override void OnCloseCommandExecute(System.Windows.MessageBoxResult result)
        {
            // The dialog closes for every result, and OnCloseCommandCanExecute always allows it.
            Close();
        }

        /// <summary>
        /// Validate Close Command Able To Execute
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        protected override bool OnCloseCommandCanExecute(System.Windows.MessageBoxResult result)
        {
            return true;
        }

        /// <summary>
        /// Call SelfEvaluating commands CanExecute method to check if the event may executed.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            // Keeps the OK button enabled state in step with UserName whenever commands are
            // reevaluated.
            AuthenticateCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Called when authentication started.
        /// </summary>
        /// <remarks>Must be overwritten by derived class.</remarks>
        protected abstract void OnAuthenticate();

        /// <summary>
        /// Gets or sets the last authentication response.
        /// </summary>
        /// <value>The last authentication response.</value>
        protected AuthenticationResult LastAuthenticationResponse
        {
            get { return lastAuthenticationResponse; }
            set
            {
                if (lastAuthenticationResponse != value)
                {
                    lastAuthenticationResponse = value;
                    // Raises "UserName" rather than its own name, so views bound to the user name
                    // revalidate and its error display is refreshed.
                    OnPropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Check last authentication response
        /// </summary>
        /// <param name="results">The results.</param>
        [SelfValidation]
        public void CheckLastAuthenticationResponse(ValidationResults results)
        {
            if (LastAuthenticationResponse != null)
            {
                var status = LastAuthenticationResponse.Status;
            }
        }

        /// <summary>
        /// Check user name, it may not be null or empty.
        /// </summary>
        /// <param name="results">The results.</param>
        [SelfValidation]
        public void CheckUserName(ValidationResults results)
        {
            if (string.IsNullOrEmpty(UserName))
            {
                // The result is attached to the "UserName" key, so the text box bound with
                // ValidatesOnDataErrors shows it.
                results.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.LoginDialog_EmptyUserId), this, "UserName", string.Empty, null));
            }
            
            // Validation runs on each user name change, which is also where the command enablement
            // gets refreshed.
            ReevaluateCommandsCanExecute();
        }
    }
}
