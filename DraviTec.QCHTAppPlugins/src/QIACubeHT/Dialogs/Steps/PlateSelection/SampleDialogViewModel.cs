/*
 * Backs a modal dialog in which the user names the samples of a plate selection. ShowDialog stores
 * the header and plate selection, sorts tube samples by vertical position, takes a deep-clone
 * snapshot and then shows the dialog. Edits made through the unique-naming command end in
 * ChangeComplete, which compares the plate selection with the snapshot, pushes an undo item when
 * they differ and then takes a new snapshot. CheckValidation writes per-sample errors and sets the
 * flag that, together with each sample's own validity, enables OK. An EndUndoEvent subscription
 * made in OnPrepare and removed in OnRelease revalidates the dialog and takes a new snapshot after
 * a plate-selection undo.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Undo;
using DraviTec.CoreApp.Infrastructure.Undo.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.Comparer;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Labels = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;
using Shape = DraviTec.Common.ObjectModel.Worktable.PlateShape;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// Enterprise Library validation calls the methods marked [SelfValidation] on this type, here
    /// CheckValidation, whenever the view model is validated.
    /// </summary>
    [HasSelfValidation]
    public class SampleDialogViewModel : ModalDialogViewModelBase, ISampleDialogViewModel
    {
        /// <summary>
        /// Samples chosen in the view, read through SelectedCells; the unique-naming command
        /// renames them in this list's order.
        /// </summary>
        private readonly List<SampleTO> _selectedSampleCells;
        private bool _isSortedRowWise;
        /// <summary>
        /// Written only by CheckValidation; while false the OK command cannot execute, whatever the
        /// samples' own validity.
        /// </summary>
        private bool _isValidSampleList;
        private string _dialogHeader;
        private bool _isSampleListChanging;
        private IQIACubeHTController _qiaCubeHTController;
        private PlateSelectionTO _plateSelectionTO;
        /// <summary>
        /// Baseline deep clone: ChangeComplete compares the live plate selection against it and
        /// stores it as the prior state in each undo item.
        /// </summary>
        private PlateSelectionTO _savePlateSelectionTO;
        private IUndoManager _undoManager;
        private IEventAggregator _aggregator;
        private bool _isFirstDefaultSamplesSortedRowWise;
        private bool _isFirstDefaultTargetsSortedRowWise;
        private bool _isValidationRequired;
        private bool _isValidationInProgress;        
        private RalsatraParameterCommand<MessageBoxResult> _okCommand;
        private RalsatraCommand _comandoContextMenuUniqueCommand;

        /// <summary>
        /// Commands are created before anything else, and the injected undo manager is made the
        /// global active one, so undo and redo issued anywhere act on this dialog's history.
        /// </summary>
        public SampleDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher,
                                     IQIACubeHTController qiaCubeHTController, IUndoManager undoManager,
                                     IGlobalVariableService globalVariableService, IEventAggregator eventAggregator) 
                                     : base(container, dispatcher, componentDispatcher)
        {
            CreateLocalCommands();

            _selectedSampleCells = new List<SampleTO>();
            
            DisplayName = Labels.DisplayName_PlateSelection_SampleDialog;

            _qiaCubeHTController = qiaCubeHTController;

            _undoManager = undoManager;

            globalVariableService.ActiveUndoManager = undoManager;

            _aggregator = eventAggregator;
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();

            // First baseline; ShowDialog replaces it once the real plate selection and its sort
            // order are in place.
            _savePlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();

            // Lets the dialog refresh its validation and baseline after an undo; OnRelease removes
            // this subscription.
            _aggregator.GetEvent<EndUndoEvent>().Subscribe(OnUndoEnd);
        } 

        protected override void OnActivate()
        {
            base.OnActivate();
            // Activation and deactivation are written to the audit trail under the dialog's
            // display name.
            var logMsg = new RalsatraMessage(LogMessages.MessageKeys.ActivatedView_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.AuditTrail, logMsg);
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            var logMsg = new RalsatraMessage(LogMessages.MessageKeys.DeactivatedView_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.AuditTrail, logMsg);
        }

        protected override void OnRelease()
        {
            base.OnRelease();

            // Detaches the handler attached in OnUndoEnd and the undo subscription from OnPrepare,
            // so a released dialog no longer reacts to either.
            PlateSelectionTO.PropertyChanged -= PlateSelectionTO_PropertyChanged;
            _aggregator.GetEvent<EndUndoEvent>().Unsubscribe(OnUndoEnd);
        }

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Cancel is logged with the Cancel button label and the dialog closes; DialogResult is
            // not set here, unlike the OK path.
            var logMsg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.Cancel_btn);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.AuditTrail, logMsg);
            Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        protected override bool IsValidationActive()
        {
            // Always true, so self-validation, and with it CheckValidation, is always run.
            return true;
        }

        /// <summary>
        /// Used for setting validationRequired binding.
        /// </summary>
        public bool IsValidationRequired
        {
            get { return _isValidationRequired; }
            set
            {
                _isValidationRequired = value;
                // Raised on every assignment, even when the value is unchanged, unlike the other
                // flags in this class.
                OnPropertyChanged("IsValidationRequired");
            }
        }

        public bool IsValidationInProgress
        {
            get { return _isValidationInProgress; }
            set
            {
                // Guarded so that the paired true/false assignments in CheckValidation raise
                // change notifications only on real transitions.
                if (_isValidationInProgress != value)
                {
                    _isValidationInProgress = value;
                    OnPropertyChanged("IsValidationInProgress");
                }
            }
        }

        /// <summary>
        /// Heading is the part of the dialog box what will be shown above the Sample Name list box.
        /// </summary>
        public string DialogHeader
        {
            get
            {
                // Set only by ShowDialog from its caption argument; there is no setter and no
                // change notification.
                return _dialogHeader;
            }
        }

        /// <summary>
        /// To indicate is sample's active status is changing or not.
        /// </summary>
        public bool IsSampleListChanging
        {
            get { return _isSampleListChanging; }
        }

        /// <summary>
        /// This is sample cells been changed by sample selection dialog.
        /// </summary>
        public List<SampleTO> SelectedCells
        {
            get { return _selectedSampleCells; }
        }

        public PlateSelectionTO PlateSelectionTO
        {
            get
            {
                return _plateSelectionTO;
            }
            set
            {
                // Reference comparison, so assigning the same instance again raises no
                // notification.
                if (_plateSelectionTO != value)
                {
                    _plateSelectionTO = value;
                    OnPropertyChanged("PlateSelectionTO");
                }
            }
        }

        public bool IsSortedRowWise
        {
            get
            {
                return _isSortedRowWise;
            }
            set
            {
                if (_isSortedRowWise != value)
                {
                    _isSortedRowWise = value;
                    OnPropertyChanged("IsSortedRowWise");
                }
            }
        }

        /// <summary>
        /// Sorts the samples by their vertical position.
        /// </summary>
        public void SortSamples()
        {
            // Sorts the list in place, so every binding to SampleList sees the new order; the flag
            // is set afterwards so the view knows the row-wise order is active.
            PlateSelectionTO.SampleList.Sort(new VerticalPositionComparer<SampleTO>());
            IsSortedRowWise = true;
        }

        public bool IsFirstDefaultSampleSortedRowWise
        {
            get
            {
                return _isFirstDefaultSamplesSortedRowWise;
            }
            set
            {
                if (_isFirstDefaultSamplesSortedRowWise != value)
                {
                    _isFirstDefaultSamplesSortedRowWise = value;
                    OnPropertyChanged("IsFirstDefaultSampleSortedRowWise");
                }
            }
        }

        public bool IsFirstDefaultTargetSortedRowWise
        {
            get
            {
                return _isFirstDefaultTargetsSortedRowWise;
            }
            set
            {
                if (_isFirstDefaultTargetsSortedRowWise != value)
                {
                    _isFirstDefaultTargetsSortedRowWise = value;
                    OnPropertyChanged("IsFirstDefaultTargetSortedRowWise");
                }
            }
        }

        /// <summary>
        /// Sets sample naming grid and sort it
        /// </summary>
        public MessageBoxResult ShowDialog(string caption, PlateSelectionTO plateSelection)
        {
            // The header is stored before the plate selection is assigned, so views that react to
            // the PlateSelectionTO notification already see the caption.
            _dialogHeader = caption;
            PlateSelectionTO = plateSelection;

            //Sort samples by rowwise
            if (PlateSelectionTO.SelectedInputPlate.Shape == Shape.EppendorfTube)
            {
                // Only input plates shaped as Eppendorf tubes are sorted by vertical position;
                // other shapes keep their existing order and IsSortedRowWise stays unchanged.
                PlateSelectionTO.SampleList.Sort(new VerticalPositionComparer<SampleTO>());
                IsSortedRowWise = true;
            }

            // Taken after sorting, so the automatic reordering becomes the baseline and is never
            // offered as an undoable change.
            _savePlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();

            // The dialog's outcome is whatever ShowModal returns, which OnOkCommandExecute sets
            // through DialogResult.
            return ShowModal();
        }

        #region commands
        private void PlateSelectionTO_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on the plate selection rechecks whether OK and unique naming can
            // execute.
            ReevaluateCommandsCanExecute();
        }

        private void CreateLocalCommands()
        {
            ContextMenuUniqueCommand = new RalsatraCommand(this, OnContextMenuUniqueCommandExecute, OnContextMenuUniqueCommandCanExecute);
            OkCommand = new RalsatraParameterCommand<MessageBoxResult>(this, OnOkCommandExecute, OnOkCommandCanExecute);
        }

        public RalsatraParameterCommand<MessageBoxResult> OkCommand
        {
            get
            {
                return _okCommand;
            }
            private set
            {
                _okCommand = value;
            }
        }

        private bool OnOkCommandCanExecute(MessageBoxResult result)
        {
            // Both conditions must hold: the list-level result from CheckValidation and each
            // sample's IsValid. For an empty list, All returns true, but CheckValidation has then
            // already set the flag to false.
            if (_isValidSampleList)
            {
                return _plateSelectionTO.SampleList.All(s => s.IsValid());
            }
            return false;
        }

        private void OnOkCommandExecute(MessageBoxResult result)
        {
            var logMsg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.Ok_btn);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.AuditTrail, logMsg);
            // Can-execute states are refreshed, then the command parameter becomes DialogResult
            // before OnDialogClosed runs.
            ReevaluateCommandsCanExecute();
            DialogResult = result;
            OnDialogClosed();
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            // The base commands are refreshed first, then the two commands owned by this dialog.
            base.ReevaluateCommandsCanExecute();

            OkCommand.RaiseCanExecuteChanged();
            ContextMenuUniqueCommand.RaiseCanExecuteChanged();
        }
        #endregion

        /// <summary>
        /// Gives the selected samples numbered names.
        /// </summary>
        public RalsatraCommand ContextMenuUniqueCommand
        {
            get
            {
                return _comandoContextMenuUniqueCommand;
            }
            private set
            {
                _comandoContextMenuUniqueCommand = value;
            }
        }

        #region Command Implementations

        public void OnContextMenuUniqueCommandExecute(EmptyCommandArgument argument)
        {
            // With no selection nothing is renamed, but ChangeComplete still runs and finds no
            // difference from the baseline.
            if (_selectedSampleCells.Count > 0)
            {
                // The prefix is read from the first selected cell before any renaming, and that
                // cell is renamed too. Example: three cells with the first named "Plasma" become
                // Plasma_1, Plasma_2 and Plasma_3; an empty first name gives 1, 2 and 3.
                var namePrefix = _selectedSampleCells.First().Name;
                if (!string.IsNullOrEmpty(namePrefix))
                {
                    namePrefix += "_";
                }
                var cnt = 1; //Counter for naming
                foreach (var sample in _selectedSampleCells)
                {
                    // Finds the matching entry in SampleList by equality and assigns it the
                    // numbered name.
                    PlateSelectionTO.SampleList.Where(s => s == sample).FirstOrDefault().Name = namePrefix + cnt;
                    cnt++;
                }
            }
            // Records the renaming as a single undo step rather than one step per sample.
            ChangeComplete();
        }
      
        public static bool OnContextMenuUniqueCommandCanExecute(EmptyCommandArgument argument)
        {
            // Unique naming is always available; an empty selection is handled inside the execute
            // method.
            return true;
        }
        #endregion // Command Implementations

        /// <summary>
        /// Validation logic and sample's validation setting.
        /// </summary>
        [SelfValidation]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "results", Justification = "CN : Validation results not required ")]
        public void CheckValidation(ValidationResults results)
        {
            // Validation starts by assuming the list is valid; each branch below can set the flag
            // to false.
            IsValidationInProgress = true;
            _isValidSampleList = true;
            // When no sample has a name, every sample gets the no-samples-defined error on its
            // Name. An empty list also takes this branch, since All is true with no elements, so
            // it leaves the list invalid.
            if (PlateSelectionTO.SampleList.All(p => string.IsNullOrEmpty(p.Name)))         //null or empty 
            {
                
                var message = new RalsatraMessage(ErrorMessages.MessageKeys.NoSamplesDefined_Error);
                foreach (var sample in PlateSelectionTO.SampleList)
                {
                    var sampleValidationResults = new ValidationResults();
                    sampleValidationResults.AddResult(new ValidationResult(message, this, PropertyHelper.GetPropertyName<SampleTO>(p => p.Name), string.Empty, null));
                    sample.SetExternalValidationResult(this, sampleValidationResults);
                }
                _isValidSampleList = false;
            }
            else
            {
                var message = new RalsatraMessage(ErrorMessages.MessageKeys.PlateAssignment_LessSamples_Error);
                foreach (var sample in PlateSelectionTO.SampleList)
                {
                    // Clears errors this view model attached earlier to every sample, so names
                    // that have since been fixed lose their error marks.
                    sample.SetExternalValidationResult(this, null);
                }
                // Only CurrentSampleList is checked for unnamed entries. Example: if two of four
                // current samples have empty names, both get the less-samples error and OK stays
                // disabled.
                foreach (var sample in PlateSelectionTO.CurrentSampleList)
                {
                    if (sample.Name.Length < 1)
                    {
                        var sampleValidationResults = new ValidationResults();
                        sampleValidationResults.AddResult(new ValidationResult(message, this, PropertyHelper.GetPropertyName<SampleTO>(p => p.Name), string.Empty, null));
                        sample.SetExternalValidationResult(this, sampleValidationResults);
                        _isValidSampleList = false;
                    }
                }
            }
            // Refreshes OK straight away so it reflects the new _isValidSampleList.
            ReevaluateCommandsCanExecute();
            IsValidationInProgress = false;
        }

        /// <summary>
        /// Adds undo item, checks if is a real change and updates tracker.
        /// </summary>
        public void ChangeComplete()
        {
            // Deep comparison means that edits which restore the baseline values push no undo
            // item.
            if (!PlateSelectionTO.DeepEquals(_savePlateSelectionTO))
            {
                // The undo item holds the live plate selection as its current state and the
                // previous snapshot as its prior state.
                var undoItem = new UndoItem<PlateSelectionTO>(PlateSelectionTO, _savePlateSelectionTO, RalsatraConfigurationLabels.Command_SampleSelection, Container);
                _undoManager.AddUndoItem(undoItem);
                // A new baseline is taken right away, so the next edit is compared against this
                // state rather than against the state before this change.
                _savePlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();
                ReevaluateCommandsCanExecute();
            }
        }

        #region event handlers
        /// <summary>
        /// Ivoked at when end undo event is catched.
        /// </summary>
        private void OnUndoEnd(EndUndoEventArgs args)
        {
            // Reacts only to undo of plate-selection items; undo of other item types leaves this
            // dialog untouched.
            if (args.UndoType == typeof(UndoItem<PlateSelectionTO>))
            {
                // Remove event bindings so these changes aren't added to undo stack
                PlateSelectionTO.PropertyChanged -= PlateSelectionTO_PropertyChanged;
                // Revalidates so the sample error marks and the OK state match the restored names.
                Validate();
                ReevaluateCommandsCanExecute();

                // The restored state becomes the baseline, so the next ChangeComplete does not
                // record the undo itself as a new change.
                _savePlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();

                // Re-establish event bindings
                PlateSelectionTO.PropertyChanged += PlateSelectionTO_PropertyChanged;
            }
        }
        #endregion
    }
}
