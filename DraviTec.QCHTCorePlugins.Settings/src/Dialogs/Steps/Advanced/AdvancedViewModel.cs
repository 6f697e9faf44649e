/*
 * Backs the advanced settings wizard page, loading the settings, tracking edits, saving them and
 * writing an audit trail of what changed. OnActivate loads the settings object through the
 * persistence service and keeps a DeepClone copy as the baseline. While that object is assigned,
 * its PropertyChanged events set a dirty flag and recompute page validity. SaveSettings persists
 * the edited object, compares nine fields against the baseline, and writes one audit message per
 * difference before taking a new baseline. DiscardChanges reloads from persistence, replaces the
 * baseline and clears the flag. OnActivate must run before saving, because the comparison reads
 * the baseline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using DraviTec.QCHTCorePlugins.Settings.Resources;
using static DraviTec.QCHTCorePlugins.Settings.Resources.Messages;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.Advanced
{
    /// <summary>
    /// Advanced settings View Model.
    /// </summary>
    public class AdvancedViewModel : FixedPageViewModelBase, IAdvancedViewModel
    {
        #region Private Fields

        /// <summary>
        /// Used only by LogAuditTrailMessage; every other resolve goes through the base class's
        /// Container property.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Stays null until the SettingsPersistenceService property first resolves and caches it.
        /// </summary>
        private ISettingsPersistenceService _settingsPersistenceService;
        private QCHTAdvancedSettings _advancedSettings;
        /// <summary>
        /// Baseline for the change log, rebuilt with DeepClone after each load and save so that
        /// edits to AdvancedSettings do not reach it.
        /// </summary>
        private QCHTAdvancedSettings _originalAdvancedSettings;
        private IAuditTrailRepositoryProxy _auditTrailRepository;
        
        /// <summary>
        /// Set by any property change on the edited settings; cleared after a save.
        /// </summary>
        private bool _areSettingsChanged;
        /// <summary>
        /// Computed in OnPrepare; while it is unset the default false blocks direct navigation.
        /// </summary>
        private bool _userHasAdvancedSettingsAccessPermission;

        #endregion

        #region ctor

        /// <summary>
        ///   Constructor
        /// </summary>
        /// <param name = "container">the unity container for DI</param>
        public AdvancedViewModel(IUnityContainer container)
            : base(container)
        {
            this._container = container;

            // Create the commands and events
            CreateLocalCommands();
            this.DisplayName = Labels.Configuration_Settings_Advanced_Title;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Create all local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
        }

        /// <summary>
        /// Let WPF know that the state of the commands has changed.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion

        #region Overriden Properties

        /// <summary>
        /// Gets a value indicating whether the page can be navigated to directly.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                    // Allows direct navigation only if OnPrepare found an active session and a
                    // user holding the advanced settings update permission.
                    return this._userHasAdvancedSettingsAccessPermission;
                
            }
        }

        /// <summary>
        /// Gets a label for the this step
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Resources.Labels.Configuration_Settings_Advanced_StepLabel;
            }
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Assigning through the AdvancedSettings setter attaches the change handler, and the
        /// assignment itself raises no event on the new object, so loading leaves
        /// AreSettingsChanged untouched.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // GET current settings
            this.AdvancedSettings = this.SettingsPersistenceService.LoadAdvancedSettings() as QCHTAdvancedSettings;

            // Keep a copy of the loaded settings
            this._originalAdvancedSettings = AdvancedSettings.DeepClone();
        }
        
        /// <summary>
        /// Gets a value indicating whether [are settings changed].
        /// </summary>
        /// <value><c>true</c> if [are settings changed]; otherwise, <c>false</c>.</value>
        public bool AreSettingsChanged
        {
            get
            {
                return this._areSettingsChanged;
            }
            set
            {
                // Raises PropertyChanged only on a real transition, so repeated edits after the
                // first one notify bindings once.
                if (this._areSettingsChanged != value)
                {
                    this._areSettingsChanged = value;
                    OnPropertyChanged("AreSettingsChanged");
                }
            }
        }

        /// <summary>
        /// Gets advanced Settings
        /// </summary>
        public QCHTAdvancedSettings AdvancedSettings
        {
            get
            {
                return this._advancedSettings;
            }

            set
            {
                // Compares by reference, so a distinct object with equal values still replaces the
                // current one and is subscribed.
                if (!ReferenceEquals(this._advancedSettings, value))
                {
                    // Unsubscribing the previous object stops its later edits from marking this
                    // page dirty after it has been replaced.
                    if (this._advancedSettings != null)
                    {
                        AdvancedSettings.PropertyChanged -= AdvancedSettings_PropertyChanged;
                    }

                    this._advancedSettings = value;

                    if (this._advancedSettings != null)
                    {
                        AdvancedSettings.PropertyChanged += AdvancedSettings_PropertyChanged;
                    }

                    OnPropertyChanged("AdvancedSettings");
                }
            }
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();

            var sessionController = this.Container.Resolve<ISessionController>();
            // The && short-circuits, so the permission check runs only when a session is active.
            this._userHasAdvancedSettingsAccessPermission = sessionController.IsSessionActive &&
                                                           sessionController.CurrentUserHasPermission(CoreApp.Infrastructure.Interfaces.Permissions.AdvancedSettingsUpdatePermissionName);
        }
        #endregion

        private ISettingsPersistenceService SettingsPersistenceService
        {
            get
            {
                // Resolves the service on first access and caches it for every later call.
                if (_settingsPersistenceService == null)
                {
                    _settingsPersistenceService = this.Container.Resolve<ISettingsPersistenceService>();
                }

                return _settingsPersistenceService;
            }
        }

        /// <summary>
        /// Any property change event counts as an edit, even one that restores a value, so the page
        /// stays dirty until a save or a discard, and validity is rechecked on the whole object.
        /// </summary>
        private void AdvancedSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // We know something changed so now we have to set the dirty flag and determine if the settings are still valid and can be saved.
            this.AreSettingsChanged = true;

            // Are we still valid to save?
            this.IsPageValid = AdvancedSettings.IsValid();
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void SaveSettings()
        {
            //Save Advanced settings
            this.SettingsPersistenceService.SaveAdvancedSettings(AdvancedSettings);
            // Built after the save but before the baseline is replaced, so each entry pairs the
            // pre-save value with the saved value.
            IEnumerable<RalsatraMessage> changeLog = PopulateSettingsChangeLog();
            LogAuditTrailMessage(changeLog);

            // SET the saved values as "current"
            this._originalAdvancedSettings = AdvancedSettings.DeepClone();

            // Clear the flag that we need to save
            AreSettingsChanged = false;

            // We are successfully saved so the page is valid
            this.IsPageValid = AdvancedSettings.IsValid();
        }

        /// <summary>
        /// Writes one audit trail message per change entry, with the configuration wizard context,
        /// the local time, the entry's message id and the current user's name; an empty list
        /// resolves the proxy and writes nothing.
        /// </summary>
        private void LogAuditTrailMessage(IEnumerable<RalsatraMessage> changeLog)
        {
            if (changeLog != null)
            {
                _auditTrailRepository = this._container.Resolve<IAuditTrailRepositoryProxy>();
                foreach (var item in changeLog)
                {
                    // The session controller is resolved again for each entry to read the current
                    // user's name.
                    var auditTrailMessage = new AuditTrailMessage
                                                {
                                                    Context = AuditTrailContext.ConfigurationSettingsWizard,
                                                    LogMessage = item.ToString(),
                                                    LogTime = DateTime.Now,
                                                    MessageId = item.MessageId.Id,
                                                    UserId = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
                                                };
                    _auditTrailRepository.SaveAuditTrailMessage(auditTrailMessage);
                }
            }
        }

        /// <summary>
        /// Checks nine settings, all under the same message key, each labelled with its own setting
        /// label; the returned list is never null and may be empty.
        /// </summary>
        private IEnumerable<RalsatraMessage> PopulateSettingsChangeLog()
        {
            var changeLog = new List<RalsatraMessage>();

            // Advanced Settings
            CheckSettings(this._originalAdvancedSettings.HEPAFilterServicesDuration, this.AdvancedSettings.HEPAFilterServicesDuration, Labels.Configuration_Settings_Advanced_MaxTimeBetweenHEPAFilterServices_lbl, MessageKeys.Setings_Changed, changeLog);
            // Every CheckSettings call takes the baseline value first and the edited value second,
            // so each message reads old, then new.
            CheckSettings(this._originalAdvancedSettings.PipettorHeadServicesDuration, this.AdvancedSettings.PipettorHeadServicesDuration, Labels.Configuration_Settings_Advanced_MaxTimeBetweenPipettorHeadServices_lbl, MessageKeys.Setings_Changed, changeLog);
            CheckSettings(this._originalAdvancedSettings.MaxPipettorHeadOperations, this.AdvancedSettings.MaxPipettorHeadOperations, Labels.Configuration_Settings_Advanced_MaxNumberOfOperationsBetweenPipettorHeadServices_lbl, MessageKeys.Setings_Changed, changeLog);
            CheckSettings(this._originalAdvancedSettings.ConnectionCheckIterations, this.AdvancedSettings.ConnectionCheckIterations, Labels.Configuration_Settings_Advanced_ConnectionCheckTest_lbl, MessageKeys.Setings_Changed, changeLog);
            CheckSettings(this._originalAdvancedSettings.CyclerPipettorHeadIterations, this.AdvancedSettings.CyclerPipettorHeadIterations, Labels.Configuration_Settings_Advanced_CyclePipettorHeadTest_lbl, MessageKeys.Setings_Changed, changeLog);
            CheckSettings(this._originalAdvancedSettings.LossOfStepsIterations, this.AdvancedSettings.LossOfStepsIterations, Labels.Configuration_Settings_Advanced_LossOfStepsTest_lbl, MessageKeys.Setings_Changed, changeLog);
            CheckSettings(this._originalAdvancedSettings.PinchValveServicesDuration, this.AdvancedSettings.PinchValveServicesDuration, Labels.Configuration_Settings_Advanced_MaxTimeBetweenPinchValveServices_lbl, MessageKeys.Setings_Changed, changeLog);
            CheckSettings(this._originalAdvancedSettings.VacuumFilterServicesDuration, this.AdvancedSettings.VacuumFilterServicesDuration, Labels.Configuration_Settings_Advanced_MaxTimeBetweenVacuumFilterServices_lbl, MessageKeys.Setings_Changed, changeLog);
            CheckSettings(this._originalAdvancedSettings.MaxPinchValveOperations, this.AdvancedSettings.MaxPinchValveOperations, Labels.Configuration_Settings_Advanced_MaxNumberOfOperationBetweenPinchValveServices_lbl, MessageKeys.Setings_Changed, changeLog);

            return changeLog;
        }
        
        /// <summary>
        /// Finds a change by comparing invariant-culture strings without regard to case; a null
        /// baseline value is never logged, and a null new value becomes an empty string, which
        /// counts as a change. For example, a baseline of 30 and a new value of 45 give "30" and
        /// "45", which differ, so the message carries 30 and 45 unchanged.
        /// </summary>
        private void CheckSettings(object currentSettings, object newSettings, string settingName, MessageKey messageId, List<RalsatraMessage> changeLog)
        {
            // Invariant culture keeps the text the same under any UI culture, so 1.5 converts to
            // "1.5" rather than "1,5" and no false change is logged.
            if (currentSettings != null && string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), Convert.ToString(newSettings, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Boolean settings convert to "True" or "False". A change from true to false
                // therefore logs the Auto label as the old value and the Manual label as the new
                // one.
                if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), "True", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentSettings = Resources.Labels.Configuration_Settings_Advanced_Auto;
                }

                if (string.Compare(Convert.ToString(currentSettings, CultureInfo.InvariantCulture), "False", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    currentSettings = Resources.Labels.Configuration_Settings_Advanced_Manual;
                }

                // The new value is mapped on its own terms, so the words used for the old and new
                // values do not depend on each other.
                if (string.Compare(Convert.ToString(newSettings, CultureInfo.InvariantCulture), "True", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    newSettings = Resources.Labels.Configuration_Settings_Advanced_Auto;
                }

                if (string.Compare(Convert.ToString(newSettings, CultureInfo.InvariantCulture), "False", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    newSettings = Resources.Labels.Configuration_Settings_Advanced_Manual;
                }

                // Appends the message only after both values have been mapped, so the audit text
                // uses the labels and not the raw boolean strings.
                changeLog.Add(new RalsatraMessage(messageId, settingName, currentSettings, newSettings));
            }
        }
        
        /// <summary>
        /// Discard the unsaved changes.
        /// </summary>
        public void DiscardChanges()
        {
            // Get current setting
            this.AdvancedSettings = this.SettingsPersistenceService.LoadAdvancedSettings() as QCHTAdvancedSettings;

            // Keep a copy of the loaded settings
            this._originalAdvancedSettings = AdvancedSettings.DeepClone();

            // Clear the dirty flag
            AreSettingsChanged = false;

            // We are done (canceling the settings changes) so we are valid
            this.IsPageValid = AdvancedSettings.IsValid();
        }
    }
}
