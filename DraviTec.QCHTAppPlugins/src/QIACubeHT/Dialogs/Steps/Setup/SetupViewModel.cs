/*
 * Drives the kit setup step of a wizard: the user picks a kit from a drop-down or by scanning its
 * barcode, and that choice cascades into sample type, pretreatment, runscript, optional steps and
 * advanced options. All of these are read from the controller's kit configuration. Each list
 * starts with a placeholder entry, and the placeholder is removed once a real value is chosen.
 * SetupTO_PropertyChanged reacts to each selection and detaches itself while it makes its own
 * follow-up edits. OnPrepare loads the data and subscribes to undo events, and OnActivate takes
 * the snapshot that ChangeComplete compares against when it records undo items.
 */
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.CoreApp.Infrastructure.Undo;
using DraviTec.CoreApp.Infrastructure.Undo.Events;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup
{
    /// <summary>
    /// Wizard page view model that owns the live SetupTO, keeps its drop-down lists consistent with
    /// the loaded kit configuration, and pushes every accepted edit back through the controller.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "JD : Required for implementation.")]
    public class SetupViewModel : FixedPageViewModelBase, ISetupViewModel
    {
        #region Private Fields

        /// <summary>
        /// True between the start and end of an undo replay of a SetupTO item, so that
        /// ChangeComplete does not record the restored state as a new change.
        /// </summary>
        private bool _isUndoInProgress;

        /// <summary>
        /// Expiry date seen at the last load, scan or recorded change; ChangeComplete compares the
        /// new date with it to decide IsKitExpiryDateFocused.
        /// </summary>
        private DateTime? _kitExpiryDatePreviousValue;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// The five "changed" flags below are recomputed by ResetAdvancedOptions, and each one is
        /// true when the current advanced option differs from the selected runscript's default.
        /// </summary>
        private bool _isTotalElutionVolumeChanged;
        private bool _isVacuumIntensityChanged;
        private bool _isElutionStepsChanged;
        private bool _isVacuumTimeChanged;
        private SetupTO _setupTO;
        /// <summary>
        /// The four selection flags track how far down the kit, sample type, pretreatment and
        /// runscript cascade the user has made a real choice.
        /// </summary>
        private bool _isKitSelected;
        private bool _isRunscriptSelected;
        private bool _isSampleTypeSelected;
        private bool _isPretreatmentSelected;
        private bool _viewEnabled;
        /// <summary>
        /// Placeholder text used as the first entry of the sample type, pretreatment and runscript
        /// lists; UpdateSetup also compares the selected kit against it.
        /// </summary>
        private readonly string _defaultDropDownContent = QIACubeHT.Resources.Labels.SelectKit_lbl;
        /// <summary>
        /// Placeholder text inserted at index 0 of AvailableKits until a real kit is chosen;
        /// SelectKit shifts kit indexes by one while it is present.
        /// </summary>
        private readonly string _defaultDropDownKitContent = QIACubeHT.Resources.Labels.ReactionSetup_SelectKit_lbl;
        private bool _isTopEluteChanged;

        /// <summary>
        /// Rebuilt from scratch by ResetAdvancedOptions and exposed through WarningMessage.
        /// </summary>
        private StringBuilder _warningMessage = new StringBuilder();
        private bool _isToolTipAvailable;
        /// <summary>
        /// Deep snapshot of SetupTO used as the baseline for change detection and as the "previous"
        /// state of each undo item; it is refreshed after every recorded change and after every
        /// undo.
        /// </summary>
        private SetupTO _setupTOClone;
        private IQIACubeHTController _controller;
        private RalsatraCommand _scanKitCommand;
        /// <summary>
        /// SelectKit sets this to true; nothing in this class sets it back to false.
        /// </summary>
        private bool _isKitSelectionChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref = "SetupViewModel" /> class.
        /// </summary>
        /// <param name = "container">The container to register as is, not interpreted.</param>
        /// <param name = "eventAggregator">The event aggregator to subscribe, not interpreted.</param>
        public SetupViewModel(IUnityContainer container, IEventAggregator eventAggregator) : base(container)
        {
            // Builds ScanKitCommand, which routes to OnScanKitCommandExecute and
            // OnScanKitCommandCanExecute.
            CreateLocalCommands();

            DisplayName = Labels.DisplayName_Setup; ;
            // Only stored here; the undo event subscriptions are made in UpdateSetup and removed
            // in OnRelease.
            _eventAggregator = eventAggregator;

        }

        #endregion Constructor

        #region StepLabel



        /// <summary>
        /// Lets the wizard jump straight to this page instead of reaching it step by step.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get { return true; }
        }

        /// <summary>
        /// The step label is simply the localized display name set in the constructor.
        /// </summary>
        public override string StepLabel { get { return DisplayName; } }

        #endregion StepLabel

        #region Property Changed

        #region Lifecycle Management

        ///<inheritdoc />
        protected override void OnPrepare()
        {
            base.OnPrepare();
           
            // The kit list is refreshed before UpdateSetup reloads SetupTO from the controller.
            Controller.RefreshKitList();            
            UpdateSetup();
        }

        /// <summary>
        /// Reloads SetupTO from the controller and makes its lists and flags match the saved
        /// selections; called from OnPrepare.
        /// </summary>
        private void UpdateSetup()
        {
            // Cleared first; LoadSetup sets them back to true when a saved sample type or
            // pretreatment exists.
            IsSampleTypeSelected = false;
            IsPretreatmentSelected = false;
            
            SetupTO = Controller.LoadSetupTO();
            Controller.IsPageUpdatingRequired = true;

            // The handler is detached only when a kit is already set, so that the programmatic kit
            // and list edits below do not start the SetupTO_PropertyChanged cascade; it is
            // re-attached under the same condition further down.
            if (_setupTO.SelectedUsedKit != null)
            _setupTO.PropertyChanged -= SetupTO_PropertyChanged;

            // No kit chosen and no placeholder yet: a single available kit is auto-selected and
            // loaded, otherwise the placeholder is inserted and selected. For example, ["A"]
            // selects "A" and runs SelectKit, while ["A","B"] becomes [placeholder,"A","B"] with
            // the placeholder selected.
            if (!SetupTO.AvailableKits.Contains(_defaultDropDownKitContent) && SetupTO.SelectedUsedKit == null)
            {
                if (SetupTO.AvailableKits.Count == 1)
                {
                    
                    SetupTO.SelectedUsedKit = SetupTO.AvailableKits[0];
                    SelectKit();
                }
                else
                {
                    SetupTO.AvailableKits.Insert(0, _defaultDropDownKitContent);
                    SetupTO.SelectedUsedKit = SetupTO.AvailableKits[0];
                }
                
            }

            // With a kit set, the kit fields become read-only and the visibility flags are
            // recomputed; the check below compares against the sample-type placeholder text, not
            // the kit placeholder.
            if(_setupTO.SelectedUsedKit != null)
            {
                SetupTO.IsKitInfoReadOnly = true;
                SettingVisiblityFunctionality();
                if (_setupTO.SelectedUsedKit != _defaultDropDownContent)
                {
                    // Restores the saved lists and records the expiry date as the baseline;
                    // setting IsKitExpiryDateFocused to true keeps CheckExpiryDate from warning
                    // about an already-saved past date.
                    LoadSetup();
                    _kitExpiryDatePreviousValue = SetupTO.KitExpiryDate;
                    SetupTO.IsKitExpiryDateFocused = true;
                }          
            }

            // The flag simply mirrors whether the controller currently holds a loaded kit
            // configuration.
            SetupTO.IsKitConfigurationValid = Controller.KitConfiguration != null;
            if (_setupTO.SelectedUsedKit != null)
                _setupTO.PropertyChanged += SetupTO_PropertyChanged; 
            ReevaluateCommandsCanExecute();
            // Each UpdateSetup call subscribes both handlers; OnRelease removes them.
            _eventAggregator.GetEvent<StartUndoEvent>().Subscribe(OnUndoStart);
            _eventAggregator.GetEvent<EndUndoEvent>().Subscribe(OnUndoEnd);
        }

        /// <summary>
        /// Rebuilds the sample type and pretreatment lists from the kit configuration while keeping
        /// the saved selections, then continues with LoadRunscript.
        /// </summary>
        private void LoadSetup()
        {
            SetupTO.SampleType.Clear();
            // The placeholder is only offered when nothing was saved, so a restored selection does
            // not sit next to a "select" entry.
            if (string.IsNullOrEmpty(SetupTO.SelectedSampleType)) SetupTO.SampleType.Add(Labels.SelectKit_lbl);
            if (Controller.KitConfiguration != null)
            {
                // Collects the distinct sample types over every runscript's sample treatments.
                // With R1 = {(Blood,None),(Plasma,Lysis)} and R2 = {(Blood,Lysis)}, the list is
                // [Blood, Plasma].
                SetupTO.SampleType.AddRange(Controller.KitConfiguration.Runscript.SelectMany(s => s.SampleTreatment).Select(s1 => s1.SampleType).Distinct());
            }
            // An empty or placeholder selection is normalized to the placeholder; any other value
            // marks the sample type as chosen.
            if (String.IsNullOrEmpty(SetupTO.SelectedSampleType) || SetupTO.SelectedSampleType == Labels.SelectKit_lbl)
                SetupTO.SelectedSampleType = Labels.SelectKit_lbl;
            else
                IsSampleTypeSelected = true;

            SetupTO.PretreatmentType.Clear();
            if (string.IsNullOrEmpty(SetupTO.SelectedPretreatment)) SetupTO.PretreatmentType.Add(Labels.SelectKit_lbl);
            if (Controller.KitConfiguration != null)
            {
                // Only pretreatments paired with the selected sample type are listed; in the
                // example above, Blood gives [None, Lysis].
                SetupTO.PretreatmentType.AddRange(Controller.KitConfiguration.Runscript.SelectMany(s => s.SampleTreatment).Where(s => s.SampleType == SetupTO.SelectedSampleType).Select(s1 => s1.Pretreatment).Distinct());
            }

            if (String.IsNullOrEmpty(SetupTO.SelectedPretreatment) || SetupTO.SelectedPretreatment == Labels.SelectKit_lbl)
                SetupTO.SelectedPretreatment = Labels.SelectKit_lbl;            
            else
                IsPretreatmentSelected = true;

            LoadRunscript();
        }

        /// <summary>
        /// Restores the runscript list, the elution step choices and the advanced option warnings
        /// for the saved sample type and pretreatment.
        /// </summary>
        private void LoadRunscript()
        {
            // Removing before adding keeps at most one subscription per step even when this method
            // runs again on the same steps.
            foreach (OptionalStep optionalStep in SetupTO.OptionalStep)
            {
                optionalStep.PropertyChanged -= OptionalSteps_PropertyChanged;
                optionalStep.PropertyChanged += OptionalSteps_PropertyChanged;
            }

            // Any edit to the advanced options then runs AdvancedOptions_PropertyChanged.
            if (SetupTO.AdvancedOptions != null)
                SetupTO.AdvancedOptions.PropertyChanged += AdvancedOptions_PropertyChanged;
            
            SetupTO.RunScript.Clear();
            if (Controller.KitConfiguration != null)
            {
                // Keeps runscripts that have at least one sample treatment matching both the
                // selected pretreatment and the selected sample type; with Blood and Lysis in the
                // example, only R2 remains.
                SetupTO.RunScript.AddRange(Controller.KitConfiguration.Runscript.Where(r => r.SampleTreatment.Any(s => s.Pretreatment == SetupTO.SelectedPretreatment && s.SampleType == SetupTO.SelectedSampleType)));
            }
            IsRunScriptSelected = true;
            // No matching runscript: a placeholder runscript is added and selected, and the
            // runscript flag stays false.
            if (SetupTO.RunScript.Count == 0)
            {
                IsRunScriptSelected = false;

                SetupTO.RunScript.Add(new Runscript() { Name = Labels.SelectKit_lbl });

                SetupTO.SelectedRunScript = SetupTO.RunScript.FirstOrDefault(r => r.Name == Labels.SelectKit_lbl);
            }
            // A saved runscript rebuilds the elution step choices as every integer from Min to Max
            // inclusive (Min 1 and Max 3 give [1,2,3]) and recomputes the advanced option
            // warnings.
            if (SetupTO.SelectedRunScript != null)
            {
                if (SetupTO.SelectedRunScript.AdvancedOptions != null && SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps != null)
                {
                    if (SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Min != null && SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Max != null)
                    {
                        SetupTO.ElutionSteps.Clear();                        
                        for (int index = SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Min.Value; index <= SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Max.Value; index++)
                        {
                            SetupTO.ElutionSteps.Add(index);
                        }
                    }
                }
                ResetAdvancedOptions();
            }
            else
            {
                IsRunScriptSelected = false;
                SetupTO.RunScript.Add(new Runscript() { Name = Labels.SelectKit_lbl });

                SetupTO.SelectedRunScript = SetupTO.RunScript.Where(r => r.Name == Labels.SelectKit_lbl).FirstOrDefault();
            }
        }
        ///<inheritdoc />
        protected override void OnActivate()
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserAction,
                  new RalsatraMessage(LogMessages.MessageKeys.ActivatedView_log, DisplayName));

            base.OnActivate();
            // The baseline snapshot is taken on every activation, so only edits made while the
            // page is active count as changes in ChangeComplete.
            _setupTOClone = SetupTO.DeepCloneWithoutPersistenceInformation();
            Controller.ActivateUndoManager();

            // While the kit placeholder is still selected, the tooltip shows the prompt to choose
            // a kit.
            if (SetupTO.SelectedUsedKit == Labels.ReactionSetup_SelectKit_lbl)
            {
                SetupTO.ToolTipMessage = Labels.Setup_UsedKit_lbl;
                IsToolTipAvailable = true;
            }
            // For a running experiment every selection is treated as made, which matches
            // ReValidateViewModel forcing the page valid in that state.
            if(Controller.ExperimentStatus == ExperimentStatus.Running)
            {
                IsKitSelected = true;
                IsSampleTypeSelected = true;
                IsPretreatmentSelected = true;
                IsRunScriptSelected = true;
            }
            
        }

        ///<inheritdoc />
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserAction,
                            new RalsatraMessage(LogMessages.MessageKeys.DeactivatedView_log, DisplayName));
        }

        ///<inheritdoc />
        protected override void OnRelease()
        {
            base.OnRelease();
            // Detaches from the live SetupTO and drops the undo subscriptions made in UpdateSetup.
            if (SetupTO != null)
            {
                SetupTO.PropertyChanged -= SetupTO_PropertyChanged;
            }

            _eventAggregator.GetEvent<StartUndoEvent>().Unsubscribe(OnUndoStart);
            _eventAggregator.GetEvent<EndUndoEvent>().Unsubscribe(OnUndoEnd);
        }

        #endregion // Lifecycle Management

        /// <summary>
        /// Flag to specify whether the view is enabled (editable) or not.
        /// </summary>
        public bool IsViewEnabled
        {
            get { return _viewEnabled; }
            set
            {
                if (_viewEnabled != value)
                {
                    _viewEnabled = value;
                    OnPropertyChanged("IsViewEnabled");
                }
            }
        }

        public bool IsToolTipAvailable
        {
            get { return _isToolTipAvailable; }
            set
            {
                if (_isToolTipAvailable != value)
                {
                    _isToolTipAvailable = value;
                    OnPropertyChanged("IsToolTipAvailable");
                }
            }
        }

        
        /// <summary>
        /// OnUndoStart and OnUndoEnd write _isUndoInProgress directly, so those transitions raise
        /// no IsUndoInProgress notification.
        /// </summary>
        public bool IsUndoInProgress
        {
            get { return _isUndoInProgress; }
            set
            {
                if (_isUndoInProgress != value)
                {
                    _isUndoInProgress = value;
                    OnPropertyChanged("IsUndoInProgress");
                }
            }
        }


        public String ElutionVolume
        {
            get
            {
                // Formats the allowed total elution volume range from the range's Min and Max;
                // returns an empty string when there are no advanced options or no range.
                if (SetupTO.AdvancedOptions != null && SetupTO.AdvancedOptions.RangeTotalElutionVolume != null)
                    return new RalsatraMessage(Labels.MessageKeys.Setup_ulRange0_01_100_lbl, SetupTO.AdvancedOptions.RangeTotalElutionVolume.Min, SetupTO.AdvancedOptions.RangeTotalElutionVolume.Max).ToStringUI();
                return string.Empty;
            }
        }

        public bool IsAdvancedOptionModified
        {
            // True when any of the five advanced option flags is set; each flag's setter also
            // raises a notification for this property.
            get { return IsVacuumIntensityChanged || IsElutionStepsChanged || IsTotalElutionVolumeChanged || IsVacuumTimeChanged || IsTopEluteChanged; }
        }

        /// <summary>
        /// Warning message to be displayed in Setup Wizard - Page 2 (Page 1 - ScanKit)
        /// </summary>
        public string WarningMessage
        {
            // Holds the text that ResetAdvancedOptions last built; ResetAdvancedOptions raises the
            // change notification when it sets it.
            get { return _warningMessage.ToString(); }
        }

        /// <summary>
        /// ElutionVolume flag, flag specifies whether the ElutionVolume is changed or not.
        /// </summary>
        public bool IsTotalElutionVolumeChanged
        {
            get { return _isTotalElutionVolumeChanged; }
            set
            {
                if (_isTotalElutionVolumeChanged != value)
                {
                    _isTotalElutionVolumeChanged = value;
                    OnPropertyChanged("IsTotalElutionVolumeChanged");
                    // The aggregate property is notified together with the individual flag so
                    // bindings on IsAdvancedOptionModified stay current; the four setters below
                    // follow the same pattern.
                    OnPropertyChanged("IsAdvancedOptionModified");
                }
            }
        }
        /// <summary>
        /// VacuumIntensity flag, flag specifies whether the VacuumIntensity is changed or not.
        /// </summary>
        public bool IsVacuumIntensityChanged
        {
            get { return _isVacuumIntensityChanged; }
            set
            {
                if (_isVacuumIntensityChanged != value)
                {
                    _isVacuumIntensityChanged = value;
                    OnPropertyChanged("IsVacuumIntensityChanged");
                    OnPropertyChanged("IsAdvancedOptionModified");
                }
            }
        }

        /// <summary>
        /// VacuumTime flag, flag specifies whether the VacuumTime is changed or not.
        /// </summary>
        public bool IsVacuumTimeChanged
        {
            get { return _isVacuumTimeChanged; }
            set
            {
                if (_isVacuumTimeChanged != value)
                {
                    _isVacuumTimeChanged = value;
                    OnPropertyChanged("IsVacuumTimeChanged");
                    OnPropertyChanged("IsAdvancedOptionModified");
                }
            }
        }
        /// <summary>
        /// ElutionSteps flag, flag specifies whether the ElutionSteps is changed or not.
        /// </summary>
        public bool IsElutionStepsChanged
        {
            get { return _isElutionStepsChanged; }
            set
            {
                if (_isElutionStepsChanged != value)
                {
                    _isElutionStepsChanged = value;
                    OnPropertyChanged("IsElutionStepsChanged");
                    OnPropertyChanged("IsAdvancedOptionModified");
                }
            }
        }

        /// <summary>
        /// TopElute flag, flag specifies whether the TopElute is changed or not.
        /// </summary>
        public bool IsTopEluteChanged
        {
            get { return _isTopEluteChanged; }
            set
            {
                if (_isTopEluteChanged != value)
                {
                    _isTopEluteChanged = value;
                    OnPropertyChanged("IsTopEluteChanged");
                    OnPropertyChanged("IsAdvancedOptionModified");
                }
            }
        }

        /// <summary>
        /// To control the visibility of view based on Used kit
        /// </summary>
        private void SettingVisiblityFunctionality()
        {
            // A kit counts as chosen only when it is non-empty, is not the placeholder, and is
            // present in AvailableKits.
            if(!string.IsNullOrEmpty(SetupTO.SelectedUsedKit) && SetupTO.SelectedUsedKit!= _defaultDropDownKitContent && 
                SetupTO.AvailableKits.Contains(SetupTO.SelectedUsedKit))
            {
                // The placeholder is removed and the same kit string is re-selected from the list,
                // so the selection refers to an entry that is still present.
                string holdValueSelectedUsedKit = SetupTO.SelectedUsedKit;

                if (SetupTO.AvailableKits.Contains(_defaultDropDownKitContent))
                    SetupTO.AvailableKits.Remove(_defaultDropDownKitContent);
                SetupTO.SelectedUsedKit = SetupTO.AvailableKits.Where(m => m == holdValueSelectedUsedKit).FirstOrDefault();
                IsKitSelected = true;
            }
            else
            {               
                // No real kit: the kit identity fields are cleared.
                IsKitSelected = false;
                SetupTO.MaterialNumber = null;
                SetupTO.KitLotNumber = null;
                SetupTO.KitExpiryDate = null;
            }
            
            // The flags start true and are cleared downstream of the first missing choice. With
            // sample type Blood and the pretreatment placeholder, sample type stays true while
            // pretreatment and runscript become false; a missing sample type clears all three.
            IsSampleTypeSelected = true;
            IsPretreatmentSelected = true;
            IsRunScriptSelected = true;

            if (string.IsNullOrEmpty(SetupTO.SelectedSampleType) || SetupTO.SelectedSampleType == Labels.SelectKit_lbl)
            {
                IsSampleTypeSelected = false;
                IsPretreatmentSelected = false;
                IsRunScriptSelected = false;
            }

            if (string.IsNullOrEmpty(SetupTO.SelectedPretreatment) || SetupTO.SelectedPretreatment == Labels.SelectKit_lbl)
            {
                IsPretreatmentSelected = false;                
                IsRunScriptSelected = false;
            }
        }
        public bool IsKitSelected
        {
            get { return _isKitSelected; }
            set
            {
                if (_isKitSelected != value)
                {
                    _isKitSelected = value;
                    OnPropertyChanged("IsKitSelected");
                }
            }
        }
        public bool IsRunScriptSelected
        {
            get { return _isRunscriptSelected; }
            set
            {
                if (_isRunscriptSelected != value)
                {
                    _isRunscriptSelected = value;
                    OnPropertyChanged("IsRunScriptSelected");
                }
            }
        }

        /// <summary>
        /// Add validation to Sample Type
        /// </summary>
        public bool IsSampleTypeSelected
        {
            get { return _isSampleTypeSelected; }
            set
            {
                if (_isSampleTypeSelected != value)
                {
                    _isSampleTypeSelected = value;
                    OnPropertyChanged("IsSampleTypeSelected");
                }
            }
        }
        /// <summary>
        /// Add validation to Pretreatment
        /// </summary>
        public bool IsPretreatmentSelected
        {
            get { return _isPretreatmentSelected; }
            set
            {
                if (_isPretreatmentSelected != value)
                {
                    _isPretreatmentSelected = value;
                    OnPropertyChanged("IsPretreatmentSelected");
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// To set and get all setup properties from setupTO
        /// </summary>
        public SetupTO SetupTO
        {
            get
            {
                return _setupTO;
            }
            set
            {
                if (_setupTO != value)
                {
                    _setupTO = value;
                    OnPropertyChanged("SetupTO");
                }
            }
        }
        /// <summary>
        /// Must be assigned before OnPrepare runs, because OnPrepare and nearly every method here
        /// use it without a null check.
        /// </summary>
        public IQIACubeHTController Controller
        {
            get
            {
                return _controller;
            }
            set
            {
                _controller = value;
            }
        }

        public RalsatraCommand ScanKitCommand
        {
            get
            {
                return _scanKitCommand;
            }
            private set
            {
                _scanKitCommand = value;
            }
        }

        public bool IsKitSelectionChanged
        {
            get
            {
                return _isKitSelectionChanged;
            }
            set
            {
                _isKitSelectionChanged = value;
            }
        }

        #endregion

        /// <summary>
        /// To confirm the property change status and send notification to Undo manager
        /// </summary>
        public void ChangeComplete()
        {
            // A change is recorded only when the live object differs deeply from the snapshot and
            // no undo replay is running.
            if (!_setupTO.DeepEquals(_setupTOClone) && !_isUndoInProgress)
            {
                _eventAggregator.GetEvent<UnsavedChangesEvent>().Publish(new UnsavedChangesEventArgs(Controller.ExperimentPath));
                // The undo item pairs the live SetupTO with the previous snapshot.
                var item = new CoreApp.Infrastructure.Undo.UndoItem<SetupTO>(SetupTO, _setupTOClone, "SetupTO", Container);
                Controller.UndoManager.AddUndoItem(item);

                // Optional-step handlers are removed from both the old snapshot and the live steps
                // before the new snapshot is taken; they are re-attached only to the live steps at
                // the end.
                foreach (var optionalStep in _setupTOClone.OptionalStep)
                    optionalStep.PropertyChanged -= OptionalSteps_PropertyChanged;

                foreach (var optionalStep in _setupTO.OptionalStep)
                    optionalStep.PropertyChanged -= OptionalSteps_PropertyChanged;
                _setupTOClone = _setupTO.DeepCloneWithoutPersistenceInformation();
                ReevaluateCommandsCanExecute();

                // Net effect: IsKitExpiryDateFocused ends up true only when a previous date exists
                // and falls on the same day as the new one. A null previous value is first set to
                // true and then overridden to false, and a different day also gives false. If
                // SetupTO_PropertyChanged is attached, a raised change of this flag reaches
                // CheckExpiryDate.
                if (_setupTO.KitExpiryDate != null)
                {
                    if (_kitExpiryDatePreviousValue != null)
                    {
                        if (_kitExpiryDatePreviousValue.Value.Date != _setupTO.KitExpiryDate.Value.Date)
                            _setupTO.IsKitExpiryDateFocused = false;
                        else
                            _setupTO.IsKitExpiryDateFocused = true;
                    }
                    else
                    {
                        _setupTO.IsKitExpiryDateFocused = true;
                    }
                    if (_kitExpiryDatePreviousValue == null)
                        _setupTO.IsKitExpiryDateFocused = false;
                    // The new date becomes the baseline for the next comparison.
                    _kitExpiryDatePreviousValue = _setupTO.KitExpiryDate;
                }

                foreach (var optionalStep in _setupTO.OptionalStep)
                    optionalStep.PropertyChanged += OptionalSteps_PropertyChanged;
            }
        }

        /// <summary>       
        ///  Undo Event handler
        /// </summary>
        private void OnUndoStart(StartUndoEventArgs args)
        {
            // Reacts only for the active experiment and only to undo items of SetupTO; the handler
            // is detached so that restoring values does not start the selection cascade.
            if (Controller.IsActiveExperiment)
            {
                if (args.UndoType == typeof(UndoItem<SetupTO>))
                {
                    _setupTO.PropertyChanged -= SetupTO_PropertyChanged;
                    _isUndoInProgress = true;
                }

            }
        }

        private void OnUndoEnd(EndUndoEventArgs args)
        {
            if (Controller.IsActiveExperiment)
            {
                if (args.UndoType == typeof(UndoItem<SetupTO>))
                {
                    ReevaluateCommandsCanExecute();
                    // The restored state becomes the new baseline, so ChangeComplete does not
                    // record it as a fresh change.
                    _setupTOClone = SetupTO.DeepCloneWithoutPersistenceInformation();
                    // Re-points SelectedRunScript at the entry in RunScript that has the same
                    // name, since the restored object may not be the list's own instance.
                    SetupTO.SelectedRunScript = SetupTO.RunScript.Where(r => r.Name == SetupTO.SelectedRunScript.Name).FirstOrDefault();
                    // Re-attached before SettingVisiblityFunctionality and the controller update
                    // below, which reverses the detach done in OnUndoStart.
                    _setupTO.PropertyChanged += SetupTO_PropertyChanged;
                    SettingVisiblityFunctionality();
                    // The page is asked to become the active step, then the restored setup is
                    // pushed to the controller under a wait cursor.
                    _eventAggregator.GetEvent<ActivateStepEvent>().Publish(new ActivateStepEventArgs(this));
                    using (new WaitCursorBlock())
                    {
                        Controller.UpdateSetupTO(SetupTO);
                    }
                    SetupTO.IsKitConfigurationValid = Controller.KitConfiguration != null;                    
                    // Cleared last, so the steps above are not recorded by ChangeComplete.
                    _isUndoInProgress = false;

                }
            }
        }

        #region Local Commands

        /// <summary>
        /// ScanKitCommand.Execute handler
        /// </summary>
        public void OnScanKitCommandExecute(EmptyCommandArgument obj)
        {
            ShowKitBarcodeDialog();
        }

        /// <summary>
        /// To Invoke Scan Kit Bar Code Dialog Box
        /// </summary>
        private void ShowKitBarcodeDialog()
        {
           
            var message = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.Setup_ScanBarcode_lbl);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserAction, message);
            // The dialog view model is resolved from the container on each scan.
            var kitBarcodeDialog = Container.Resolve<IKitBarcodeDialogViewModel>();
           
            
            MessageBoxResult barcodeResult = kitBarcodeDialog.ShowDialog(Labels.Setup_ScanKit_TitleScanQIAGENkit_lbl);
            // Only a confirmed scan is processed; cancelling just locks the kit fields again.
            if (barcodeResult == MessageBoxResult.OK)
            {
                // The kit configuration is looked up by the scanned material number; an empty
                // result means no configuration exists for that number.
                String kit = Controller.LoadKitConfigFile(kitBarcodeDialog.ScanKitBarcodeTO.MaterialNo);
                if (!string.IsNullOrEmpty(kit))
                {
                    // When SetupTO_PropertyChanged is attached, assigning the kit runs SelectKit
                    // first, which clears the material, lot and expiry fields. The lines that
                    // follow then fill them from the scan, so this order matters.
                    SetupTO.SelectedUsedKit = kit;
                    SetupTO.MaterialNumber = kitBarcodeDialog.ScanKitBarcodeTO.MaterialNo;
                    SetupTO.KitExpiryDate = kitBarcodeDialog.ScanKitBarcodeTO.ExpiryDateAsDateTime;
                    SetupTO.KitLotNumber = kitBarcodeDialog.ScanKitBarcodeTO.LotNo;
                    // Scanned kit data stays editable, unlike kit data that comes from the
                    // drop-down.
                    SetupTO.IsKitInfoReadOnly = false;
                    _kitExpiryDatePreviousValue = SetupTO.KitExpiryDate;
                    CheckExpiryDate();
                }
                else
                {
                    var error = new RalsatraMessage(ErrorMessages.MessageKeys.ScanKit_Validation_FileMissing);
                    var errorDialog = Container.Resolve<IErrorDialogViewModel>();
                    errorDialog.ShowError(error, Messages.Error);
                    GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserAction, error);
                    // Shows and logs the error, then reopens the scan dialog recursively; when
                    // that call returns, this frame still resets the flags and repopulates the
                    // lists.
                    ShowKitBarcodeDialog();
                }
                // Every scan resets the cascade and rebuilds the sample types from the loaded
                // configuration.
                IsSampleTypeSelected = false;
                IsPretreatmentSelected = false;
                IsRunScriptSelected = false;
                PopulateSampleType();
            }
            else
            {
                SetupTO.IsKitInfoReadOnly = true;
            }
            // Runs after both confirmed and cancelled scans.
            Controller.ActivateUndoManager();
            
        }

        /// <summary>
        /// ScanKitCommand.CanExecute handler
        /// </summary>
        public bool OnScanKitCommandCanExecute(EmptyCommandArgument obj)
        {
            // Scanning is always allowed.
            return true;
        }

        #endregion

        #region Reevaluate Command Can Execute

        /// <summary>
        /// Central reaction to SetupTO edits: each selection that changes resets and repopulates
        /// everything below it, then the setup is pushed to the controller and the page is
        /// revalidated.
        /// </summary>
        private void SetupTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // The handler detaches itself because the Populate methods assign selections,
                // which would otherwise re-enter it; the finally block re-attaches it even if a
                // step throws.
                SetupTO.PropertyChanged -= SetupTO_PropertyChanged;
                if (e.PropertyName == Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SetupTO>(_obj => _obj.SelectedUsedKit))
                {
                    SelectKit();
                    SetupTO.IsKitConfigurationValid = Controller.KitConfiguration != null;
                }
                if (e.PropertyName == Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SetupTO>(_obj => _obj.SelectedSampleType))
                {
                    // A real sample type removes its placeholder from the list; any sample type
                    // change turns off advanced options and forces pretreatment and runscript to
                    // be chosen again.
                    if (SetupTO.SelectedSampleType != null && SetupTO.SelectedSampleType != Labels.SelectKit_lbl)
                    {
                        IsSampleTypeSelected = true;

                        if (SetupTO.SampleType.Any(s => s == Labels.SelectKit_lbl))
                        {
                            SetupTO.SampleType.Remove(Labels.SelectKit_lbl);
                        }
                    }
                    SetupTO.UseAdvancedOptions = false;
                    IsPretreatmentSelected = false;
                    IsRunScriptSelected = false;
                    PopulatePretreatment();
                }
                if (e.PropertyName == Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SetupTO>(_obj => _obj.SelectedPretreatment))
                {
                    // Same pattern one level down: a real pretreatment removes its placeholder,
                    // and the runscript list is rebuilt.
                    if (SetupTO.SelectedPretreatment != null && SetupTO.SelectedPretreatment != Labels.SelectKit_lbl)
                    {
                        IsPretreatmentSelected = true;

                        if (SetupTO.PretreatmentType.Any(s => s == Labels.SelectKit_lbl))
                        {
                            SetupTO.PretreatmentType.Remove(Labels.SelectKit_lbl);
                        }
                    }
                    SetupTO.UseAdvancedOptions = false;
                    IsRunScriptSelected = false;
                    PopulateRunscript();
                }
                // Only a real runscript removes the runscript placeholder and loads that
                // runscript's optional steps and advanced options.
                if (e.PropertyName == Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SetupTO>(_obj => _obj.SelectedRunScript)
                && SetupTO.SelectedRunScript != null && SetupTO.SelectedRunScript.Name != Labels.SelectKit_lbl)
                {
                    RemoveDefaultRunscript();
                    SetupTO.UseAdvancedOptions = false;
                    IsRunScriptSelected = true;
                    PopulateOptionalSteps();
                    PopulateAdvancedOptions();
                }


                //To check kit expiry is populated from scan kit
                if (e.PropertyName == Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SetupTO>(_obj => _obj.IsKitExpiryDateFocused)
               )
                {
                    CheckExpiryDate();
                }

                // Every change is pushed to the controller. A SelectedRunScript change, including
                // one to the placeholder, also updates the plates and publishes a refresh of the
                // plate selection.
                using (new WaitCursorBlock())
                {
                    Controller.UpdateSetupTO(SetupTO);
                    if (e.PropertyName == Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SetupTO>(_obj => _obj.SelectedRunScript))
                    {
                        Controller.UpdatePlatesForRunscript();
                        _eventAggregator.GetEvent<RefreshPlateSelectionTOEvent>().Publish(null);                       
                    }
                }
                ReevaluateCommandsCanExecute();
            }
            finally
            {
                SetupTO.PropertyChanged += SetupTO_PropertyChanged;
            }

        }


        /// <summary>
        /// Removes the first runscript whose name equals the placeholder text.
        /// </summary>
        private void RemoveDefaultRunscript()
        {
            if (SetupTO.RunScript.Any(r => r.Name == Labels.SelectKit_lbl))
            {
                SetupTO.RunScript.Remove(SetupTO.RunScript.Where(r => r.Name == Labels.SelectKit_lbl).FirstOrDefault());
            }
        }

        /// <summary>
        /// When kit selection was changed, then change each dependent list box if only one option is to be shown. If more then one option is available, then clear the lists.
        /// </summary>
        private void SelectKit()
        {
            // The kit identity fields and the selection flags are reset before the new kit is
            // loaded; the identity fields are read-only until a scan unlocks them.
            IsKitSelectionChanged = true;
            IsKitSelected = true;
            SetupTO.MaterialNumber = null;
            SetupTO.KitLotNumber = null;
            SetupTO.KitExpiryDate = null;
            SetupTO.IsKitInfoReadOnly = true;
            SetupTO.UseAdvancedOptions = false;
            IsPretreatmentSelected = false;
            IsSampleTypeSelected = false;
            IsRunScriptSelected = false;

            if (SetupTO.AvailableKits.IndexOf(SetupTO.SelectedUsedKit) >= 0)
            {
                // The list index is shifted by one while the placeholder occupies index 0. For
                // example, in [placeholder,A,B] kit B at index 2 loads configuration 1, and in
                // [A,B] it also loads 1.
                if (SetupTO.AvailableKits.Contains(_defaultDropDownKitContent) && SetupTO.AvailableKits.IndexOf(SetupTO.SelectedUsedKit) > 0)
                {
                    Controller.LoadKitConfigFile(SetupTO.AvailableKits.IndexOf(SetupTO.SelectedUsedKit) - 1);
                }
                else
                {
                    Controller.LoadKitConfigFile(SetupTO.AvailableKits.IndexOf(SetupTO.SelectedUsedKit));
                }
                

                // The tooltip is shown only when the controller returns non-empty text for the
                // kit.
                IsToolTipAvailable = true;
                SetupTO.ToolTipMessage = Controller.LoadToolTip(SetupTO.SelectedUsedKit);

                if (string.IsNullOrEmpty(SetupTO.ToolTipMessage))
                {
                    IsToolTipAvailable = false;
                }

                // Material number and sample output come from the configuration just loaded;
                // PopulateSampleType then rebuilds the whole cascade from it.
                SetupTO.MaterialNumber = Controller.KitConfiguration.ProductNumber;
                SetupTO.SampleOutput = Controller.KitConfiguration.SampleOutput;
                PopulateSampleType();
                using (new WaitCursorBlock())
                {
                    Controller.UpdateSetupTO(SetupTO);
                }

                Controller.LoadKit(SetupTO);
            }
            // Once a real kit is chosen the placeholder is dropped, and the same kit string is
            // re-selected from the shortened list.
            if (SetupTO.SelectedUsedKit != _defaultDropDownKitContent && SetupTO.AvailableKits.Contains(_defaultDropDownKitContent))
            {
                string selectedkit = SetupTO.SelectedUsedKit;
                SetupTO.AvailableKits.Remove(_defaultDropDownKitContent);
                SetupTO.SelectedUsedKit = SetupTO.AvailableKits.Where(k => k == selectedkit).FirstOrDefault();

            }
        }

        /// <summary>
        /// To check for Expiry date while scanning the kit
        /// </summary>
        private void CheckExpiryDate()
        {
            if (SetupTO.KitExpiryDate != null)
            {
                // Compares with today's date at midnight, so a kit that expires today does not
                // warn. The warning is suppressed while IsKitExpiryDateFocused is true.
                if (SetupTO.KitExpiryDate.Value < System.DateTime.Now.Date && SetupTO.IsKitExpiryDateFocused == false)
                {
                    // BeginInvoke queues the dialog on the current thread's dispatcher, so it
                    // appears after the current handler has finished.
                    Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                    {
                        var error = new RalsatraMessage(ErrorMessages.MessageKeys.Setup_LengthValidation_KitExpiryDatePast);
                        var errorDialog = Container.Resolve<IInformationDialogViewModel>();
                        errorDialog.ShowInformation(error, Messages.Warning);
                        GetLogger().Log(RalsatraLogLevel.Warning, RalsatraLogCategory.UserAction, error);
                    }));
                }
            }
            
        }

        /// <summary>
        /// Replaces the optional steps with those of the configuration runscript that has the
        /// selected name. It requires such a runscript to exist, since First throws otherwise.
        /// </summary>
        private void PopulateOptionalSteps()
        {
            foreach (OptionalStep optionalStep in SetupTO.OptionalStep)
                optionalStep.PropertyChanged -= OptionalSteps_PropertyChanged;
            SetupTO.OptionalStep.Clear();
            SetupTO.OptionalStep.AddRange(Controller.KitConfiguration.Runscript.Where(s => s.Name == SetupTO.SelectedRunScript.Name).First().OptionalStep.Select(s => s.DeepClone()));
            // Handlers are moved to the new steps, so edits to them reach
            // OptionalSteps_PropertyChanged.
            foreach (OptionalStep optionalStep in SetupTO.OptionalStep)
                optionalStep.PropertyChanged += OptionalSteps_PropertyChanged;
        }

        private void OptionalSteps_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every step is detached while the controller is updated, so step changes made during
            // the update do not re-enter this handler.
            foreach (OptionalStep optionalStep in SetupTO.OptionalStep)
                optionalStep.PropertyChanged -= OptionalSteps_PropertyChanged;

            using (new WaitCursorBlock())
            {
                Controller.UpdateSetupTO(SetupTO);
            }
            ReevaluateCommandsCanExecute();

            foreach (OptionalStep optionalStep in SetupTO.OptionalStep)
                optionalStep.PropertyChanged += OptionalSteps_PropertyChanged;
        }

        /// <summary>
        /// An advanced option edit recomputes the differences from the runscript defaults, copies
        /// the aggregate flag into SetupTO, pushes the setup and revalidates.
        /// </summary>
        private void AdvancedOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ResetAdvancedOptions();
            _setupTO.IsAdvancedOptionModified = IsAdvancedOptionModified;
            using (new WaitCursorBlock())
            {
                Controller.UpdateSetupTO(SetupTO);
            }
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// ReEval Advanced options and show warning changes made.
        /// </summary>
        private void ResetAdvancedOptions()
        {
            // The flags and the warning are cleared before each recomputation; if the guard below
            // fails they stay cleared, but no WarningMessage notification is raised.
            _warningMessage.Clear();
            IsTotalElutionVolumeChanged = false;
            IsVacuumIntensityChanged = false;
            IsVacuumTimeChanged = false;
            IsElutionStepsChanged = false;
            IsTopEluteChanged = false;
            if (SetupTO.AdvancedOptions != null && _setupTO.SelectedRunScript != null && _setupTO.SelectedRunScript.AdvancedOptions != null)
            {
                // Each of the five options that differs from the runscript default adds one line
                // naming the option and its default, and sets its flag. If only vacuum time
                // differs, the result is a heading plus one line and IsAdvancedOptionModified
                // becomes true.
                if (SetupTO.AdvancedOptions.DefaultTotalElutionVolume != _setupTO.SelectedRunScript.AdvancedOptions.DefaultTotalElutionVolume)
                {
                    _warningMessage.AppendLine(new RalsatraMessage(Messages.MessageKeys.SetupModifiedWarningMessages, Labels.Setup_TotalElutionVolume_lbl, _setupTO.SelectedRunScript.AdvancedOptions.DefaultTotalElutionVolume).ToStringUI());
                    IsTotalElutionVolumeChanged = true;
                }
                if (SetupTO.AdvancedOptions.DefaultVacuumIntensity != _setupTO.SelectedRunScript.AdvancedOptions.DefaultVacuumIntensity)
                {
                    _warningMessage.AppendLine(new RalsatraMessage(Messages.MessageKeys.SetupModifiedWarningMessages, Labels.Setup_VacuumIntensity_lbl, _setupTO.SelectedRunScript.AdvancedOptions.DefaultVacuumIntensity).ToStringUI());
                    IsVacuumIntensityChanged = true;
                }
                if (SetupTO.AdvancedOptions.DefaultVacuumTime != _setupTO.SelectedRunScript.AdvancedOptions.DefaultVacuumTime)
                {
                    _warningMessage.AppendLine(new RalsatraMessage(Messages.MessageKeys.SetupModifiedWarningMessages, Labels.Setup_VacuumTime_lbl, _setupTO.SelectedRunScript.AdvancedOptions.DefaultVacuumTime).ToStringUI());
                    IsVacuumTimeChanged = true;
                }
                if (SetupTO.AdvancedOptions.DefaultElutionSteps != _setupTO.SelectedRunScript.AdvancedOptions.DefaultElutionSteps)
                {
                    _warningMessage.AppendLine(new RalsatraMessage(Messages.MessageKeys.SetupModifiedWarningMessages, Labels.Setup_ElutionSteps_lbl, _setupTO.SelectedRunScript.AdvancedOptions.DefaultElutionSteps).ToStringUI());
                    IsElutionStepsChanged = true;
                }
                if (SetupTO.AdvancedOptions.IsTopElute != _setupTO.SelectedRunScript.AdvancedOptions.IsTopElute)
                {
                    _warningMessage.AppendLine(new RalsatraMessage(Messages.MessageKeys.SetupModifiedWarningMessages, Labels.Setup_TopElute_lbl, _setupTO.SelectedRunScript.AdvancedOptions.IsTopElute).ToStringUI());
                    IsTopEluteChanged = true;
                }
                if (IsTotalElutionVolumeChanged || IsVacuumIntensityChanged || IsVacuumTimeChanged || IsElutionStepsChanged || IsTopEluteChanged)
                {
                    // The heading is placed in front of the lines only when at least one option
                    // differs.
                    _warningMessage.Insert(0, new RalsatraMessage(Messages.MessageKeys.SetupModifiedWarning));
                }
                OnPropertyChanged("WarningMessage");
                OnPropertyChanged("IsAdvancedOptionModified");
            }
        }

        private void PopulateAdvancedOptions()
        {
            if (SetupTO.SelectedRunScript.AdvancedOptions != null)
            {
                // The handler is removed from the outgoing options before they are replaced with a
                // copy of the runscript defaults, then re-attached to the new object at the end.
                if (SetupTO.AdvancedOptions != null)
                    SetupTO.AdvancedOptions.PropertyChanged -= AdvancedOptions_PropertyChanged;
                SetupTO.AdvancedOptions = SetupTO.SelectedRunScript.AdvancedOptions.DeepClone();
                ResetAdvancedOptions();

                if (SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps != null)
                {
                    // Elution step choices run from Min to Max inclusive. StockConcentration is
                    // then set to the default elution step count converted to a nullable decimal.
                    if (SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Min != null && SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Max != null)
                    {
                        SetupTO.ElutionSteps.Clear();
                        for (int index = SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Min.Value; index <= SetupTO.SelectedRunScript.AdvancedOptions.RangeElutionSteps.Max.Value; index++)
                        {
                            SetupTO.ElutionSteps.Add(index);
                        }

                        SetupTO.AdvancedOptions.DefaultElutionSteps = SetupTO.SelectedRunScript.AdvancedOptions.DefaultElutionSteps;
                        SetupTO.StockConcentration = (decimal?) SetupTO.AdvancedOptions.DefaultElutionSteps;
                    }
                }

                if (SetupTO.AdvancedOptions != null)
                    SetupTO.AdvancedOptions.PropertyChanged += AdvancedOptions_PropertyChanged;
            }
        }

        private void PopulateSampleType()
        {
            // The selection is cleared before the list is rebuilt, and the placeholder is always
            // first. Without a configuration or runscripts, the list holds only the placeholder
            // and the selection stays null.
            SetupTO.SampleType.Clear();         
            SetupTO.SelectedSampleType = null;
            SetupTO.SampleType.Add(Labels.SelectKit_lbl);
            if (Controller.KitConfiguration != null && Controller.KitConfiguration.Runscript != null)
            {
                SetupTO.SampleType.AddRange(Controller.KitConfiguration.Runscript.SelectMany(s => s.SampleTreatment).Select(s1 => s1.SampleType).Distinct());
                if (string.IsNullOrEmpty(SetupTO.SelectedSampleType))
                    SetupTO.SelectedSampleType = Labels.SelectKit_lbl;
                // Continues the cascade, so one call resets sample type, pretreatment and
                // runscript together.
                PopulatePretreatment();
            }
        }

        private void PopulatePretreatment()
        {
            SetupTO.PretreatmentType.Clear();
            SetupTO.SelectedPretreatment = null;
            SetupTO.PretreatmentType.Add(Labels.SelectKit_lbl);
            // Real pretreatments are listed only for a real sample type; otherwise the list holds
            // just the placeholder.
            if (SetupTO.SelectedSampleType != Labels.SelectKit_lbl)
            {
                SetupTO.PretreatmentType.AddRange(Controller.KitConfiguration.Runscript.SelectMany(s => s.SampleTreatment).Where(s => s.SampleType == SetupTO.SelectedSampleType).Select(s1 => s1.Pretreatment).Distinct());
            }
            if (string.IsNullOrEmpty(SetupTO.SelectedPretreatment))
                SetupTO.SelectedPretreatment = Labels.SelectKit_lbl;
            PopulateRunscript();
        }

        private void PopulateRunscript()
        {
            SetupTO.RunScript.Clear();
            // Filters the runscripts the same way as LoadRunscript does, by the selected
            // pretreatment and sample type.
            SetupTO.RunScript.AddRange(Controller.KitConfiguration.Runscript.Where(r => r.SampleTreatment.Any(s => s.Pretreatment == SetupTO.SelectedPretreatment && s.SampleType == SetupTO.SelectedSampleType)));
            IsRunScriptSelected = false;
            // Exactly one match is auto-selected, and the controller and plate updates that
            // SetupTO_PropertyChanged would make for a runscript change are made here directly.
            // Zero or several matches get the placeholder at index 0; for example, two matches
            // give [placeholder,R1,R2] with the placeholder selected.
            if (SetupTO.RunScript.Count == 1)
            {
                IsRunScriptSelected = true;
                SetupTO.SelectedRunScript = SetupTO.RunScript.First();
                Controller.UpdateSetupTO(SetupTO);
                Controller.UpdatePlatesForRunscript();
                _eventAggregator.GetEvent<RefreshPlateSelectionTOEvent>().Publish(null);
            }
            else
            {
                SetupTO.RunScript.Insert(0, new Runscript() { Name = Labels.SelectKit_lbl });
                SetupTO.SelectedRunScript = SetupTO.RunScript.Where(r => r.Name == Labels.SelectKit_lbl).FirstOrDefault();
            }

            // Only an auto-selected real runscript loads its optional steps and advanced options.
            if (SetupTO.SelectedRunScript != null && SetupTO.SelectedRunScript.Name != Labels.SelectKit_lbl)
            {
                RemoveDefaultRunscript();
                PopulateOptionalSteps();
                PopulateAdvancedOptions();
            }
        }
        #endregion Local Commands

        #region Validation methods

        private void CreateLocalCommands()
        {
            ScanKitCommand = new RalsatraCommand(this, OnScanKitCommandExecute, OnScanKitCommandCanExecute);
        }

        ///<inheritdoc />
        protected override void ReevaluateCommandsCanExecute()
        {
            // Revalidation always runs after the base command refresh, so every call also rebuilds
            // the advanced option warning.
            base.ReevaluateCommandsCanExecute();
            ReValidateViewModel();
        }

        /// <summary>
        /// Forcefully check the validation.
        /// </summary>
        public void CheckValidation()
        {
            // Recovers when the controller has lost its kit configuration: SetupTO is reloaded,
            // the kit name is kept, and every selection flag is cleared.
            _controller.RefreshKitList();
            if (_controller.KitConfiguration == null)
            {
                IsSampleTypeSelected = false;
                IsPretreatmentSelected = false;
                var kitName = SetupTO.SelectedUsedKit;
                SetupTO = Controller.LoadSetupTO();
                Controller.IsPageUpdatingRequired = true;
                SetupTO.SelectedUsedKit = kitName;
                // The handler is detached while the visibility flags are recomputed, so that step
                // does not start the selection cascade.
                _setupTO.PropertyChanged -= SetupTO_PropertyChanged;

                if (_setupTO.SelectedUsedKit != null)
                {
                    SetupTO.IsKitInfoReadOnly = true;
                    SettingVisiblityFunctionality();
                }

                _setupTO.PropertyChanged += SetupTO_PropertyChanged;
                SetupTO.IsKitConfigurationValid = Controller.KitConfiguration != null;
                ReevaluateCommandsCanExecute();
                IsKitSelected = false;
                IsSampleTypeSelected = false;
                IsPretreatmentSelected = false;
                IsRunScriptSelected = false;
                ReValidateViewModel();
            }

        }

        private void ReValidateViewModel()
        {
            // A running experiment is always valid; otherwise both SetupTO and, if present, the
            // advanced options must pass their own validation.
            if (Controller.ExperimentStatus == ExperimentStatus.Running)
            {
                IsPageValid = true;
            }
            else
            {
                if (_setupTO.AdvancedOptions != null)
                    IsPageValid = SetupTO.IsValid() && _setupTO.AdvancedOptions.IsValid();
                else
                    IsPageValid = SetupTO.IsValid();
            }
            // Recomputes the advanced option flags and warning after each validation pass.
            ResetAdvancedOptions();
            
        }

        /// <summary>
        /// To Add or Remove Error at ViewModel regarding the date
        /// </summary>
        public void AddError(bool add)
        {
            // True attaches a single invalid-kit-date error to the KitExpiryDate property under
            // this view model; false clears it by passing null. Nothing happens when SetupTO is
            // null.
            if (add)
            {
                if (_setupTO != null)
                {
                    var message = new RalsatraMessage(ErrorMessages.MessageKeys.Setup_Validation_InvalidKitDate);
                    var error = new ValidationResult(
                    message, _setupTO,
                    Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SetupTO>(_obj => _obj.KitExpiryDate), string.Empty, null);

                    var validationResult = new ValidationResults();
                    validationResult.AddResult(error);
                    _setupTO.SetExternalValidationResult(this, validationResult);
                }
            }
            else
            {
                if (_setupTO != null)
                    _setupTO.SetExternalValidationResult(this, null);
            }
        }

        #endregion
    }
}
