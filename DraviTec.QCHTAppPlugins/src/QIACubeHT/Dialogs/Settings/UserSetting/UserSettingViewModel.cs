/*
 * Drives the user settings page of the instrument plug-in. On activation it lists the .wav sounds
 * in the common data folder, loads the user's PluginSettings from the user setting service, checks
 * the standard directories, the XSLT report template and the chosen notification sounds, and sets
 * whether email options are enabled. The view edits the loaded settings object directly; a
 * ChangeObserver and PropertyChanged handlers, attached in the PluginSetting setter, set
 * AreSettingsChanged, and directory path edits re-run the path checks that drive IsPageValid. A
 * deep clone taken at load, save and discard is the baseline: SaveSettings persists the settings,
 * compares each tracked value against that clone to build change messages, writes one audit trail
 * entry per message, then refreshes the clone. OnActivate has to run before the other members,
 * because it fills PluginSetting, the baseline and the sound folder path.
 */
using MessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.GalteLin.Services;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.ObjectModel.Settings;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.Common.Infrastructure;
using DraviTec.QCHTCorePlugins.ObjectModel;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Settings.UserSetting
{
    /// <summary>
    /// View model of the user settings page.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Can't avoid")]
    public class UserSettingViewModel : FlexiblePageViewModelBase, IUserSettingsViewModel
    {
        /// <summary>
        /// Subfolder of the CommonDataDirectory app setting that OnActivate scans for *.wav files
        /// and ValidateSounds checks against.
        /// </summary>
        private const string SoundsLocation = "Sounds";
        /// <summary>
        /// Container handed to the constructor; LogAuditTrailMessage resolves the audit proxy from
        /// it, while the other members resolve through the base Container property.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Backing field of PluginSetting: the settings instance the page edits in place, and the
        /// one whose events this view model listens to.
        /// </summary>
        private PluginSettings pluginSetting;

        /// <summary>
        /// Deep clone of the settings as last loaded, saved or discarded; PopulateSettingsChangeLog
        /// compares against it, so it must be refreshed only after the change log is built.
        /// </summary>
        private PluginSettings _storedSettings;

        /// <summary>
        /// Watches the current settings instance for changes; it is recreated whenever
        /// PluginSetting is replaced and dropped in OnDeactivate.
        /// </summary>
        private ChangeObserver _changingObserver;

        private bool _areSettingsChanged;

        /// <summary>
        /// Entry currently chosen in the report type list; its setter copies the value into
        /// ReportSettings.ReportType.
        /// </summary>
        private ValueTranslation<ReportType> _reportType;

        /// <summary>
        /// Translated report type entries that SelectedReportType is looked up in by value.
        /// </summary>
        private IRalsatraObservableList<ValueTranslation<ReportType>> _reportTypes;

        private IRalsatraObservableList<ValueTranslation<ReportFormat>>
            _reportFormats;

        /// <summary>
        /// Entry currently chosen in the report format list; its setter copies the value into
        /// ReportSettings.ReportFormat.
        /// </summary>
        private ValueTranslation<ReportFormat> _reportFormat;

        /// <summary>
        /// Cached on first use by GetUserSettingService.
        /// </summary>
        private IUserSettingService _userSettingService;
        /// <summary>
        /// Resolved again on every LogAuditTrailMessage call before it is used.
        /// </summary>
        private DraviTec.CoreApp.Infrastructure.Interfaces.IAuditTrailRepositoryProxy _auditTrailRepositoryProxy;

        /// <summary>
        /// Sound names without the .wav extension, exposed as Sounds; ValidateSounds may append
        /// configured names whose files are missing.
        /// </summary>
        private RalsatraObservableList<string> _fileList;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettingViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container of the plug-in.</param>
        public UserSettingViewModel(IUnityContainer container)
            : base(container)
        {
            this._container = container;
        }

        /// <summary>
        /// Full path of the sound folder, built in OnActivate and passed to ValidateSounds.
        /// </summary>
        private string _fileListPath;

        /// <summary>
        /// Starts false and is set only for users that are not service users, in
        /// ConfigureEmailVisibility.
        /// </summary>
        private bool _isEmailSettingsEnabled = default;

        private RalsatraParameterCommand<StandardDirectory> _browseCommand;

        private RalsatraCommand _selectXsltFileCommand;

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            BrowseCommand = new RalsatraParameterCommand<StandardDirectory>(this, OnBrowseCommand);
            SelectXsltFileCommand = new RalsatraCommand(this, OnSelectXsltFileCommand);
        }

        /// <summary>
        /// Reevaluates all commands this view model has.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when [browse command].
        /// </summary>
        private void OnBrowseCommand(StandardDirectory directory)
        {
            var fileDialogViewModel = Container.Resolve<ISaveFileDialogViewModel>();
            // The picker opens at the directory's current path; on OK the new path is written to
            // the first list entry of the same DirectoryType (First throws if there is none). If
            // that write raises PropertyChanged, StandardDirectory_PropertyChanged rechecks every
            // directory and updates IsPageValid.
            if (fileDialogViewModel.ShowDialogToSelectDirectoryPath(Resources.Labels.UserSettings_SelectFolder_lbl,
                    directory.DirectoryPath)
                == MessageBoxResult.OK)
                PluginSetting.StandardDirectoryList
                    .First(m => m.DirectoryType == directory.DirectoryType)
                    .DirectoryPath = fileDialogViewModel.SelectedPath;
        }

        /// <summary>
        /// Called when [select XSLT file command].
        /// </summary>
        private void OnSelectXsltFileCommand(EmptyCommandArgument args)
        {
            var fileDialogViewModel = Container.Resolve<IOpenFileDialogViewModel>();
            // The dialog starts in the folder of the current template, or with an empty folder
            // when no template path is set yet.
            var fileDirectory = String.IsNullOrEmpty(PluginSetting.ReportSettings.XsltTFilePath)
                ? String.Empty
                : Path.GetDirectoryName(PluginSetting.ReportSettings.XsltTFilePath);
            fileDialogViewModel.MultiSelect = false;

            // Only files matching the XSLT extension filter from Global are offered, and only one
            // can be picked.
            MessageBoxResult result = fileDialogViewModel.ShowDialog(Resources.Labels.UserSettings_SelectFile_lb,
                fileDirectory, Global.XsltFileExtenstion);

            if (result == MessageBoxResult.OK)
            {
                PluginSetting.ReportSettings.XsltTFilePath = fileDialogViewModel.SelectedPath;
            }
            // Runs whether or not the dialog was confirmed, so XsltTPathInvalid and IsPageValid
            // always reflect the path now stored.
            OnSaveValidations();
        }

        /// <summary>
        /// Executed when the view model has been activated.
        /// The operaiton is wrapped into a try catch block because the operation may be perfromed at by the plugin initialization.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "CN : Required.")]
        protected override void OnActivate()
        {
            base.OnActivate();

            // Path.Combine joins the configured data folder with "Sounds"; the sound list and the
            // missing-file checks both use this path.
            _fileListPath = Path.Combine(ConfigurationManager.AppSettings["CommonDataDirectory"], SoundsLocation);

            try
            {
                // Any failure while clearing or enumerating, for example a missing Sounds folder,
                // is logged and swallowed, so activation carries on and the sound list may stay
                // empty.
                _fileList.Clear();
                foreach (var file in Directory.EnumerateFiles(_fileListPath, "*.wav"))
                {
                    // Only the base name is kept; ValidateSounds appends ".wav" again to build the
                    // file path it checks.
                    _fileList.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
            catch (Exception ex)
            {
                GetLogger().Log(RalsatraLogCategory.Error, ex);
            }

            // The `as` cast yields null if the service returns another settings type. Assigning
            // through the setter hooks the change observer and PropertyChanged handlers to the
            // fetched instance.
            PluginSetting = GetUserSettingService().FetchUserSettings((InstrumentType)((int)DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT)) as PluginSettings;
            // Validation runs before the baseline is cloned, so the IsPathInvalid and
            // XsltTPathInvalid flags it sets are part of the baseline copy.
            OnSaveValidations();
            _storedSettings = PluginSetting.DeepClone();
            // Initialized with existing selection
            SelectedReportType = ReportTypes.Where(m => m.Value == PluginSetting.ReportSettings.ReportType).FirstOrDefault();
            SelectedReportFormat =
                ReportFormats.Where(m => m.Value == PluginSetting.ReportSettings.ReportFormat).FirstOrDefault();

            // The PluginSetting setter normally creates the observer already; this branch covers
            // the case where the setter did not run its body, such as when OnDeactivate dropped
            // the observer and the fetched settings compare equal to the current instance.
            if (_changingObserver == null)
            {
                _changingObserver = new ChangeObserver(PluginSetting);
                _changingObserver.ObservedInstanceChanged += Observer_ObservedInstanceChanged;
            }

            ConfigureEmailVisibility();

            // Sound checks run last, after PluginSetting is loaded and the sound list is filled,
            // because they read both.
            ValidateSounds(_fileListPath);
        }

        /// <summary>
        /// Enables the email settings when email notifications are switched on and the current user has an email address.
        /// </summary>
        private void ConfigureEmailVisibility()
        {
            var currentUserInfo = Container.Resolve<ISessionController>().CurrentSession.CurrentUser;

            bool doesRecipientAvailable = true;
            // Service users skip the lookup entirely, so EnableEmailSettings keeps its previous
            // value (false on a new instance) for them.
            var isServiceUser = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.IsServiceUser;
            if (!isServiceUser)
            {
                // The recipient counts as available only when the user record returned by the user
                // management service has a non-empty Email.
                doesRecipientAvailable = !string.IsNullOrEmpty(Container.Resolve<IUserManagementService>().GetUser(currentUserInfo.UserName).Email);
                // Both conditions must hold: for example, notifications switched on globally but
                // no email on the user record gives false.
                this.EnableEmailSettings = LoadGlobalSettings().EnableEmailNotifications && doesRecipientAvailable;
            }
        }

        private void ValidateSounds(string path)
        {
            // Passing null first clears any earlier external result, so a sound that has been
            // fixed no longer shows as an error.
            PluginSetting.MailNotificationSettings.SetExternalValidationResult(this, null);
            // A check applies only when the matching sound option is switched on and "<name>.wav"
            // is missing from the folder; for example, SendErrorNotification "Alarm" checks
            // Sounds\Alarm.wav under the data folder.
            if (PluginSetting.MailNotificationSettings.IsErrorSend && !File.Exists(Path.Combine(path, PluginSetting.MailNotificationSettings.SendErrorNotification + ".wav")))
            {
                var validations = new ValidationResults();
                var message = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.SoundFileNotFound_msg,
                    PluginSetting.MailNotificationSettings.SendErrorNotification, path);
                // The result is keyed to the SendErrorNotification property name, so the view can
                // attach the message to that field; the message carries the sound name and folder.
                var validationResult = new ValidationResult(message, this,
                PropertyHelper.GetPropertyName<MailNotificationSettings>(m => m.SendErrorNotification), string.Empty, null);
                validations.AddResult(validationResult);

                // The missing name is added to the list so the selection stored in the settings
                // still appears in the sound list; the Any check prevents duplicates when several
                // options name the same sound.
                if (!_fileList.Any(s => s == PluginSetting.MailNotificationSettings.SendErrorNotification))
                {
                    _fileList.Add(PluginSetting.MailNotificationSettings.SendErrorNotification);
                }

                // Each of the four checks builds its own ValidationResults and hands it to
                // SetExternalValidationResult with this view model as the source.
                PluginSetting.MailNotificationSettings.SetExternalValidationResult(this, validations);
            }
            // Same check as above for the warning sound.
            if (PluginSetting.MailNotificationSettings.IsWarningSend && !File.Exists(Path.Combine(path, PluginSetting.MailNotificationSettings.SendWarningNotification + ".wav")))
            {
                var validations = new ValidationResults();
                var message = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.SoundFileNotFound_msg,
                    PluginSetting.MailNotificationSettings.SendWarningNotification, path);
                var validationResult = new ValidationResult(message, this, PropertyHelper.GetPropertyName<MailNotificationSettings>(m => m.SendWarningNotification), string.Empty, null);
                validations.AddResult(validationResult);

                if (!_fileList.Any(s => s == PluginSetting.MailNotificationSettings.SendWarningNotification))
                {
                    _fileList.Add(PluginSetting.MailNotificationSettings.SendWarningNotification);
                }

                PluginSetting.MailNotificationSettings.SetExternalValidationResult(this, validations);
            }
            // Same check as above for the user interaction sound.
            if (PluginSetting.MailNotificationSettings.IsUserInteractionSend && !File.Exists(Path.Combine(path, PluginSetting.MailNotificationSettings.SendUserNotification + ".wav")))
            {
                var validations = new ValidationResults();
                var message = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.SoundFileNotFound_msg,
                    PluginSetting.MailNotificationSettings.SendUserNotification, path);
                var validationResult = new ValidationResult(message, this, PropertyHelper.GetPropertyName<MailNotificationSettings>(m => m.SendUserNotification), string.Empty, null);
                validations.AddResult(validationResult);

                if (!_fileList.Any(s => s == PluginSetting.MailNotificationSettings.SendUserNotification))
                {
                    _fileList.Add(PluginSetting.MailNotificationSettings.SendUserNotification);
                }

                PluginSetting.MailNotificationSettings.SetExternalValidationResult(this, validations);
            }

            // Same check as above for the run completed sound.
            if (PluginSetting.MailNotificationSettings.IsRunCompletedSend && !File.Exists(Path.Combine(path, PluginSetting.MailNotificationSettings.SendRunNotification + ".wav")))
            {
                var validations = new ValidationResults();
                var message = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.SoundFileNotFound_msg,
                    PluginSetting.MailNotificationSettings.SendRunNotification, path);
                var validationResult = new ValidationResult(message, this, PropertyHelper.GetPropertyName<MailNotificationSettings>(m => m.SendRunNotification), string.Empty, null);
                validations.AddResult(validationResult);

                if (!_fileList.Any(s => s == PluginSetting.MailNotificationSettings.SendRunNotification))
                {
                    _fileList.Add(PluginSetting.MailNotificationSettings.SendRunNotification);
                }

                PluginSetting.MailNotificationSettings.SetExternalValidationResult(this, validations);
            }
        }

        /// <summary>
        /// Loads the global settings.
        /// </summary>
        /// <returns>The Global Settings</returns>
        private GlobalSettings LoadGlobalSettings()
        {
            var pluginManager = Container.Resolve<IPluginManager>();
            // The Instrument app setting selects which core plug-in supplies the global settings.
            var plugin = ConfigurationManager.AppSettings["Instrument"].ToString();
            // A core plug-in is picked only if it is available in the "QCHT" environment, is named
            // "CorePlugin", and its PluginKey.Instrument text equals the app setting; the first
            // match wins.
            var corePlugin = pluginManager.CorePlugins.Where(c => c.AvailableInEnvironments.Any(d => d == "QCHT") && c.Name == "CorePlugin" && c.PluginKey.Instrument.ToString() == plugin).FirstOrDefault();

            IPluginModule key = corePlugin;
            // The settings service is resolved through the plug-in manager for that plug-in's key,
            // so the global settings come from the matching core plug-in.
            var settingsService = pluginManager.Resolve<ISettingsService>(key.PluginKey as CorePluginKey);
            return settingsService.LoadGlobalSettings();
        }

        /// <summary>
        /// Executed when the view model has been deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // Dropping the observer stops a deactivated page from flagging changes; OnActivate or
            // the PluginSetting setter creates a new one.
            if (_changingObserver != null)
            {
                _changingObserver.ObservedInstanceChanged -= Observer_ObservedInstanceChanged;
                _changingObserver.Unsubscribe();
                _changingObserver = null;
            }
        }

        public override string StepLabel
        {
            get
            {
                // The Instrument app setting is compared with the enum's integer written as text.
                // Any other value falls through to the QIAcubeHT label.
                if (ConfigurationManager.AppSettings["Instrument"].Equals(((int)CoreApp.ObjectModel.DataType.Instrument.DraviTecCube).ToString()))

                    return CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_GeneExpressionUserSettings_lbl;
                else
                    return CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_QIAcubeHTUserSettings_lbl;
            }
        }

        /// <summary>
        /// Gets the browse command.
        /// </summary>
        /// <value>The browse command.</value>
        public RalsatraParameterCommand<StandardDirectory> BrowseCommand
        {
            get => _browseCommand;
            private set => _browseCommand = value;
        }

        /// <summary>
        /// Gets the select XSLT file command.
        /// </summary>
        public RalsatraCommand SelectXsltFileCommand
        {
            get => _selectXsltFileCommand;
            private set => _selectXsltFileCommand = value;
        }

        /// <summary>
        /// Gets the list of report types supported in the application.
        /// </summary>
        /// <value>The report types.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
        Justification = "PK: required for populating report type on screen combobox.")]
        public IRalsatraObservableList<ValueTranslation<ReportType>> ReportTypes => _reportTypes;

        /// <summary>
        /// Gets the list of report formats supported in the application.
        /// </summary>
        /// <value>The report formats.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "PK: required for populating report Format on screen combobox.")]
        public IRalsatraObservableList<ValueTranslation<ReportFormat>>
            ReportFormats => _reportFormats;

        /// <summary>
        /// Gets or sets the plugin settings.
        /// </summary>
        /// <value>The plugin settings.</value>
        public PluginSettings PluginSetting
        {
            get { return pluginSetting; }
            set
            {
                // The != comparison means re-assigning the same instance changes no subscriptions
                // and raises no notification.
                if (pluginSetting != value)
                {
                    // Handlers are removed from the old instance and its directories first, so a
                    // replaced settings object no longer marks this page as changed.
                    if (pluginSetting != null)
                    {
                        pluginSetting.PropertyChanged -= PluginSetting_PropertyChanged;
                        foreach (StandardDirectory directory in pluginSetting.StandardDirectoryList)
                        {
                            directory.PropertyChanged -= StandardDirectory_PropertyChanged;
                        }
                    }

                    // The observer belongs to the old instance and is discarded before the field
                    // is swapped.
                    if (_changingObserver != null)
                    {
                        _changingObserver.ObservedInstanceChanged -= Observer_ObservedInstanceChanged;
                        _changingObserver.Unsubscribe();
                        _changingObserver = null;
                    }

                    pluginSetting = value;

                    // A null value leaves the page without an observer or handlers.
                    if (pluginSetting != null)
                    {
                        _changingObserver = new ChangeObserver(pluginSetting);
                        _changingObserver.ObservedInstanceChanged += Observer_ObservedInstanceChanged;

                        pluginSetting.PropertyChanged += PluginSetting_PropertyChanged;

                        // Only directories already in the list at assignment time get the handler;
                        // entries added later are not hooked.
                        foreach (StandardDirectory directory in pluginSetting.StandardDirectoryList)
                        {
                            directory.PropertyChanged += StandardDirectory_PropertyChanged;
                        }
                    }

                    OnPropertyChanged(nameof(PluginSetting));
                }
            }
        }

        IUserSettingService GetUserSettingService()
        {
            // Resolved once, then reused by OnActivate, SaveSettings and DiscardChanges.
            if (_userSettingService == null)
                _userSettingService = Container.Resolve<IUserSettingService>();

            return _userSettingService;
        }

        /// <summary>
        /// PluginSetting_PropertyChanged
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">propertychanged</param>
        private void PluginSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the settings object itself marks the page as changed; nested
            // changes reach the flag through the observer.
            AreSettingsChanged = true;
        }

        /// <summary>
        /// StandardDirectory_PropertyChanged
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">propertychanged</param>
        private void StandardDirectory_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only DirectoryPath edits trigger the check; other property changes on a directory
            // are ignored here.
            if (e.PropertyName == PropertyHelper.GetPropertyName<StandardDirectory>(m => m.DirectoryPath))
            {
                foreach (StandardDirectory directory in pluginSetting.StandardDirectoryList)
                {
                    // The handler is detached while IsPathInvalid is written, so that write cannot
                    // re-enter this handler.
                    directory.PropertyChanged -= StandardDirectory_PropertyChanged;

                    // A path is invalid when Directory.Exists returns false, which includes
                    // folders that are missing or cannot be accessed.
                    if (!Directory.Exists(directory.DirectoryPath.ToString()))
                    {
                        directory.IsPathInvalid = true;
                    }
                    else
                    {
                        directory.IsPathInvalid = false;
                    }

                    directory.PropertyChanged += StandardDirectory_PropertyChanged;
                }

                // Only the directories decide IsPageValid here; the XSLT template path is checked
                // in OnSaveValidations.
                if (pluginSetting.StandardDirectoryList.Any(m => m.IsPathInvalid))
                {
                    IsPageValid = false;
                    return;
                }

                IsPageValid = true;
            }
        }

        /// <summary>
        /// Validates the standard directories and the XSLT template path.
        /// </summary>
        public void OnSaveValidations()
        {
            // value records a missing standard directory and flag records an unusable XSLT path;
            // the page is valid only when both stay false.
            bool value = false;
            bool flag = false;
            IsPageValid = true;

            // Every directory gets its IsPathInvalid flag set, even after an invalid one is found,
            // so the view can mark each bad path.
            foreach (StandardDirectory directory in pluginSetting.StandardDirectoryList)
            {
                if (!Directory.Exists(directory.DirectoryPath.ToString()))
                {
                    directory.IsPathInvalid = true;
                    value = true;
                }
                else
                {
                    directory.IsPathInvalid = false;
                }
            }

            // The template must be set and must exist: an empty path, or a path to a deleted file,
            // marks it invalid and makes the page invalid.
            if (!(String.IsNullOrEmpty(pluginSetting.ReportSettings.XsltTFilePath)) &&
                File.Exists(pluginSetting.ReportSettings.XsltTFilePath))
            {
                pluginSetting.ReportSettings.XsltTPathInvalid = false;
                flag = false;
            }
            else
            {
                pluginSetting.ReportSettings.XsltTPathInvalid = true;
                flag = true;
            }

            // For example, all directories existing but no XSLT file chosen gives value false and
            // flag true, so IsPageValid ends false.
            if (!value && !flag)
            {
                IsPageValid = true;
                return;
            }

            IsPageValid = false;
        }

        /// <summary>
        /// Gets or sets the Selected Report Type.
        /// </summary>
        public ValueTranslation<ReportType> SelectedReportType
        {
            get => _reportType;
            set
            {
                if (_reportType != value)
                {
                    _reportType = value;
                    // Selecting an entry in the view is how the report type reaches the settings
                    // that SaveSettings persists.
                    PluginSetting.ReportSettings.ReportType = _reportType.Value;
                    OnPropertyChanged(nameof(SelectedReportType));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Selected Report Format.
        /// </summary>
        public ValueTranslation<ReportFormat>
            SelectedReportFormat
        {
            get => _reportFormat;
            set
            {
                if (_reportFormat != value)
                {
                    _reportFormat = value;
                    // Selecting an entry in the view is how the report format reaches the settings
                    // that SaveSettings persists.
                    PluginSetting.ReportSettings.ReportFormat = _reportFormat.Value;
                    OnPropertyChanged(nameof(SelectedReportFormat));
                }
            }
        }

        private void Observer_ObservedInstanceChanged(object sender, ObservedInstanceChangedEventArgs e)
        {
            // The handler is detached while AreSettingsChanged is set, so notifications raised
            // during that write cannot re-enter it; it is reattached right after.
            _changingObserver.ObservedInstanceChanged -= Observer_ObservedInstanceChanged;
            AreSettingsChanged = true;
            _changingObserver.ObservedInstanceChanged += Observer_ObservedInstanceChanged;
            // Command availability is rechecked after each detected change, so any command that
            // depends on the changed flag updates.
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the email settings are enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if the email settings are enabled; otherwise, <c>false</c>.
        /// </value>
        public bool EnableEmailSettings
        {
            get { return _isEmailSettingsEnabled; }
            set
            {
                // A notification is raised only when the value actually changes.
                if (_isEmailSettingsEnabled != value)
                {
                    _isEmailSettingsEnabled = value;
                    OnPropertyChanged(nameof(EnableEmailSettings));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [are settings changed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [are settings changed]; otherwise, <c>false</c>.
        /// </value>
        public bool AreSettingsChanged
        {
            get => _areSettingsChanged;
            set
            {
                // Unlike the other setters, this one raises a notification on every assignment,
                // even when the value is unchanged.
                _areSettingsChanged = value;
                OnPropertyChanged(nameof(AreSettingsChanged));
            }
        }

        public RalsatraObservableList<string> Sounds
        {
            // The view binds to this list of sound names; it holds the .wav files found in the
            // Sounds folder plus any missing names ValidateSounds added.
            get { return _fileList; }
        }

        /// <summary>
        /// Saves the user settings and logs the changes to the audit trail.
        /// </summary>
        public void SaveSettings()
        {
            // The settings are saved first for the QIAcubeHT instrument type, the same type they
            // are fetched with.
            GetUserSettingService().SaveUserSettings((InstrumentType)((int)DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT), pluginSetting);

            // The change log is built while _storedSettings still holds the previous values;
            // refreshing the clone first would leave the log empty.
            IEnumerable<RalsatraMessage> changeLog = PopulateSettingsChangeLog();
            LogAuditTrailMessage(changeLog);

            // After saving, the new values become the baseline and the page is no longer marked as
            // changed.
            _storedSettings = PluginSetting.DeepClone();
            AreSettingsChanged = false;
        }

        private void LogAuditTrailMessage(IEnumerable<RalsatraMessage> changeLog)
        {
            _auditTrailRepositoryProxy = _container.Resolve<IAuditTrailRepositoryProxy>();

            foreach (var message in changeLog)
            {
                // Each change message becomes its own audit entry in the software configuration
                // context, stamped with local time and the current session user's name.
                var auditTrailMessage = new AuditTrailMessage()
                {
                    Context = (int)AuditTrailContext.SoftwareConfiguration,
                    LogMessage = message.ToString(),
                    LogTime = DateTime.Now,
                    MessageId = message.MessageId.Id,
                    UserId = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName,
                };
                _auditTrailRepositoryProxy.SaveAuditTrailMessage(auditTrailMessage);
            }
        }

        /// <summary>
        /// Populate settings change log entries
        /// </summary>
        /// <returns>List of change log message</returns>
        private IEnumerable<RalsatraMessage> PopulateSettingsChangeLog()
        {
            // Every tracked setting is compared as a stored/current pair; each difference adds one
            // Setings_Changed message with a label and both values.
            var changeLog = new List<RalsatraMessage>();

            #region Report Settings

            // Labels for report options come from this plug-in's resources.
            CheckSettings(_storedSettings.ReportSettings.IsDisplayReport, PluginSetting.ReportSettings.IsDisplayReport,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_DisplayReportAfterSaving_chk,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.ReportSettings.ReportType, PluginSetting.ReportSettings.ReportType,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_ReportType_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.ReportSettings.ReportFormat, PluginSetting.ReportSettings.ReportFormat,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_ReportFormat_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.ReportSettings.IsReportSaveToOriginDirectory,
                PluginSetting.ReportSettings.IsReportSaveToOriginDirectory,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_ReportPath_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.ReportSettings.IsSampleSaveToStandardDirectory,
                PluginSetting.ReportSettings.IsSampleSaveToStandardDirectory,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_SampleOutputFilePath_lbl,
                MessageKeys.Setings_Changed, changeLog);

            // The HEPA filter and lid options are logged in the report section with their own
            // labels.
            CheckSettings(_storedSettings.HEPAFilterSettings.IsLidOpen, PluginSetting.HEPAFilterSettings.IsLidOpen,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOffAfterRunIsCompleted_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.HEPAFilterSettings.IsHepaFilterSwitchOn,
                PluginSetting.HEPAFilterSettings.IsHepaFilterSwitchOn,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOnHEPAFilterDuringRun_chk,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.ReportSettings.XsltTFilePath,
                PluginSetting.ReportSettings.XsltTFilePath,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_SelectXSLTFile,
                MessageKeys.Setings_Changed, changeLog);

            // Email option labels join the EMail label and the event label with a space, for
            // example "<EMail> <Errors>".
            CheckSettings(_storedSettings.MailNotificationSettings.IsErrorMail,
                PluginSetting.MailNotificationSettings.IsErrorMail,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_EMail_lbl
                + " " + Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Errors_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.IsWarningMail,
                PluginSetting.MailNotificationSettings.IsWarningMail,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_EMail_lbl
                + " " + CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Warnings_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.IsUserInteractionMail,
                PluginSetting.MailNotificationSettings.IsUserInteractionMail,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_EMail_lbl
                + " " + CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_UserInteractionRequired_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.IsRunCompletedMail,
                PluginSetting.MailNotificationSettings.IsRunCompletedMail,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_EMail_lbl
                + " " + CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_RunCompleted_lbl,
                MessageKeys.Setings_Changed, changeLog);
            #endregion
            #region Sound Settings

            // Sound switches use the Sound label plus the event label; the chosen sound names
            // below reuse the same labels, so a switch and its sound name may log under the same
            // text.
            CheckSettings(_storedSettings.MailNotificationSettings.IsErrorSend,
                PluginSetting.MailNotificationSettings.IsErrorSend,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Errors_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.IsWarningSend,
                PluginSetting.MailNotificationSettings.IsWarningSend,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Warnings_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.IsUserInteractionSend,
                PluginSetting.MailNotificationSettings.IsUserInteractionSend,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_UserInteractionRequired_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.IsRunCompletedSend,
                PluginSetting.MailNotificationSettings.IsRunCompletedSend,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_RunCompleted_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.SendErrorNotification,
                PluginSetting.MailNotificationSettings.SendErrorNotification,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Errors_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.SendWarningNotification,
                PluginSetting.MailNotificationSettings.SendWarningNotification,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Warnings_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.SendUserNotification,
                PluginSetting.MailNotificationSettings.SendUserNotification,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_UserInteractionRequired_lbl,
                MessageKeys.Setings_Changed, changeLog);

            CheckSettings(_storedSettings.MailNotificationSettings.SendRunNotification,
                PluginSetting.MailNotificationSettings.SendRunNotification,
                Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl + " " +
                CoreApp.CommonDialogs.Resources.Labels.Configuration_Settings_UserSettings_ReportExport_EmailNotifications_RunCompleted_lbl,
                MessageKeys.Setings_Changed, changeLog);

            #endregion
            #region Standard Directory

            // Directories are paired by index, so both lists must keep the same order and the
            // current list must hold at least as many entries as the stored one; the label is the
            // DirectoryType in invariant text.
            for (var index = 0; index < _storedSettings.StandardDirectoryList.Count; index++)
            {
                CheckSettings(_storedSettings.StandardDirectoryList[index].DirectoryPath,
                    PluginSetting.StandardDirectoryList[index].DirectoryPath,
                    Convert.ToString(PluginSetting.StandardDirectoryList[index].DirectoryType,
                        CultureInfo.InvariantCulture),
                    MessageKeys.Setings_Changed, changeLog);
            }
            #endregion
            return changeLog;
        }

        private void CheckSettings(object currentSettings, object newSettings, string settingName,
            MessageKey messageId, List<RalsatraMessage> changeLog)
        {
            // Values are compared as invariant strings, ignoring case. Convert.ToString turns null
            // into an empty string, so null and "" count as equal and are not logged; false to
            // true compares "False" with "True" and is logged.
            if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture),
                    Convert.ToString(newSettings, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Once a difference is found, a value whose text is empty, such as null, is
                // replaced with "", so the message shows an empty string rather than null.
                if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), "",
                        StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentSettings = "";
                }

                if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), "",
                        StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentSettings = "";
                }

                if (string.Compare(Convert.ToString(newSettings, CultureInfo.InvariantCulture), "",
                        StringComparison.OrdinalIgnoreCase) == 0)
                {
                    newSettings = "";
                }

                if (string.Compare(Convert.ToString(newSettings, CultureInfo.InvariantCulture), "",
                        StringComparison.OrdinalIgnoreCase) == 0)
                {
                    newSettings = "";
                }

                // Example: a stored XsltTFilePath of null and a new "a.xslt" give a message with
                // the label, "" and "a.xslt".
                changeLog.Add(new RalsatraMessage(messageId,
                    settingName, currentSettings, newSettings));
            }
        }

        /// <summary>
        /// Discards the changes.
        /// </summary>
        public void DiscardChanges()
        {
            // Unsaved edits are dropped by reloading from the service; the setter moves the
            // observer and handlers to the reloaded instance.
            PluginSetting = GetUserSettingService().FetchUserSettings((InstrumentType)((int)DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT)) as PluginSettings;

            // The combobox selections are re-matched to the reloaded values, and their setters
            // write those values into ReportSettings again.
            SelectedReportType = ReportTypes
                .Where(m => m.Value == PluginSetting.ReportSettings.ReportType)
                .FirstOrDefault();
            SelectedReportFormat = ReportFormats
                .Where(m => m.Value == PluginSetting.ReportSettings.ReportFormat)
                .FirstOrDefault();
            // The baseline is re-cloned from the reloaded settings so the next save compares
            // against them.
            _storedSettings = PluginSetting.DeepClone();
            // The changed flag is cleared last, after the reselection writes into ReportSettings,
            // so change events from those writes do not leave the page marked as changed.
            AreSettingsChanged = false;
        }

        public override bool CanNavigateDirectlyToPage => true;
    }
}
