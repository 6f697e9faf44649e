using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Settings;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Settings;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using DraviTec.QCHTCorePlugins.Settings.Resources;
using static DraviTec.QCHTCorePlugins.Settings.Resources.Messages;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.GlobalSetting
{
    /// <summary>
    /// Class that represents the viewmodel instance for the GlobalSetting
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Can't avoid")]
    public partial class GlobalSettingViewModel : FixedPageViewModelBase, IGlobalSettingViewModel
    {
        /// <summary>
        /// Container pointer
        /// </summary>
        private readonly IUnityContainer container;

        /// <summary>
        /// Email regular expression pointer
        /// </summary>
        private readonly Regex regEmail;

        /// <summary>
        /// Settings being edited. Replacing the instance rewires the observer and the property
        /// handler in the setter.
        /// </summary>
        private QCHTGlobalSettings globalSettings;

        /// <summary>
        /// Pointer to the original settings for change log.
        /// </summary>
        private QCHTGlobalSettings originalSettings;

        /// <summary>
        /// Cache of the DataFilesPath app setting, filled on first read of DataPath.
        /// </summary>
        private string dataPath;

        /// <summary>
        /// Pointer to the barcode types collection for populating combobox.
        /// </summary>
        private IRalsatraObservableList<ValueTranslation<BarcodeType>> barcodeTypes;

        /// <summary>
        /// Pointer to the selected barcode type.
        /// </summary>
        private ValueTranslation<BarcodeType> barcodeType;

        /// <summary>
        /// Pointer to the password policy types collection for populating combobox.
        /// </summary>
        private IRalsatraObservableList<ValueTranslation<PasswordPolicyType>> passwordPolicyTypes;

        /// <summary>
        /// Pointer to the encryption types collection for populating combobox.
        /// </summary>
        private IRalsatraObservableList<ValueTranslation<EncryptionFormat>> encryptionFormats;

        /// <summary>
        /// Pointer to the selected password policy type.
        /// </summary>
        private ValueTranslation<PasswordPolicyType> passwordPolicyType;

        /// <summary>
        /// Pointer to the selected encryption format.
        /// </summary>
        private ValueTranslation<EncryptionFormat> encryptionFormat;

        /// <summary>
        /// Are the settings changed
        /// </summary>
        private bool areSettingsChanged;

        /// <summary>
        /// GlobalSettings instance observer
        /// </summary>
        private ChangeObserver globalSettingsObserver;

        /// <summary>
        /// Lazily resolved by GetSettingsPersistenceService.
        /// </summary>
        private ISettingsPersistenceService settingsPersistenceService;

        /// <summary>
        /// Resolved again on every LogAuditTrailMessage call.
        /// </summary>
        private IAuditTrailRepositoryProxy auditTrailRepositoryProxy;

        /// <summary>
        /// Set on activation and on every export path change. It is not part of page validity.
        /// </summary>
        private bool isStandardExportPathValid;

        /// <summary>
        /// Is user allowed to navigate to this dialog page directly
        /// </summary>
        private bool canNavigateDirectlyToPage;

        /// <summary>
        /// Result of proxy validation. True when it found no failures.
        /// </summary>
        private bool canTestNotifications;

        /// <summary>
        /// Result of SMTP validation. True when it found no failures.
        /// </summary>
        private bool testNotificationsSucceeded;

        /// <summary>
        /// True when the SMTP password is valid, false otherwise.
        /// </summary>
        private bool isSmtpPasswordValid;

        /// <summary>
        /// True when the proxy password is valid, false otherwise.
        /// </summary>
        private bool isProxyPasswordValid;

        #region Init

        /// <summary>
        /// Local commands init method
        /// </summary>
        private void CreateLocalCommands()
        {
            // Must run before GlobalSettings is first assigned, because validation re-evaluates
            // these commands.
            this.PrinterCommand = new RalsatraCommand(this, OnPrinterCommandExecute, OnPrinterCommandCanExecute);
            this.StandardPathCommand = new RalsatraCommand(this, OnStandardPathCommandExecute, OnStandardPathCommandCanExecute);
            this.TestNotificationCommand = new RalsatraCommand(this, OnTestNotificationExecute, OnTestNotificationCanExecute);
        }

        #endregion

        #region ViewModelBase overrides

        /// <summary>
        /// Re-evaluate CanExecute commands
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Base commands are re-evaluated first, then the local ones.
            base.ReevaluateCommandsCanExecute();

            this.PrinterCommand.RaiseCanExecuteChanged();
            this.StandardPathCommand.RaiseCanExecuteChanged();
            this.TestNotificationCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Handler for test notification command can execute event
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>True or False</returns>
        private bool OnTestNotificationCanExecute(EmptyCommandArgument args)
        {
            // Enabled only when both checks passed. canTestNotifications comes from proxy
            // validation and testNotificationsSucceeded from SMTP validation. When notifications
            // are disabled, neither validator updates its flag, so both keep their last values.
            return this.canTestNotifications && this.testNotificationsSucceeded;
        }

        /// <summary>
        /// Handler for test notification command execute event
        /// </summary>
        /// <param name="args">Arguments</param>
        private void OnTestNotificationExecute(EmptyCommandArgument args)
        {
            //// Mail send if no error occured..
            IEmailNotification emailNotification = this.Container.Resolve<IEmailNotification>();
            // Sends a test mail with fixed status values and empty text arguments. A non-null
            // message means sending failed and is shown to the user.
            RalsatraMessage notificationMessage = emailNotification.SendMail(this.GlobalSettings, InstrumentType.QIAcubeHT.ToString(), ExperimentStatusForEmail.PassedWithUserIntervention, string.Empty, string.Empty, string.Empty);
            if (notificationMessage != null)
            {
                //// Display error..
                IInformationDialogViewModel informationDialogViewModel = this.container.Resolve<IInformationDialogViewModel>();
                informationDialogViewModel.ShowInformation(notificationMessage, Labels.Information_lbl);
            }
        }

        /// <summary>
        /// CanExecute handler of the printer command.
        /// </summary>
        /// <param name="args">IN/OUT Command argument.</param>
        public bool OnPrinterCommandCanExecute(EmptyCommandArgument args)
        {
            return true;
        }

        /// <summary>
        /// Gets the BarcodeTypes.
        /// </summary>
        /// <value>The barcode types.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "DV: required for populating barcode types on screen combobox.")]
        public IRalsatraObservableList<ValueTranslation<BarcodeType>> BarcodeTypes
        {
            get
            {
                return barcodeTypes;
            }
        }

        /// <summary>
        /// Gets the PasswordPolices.
        /// </summary>
        /// <value>The password policy types.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "DV: required for populating password policy type on screen combobox.")]
        public IRalsatraObservableList<ValueTranslation<PasswordPolicyType>> PasswordPolicyTypes
        {
            get
            {
                return passwordPolicyTypes;
            }
        }

        /// <summary>
        /// Gets the EncryptionFormats.
        /// </summary>
        /// <value>The encryption formats.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "RM: required for populating encryption formats.")]
        public IRalsatraObservableList<ValueTranslation<EncryptionFormat>> EncryptionFormats
        {
            get
            {
                return encryptionFormats;
            }
        }

        /// <summary>
        /// Execute handler of the printer command.
        /// </summary>
        /// <param name="args">IN/OUT Command argument.</param>
        public void OnPrinterCommandExecute(EmptyCommandArgument args)
        {
            IPrinterDialogViewModel printerViewModel = this.Container.Resolve<IPrinterDialogViewModel>();
            MessageBoxResult result = printerViewModel.ShowDialog();
            if (result == MessageBoxResult.OK)
            {
                // The printer is changed only when the dialog is confirmed with OK.
                this.GlobalSettings.BarcodePrinter = printerViewModel.BarcodePrinter;
            }
        }

        /// <summary>
        /// CanExecute handler of the Standard Path command.
        /// </summary>
        /// <param name="args">IN/OUT Command argument.</param>
        public bool OnStandardPathCommandCanExecute(EmptyCommandArgument args)
        {
            return true;
        }

        /// <summary>
        /// Execute handler of the Standard Path command.
        /// </summary>
        /// <param name="args">IN/OUT Command argument.</param>
        public void OnStandardPathCommandExecute(EmptyCommandArgument args)
        {
            ISaveFileDialogViewModel saveFileDialogViewModel = this.Container.Resolve<ISaveFileDialogViewModel>();

            // The dialog opens at the current export path.
            MessageBoxResult result = saveFileDialogViewModel.ShowDialogToSelectDirectoryPath(Labels.Configuration_Settings_GlobalSettings_StandardExportPath, this.GlobalSettings.SupportPackageExportPath);
            if (result == MessageBoxResult.OK)
            {
                // Assigning the path raises PropertyChanged, which re-checks that the directory
                // exists.
                this.GlobalSettings.SupportPackageExportPath = saveFileDialogViewModel.SelectedPath;
            }
        }

        /// <summary>
        /// Gets or sets the Printer command.
        /// </summary>
        /// <value>The printer command.</value>
        public RalsatraCommand PrinterCommand { get; private set; }

        /// <summary>
        /// Gets or sets the Test Notification command.
        /// </summary>
        /// <value>The test notification command.</value>
        public RalsatraCommand TestNotificationCommand { get; private set; }

        /// <summary>
        /// Gets or sets the standar path command.
        /// </summary>
        /// <value>The standar path command.</value>
        public RalsatraCommand StandardPathCommand { get; private set; }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether is user allowed to navigate to this dialog page directly.
        /// Binded to <see cref="WizardDialogViewModel.CanNavigateToPage"/>
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return this.canNavigateDirectlyToPage;
            }
        }

        /// <summary>
        /// Flag, whether the standard export path is valid
        /// </summary>
        public bool IsStandardExportPathValid
        {
            get
            {
                return this.isStandardExportPathValid;
            }
            set
            {
                this.isStandardExportPathValid = value;
            }
        }

        /// <summary>
        /// Label shown for this step in the wizard.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Labels.Configuration_Settings_GlobalSettings_Step_lbl;
            }
        }

        #endregion

        /// <summary>
        /// True when the SMTP password check passed. It is raised only on an actual change.
        /// </summary>
        public bool IsSmtpPasswordValid
        {
            get
            {
                return isSmtpPasswordValid;
            }
            set
            {
                if (value != isSmtpPasswordValid)
                {
                    isSmtpPasswordValid = value;
                    OnPropertyChanged("IsSmtpPasswordValid");
                }
            }
        }

        /// <summary>
        /// True when the proxy password is valid, false otherwise.
        /// </summary>
        public bool IsProxyPasswordValid
        {
            get
            {
                return isProxyPasswordValid;
            }
            set
            {
                if (value != isProxyPasswordValid)
                {
                    isProxyPasswordValid = value;
                    OnPropertyChanged("IsProxyPasswordValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the GlobalSettings.
        /// </summary>
        /// <value>The global settings.</value>
        public QCHTGlobalSettings GlobalSettings
        {
            get
            {
                return globalSettings;
            }

            set
            {
                if (globalSettings != value)
                {
                    //// Clean up and release event handlers for current sample instance.
                    if (globalSettingsObserver != null)
                    {
                        this.globalSettingsObserver.ObservedInstanceChanged -= Observer_ObservedInstanceChanged;
                        this.globalSettingsObserver.Unsubscribe();
                    }

                    if (globalSettings != null)
                    {
                        globalSettings.PropertyChanged -= GlobalSettings_PropertyChanged;
                    }

                    //// Hook up new instance.
                    globalSettings = value;
                    if (globalSettings != null)
                    {
                        // Each new instance gets a fresh observer. The old one was unsubscribed
                        // above so it cannot report changes on the instance being replaced.
                        this.globalSettingsObserver = new ChangeObserver(GlobalSettings);
                        this.globalSettingsObserver.ObservedInstanceChanged += Observer_ObservedInstanceChanged;

                        //// Setting data is valid only when we are initializing the view model. So it will be validated only once.
                        ValidateSettings();
                    }

                    // Observer and validation are set up before the view is notified, so bindings
                    // read already-computed validity. ValidateSettings calls
                    // ReevaluateCommandsCanExecute, so the commands must exist before the first
                    // non-null assignment.
                    OnPropertyChanged("GlobalSettings");

                    if (globalSettings != null)
                    {
                        // The property handler is attached last, after the notification. Setting a
                        // null instance leaves no handler attached.
                        globalSettings.PropertyChanged += GlobalSettings_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Changed callback, when we change the standard export path.
        /// Offered path is the current path in dialog.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Property changed args.</param>
        private void GlobalSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is taken from the GlobalSettings base type. Only export path
            // changes are handled here.
            if (e.PropertyName == PropertyHelper.GetPropertyName<GlobalSettings>(p => p.SupportPackageExportPath))
            {
                // Expects a non-null path, since ToString on a null string throws.
                if (!System.IO.Directory.Exists(this.GlobalSettings.SupportPackageExportPath.ToString()))
                {
                    this.IsStandardExportPathValid = false;
                    return;
                }
                this.IsStandardExportPathValid = true;
            }
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();

            ISessionController sessionController = this.Container.Resolve<ISessionController>();
            // Direct navigation needs both an active session and the general settings permission.
            this.canNavigateDirectlyToPage = sessionController.IsSessionActive && sessionController.CurrentUserHasPermission(AccessConstants.GeneralSettingsPermissionKey);
        }
        /// <summary>
        /// Observer instance changed handler
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        private void Observer_ObservedInstanceChanged(object sender, ObservedInstanceChangedEventArgs e)
        {
            //// Unhook while testing settings to prevent recurring events
            globalSettingsObserver.ObservedInstanceChanged -= Observer_ObservedInstanceChanged;

            // The handler is unhooked above, so these writes do not re-enter it. The property is
            // set to 0 and then back to its own value, which leaves it unchanged but raises its
            // change handling twice.
            if (e.ChangedPath == "DeactivateUserAttempts")
            {
                int? tmpEditUserSecurityResponse = this.GlobalSettings.DeactivateUserAttempts;
                this.GlobalSettings.DeactivateUserAttempts = 0;
                this.GlobalSettings.DeactivateUserAttempts = tmpEditUserSecurityResponse;
            }

            ValidateSettings();

            //// Setting that flag will force the event to be hooked up again.
            AreSettingsChanged = true;

            // Re-hooked before the command re-evaluation, so a change made while the commands
            // re-evaluate is observed again.
            globalSettingsObserver.ObservedInstanceChanged += Observer_ObservedInstanceChanged;

            ReevaluateCommandsCanExecute();
        }


        /// <summary>
        /// Validates the settings.
        /// </summary>
        private void ValidateSettings()
        {
            //// Smtp need to be free of errors since proxy depends on the settings.
            bool smtpSettings = ValidateSmtpSettings();

            //// Check for errors as well to see breadcrumb overlay.
            bool pageValidity = ValidateProxySettings() && smtpSettings && this.GlobalSettings.IsValid();

            // Overwrites any IsPageValid value set inside ValidateProxySettings, so this combined
            // result is what remains.
            this.IsPageValid = pageValidity;
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        ///  Validates the proxy settings and sets the results as external validation results
        ///  of ProxySettings.ServerSettings.
        /// </summary>
        private bool ValidateProxySettings()
        {
            // Clears earlier results first, so turning notifications off also removes stale proxy
            // errors.
            if (this.GlobalSettings.EmailSettings != null)
            {
                //// ServerSettings are used for both Proxy and SMTP configuration settings
                this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.SetExternalValidationResult(this, null);
            }

            if (!this.GlobalSettings.EnableEmailNotifications)
            {
                //// Here return true, so if the proxy setting is disable we dont give error.
                return true;
            }

            ValidationResults failures = new ValidationResults();
            RalsatraMessage message;

            // Address, port and credentials are checked only for a manual proxy.
            if (this.GlobalSettings.EmailSettings.ProxySettings.ProxyType == ProxyType.Manual)
            {
                if (string.IsNullOrEmpty(this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Address))
                {
                    message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg);
                    failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings, "Address", null, null));
                }

                if (this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Port == null)
                {
                    message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_Port_validation_msg);
                    failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings, "Port", string.Empty, null));
                }
                else
                {
                    // A port must lie in 1..65535. For example, 0 or 70000 fails and 25 passes.
                    if (this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Port.Value < 1 || this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Port.Value > 65535)
                    {
                        message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_Port_RangeValidation_msg);
                        failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings, "Port", string.Empty, null));
                    }
                }

                // A proxy user is required only when the proxy requires authentication.
                if (string.IsNullOrEmpty(this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.User) && this.GlobalSettings.EmailSettings.ProxySettings.RequiresAuthentication)
                {
                    message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_ProxyUser_validation_msg);
                    failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings, "User", string.Empty, null));
                }

                // Reset to true first so a passing check clears an earlier failure. The setter
                // raises a change only when the value differs.
                this.IsProxyPasswordValid = true;
                if (string.IsNullOrEmpty(this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Password) && this.GlobalSettings.EmailSettings.ProxySettings.RequiresAuthentication)
                {
                    this.IsProxyPasswordValid = false;
                    message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_ProxyPassword_msg);
                    failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings, "Password", string.Empty, null));
                }
            }
            // Also true for any proxy type other than Manual, since no checks are added in that
            // case.
            this.canTestNotifications = failures.Count() == 0;
            //// Dialog state could be already invalid
            this.IsPageValid = this.IsPageValid && failures.Count() == 0;

            // An empty failure list here replaces the null set at the top of the method.
            this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.SetExternalValidationResult(this, failures);

            return failures.Count() == 0;
        }

        /// <summary>
        ///  Validates the SMTP settings and sets the results as external validation results
        ///  of SmtpSettings.ServerSettings.
        /// </summary>
        private bool ValidateSmtpSettings()
        {
            // Clears earlier results first, so turning notifications off also removes stale SMTP
            // errors.
            if (this.GlobalSettings.EmailSettings != null)
            {
                //// ServerSettings are used for both Proxy and SMTP configuration settings
                this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.SetExternalValidationResult(this, null);
            }

            if (!this.GlobalSettings.EnableEmailNotifications)
            {
                //// Here return true, so if the email notifications are disabled we dont give error.
                return true;
            }

            RalsatraMessage message;
            ValidationResults failures = new ValidationResults();

            if (string.IsNullOrEmpty(this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Address))
            {
                message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg);
                failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings, "Address", null, null));
            }

            if (this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Port == null)
            {
                message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_Port_validation_msg);
                failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings, "Port", string.Empty, null));
            }
            else
            {
                if (this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Port.Value < 1 || this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Port.Value > 65535)
                {
                    message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_Port_RangeValidation_msg);
                    failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings, "Port", string.Empty, null));
                }
            }

            // Unlike the proxy, SMTP always requires a user and a password.
            if (string.IsNullOrEmpty(this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.User))
            {
                message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_SMTPUser_validation_msg);
                failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings, "User", string.Empty, null));
            }

            // Reset to true first so a passing check clears an earlier failure.
            this.IsSmtpPasswordValid = true;
            if (string.IsNullOrEmpty(this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Password))
            {
                this.IsSmtpPasswordValid = false;
                message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg);
                failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings, "Password", string.Empty, null));
            }

            // An empty sender fails before the regex runs, and a non-empty one must match
            // regEmail.
            if (string.IsNullOrEmpty(this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.SenderAddress) || !this.regEmail.IsMatch(this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.SenderAddress))
            {
                message = new RalsatraMessage(DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys.Configuration_Settings_GlobalSettings_SenderAddress_validation_msg);
                failures.AddResult(new ValidationResult(message, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings, "SenderAddress", string.Empty, null));
            }

            // Only this SMTP result feeds the test command, together with canTestNotifications
            // from proxy validation.
            this.testNotificationsSucceeded = failures.Count() == 0;

            // An empty failure list here replaces the null set at the top of the method.
            this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.SetExternalValidationResult(this, failures);

            return failures.Count() == 0;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the settings are changed
        /// </summary>
        public bool AreSettingsChanged
        {
            get
            {
                return areSettingsChanged;
            }

            set
            {
                // Raises a change notification even when the value is unchanged.
                areSettingsChanged = value;
                OnPropertyChanged("AreSettingsChanged");
            }
        }

        /// <summary>
        /// Gets or sets the selected barcode type.
        /// </summary>
        /// <value>The selected barcode type.</value>
        public ValueTranslation<BarcodeType> SelectedBarcodeType
        {
            get
            {
                return barcodeType;
            }

            set
            {
                if (barcodeType != value)
                {
                    barcodeType = value;
                    // Writes through to the settings, so the selection must not be set before
                    // GlobalSettings.
                    GlobalSettings.BarcodeType = barcodeType.Value;
                    OnPropertyChanged("SelectedBarcodeType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected password polciy type.
        /// </summary>
        /// <value>The selected password policy type.</value>
        public ValueTranslation<PasswordPolicyType> SelectedPasswordPolicyType
        {
            get
            {
                return passwordPolicyType;
            }

            set
            {
                if (passwordPolicyType != value)
                {
                    passwordPolicyType = value;
                    // Writes through to the settings. A changed policy forces password expiration
                    // for all users on save.
                    GlobalSettings.PasswordPolicy = passwordPolicyType.Value;
                    OnPropertyChanged("SelectedPasswordPolicyType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected encryption format.
        /// </summary>
        /// <value>The selected encryption type.</value>
        public ValueTranslation<EncryptionFormat> SelectedEncryptionFormat
        {
            get
            {
                return this.encryptionFormat;
            }

            set
            {
                if (this.encryptionFormat != value)
                {
                    this.encryptionFormat = value;
                    // Writes through to the settings on every selection change.
                    this.GlobalSettings.EncryptionFormat = this.encryptionFormat.Value;
                    this.OnPropertyChanged("SelectedEncryptionFormat");
                }
            }
        }

        /// <summary>
        /// Gets the data path.
        /// </summary>
        /// <value>The databind path.</value>
        public string DataPath
        {
            get
            {
                // Read from app settings on first use and cached. A missing key leaves it null, so
                // every later read tries again.
                if (String.IsNullOrEmpty(dataPath))
                {
                    dataPath = System.Configuration.ConfigurationManager.AppSettings["DataFilesPath"];
                }
                return dataPath;
            }
        }

        /// <summary>
        /// Activate the view model
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // The loaded object must be a QCHTGlobalSettings. Otherwise the `as` cast yields null
            // and the next line throws.
            this.GlobalSettings = GetSettingsPersistenceService().LoadGlobalSettings() as QCHTGlobalSettings;
            if (string.IsNullOrEmpty(this.GlobalSettings.BarcodePrinter))
            {
                // Defaults for printer and export path are applied before originalSettings is
                // cloned, so they never appear as user changes in the audit log.
                this.GlobalSettings.BarcodePrinter = "OdsyTracx";
            }

            if (string.IsNullOrEmpty(this.GlobalSettings.SupportPackageExportPath))
            {
                // Requires the DataFilesPath app setting. Path.Combine throws when DataPath is
                // null. The result is an absolute path under that folder.
                this.GlobalSettings.SupportPackageExportPath = System.IO.Path.GetFullPath(Path.Combine(this.DataPath, "SupportPackage"));
            }

            // Each stored value must appear in its list. If none matches, FirstOrDefault gives
            // null, and the setter then dereferences it unless the current selection is already
            // null.
            this.SelectedBarcodeType = this.BarcodeTypes.Where(m => m.Value == this.GlobalSettings.BarcodeType).FirstOrDefault();
            this.SelectedPasswordPolicyType = this.PasswordPolicyTypes.Where(m => m.Value == this.GlobalSettings.PasswordPolicy).FirstOrDefault();
            this.SelectedEncryptionFormat = this.EncryptionFormats.Where(m => m.Value == this.GlobalSettings.EncryptionFormat).FirstOrDefault();
            // Baseline for the change log and for the confirmation and expiration checks in
            // SaveSettings.
            this.originalSettings = this.GlobalSettings.DeepClone();

            // The path handler only fires on later changes. A path that came from loading and was
            // not replaced by the default is checked here directly.
            if (this.GlobalSettings.SupportPackageExportPath != null)
            {
                // Directory.Exists returns false rather than throwing for missing, malformed or
                // inaccessible paths.
                if (!System.IO.Directory.Exists(this.GlobalSettings.SupportPackageExportPath.ToString()))
                {
                    this.IsStandardExportPathValid = false;
                    return;
                }
                this.IsStandardExportPathValid = true;
            }
        }

        private ISettingsPersistenceService GetSettingsPersistenceService()
        {
            // Resolved once from the container on first use and reused afterwards.
            if (settingsPersistenceService == null)
            {
                settingsPersistenceService = this.Container.Resolve<ISettingsPersistenceService>();
            }
            return settingsPersistenceService;
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void SaveSettings()
        {
            bool confirmDeacvate = false;

            // Any change to either deactivation setting needs the user's confirmation before
            // saving.
            if (this.GlobalSettings.DeactivateUserAfterFailedAttempts != this.originalSettings.DeactivateUserAfterFailedAttempts || this.GlobalSettings.DeactivateUserAttempts != this.originalSettings.DeactivateUserAttempts)
            {
                confirmDeacvate = true;
                //// Warning
                IConfirmationDialogViewModel confirmDialog = this.Container.Resolve<IConfirmationDialogViewModel>();
                MessageBoxResult messageBoxResult = confirmDialog.ShowConfirmation(new RalsatraMessage(DraviTec.QCHTCorePlugins.Settings.Resources.Messages.MessageKeys.Setings_DeactivateUserAttemptsChanged), Labels.Settings_DeactivateUserAccount_hdr);

                // On cancel, both deactivation values are reverted. The rest of the settings are
                // still saved, with the flag false.
                if (messageBoxResult != MessageBoxResult.OK)
                {
                    this.GlobalSettings.DeactivateUserAttempts = this.originalSettings.DeactivateUserAttempts;
                    this.GlobalSettings.DeactivateUserAfterFailedAttempts = this.originalSettings.DeactivateUserAfterFailedAttempts;

                    //// Settings are not changed since user decided to cancel the update in value of DeactivateUserAttempts
                    confirmDeacvate = false;
                }
            }


            // Saved before password expiration is forced and before the change log is built. Both
            // still compare against originalSettings, which is refreshed only afterwards.
            GetSettingsPersistenceService().SaveGlobalSettings(this.GlobalSettings, confirmDeacvate);

            if (this.GlobalSettings.PasswordPolicy != this.originalSettings.PasswordPolicy)
            {
                //// Force password expiration for all users if password policy has changed.
                IUserManagementService userManagementService = this.Container.Resolve<IUserManagementService>();
                ReadOnlyCollection<UserInfo> users = userManagementService.AllUsers;
                // Every user's password expires, whichever policy replaced the old one.
                foreach (UserInfo user in users)
                {
                    userManagementService.ForcePasswordExpiration(user.UserName);
                }

            }

            //// Populate settings to audit trail.
            IEnumerable<RalsatraMessage> changeLog = this.PopulateSettingsChangeLog();

            //// Log audit trail message.
            LogAuditTrailMessage(changeLog);

            // Must follow PopulateSettingsChangeLog. Refreshing the baseline earlier would make
            // the log compare the settings with themselves and record nothing.
            this.originalSettings = this.GlobalSettings.DeepClone();

            //// Reset the flag to hook up the event again.
            AreSettingsChanged = false;

            //// QIAAPP-2501, to update recent unsaved changes warning message
            IEventAggregator eventAggregator = this.Container.Resolve<IEventAggregator>();
            // Published after the baseline and flag are reset, so listeners see the saved state.
            eventAggregator.GetEvent<GlobalSettingsChangedEvent>().Publish(new GlobalSettingsChangedEventArgs(DraviTec.Common.Infrastructure.InstrumentType.Settings));
        }

        /// <summary>
        /// Log the setting changes to audit trail.
        /// </summary>
        /// <param name="changeLog">IN Change log tobe logged to audit trail.</param>
        private void LogAuditTrailMessage(IEnumerable<RalsatraMessage> changeLog)
        {
            // Resolved on each call and kept in the field.
            this.auditTrailRepositoryProxy = this.container.Resolve<IAuditTrailRepositoryProxy>();
            foreach (RalsatraMessage logMessage in changeLog)
            {
                // One audit record is written per change message.
                AuditTrailMessage auditMessage = new AuditTrailMessage
                {
                    Context = (int)AuditTrailContext.SETTINGS,
                    LogMessage = logMessage.ToString(),
                    LogTime = DateTime.Now,
                    MessageId = logMessage.MessageId.Id,
                    UserId = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
                };
                this.auditTrailRepositoryProxy.SaveAuditTrailMessage(auditMessage);
            }
        }

        /// <summary>
        /// Helper method that logs user made setting changes so they can be out in ActivateView.Information dialog.
        /// </summary>
        private IEnumerable<RalsatraMessage> PopulateSettingsChangeLog()
        {
            List<RalsatraMessage> changeLog = new List<RalsatraMessage>();

            // Log only settings that can be changed
            this.CheckSettings(this.originalSettings.BarcodePrinter, this.GlobalSettings.BarcodePrinter, Labels.Configuration_Settings_GlobalSettings_BarcodePrinter_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.BarcodeType, this.GlobalSettings.BarcodeType, Labels.Configuration_Settings_GlobalSettings_BarcodeType_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.SupportPackageExportPath, this.GlobalSettings.SupportPackageExportPath, Labels.Configuration_Settings_GlobalSettings_SupportPackage_lbl, MessageKeys.Setings_Changed, changeLog);

            this.CheckSettings(this.originalSettings.PasswordPolicy, this.GlobalSettings.PasswordPolicy, Labels.Configuration_Settings_GlobalSettings_PasswordPolicy_lbl, MessageKeys.Setings_Changed, changeLog);

            this.CheckSettings(this.originalSettings.EncryptionFormat, this.GlobalSettings.EncryptionFormat, Labels.Configuration_Settings_GlobalSettings_EncryptionFormat_lbl, MessageKeys.Setings_Changed, changeLog);

            this.CheckSettings(this.originalSettings.DeactivateUserAttempts, this.GlobalSettings.DeactivateUserAttempts, Labels.Configuration_Settings_GlobalSettings_attempts_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.DeactivateUserAfterFailedAttempts, this.GlobalSettings.DeactivateUserAfterFailedAttempts, Labels.Configuration_Settings_GlobalSettings_DeactivateUserControl_lbl, MessageKeys.Setings_Changed, changeLog);

            this.CheckSettings(this.originalSettings.UVLampCleaningDuration, this.GlobalSettings.UVLampCleaningDuration, Labels.Configuration_Settings_GlobalSettings_UVLampCleaningDuration_lbl, MessageKeys.Setings_Changed, changeLog);

            //// Email Notification & ProxySettings
            this.CheckSettings(this.originalSettings.EnableEmailNotifications, this.GlobalSettings.EnableEmailNotifications, Labels.Configuration_Settings_GlobalSettings_EnabledNotifications_chk, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.EmailSettings.SmtpSettings.ServerSettings.Address, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Address, Labels.Configuration_Settings_GlobalSettings_SMTPServerAddress_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.EmailSettings.SmtpSettings.ServerSettings.Port, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Port, Labels.Configuration_Settings_GlobalSettings_Port_lbl, MessageKeys.Setings_Changed, changeLog);
            //// Smtp credentials
            this.CheckSettings(this.originalSettings.EmailSettings.SmtpSettings.ServerSettings.User, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.User, Labels.Configuration_Settings_GlobalSettings_SMTPUser_lbl, MessageKeys.Setings_Changed, changeLog);
            // Passwords go through a separate helper so their values are not logged.
            CheckSettingsForPassword(this.originalSettings.EmailSettings.SmtpSettings.ServerSettings.Password, this.GlobalSettings.EmailSettings.SmtpSettings.ServerSettings.Password, Labels.Configuration_Settings_GlobalSettings_SMTPPassword_lbl, changeLog);

            this.CheckSettings(this.originalSettings.EmailSettings.ProxySettings.ProxyType, this.GlobalSettings.EmailSettings.ProxySettings.ProxyType, Labels.Configuration_Settings_GlobalSettings_ProxyServerSettings_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.EmailSettings.ProxySettings.ServerSettings.Address, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Address, Labels.Configuration_Settings_GlobalSettings_ProxyServerAddress_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.EmailSettings.ProxySettings.ServerSettings.Port, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Port, Labels.Configuration_Settings_GlobalSettings_Port_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.EmailSettings.ProxySettings.RequiresAuthentication, this.GlobalSettings.EmailSettings.ProxySettings.RequiresAuthentication, Labels.Configuration_Settings_GlobalSettings_ProxyServerRequiresAuthentication_chk, MessageKeys.Setings_Changed, changeLog);
            //// Proxy credentials
            this.CheckSettings(this.originalSettings.EmailSettings.ProxySettings.ServerSettings.User, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.User, Labels.Configuration_Settings_GlobalSettings_ProxyUser_lbl, MessageKeys.Setings_Changed, changeLog);
            // Passwords go through a separate helper so their values are not logged.
            CheckSettingsForPassword(this.originalSettings.EmailSettings.ProxySettings.ServerSettings.Password, this.GlobalSettings.EmailSettings.ProxySettings.ServerSettings.Password, Labels.Configuration_Settings_GlobalSettings_ProxyPassword_lbl, changeLog);

            // QCHT
            this.CheckSettings(this.originalSettings.DecontaminationTime, this.GlobalSettings.DecontaminationTime, Labels.Configuration_Settings_GlobalSettings_DecontaminationTime_lbl, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.ConfirmCleaningAfterRun, this.GlobalSettings.ConfirmCleaningAfterRun, Labels.Configuration_Settings_GlobalSettings_ConfirmCleaningAfterRun_chk, MessageKeys.Setings_Changed, changeLog);
            this.CheckSettings(this.originalSettings.ConfirmCleaningBeforeShutdown, this.GlobalSettings.ConfirmCleaningBeforeShutdown, Labels.Configuration_Settings_GlobalSettings_ConfirmCleaningBeforeShutdown_chk, MessageKeys.Setings_Changed, changeLog);

            return changeLog;
        }

        /// <summary>
        /// Handler to compare setting values.
        /// </summary>
        /// <param name="currentSettings">IN Current Value.</param>
        /// <param name="newSettings">IN New Value.</param>
        /// <param name="settingName">IN Setting name to be tested.</param>
        /// <param name="messageId">IN MessageId for the setting to be populated.</param>
        /// <param name="changeLog">IN GlobalSettings change log.</param>
        private void CheckSettings(object currentSettings, object newSettings, string settingName, MessageKey messageId, List<RalsatraMessage> changeLog)
        {
            // Values are compared by their invariant string form, ignoring case. A change only in
            // letter case, for example "Mail" to "mail", is not logged. Convert.ToString turns
            // null into an empty string, so null versus empty is not logged either.
            if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), Convert.ToString(newSettings, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) != 0)
            {
                // In the logged message, a value whose text is "0" is shown as the disable label
                // and one whose text is "65535" as the none label. This applies to every setting
                // passed here, ports included.
                if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), "0", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentSettings = Labels.Configuration_Settings_GlobalSettings_disable_lbl;
                }

                if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), "65535", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentSettings = Labels.Configuration_Settings_GlobalSettings_none_lbl;
                }

                if (string.Compare(Convert.ToString(newSettings, CultureInfo.InvariantCulture), "0", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    newSettings = Labels.Configuration_Settings_GlobalSettings_disable_lbl;
                }

                if (string.Compare(Convert.ToString(newSettings, CultureInfo.InvariantCulture), "65535", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    newSettings = Labels.Configuration_Settings_GlobalSettings_none_lbl;
                }

                // Built from the possibly relabelled values. The comparison above used the raw
                // ones.
                changeLog.Add(new RalsatraMessage(messageId, settingName, currentSettings, newSettings));
            }
        }

        /// <summary>
        /// Helper method that logs user made setting changes so they can be out in ActivateView.Information dialog.
        /// Since for password no actual value should be reported in log.
        /// </summary>
        /// <param name="currentSettings">IN Current settings to be compared.</param>
        /// <param name="newSettings">IN settings to be tested.</param>
        /// <param name="settingName">IN setting name.</param>
        /// <param name="changeLog">IN GlobalSettings change log.</param>
        private void CheckSettingsForPassword(object currentSettings, object newSettings, string settingName, List<RalsatraMessage> changeLog)
        {
            if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), Convert.ToString(newSettings, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Only the setting name is logged, never the old or new value, so password text
                // stays out of the audit trail.
                changeLog.Add(new RalsatraMessage(MessageKeys.Password_Setings_Changed, settingName));
            }
        }

        /// <summary>
        /// Method for resetting global settings to the state before activating the view
        /// </summary>
        public void DiscardChanges()
        {
            // Same reload sequence as OnActivate, but no default printer or export path is filled
            // in here.
            this.GlobalSettings = GetSettingsPersistenceService().LoadGlobalSettings() as QCHTGlobalSettings;
            this.SelectedBarcodeType = this.BarcodeTypes.Where(m => m.Value == this.GlobalSettings.BarcodeType).FirstOrDefault();
            this.SelectedPasswordPolicyType = this.PasswordPolicyTypes.Where(m => m.Value == this.GlobalSettings.PasswordPolicy).FirstOrDefault();
            this.SelectedEncryptionFormat = this.EncryptionFormats.Where(m => m.Value == this.GlobalSettings.EncryptionFormat).FirstOrDefault();
            // New baseline, so later saves log only changes made after the discard.
            this.originalSettings = this.GlobalSettings.DeepClone();
            //// Reset the flag to hook up the event again.
            AreSettingsChanged = false;

            //// QIAAPP-2501, to update recent unsaved changes warning message
            IEventAggregator eventAggregator = this.Container.Resolve<IEventAggregator>();
            // Published with a different instrument type than SaveSettings uses.
            eventAggregator.GetEvent<GlobalSettingsChangedEvent>().Publish(new GlobalSettingsChangedEventArgs(DraviTec.Common.Infrastructure.InstrumentType.Activate));
        }



    }
}
