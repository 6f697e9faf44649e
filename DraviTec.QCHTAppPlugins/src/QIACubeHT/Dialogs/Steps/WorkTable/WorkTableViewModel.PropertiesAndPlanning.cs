using DraviTec.Common.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Undo.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// ViewModel interacting with the UI associated to the WorkTable step 
    /// where the user sets up the instrument.
    /// </summary>
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        #region fields

        /// <summary>
        /// Field to store Selected socket
        /// </summary>
        private SocketTO _selectedSocket;

        /// <summary>
        /// FTO - Field to hold the select socket's IsFirstSocketSelected value
        /// </summary>
        private bool _isFirstSocketSelected;

        /// <summary>
        /// FDO - Field to hold the IsViewEnabled value to enable/disable the load and eject of labware's in the WorkTable view
        /// </summary>
        private bool _isViewEnabled;

        /// <summary>
        /// FST - Field to store sorted sockets
        /// </summary>
        private List<SocketTO> sockets;

        /// <summary>
        /// FS - Field to store  Worktable
        /// </summary>
        private WorkTableTO _worktable;

        /// <summary>
        /// ird - Indicates that a socket has been selected for loading/ejecting labware's
        /// </summary>
        private bool _isSocketChanged;

        /// <summary>
        /// Field to hold the EventAggregator
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Closed on deactivation and after the worktable plan completes, but only when it is an
        /// active ViewModelBase.
        /// </summary>
        private IBusyDialogViewModel _busyDialogHandle;

        /// <summary>
        /// Each child view model below is deactivated and released in OnDeactivate, in the order
        /// listed there: the socket views that selecting a socket loads, held under the names of
        /// WorkTableViewModel.cs (filterOutputPlateViewModel is the one here).
        /// </summary>
        private IWasteBottleViewModel _wasteBottleViewModel { get { return this.wasteBottleViewModel; } }
        private ITipChuteViewModel _tipChuteViewModel { get { return this.tipChuteViewModel; } }
        private IFilterPlateViewModel _filterPlateViewModel { get { return this.filterPlateViewModel; } }
        private IFilterOutputPlateViewModel _filterOutputPlateViewModel;
        private IInputPlateViewModel _inputPlateViewModel { get { return this.inputPlateViewModel; } }
        private IOutputPlateViewModel _outputPlateViewModel { get { return this.outputPlateViewModel; } }
        private IReagentViewModel _reagentViewModel { get { return this.reagentViewModel; } }
        private ITipRackViewModel _tipRackViewModel { get { return this.tipRackViewModel; } }

        /// <summary>
        /// FE - Field to store ErrorDialogViewModel
        /// </summary>
        private IErrorDialogViewModel _errorDialogHandle;

        /// <summary>
        /// Field to store CoreEngineRunPlanningProxy
        /// </summary>
        private ICoreEngineRunPlanningProxy _ceRunPlanningProxy;
        /// <summary>
        /// Resolved from the container on first use and cached, so later changes to the container
        /// registration are not picked up.
        /// </summary>
        private ICoreEngineRunPlanningProxy CeRunPlanningProxy
        {
            get
            {
                if (_ceRunPlanningProxy == null)
                    this._ceRunPlanningProxy = Container.Resolve<ICoreEngineRunPlanningProxy>();
                return _ceRunPlanningProxy;
            }
        }

        /// <summary>
        /// FI - Field to store is worktable IsUndone
        /// </summary>
        private bool _isWorkTableUndo;

        /// <summary>
        /// Auto reset event: the one the page's activation creates.
        /// </summary>
        private AutoResetEvent _autoResetEvent { get { return this.waitEvent; } set { this.waitEvent = value; } }
        /// <summary>
        /// Field to store IsRevalidateCallRequired
        /// </summary>
        private bool _isRevalidateRequired;

        /// <summary>
        /// Field to store is calibrate labware visible
        /// </summary>
        private bool _isCalibrateLabwareVisible;
        private RalsatraCommand _confirmAllCommand;
        private RalsatraCommand _calibrationLabawareCommand;
        #endregion

        #region Destructor
        /// <summary>
        /// Handles the Deactivate event of the WorkTableViewModel control.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // The wait handle is closed and the field set to null, so OnDeactivate expects it to
            // exist on entry and anything using it after this point gets a null reference until it
            // is created again.
            this._autoResetEvent.Close();
            this._autoResetEvent.Dispose();
            this._autoResetEvent = null;
            //Unsubscribe from Undo/Redo Cancel
            RemoveHandler();

            // Unsubscribing works only with the same method delegate that was subscribed, so these
            // handlers must stay instance methods of this class.
            _eventAggregator.GetEvent<CancelUndoEvent>().Unsubscribe(this.OnUndoRedoCancel);

            //Unsubscribe CoreEngineSynchronousMessageProxy
            _eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.InstrumentStatusUpdate);

            //FTO Unsubscribe WorkFlow events
            _eventAggregator.GetEvent<WorktablePlanCompletedEvent>().Unsubscribe(this.OnCompleteWorktablePlan);

            //To deactivate the core engine when deactivate event fires.
            _eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Unsubscribe(OnDeactivateWorkTable);
            _eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(CheckCoreEngineStatus);

            // Only an active busy dialog is closed here; CloseBusyDialog repeats this check, so
            // both conditions must agree.
            if (_busyDialogHandle is ViewModelBase && (_busyDialogHandle as ViewModelBase).IsActive)
            {
                CloseBusyDialog();

            }

            //FSB Reagent subviewmodel deactivation and release
            ReleaseChildViewModel(_reagentViewModel);
            //FSB WasteBottle subviewmodel deactivation and release
            ReleaseChildViewModel(_wasteBottleViewModel);
            //FSB TipChute subviewmodel deactivation and release
            ReleaseChildViewModel(_tipChuteViewModel);
            //FSB FilterPlate subviewmodel deactivation and release
            ReleaseChildViewModel(_filterPlateViewModel);
            //FSB FilterOutputPlate subviewmodel deactivation and release
            ReleaseChildViewModel(_filterOutputPlateViewModel);
            //FSB InputPlate subviewmodel deactivation and release
            ReleaseChildViewModel(_inputPlateViewModel);
            //FSB OutputPlate subviewmodel deactivation and release
            ReleaseChildViewModel(_outputPlateViewModel);
            //FSB TipRack subviewmodel deactivation and release
            ReleaseChildViewModel(_tipRackViewModel);
        }

        #region HelperMethods

        protected override void OnRelease()
        {
            base.OnRelease();
            // Only OnRelease drops the UnsubscribeCoreEngineEvent subscription; OnDeactivate
            // leaves it in place so it stays attached between deactivation and release.
            _eventAggregator.GetEvent<UnsubscribeCoreEngineEvent>().Unsubscribe(this.UnSubscribeCoreEngineSynchronousEvent);
            RemoveHandler();

        }

        /// <summary>
        /// Null children are skipped. Deactivate always runs before Release, and each runs only if
        /// the child allows it.
        /// </summary>
        private void ReleaseChildViewModel(IViewModel viewModel)
        {
            if (viewModel == null)
            {
                return;
            }

            if (viewModel.CanDeactivate)
            {
                viewModel.Deactivate();
            }

            if (viewModel.CanRelease)
            {
                viewModel.Release();
            }

            // This clears only the parameter; the caller's field still holds the child view model.
            viewModel = null;
        }

        #endregion HelperMethods
        
        #region Properties
        public Dispatcher RootDispatcher
        {
            // With no WPF Application, the calling thread's dispatcher is returned, and one is
            // created for that thread on first access.
            get { return Application.Current == null ? Dispatcher.CurrentDispatcher : Application.Current.Dispatcher; }
        }

        /// <summary>
        /// FEz Gets or set IsRevalidateCallRequired
        /// </summary>
        public bool RevalidateNext
        {
            get
            {
                return this._isRevalidateRequired;
            }
            set
            {
                this._isRevalidateRequired = value;
                // Raises a change notification on every set, even when the value is unchanged, so
                // setting true again still triggers listeners.
                this.OnPropertyChanged("RevalidateNext");
            }
        }

        #region Calibration
        
        /// <summary>
        /// Calibration list from configuration file
        /// </summary>
         public List<CalibrationWorkList> CalibrationWorkList
        {
            get { return calibrationWorkList; }
        }
        private List<CalibrationWorkList> calibrationWorkList;
        private IRalsatraObservableList<CalibrationWorkTableTO> _calibrationWorkTableTOList;

        public IRalsatraObservableList<CalibrationWorkTableTO> CalibrationWorkTableTOList
        {
            get { return _calibrationWorkTableTOList; }
        }
        #endregion

        
        /// <summary>
        /// FI Gets or sets IsWorkTableUndo
        /// </summary>
        public bool IsWorkTableUndo
        {
            get
            {
                return this._isWorkTableUndo;
            }
            set
            {
                // Notifies only on an actual change; repeated assignments of the same value are
                // silent.
                if (this._isWorkTableUndo != value)
                {
                    this._isWorkTableUndo = value;
                    this.OnPropertyChanged("IsWorkTableUndo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view calibrate visibility.
        /// </summary>
        /// <value>
        /// The view calibrate visibility.
        /// </value>
        public bool IsCalibrateLabwareVisible
        {
            get
            {
                return this._isCalibrateLabwareVisible;
            }
            set
            {
                if (this._isCalibrateLabwareVisible != value)
                {
                    this._isCalibrateLabwareVisible = value;
                    this.OnPropertyChanged("IsCalibrateLabwareVisible");
                }
            }
        }

        public RalsatraCommand ConfirmAllCommand
        {
            get { return this._confirmAllCommand; }
            // Private setter; the commands are assigned only inside this class.
            private set { this._confirmAllCommand = value; }
        }
        public RalsatraCommand CalibrateLabwareCommand
        {
            get { return this._calibrationLabawareCommand; }
            private set { this._calibrationLabawareCommand = value; }
        }

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>
        /// The controller.
        /// </value>
        public IQIACubeHTController Controller { get; set; }

        /// <summary>
        /// FTO Gets or sets First Socket selected in umbrella or not
        /// </summary>
        public bool IsFirstSocketSelected
        {
            get
            {
                return this._isFirstSocketSelected;
            }
            set
            {
                if (this._isFirstSocketSelected != value)
                {
                    this._isFirstSocketSelected = value;
                    this.OnPropertyChanged("IsFirstSocketSelected");
                }
            }
        }

        /// <summary>
        /// FDO Gets or sets value to enable/disable the load and eject of labware's in the WorkTable view
        /// </summary>
        public bool IsViewEnabled
        {
            get
            {
                return this._isViewEnabled;
            }
            set
            {
                if (this._isViewEnabled != value)
                {
                    this._isViewEnabled = value;
                    this.OnPropertyChanged("IsViewEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the select socket.
        /// </summary>
        /// <value>
        /// The select socket.
        /// </value>
        public SocketTO SelectedSocket
        {
            get
            {
                return _selectedSocket;
            }
            set
            {
                if (this._selectedSocket != value)
                {
                    this._selectedSocket = value;
                    this.OnPropertyChanged("SelectedSocket");
                }
            }
        }

        /// <summary>
        /// FST Get sorted sockets section wise
        /// [0-6] : 1st Umbrella
        /// [7-14] : 2nd Umbrella
        /// </summary>
        public List<SocketTO> SortedSockets
        {
            // Returns the stored list itself, so callers share and can modify it.
            get { return sockets; }
        }

        /// <summary>
        /// FS Gets or sets the WorkTable TO
        /// </summary>
        public WorkTableTO Worktable
        {
            get
            {
                return this._worktable;
            }
            set
            {
                // Handlers are detached from the old worktable before the field is replaced, then
                // attached to the new one, so events from a replaced worktable no longer reach
                // this view model.
                RemoveHandler();
                this._worktable = value;
                AddHandler();
                this.OnPropertyChanged("Worktable");
            }
        }

        /// <summary>
        /// ird Gets or sets a value indicating whether this instance is socket changed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is socket changed; otherwise, <c>false</c>.
        /// </value>
        public bool IsSocketChanged
        {
            get
            {
                return this._isSocketChanged;
            }
            set
            {
                // Notifies on every assignment, including unchanged values.
                this._isSocketChanged = value;
                this.OnPropertyChanged("IsSocketChanged");
            }
        }
        #endregion
        #endregion

        #region Event Subscribed Methods
        /// <summary>
        /// Method to handle event of complete worktableplan
        /// </summary>
        /// <param name="args"></param>
        private void OnCompleteWorktablePlan(WorktablePlanCompletedEventArgs args)
        {
            // On the test rig, completion handling is skipped entirely, including closing the busy
            // dialog.
            if (Constant.IsTestRig)
            {
                return;
            }
            // A failed plan is logged and shown, and the deactivate check is dropped. Execution
            // still falls through to close the busy dialog and revalidate, as it does on success.
            if (args.IsFailed)
            {
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, new RalsatraMessage(ErrorMessages.MessageKeys.WorkTable_CouldNotBePlanned));
                _errorDialogHandle.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.WorkTable_CouldNotBePlanned), Messages.Error);
                _eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Unsubscribe(this.OnDeactivateWorkTable);
            }
            if (this.IsViewEnabled)
            {
                this.LoadWasteBottleView();
                // The field is written directly, so no IsFirstSocketSelected change notification
                // is raised here.
                this._isFirstSocketSelected = false;
            }
            this.CloseBusyDialog();
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, new RalsatraMessage(LogMessages.MessageKeys.WorktablePlanCompletedMessage));
            // Page update and revalidation are flagged before the commands are re-evaluated, so
            // CanExecute sees the new state.
            Controller.IsPageUpdatingRequired = true;
            RevalidateNext = true;
            this.ReevaluateCommandsCanExecute();
        }

        #endregion

        /// <summary>
        /// Method to close the Busy Dialog
        /// </summary>
        private void CloseBusyDialog()
        {
            if (null != this._busyDialogHandle)
            {
                ViewModelBase viewModel = this._busyDialogHandle as ViewModelBase;
                if (null != viewModel && viewModel.IsActive)
                {
                    // Handles that are not a ViewModelBase, or not active, are left open.
                    this._busyDialogHandle.Close();
                }
            }
        }

        /// <summary>
        /// Method to set number of available tips
        /// </summary>
        private void SetAvailableTipCount()
        {
            if (Constant.IsTestRig)
            {
                return;
            }

            // Counts every unchecked position across all tip racks on all sockets. For example,
            // two racks of 96 positions with 10 checked in one give 96 - 10 + 96 = 182.
            int availableTipCount = this.Worktable.Sockets
                                .Where(x => x.TipRackTO.Count > 0)
                                .SelectMany(x => x.TipRackTO).SelectMany(y => y.Positions)
                                .Where(z => z.IsChecked == false).Count();

            // Set available Tips count
            foreach (SocketTO socket in this.Worktable.Sockets)
            {
                // Every socket with tip racks receives the same deck-wide total, written only to
                // its first rack; its other racks keep their previous value.
                if (socket.TipRackTO != null && socket.TipRackTO.Count > 0)
                    socket.TipRackTO.FirstOrDefault().AvailableTipCount = availableTipCount;
            }
        }
    }
}
