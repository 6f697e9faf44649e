/*
 * Runs a modal dialog that shows the wells reported in a clogging-well callback, lets the user
 * mark wells, and returns the user's choice by writing it into the callback's transfer object and
 * setting its blocker. ShowDialog stores the callback args and a copy of the assigned output
 * wells. OnActivate then copies the reported wells into the editable CloggingDialogTO, sets up the
 * buttons from the available options, builds the plate summary and takes an undo snapshot.
 * Checkbox changes mark the selected wells, rebuild the summary and record an undo step. Proceed
 * and Stop Run write the choice and close the dialog. Redo Vacuum keeps the dialog open until the
 * next callback event, which repopulates the wells and buttons.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Undo;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.CommonDialogs.Home.TransferObject;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;
    using System.Windows;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.Common.ObjectModel.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Undo;
    using DraviTec.CoreApp.Infrastructure.Undo.Events;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.Common.ObjectModel.QIAcubeHT;
    using Ralsatra.ApplicationFramework.Foundation.Utility;

    /// <summary>
    /// Defines the <see cref="CheckVacuumViewModel" />
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CN : Required for implementation.")]
    public partial class CheckVacuumViewModel : ModalDialogViewModelBase, ICheckVacuumViewModel
    {
        /// <summary>
        /// Defines the _selectedWells
        /// </summary>        
        private readonly List<WellPositionControl> _selectedWells;

        /// <summary>
        /// Defines the _dialogHeader
        /// </summary>
        private string _dialogHeader;

        /// <summary>
        /// Defines the _colShapesInput
        /// </summary>
        private int _colShapesInput;

        /// <summary>
        /// Defines the _rowShapesInput
        /// </summary>
        private int _rowShapesInput;

        /// <summary>
        /// Defines the _isCurrentMarked
        /// </summary>
        private bool _isCurrentMarked;

        /// <summary>
        /// Defines the _markedPositions
        /// </summary>
        private IRalsatraObservableList<MarkedPositionTO> _markedPositions;

        /// <summary>
        /// Defines the _outputMarkedList
        /// </summary>
        private WellTargetSummaryTO _outputMarkedList;

        /// <summary>
        /// Defines the _cloggingDialogTO
        /// </summary>
        private CloggingDialogTO _cloggingDialogTO;
        
        /// <summary>
        /// Defines the _oldCloggingDialogTO
        /// </summary>
        private CloggingDialogTO _oldCloggingDialogTO;

        /// <summary>
        /// Defines the _cloggingWellDialogTO
        /// </summary>
        private CloggingWellDialogTO _cloggingWellDialogTO;

        /// <summary>
        /// Defines the _showCloggingWellDialogCallbackEventArgs
        /// </summary>
        private ShowCloggingWellDialogCallbackEventArgs _showCloggingWellDialogCallbackEventArgs;

        /// <summary>
        /// Defines the _assignedOutputWells
        /// </summary>
        private List<Position> _assignedOutputWells;

        /// <summary>
        /// Defines the _warningMessage
        /// </summary>
        private StringBuilder _warningMessage;

        /// <summary>
        /// Defines the _isEnabledPositionsTable
        /// </summary>
        private bool _isEnabledPositionsTable;

        /// <summary>
        /// Defines the _isEnabledProceed
        /// </summary>
        private bool _isEnabledProceed;

        /// <summary>
        /// Defines the _isEnabledRedoVacuum
        /// </summary>
        private bool _isEnabledRedoVacuum;

        /// <summary>
        /// Defines the _isEnabledStopRun
        /// </summary>
        private bool _isEnabledStopRun;

        /// <summary>
        /// Defines the _isEnabledStopVacuum
        /// </summary>
        private bool _isEnabledStopVacuum;

        /// <summary>
        /// Defines the _isVisibleProceed
        /// </summary>
        private bool _isVisibleProceed;

        /// <summary>
        /// Defines the _isVisibleRedoVacuum
        /// </summary>
        private bool _isVisibleRedoVacuum;

        /// <summary>
        /// Defines the _isVisibleStopRun
        /// </summary>
        private bool _isVisibleStopRun;

        /// <summary>
        /// Defines the _isVisibleStopVacuum
        /// </summary>
        private bool _isVisibleStopVacuum;

        /// <summary>
        /// Defines the _undoManager
        /// </summary>
        private IUndoManager _undoManager;

        /// <summary>
        /// Defines the _eventAggregator
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Defines the _selectedOption
        /// </summary>
        private IAvailableOption _selectedOption;

        /// <summary>
        /// Defines the _coreEngineInstrumentConfigurationProxy
        /// </summary>
        private ICoreEngineRobotAccessProxy _coreEngineInstrumentConfigurationProxy;

        /// <summary>
        /// Defines the _isRedoVacuumEnabled
        /// </summary>
        private bool _isRedoVacuumEnabled;

        /// <summary>
        /// Defines the ProceedCommand
        /// </summary>
        private RalsatraCommand _proceedCommand;

        /// <summary>
        /// Defines the RedoVacuumCommand
        /// </summary>
        private RalsatraCommand _redoVacuumCommand;

        /// <summary>
        /// Defines the StopRunCommand
        /// </summary>
        private RalsatraCommand _stopRunCommand;

        /// <summary>
        /// Defines the StopVacuumCommand
        /// </summary>
        private RalsatraCommand _stopVacuumCommand;

        /// <summary>
        /// Event is invoked when a clogging well checkbox has been marked or unmarked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void Marked_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to IsMarked on a MarkedPositionTO are handled; other property
            // notifications from the same items are ignored.
            if (e.PropertyName == PropertyHelper.GetPropertyName<MarkedPositionTO>(x => x.IsMarked))
            {
                // Flips the checkbox state. The IsCurrentMarked setter ANDs the new value with
                // IsEnabledPositionsTable, so while the table is disabled this always ends as
                // false.
                IsCurrentMarked = !IsCurrentMarked;
                // Applies the new state to every currently selected well, matched to the dialog's
                // well list by label.
                foreach (var well in SelectedWells)
                {
                    var item = _cloggingDialogTO.WellPositionList.Where(x => x.Label == well.WellPosition.Label).FirstOrDefault();
                    // A selected well with no matching label in the dialog's well list is skipped.
                    if (item != null)
                    {
                        // The legend comes from the summary built by the last ConvertOutputData
                        // call, so it reflects assignment and marking as they were before this
                        // change.
                        var summaryTarget = OutputTargetList.WellTargetSummary.Where(x => x.WellPosition.Label == item.Label).FirstOrDefault();
                        // A CloggingWell legend means the well is outside the assigned output
                        // wells and unmarked, so it is forced to stay unmarked. Example: with A1
                        // assigned and H12 not, ticking the checkbox while both are selected marks
                        // A1 and leaves H12 unmarked.
                        if (summaryTarget.Legend != OrderType.CloggingWell)
                        {
                            item.IsMarked = IsCurrentMarked;
                        }
                        else
                        {
                            item.IsMarked = false;
                        }
                    }
                }

                // Rebuilds the plate summary from the updated marks, then records the edit as one
                // undo step against the last snapshot.
                ConvertOutputData();
                ChangeComplete();
                // _cloggingWellDialogTO is the callback's transfer object, so its well list
                // already holds the edited marks before any command sets the blocker.
                _cloggingWellDialogTO.WellPositionList.Clear();
                _cloggingWellDialogTO.WellPositionList.AddRange(_cloggingDialogTO.WellPositionList);                
            }
        }

        /// <summary>
        /// Gets the AssignedOutputWells
        /// </summary>
        private List<Position> AssignedOutputWells
        {
            get
            {
                // Holds the copy of the assigned output wells made by ShowDialog.
                // ConvertOutputData uses it to decide which wells are editable.
                return _assignedOutputWells;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsRedoVacuumEnabled
        /// </summary>
        public bool IsRedoVacuumEnabled
        {
            get
            {
                // When true, OnRedoVaccumCommandCanExecute returns false and the redo command is
                // disabled. OnStopVacuumCommand sets it, and the next callback event clears it.
                return _isRedoVacuumEnabled;
            }
            set
            {
                if (_isRedoVacuumEnabled != value)
                {
                    _isRedoVacuumEnabled = value;
                    OnPropertyChanged("IsRedoVacuumEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DialogHeader
        /// </summary>
        public string DialogHeader
        {
            get
            {
                // Set from a resource label by ShowDialog before the dialog is shown.
                return _dialogHeader;
            }

            set
            {
                if (_dialogHeader != value)
                {
                    _dialogHeader = value;
                    OnPropertyChanged("DialogHeader");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RowShapesInput
        /// </summary>
        public int RowShapesInput
        {
            get
            {
                // Holds the highest row number among the dialog's wells. OnActivate sets it
                // through the backing field, so that assignment raises no change notification.
                return _rowShapesInput;
            }

            set
            {
                if (_rowShapesInput != value)
                {
                    _rowShapesInput = value;
                    OnPropertyChanged("RowShapesInput");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ColShapesInput
        /// </summary>
        public int ColShapesInput
        {
            get
            {
                // Holds the highest column number among the dialog's wells. Like RowShapesInput,
                // it is set by OnActivate without a change notification.
                return _colShapesInput;
            }

            set
            {
                if (_colShapesInput != value)
                {
                    _colShapesInput = value;
                    OnPropertyChanged("ColShapesInput");
                }
            }
        }

        /// <summary>
        /// Gets the MarkedPositions
        /// </summary>
        public IRalsatraObservableList<MarkedPositionTO> MarkedPositions
        {
            get
            {
                // IsCurrentMarked writes to the first entry. While attached, each entry's
                // PropertyChanged is routed to Marked_PropertyChanged.
                return _markedPositions;
            }
        }

        /// <summary>
        /// Gets or sets the OutputTargetList
        /// </summary>
        public WellTargetSummaryTO OutputTargetList
        {
            get
            {
                // Returns the summary that ConvertOutputData rebuilds from scratch on each call,
                // so earlier entries are never carried over.
                return _outputMarkedList;
            }

            set
            {
                // A null value is ignored and the previous summary is kept, with no change
                // notification.
                if (value != null)
                {
                    _outputMarkedList = value;
                    OnPropertyChanged("OutputTargetList");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CloggingDialogTO
        /// </summary>
        public CloggingDialogTO CloggingDialogTO
        {
            get
            {
                // This is the dialog's editable copy of the wells. Every option command copies its
                // well list back into the callback's transfer object.
                return _cloggingDialogTO;
            }

            set
            {
                if (_cloggingDialogTO != value)
                {
                    _cloggingDialogTO = value;
                    OnPropertyChanged("CloggingDialogTO");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CloggingWellDialogTO
        /// </summary>
        public CloggingWellDialogTO CloggingWellDialogTO
        {
            get
            {
                // PopulateCoreEngineData replaces this through the backing field, which raises no
                // change notification.
                return _cloggingWellDialogTO;
            }

            set
            {
                if (_cloggingWellDialogTO != value)
                {
                    _cloggingWellDialogTO = value;
                    OnPropertyChanged("CloggingWellDialogTO");
                }
            }
        }

        /// <summary>
        /// Gets the SelectedWells
        /// </summary>
        public List<WellPositionControl> SelectedWells
        {
            get
            {
                // Holds the wells selected on the plate control. Marked_PropertyChanged applies
                // marks to these, and ConvertOutputData copies their selection into the summary.
                return _selectedWells;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsCurrentMarked
        /// </summary>
        public bool IsCurrentMarked
        {
            get
            {
                return _isCurrentMarked;
            }

            set
            {
                // The stored state can only be true while the positions table is enabled.
                _isCurrentMarked = value && _isEnabledPositionsTable;
                ////Detach event
                foreach (var marked in _markedPositions)
                {
                    // Handlers are detached so that writing the first entry's IsMarked below does
                    // not re-enter Marked_PropertyChanged, which would flip IsCurrentMarked again
                    // and recurse.
                    marked.PropertyChanged -= Marked_PropertyChanged;
                }
                // Requires at least one entry in _markedPositions. The first entry mirrors the
                // stored state.
                _markedPositions[0].IsMarked = IsCurrentMarked;
                OnPropertyChanged("IsCurrentMarked");
                ////Reattach event
                foreach (var marked in _markedPositions)
                {
                    marked.PropertyChanged += Marked_PropertyChanged;
                }

                // Raises a notification for WellTargetSummary so that bindings to it refresh after
                // a mark change.
                OnPropertyChanged("WellTargetSummary");
            }
        }

        /// <summary>
        /// Gets the WarningMessage
        /// </summary>
        public string WarningMessage
        {
            get
            {
                // Built by ShowWarningMessages. The text ends with a line break because AppendLine
                // is used.
                return _warningMessage.ToString();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEnabledPositionsTable.
        /// </summary>

        public bool IsEnabledPositionsTable
        {
            get
            {
                // OnRedoVaccumCommand disables this while a redo runs, and the next callback event
                // enables it again. While it is false, IsCurrentMarked cannot become true.
                return _isEnabledPositionsTable;
            }

            set
            {
                if (_isEnabledPositionsTable != value)
                {
                    _isEnabledPositionsTable = value;
                    OnPropertyChanged("IsEnabledPositionsTable");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEnabledStopVacuum
        /// </summary>
        public bool IsEnabledStopVacuum
        {
            get
            {
                // SetControlVisibility resets the enabled and visible button flags on activation
                // and on every callback event, and the command handlers then adjust them.
                return _isEnabledStopVacuum;
            }

            set
            {
                if (_isEnabledStopVacuum != value)
                {
                    _isEnabledStopVacuum = value;
                    OnPropertyChanged("IsEnabledStopVacuum");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEnabledRedoVacuum
        /// </summary>
        public bool IsEnabledRedoVacuum
        {
            get
            {
                return _isEnabledRedoVacuum;
            }

            set
            {
                if (_isEnabledRedoVacuum != value)
                {
                    _isEnabledRedoVacuum = value;
                    OnPropertyChanged("IsEnabledRedoVacuum");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEnabledProceed
        /// </summary>
        public bool IsEnabledProceed
        {
            get
            {
                // OnRedoVaccumCommand turns this off, so proceeding is blocked until the next
                // callback event turns it back on through SetControlVisibility.
                return _isEnabledProceed;
            }

            set
            {
                if (_isEnabledProceed != value)
                {
                    _isEnabledProceed = value;
                    OnPropertyChanged("IsEnabledProceed");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEnabledStopRun
        /// </summary>
        public bool IsEnabledStopRun
        {
            get
            {
                // Also turned off by OnRedoVaccumCommand and restored by SetControlVisibility on
                // the next callback event.
                return _isEnabledStopRun;
            }

            set
            {
                if (_isEnabledStopRun != value)
                {
                    _isEnabledStopRun = value;
                    OnPropertyChanged("IsEnabledStopRun");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsVisibleStopVacuum.
        /// </summary>
        public bool IsVisibleStopVacuum
        {
            get
            {
                // OnRedoVaccumCommand shows this and OnStopVacuumCommand hides it, so the Stop
                // Vacuum and Redo Vacuum buttons alternate.
                return _isVisibleStopVacuum;
            }

            set
            {
                if (_isVisibleStopVacuum != value)
                {
                    _isVisibleStopVacuum = value;
                    OnPropertyChanged("IsVisibleStopVacuum");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsVisibleRedoVacuum.
        /// </summary>
        public bool IsVisibleRedoVacuum
        {
            get
            {
                // Shown by SetControlVisibility for a RedoVacuumOption and again by
                // OnStopVacuumCommand, and hidden by OnRedoVaccumCommand.
                return _isVisibleRedoVacuum;
            }

            set
            {
                if (_isVisibleRedoVacuum != value)
                {
                    _isVisibleRedoVacuum = value;
                    OnPropertyChanged("IsVisibleRedoVacuum");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsVisibleProceed.
        /// </summary>
        public bool IsVisibleProceed
        {
            get
            {
                // Visible only when the callback's available options include a ProceedOption.
                return _isVisibleProceed;
            }

            set
            {
                if (_isVisibleProceed != value)
                {
                    _isVisibleProceed = value;
                    OnPropertyChanged("IsVisibleProceed");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsVisibleStopRun.
        /// </summary>
        public bool IsVisibleStopRun
        {
            get
            {
                return _isVisibleStopRun;
            }

            set
            {
                if (_isVisibleStopRun != value)
                {
                    _isVisibleStopRun = value;
                    OnPropertyChanged("IsVisibleStopRun");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedOption
        /// </summary>
        public IAvailableOption SelectedOption
        {
            get
            {
                return _selectedOption;
            }

            set
            {
                if (_selectedOption != value)
                {
                    _selectedOption = value;
                    OnPropertyChanged("SelectedOption");
                }
            }
        }

        /// <summary>
        /// The OnPrepare
        /// </summary>
        protected override void OnPrepare()
        {
            // The undo start and end subscriptions are tied to prepare and release, not to
            // activate and deactivate, and OnRelease removes them.
            base.OnPrepare();

            _eventAggregator.GetEvent<StartUndoEvent>().Subscribe(OnUndoStart);
            _eventAggregator.GetEvent<EndUndoEvent>().Subscribe(OnUndoEnd);
        }

        /// <summary>
        /// The OnRelease
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            _eventAggregator.GetEvent<StartUndoEvent>().Unsubscribe(OnUndoStart);
            _eventAggregator.GetEvent<EndUndoEvent>().Unsubscribe(OnUndoEnd);
        }

        /// <summary>
        /// The OnActivate
        /// </summary>
        protected override void OnActivate()
        {
            #region Dialog initialize

            // PopulateCoreEngineData must run before the rest, since the maxima, the summary and
            // the undo snapshot all read the wells it copies in.
            base.OnActivate();

            _outputMarkedList = new WellTargetSummaryTO();
            PopulateCoreEngineData();
            
            // Plate size is taken from the largest row and column among the reported wells.
            // Example: wells spanning rows 1 to 8 and columns 1 to 12 give 8 and 12.
            this._rowShapesInput = Convert.ToInt32(this._cloggingDialogTO.WellPositionList.Select(X => X.Row).Max());
            this._colShapesInput = Convert.ToInt32(this._cloggingDialogTO.WellPositionList.Select(X => X.Column).Max());

            SetControlVisibility();

            ConvertOutputData();

            ShowWarningMessages();

            // The snapshot is taken after the wells are populated and is the baseline
            // ChangeComplete compares against, so loading the dialog is not recorded as an
            // undoable change.
            _oldCloggingDialogTO = this.CloggingDialogTO.DeepCloneWithoutPersistenceInformation();

            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.ActivatedView_log, this.DisplayName));

            // From here on, further callback events refresh the open dialog. OnDeactivate removes
            // this subscription.
            _eventAggregator.GetEvent<ShowCloggingWellDialogCallbackEvent>().Subscribe(OnShowCloggingWellDialogCallbackEvent);
            #endregion
        }

        /// <summary>
        /// The SetControlVisibility
        /// </summary>
        private void SetControlVisibility()
        {
            // All four buttons start hidden and enabled, so flags left by earlier command handlers
            // do not carry over to the new set of options.
            IsVisibleStopVacuum = false;
            IsVisibleRedoVacuum = false;
            IsVisibleProceed = false;
            IsVisibleStopRun = false;

            IsEnabledProceed = true;
            IsEnabledStopRun = true;
            IsEnabledRedoVacuum = true;
            IsEnabledStopVacuum = true;

            // Each option shows the button of its own type, and options of any other type show
            // nothing. Example: the options Proceed and StopRun show only those two buttons.
            foreach (var option in _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.AvailableOptions)
            {
                if (option is StopVacuumOption)
                {
                    IsVisibleStopVacuum = true;
                }
                else if (option is RedoVacuumOption)
                {
                    IsVisibleRedoVacuum = true;
                }
                else if (option is ProceedOption)
                {
                    IsVisibleProceed = true;
                }
                else if (option is StopRunOption)
                {
                    IsVisibleStopRun = true;
                }
            }
        }

        /// <summary>
        /// The PopulateCoreEngineData
        /// </summary>
        private void PopulateCoreEngineData()
        {
            // The dialog's list is cleared first so that wells from a previous callback do not
            // remain alongside the new ones.
            _cloggingDialogTO.WellPositionList.Clear();
            // After this, _cloggingWellDialogTO refers to the same transfer object as the callback
            // args, so later writes through either one reach the args.
            _cloggingWellDialogTO = _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO;
            // Reads through the property, which now returns the transfer object just assigned.
            _cloggingDialogTO.WellPositionList.AddRange(CloggingWellDialogTO.WellPositionList);
        }

        /// <summary>
        /// The OnDeactivate
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // Detaching here matches the reattachment done by the IsCurrentMarked setter, so a
            // deactivated dialog no longer reacts to mark changes.
            foreach (var marked in _markedPositions)
            {
                marked.PropertyChanged -= Marked_PropertyChanged;
            }

            // The proxy connection is closed and the reference cleared, so a second deactivation
            // skips this step.
            if (CoreEngineInstrumentConfigurationProxy != null)
            {
                ProxyCloseConnection.CloseConnection(CoreEngineInstrumentConfigurationProxy, GetLogger());
                CoreEngineInstrumentConfigurationProxy = null;
            }

            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.DeactivatedView_log, DisplayName));
            
            _eventAggregator.GetEvent<ShowCloggingWellDialogCallbackEvent>().Unsubscribe(OnShowCloggingWellDialogCallbackEvent);
        }

        /// <summary>
        /// The OnUndoStart
        /// </summary>
        /// <param name="args">The args<see cref="StartUndoEventArgs"/></param>
        public void OnUndoStart(StartUndoEventArgs args)
        {
            if (args.UndoType == typeof(UndoItem<CloggingDialogTO>))
            {
            }
        }

        /// <summary>
        /// The OnShowCloggingWellDialogCallbackEvent
        /// </summary>
        /// <param name="args">The args<see cref="ShowCloggingWellDialogCallbackEventArgs"/></param>
        private void OnShowCloggingWellDialogCallbackEvent(ShowCloggingWellDialogCallbackEventArgs args)
        {
            // The new blocker is kept so that the next command releases the wait that raised this
            // callback, not a blocker that was already set. The new transfer object is kept before
            // the wells and buttons are rebuilt from it.
            _showCloggingWellDialogCallbackEventArgs.Blocker = args.Blocker;
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO = args.CloggingWellDialogTO;

            PopulateCoreEngineData();

            // SetControlVisibility also re-enables Proceed and Stop Run, which OnRedoVaccumCommand
            // turned off.
            SetControlVisibility();

            // Clearing this lets OnRedoVaccumCommandCanExecute return true again, and the
            // positions table accepts marks again.
            IsRedoVacuumEnabled = false;
            IsEnabledPositionsTable = true;

            // Command states are refreshed after the flags change, so bound buttons pick up the
            // new can-execute results.
            ReevaluateCommandsCanExecute();
        }



        /// <summary>
        /// The OnUndoEnd
        /// </summary>
        /// <param name="args">The args<see cref="EndUndoEventArgs"/></param>
        public void OnUndoEnd(EndUndoEventArgs args)
        {
            // After an undo, the restored state becomes the new baseline, so ChangeComplete does
            // not record the undo itself as a new change.
            _oldCloggingDialogTO = _cloggingDialogTO.DeepCloneWithoutPersistenceInformation();
            // Clears the checkbox through its setter, which also unmarks the first marked position
            // without re-entering Marked_PropertyChanged.
            IsCurrentMarked = false;
            ConvertOutputData();            
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Add the Undo item for clogging dialog changes.
        /// </summary>
        public void ChangeComplete()
        {
            // DeepEquals compares the current wells with the last snapshot. When they do not
            // differ, no undo item is added, so repeated calls without edits add nothing.
            if (!_oldCloggingDialogTO.DeepEquals(_cloggingDialogTO))
            {
                // The undo item pairs the live object with the previous snapshot under the name
                // CloggingDialogTO.
                var undoItem = new UndoItem<CloggingDialogTO>(this.CloggingDialogTO, _oldCloggingDialogTO, "CloggingDialogTO", Container);
                _undoManager.AddUndoItem(undoItem);
                //// Reset the old value to the new one.
                _oldCloggingDialogTO = _cloggingDialogTO.DeepCloneWithoutPersistenceInformation();
            }
        }

        /// <summary>
        /// The ConvertOutputData
        /// </summary>
        public void ConvertOutputData()
        {
            // Starts from an empty summary each time, so the entries reflect only the current
            // wells.
            _outputMarkedList = new WellTargetSummaryTO();
            foreach (Position op in _cloggingDialogTO.WellPositionList)
            {
                // Each well starts read-only with the CloggingWell legend, and the checks below
                // can make it editable and change the legend.
                var dialogPlateEntity = new WellTargetTO()
                {
                    Id = op.Id,
                    WellPosition = op,
                    IsWellReadOnly = true,
                    Legend = OrderType.CloggingWell
                };

                //// Wells in the current labware
                var firstAssignedOutputPosition = AssignedOutputWells.Where(x => x.Label == op.Label).FirstOrDefault();
                // A well whose label appears among the assigned output wells becomes editable with
                // the CloggingWellSelection legend.
                if (firstAssignedOutputPosition != null)
                {
                    dialogPlateEntity.IsWellReadOnly = false;
                    dialogPlateEntity.Legend = OrderType.CloggingWellSelection;
                }

                // Marking overrides the legend whatever the assignment. Example: an assigned,
                // marked A1 ends editable with MarkedCloggingWell, while an unassigned, marked H12
                // ends read-only with MarkedCloggingWell.
                if (op.IsMarked)
                {
                    dialogPlateEntity.Legend = OrderType.MarkedCloggingWell;
                }

                // Selection is copied from the plate control only for editable wells, so read-only
                // wells keep their default selection.
                foreach (var well in SelectedWells)
                {
                    if (well.WellName == dialogPlateEntity.WellPosition.Label && !dialogPlateEntity.IsWellReadOnly)
                    {
                        dialogPlateEntity.IsSelected = well.IsSelected;
                    }
                }
                
                // Adds through OutputTargetList, which returns the summary created at the top of
                // this method.
                OutputTargetList.WellTargetSummary.Add(dialogPlateEntity);
            }

            // One notification is raised after all wells are added, rather than one per well.
            OnPropertyChanged("OutputTargetList");
        }

        /// <summary>
        /// The ShowDialog
        /// </summary>
        /// <param name="args">The args<see cref="ShowCloggingWellDialogCallbackEventArgs"/></param>
        /// <param name="assignedOutputWells">The assignedOutputWells<see cref="List{Position}"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public MessageBoxResult ShowDialog(ShowCloggingWellDialogCallbackEventArgs args, List<Position> assignedOutputWells)
        {
            // The args and a copy of the assigned wells are stored before ShowModal because
            // PopulateCoreEngineData, SetControlVisibility and ConvertOutputData read them.
            // Because the list is copied, later changes to the caller's list do not reach the
            // dialog.
            _showCloggingWellDialogCallbackEventArgs = args;
            DialogHeader = Labels.CheckVaccum;
            this._assignedOutputWells = new List<Position>();
            this._assignedOutputWells.AddRange(assignedOutputWells);
            return base.ShowModal();
        }

        /// <summary>
        /// Gets or sets the value to ProceedCommand
        /// </summary>
        public RalsatraCommand ProceedCommand
        {
            // Set by CreateLocalCommands, which pairs it with OnProccedCommand and
            // OnProccedCommandCanExecute. The other three command properties are set the same way.
            get { return _proceedCommand; }
            private set { _proceedCommand = value; }
        }

        /// <summary>
        /// Gets or sets the value to RedoVacuumCommand
        /// </summary>
        public RalsatraCommand RedoVacuumCommand
        {
            get { return _redoVacuumCommand; }
            private set { _redoVacuumCommand = value; }
        }

        /// <summary>
        /// Gets or sets the value to StopRunCommand
        /// </summary>
        public RalsatraCommand StopRunCommand
        {
            get { return _stopRunCommand; }
            private set { _stopRunCommand = value; }
        }

        /// <summary>
        /// Gets or sets the value to StopVacuumCommand
        /// </summary>
        public RalsatraCommand StopVacuumCommand
        {
            get { return _stopVacuumCommand; }
            private set { _stopVacuumCommand = value; }
        }

        /// <summary>
        /// Gets or sets the CoreEngineInstrumentConfigurationProxy
        /// </summary>
        public ICoreEngineRobotAccessProxy CoreEngineInstrumentConfigurationProxy
        {
            get
            {
                // OnStopVacuumCommand uses this to stop the vacuum, and OnDeactivate closes and
                // clears it.
                return _coreEngineInstrumentConfigurationProxy;
            }

            set
            {
                // Unlike the other settable properties, this setter raises no change notification.
                if (_coreEngineInstrumentConfigurationProxy != value)
                {
                    _coreEngineInstrumentConfigurationProxy = value;
                }
            }
        }

        /// <summary>
        /// The OnStopVacuumCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private void OnStopVacuumCommand(EmptyCommandArgument parameter)
        {
            // Swaps the Stop Vacuum button for the Redo Vacuum button and sets
            // IsRedoVacuumEnabled, which keeps the redo command from executing until the next
            // callback event clears it.
            IsVisibleRedoVacuum = true;
            IsVisibleStopVacuum = false;
            IsRedoVacuumEnabled = true;
            ReevaluateCommandsCanExecute();            
            // Unlike the other commands, this neither writes a selected option nor sets the
            // blocker, and it leaves the dialog open.
            CoreEngineInstrumentConfigurationProxy.StopVacuum();         
        }

        /// <summary>
        /// The OnStopVacuumCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private bool OnStopVacuumCommandCanExecute(EmptyCommandArgument parameter)
        {
            // Always executable. Whether the button can be used depends on IsVisibleStopVacuum and
            // IsEnabledStopVacuum.
            return true;
        }

        /// <summary>
        /// The OnStopRunCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private void OnStopRunCommand(EmptyCommandArgument parameter)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.CheckVacuum_SelectedOption_StopRun));
            RalsatraMessage message = new RalsatraMessage(Messages.MessageKeys.CheckVaccum_StopRun_wrn);
            IConfirmationDialogViewModel cvm = Container.Resolve<IConfirmationDialogViewModel>();
            // If the user does not confirm with OK, nothing is written or set and the dialog stays
            // open.
            MessageBoxResult result = cvm.ShowConfirmation(message, Messages.Confirmation);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            // The choice and the edited wells are written into the callback's transfer object
            // before Blocker.Set is called, so both are complete at that point.
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.SelectedOption = new StopRunOption();
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.WellPositionList.Clear();
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.WellPositionList.AddRange(_cloggingDialogTO.WellPositionList);
            _showCloggingWellDialogCallbackEventArgs.Blocker.Set();

            if (_showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.SelectedOption is StopRunOption)
            {
                // Publishes StopRunEvent after the blocker is set and before the dialog closes.
                _eventAggregator.GetEvent<StopRunEvent>().Publish(new StopRunEventArgs());
            }
            this.Close();
        }

        /// <summary>
        /// The OnStopRunCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private bool OnStopRunCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// The OnProccedCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private void OnProccedCommand(EmptyCommandArgument parameter)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.CheckVacuum_SelectedOption_Proceed));
            // Follows the same sequence as Stop Run, without the confirmation or the event: write
            // the Proceed choice and the edited wells, set the blocker, then close.
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.SelectedOption = new ProceedOption();
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.WellPositionList.Clear();
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.WellPositionList.AddRange(_cloggingDialogTO.WellPositionList);
            _showCloggingWellDialogCallbackEventArgs.Blocker.Set();
            // Close comes last, so the transfer object is fully written and the blocker set before
            // the dialog goes away.
            this.Close();
        }

        /// <summary>
        /// The OnProccedCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private bool OnProccedCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// The OnRedoVaccumCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private void OnRedoVaccumCommand(EmptyCommandArgument parameter)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.CheckVacuum_SelectedOption_Redo));
            // Enters the waiting state: only Stop Vacuum stays usable and the positions table is
            // locked until the next callback event restores the buttons through
            // SetControlVisibility.
            IsVisibleRedoVacuum = false;
            IsVisibleStopVacuum = true;
            IsEnabledProceed = false;
            IsEnabledStopRun = false;
            IsEnabledPositionsTable = false;
            // The redo choice and the current wells are written before the blocker is set, as in
            // the other option commands.
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.SelectedOption = new RedoVacuumOption();
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.WellPositionList.Clear();
            _showCloggingWellDialogCallbackEventArgs.CloggingWellDialogTO.WellPositionList.AddRange(_cloggingDialogTO.WellPositionList);
            // The dialog is not closed here. It stays open for the callback event that follows the
            // redo.
            _showCloggingWellDialogCallbackEventArgs.Blocker.Set();
        }

        /// <summary>
        /// The OnRedoVaccumCommand
        /// </summary>
        /// <param name="parameter">The parameter<see cref="EmptyCommandArgument"/></param>
        private bool OnRedoVaccumCommandCanExecute(EmptyCommandArgument parameter)
        {
            // Redo can execute only while IsRedoVacuumEnabled is false, that is, before Stop
            // Vacuum is pressed and again after each callback event.
            return !IsRedoVacuumEnabled;
        }

        /// <summary>
        /// The ShowWarningMessages
        /// </summary>
        private void ShowWarningMessages()
        {
            // The builder is cleared first, so calling this again replaces the message instead of
            // appending a second copy.
            _warningMessage.Clear();
            string shortInfoMessage = Resources.Messages.CheckVaccum_ShortInfo_msg;
            _warningMessage.AppendLine(StringFormatter.Format(CultureInfo.CurrentCulture, shortInfoMessage));
            OnPropertyChanged("WarningMessage");
        }

        /// <summary>
        /// CreateLocalCommands
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command pairs an execute handler with its can-execute check. The commands must
            // exist before ReevaluateCommandsCanExecute runs, since that method dereferences all
            // four.
            RedoVacuumCommand = new RalsatraCommand(this, this.OnRedoVaccumCommand, this.OnRedoVaccumCommandCanExecute);
            ProceedCommand = new RalsatraCommand(this, this.OnProccedCommand, this.OnProccedCommandCanExecute);
            StopRunCommand = new RalsatraCommand(this, this.OnStopRunCommand, this.OnStopRunCommandCanExecute);
            StopVacuumCommand = new RalsatraCommand(this, this.OnStopVacuumCommand, this.OnStopVacuumCommandCanExecute);
        }

        /// <summary>
        /// ReevaluateCommandsCanExecute
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            // After the base commands, raises CanExecuteChanged on all four local commands so the
            // buttons query their checks again, such as OnRedoVaccumCommandCanExecute.
            RedoVacuumCommand.RaiseCanExecuteChanged();
            ProceedCommand.RaiseCanExecuteChanged();
            StopRunCommand.RaiseCanExecuteChanged();
            StopVacuumCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The OnCloseCommandCanExecute
        /// </summary>
        /// <param name="result">The result<see cref="MessageBoxResult"/></param>
        /// <returns>The <see cref="bool"/></returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Closing is always allowed.
            return true;
        }

        /// <summary>
        /// The OnCloseCommand
        /// </summary>
        /// <param name="result">The result<see cref="MessageBoxResult"/></param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Closes without writing a selected option or setting the blocker, unlike the Proceed
            // and Stop Run commands.
            this.Close();
        }
    }
}
