/*
 * Holds the wizard's run-state reaction to logoff, its teardown on release, the bindable state
 * properties and the Back/Next navigation. The experiment status is shared state: it lives in this
 * view model and is copied into `_qchtExperiment` and `_instrumentManager` whenever a logoff
 * resets the wizard. On the worktable page, Back and Next step the socket selection one socket at
 * a time. They change page only at the ends of the socket list, or when the worktable view is
 * disabled. `CreateLocalCommands` must run before any command property is read, since the logoff
 * handler executes `SaveCommand` directly.
 */
using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using SampleTypes = DraviTec.Common.ObjectModel.Worktable.SocketType;
using SavePlateEvent = DraviTec.QCHTAppPlugins.QIACubeHT.Events.SavePlateEvent;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Composite;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.Undo;

namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    public partial class ExperimentWizardViewModel : 
        FlexibleWizardViewModelBase, 
        IExperimentWizardViewModel
    {
        /// <summary>
        /// Acts only on a LoggedOff state. A running experiment is stopped, marked Completed and
        /// saved. Then, whether or not a run was in progress, the instrument, experiment and run
        /// manager are returned to an idle, non-run state.
        /// </summary>
        private void OnSessionStateChangedEvent(SessionStateChangedEventArgument args)
        {
            if (args.State == RalsatraSessionState.LoggedOff)
            {
                IsStopEnabled = false;
                // The status is set to Completed before `SaveCommand` executes, so the save
                // happens with the final status already in place.
                if (ExperimentStatus == ExperimentStatus.Running)
                {
                    _qchtExperiment.RunStatus = RunStatus.Stop;
                    _runManager.StopRun(DraviTec.CoreApp.Infrastructure.Resources.Labels.RunProgress_RunStopped_lbl, true, false);
                    ExperimentImageState = QIACubeHTIcons.ExperimentInCompletedMode;
                    ExperimentStatus = ExperimentStatus.Completed;
                    SaveCommand.Execute(null);
                }

                // Copies the view model's status, which may have just become Completed, so the
                // instrument manager and experiment agree with the wizard.
                _instrumentManager.ActiveExperimentStatus = ExperimentStatus;
                _instrumentManager.InstrumentState = InstrumentState.Initialized;
                _qchtExperiment.ExperimentStatus = ExperimentStatus;
                UnSubscribeEventsAfterRun();
                _runManager.EnabledPauseResume = false;
                _qchtExperiment.IsRunPage = false;
                // Called after the status and run flags have changed, so command availability is
                // recomputed from the new state.
                ReevaluateCommandsCanExecute();
                _promptReportSaving = true;
                UpdatePageEnability();
            }
        }

        #region OnRelease

        /// <summary>
        /// Detaches this view model from the events and page view models it listened to, then
        /// invalidates the experiment's undo items.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            _eventAggregator.GetEvent<PersistenceCheckEvent>().Unsubscribe(OnPersistenceCheckEvent);
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(InstrumentStatusUpdate);
            _eventAggregator.GetEvent<SavePlateEvent>().Unsubscribe(OnSavePlate);
            UnsubscribeRunCompletedEvent();
            // Clears the active undo manager only when it belongs to this experiment, so an undo
            // manager set by another experiment is left in place.
            if (_instrumentManager.ActiveUndoManager == _qchtExperiment.UndoManager)
            { 
                _instrumentManager.ActiveUndoManager = null;
            }

            _saveWorkTableViewModel.PropertyChanged -= PageViewModelPropertyChanged;
            _setupViewModel.PropertyChanged -= PageViewModelPropertyChanged;
            _worktableViewModel.PropertyChanged -= PageViewModelPropertyChanged;
            _chemistryWorktableViewModel.PropertyChanged -= PageViewModelPropertyChanged;
            _runViewModel.PropertyChanged -= PageViewModelPropertyChanged;
            _qchtExperiment.UndoManager.InvalidateUndoItems();
            _qchtExperiment.UnsubscribeEvents();
        }

        #endregion

        private bool IsFilePathValidated { get; set; }

        private ValidateFileDialogSelectedPathEventArgs FileDialogValidationArgs { get; set; }

        /// <summary>
        /// Raises the change notification on every assignment, even when the value is the same.
        /// </summary>
        public Uri ExperimentImageState
        {
            get
            {
                return _imageState;
            }

            set
            {
                _imageState = value;
                OnPropertyChanged("ExperimentImageState");
            }
        }

        /// <summary>
        /// Unlike `ExperimentImageState`, this raises the change notification only when the status
        /// actually changes.
        /// </summary>
        public ExperimentStatus ExperimentStatus
        {
            get
            {
                return _experimentStatus;
            }

            set
            {
                if (ExperimentStatus != value)
                {
                    _experimentStatus = value;
                    OnPropertyChanged("ExperimentStatus");
                }
            }
        }

        public bool ArePagesValid
        {
            get
            {
                return _arePagesValid;
            }

            set
            {
                if (value != _arePagesValid)
                {
                    _arePagesValid = value;
                    OnPropertyChanged("ArePagesValid");
                }
            }
        }

        /// <summary>
        /// Read straight from the current page; nothing in this file raises a change notification
        /// for it.
        /// </summary>
        public string StepHeadline
        {
            get
            {
                return CurrentPage.DisplayName;
            }
        }

        public RalsatraCommand BackCommand { get; private set; }

        public RalsatraCommand NextCommand { get; private set; }

        public RalsatraCommand SaveCommand { get; private set; }

        public RalsatraCommand SaveAsCommand { get; private set; }

        public RalsatraCommand StopCommand { get; set; }

        public RalsatraCommand StartCommand { get; set; }

        public bool IsSaved
        {
            get
            {
                return _isSaved;
            }

            set
            {
                if (_isSaved != value)
                {
                    _isSaved = value;
                    OnPropertyChanged("IsSaved");
                }
            }
        }

        public bool HasUnsavedChanges
        {
            get
            {
                return _hasUnsavedChanges;
            }

            set
            {
                if (_hasUnsavedChanges != value)
                {
                    _hasUnsavedChanges = value;
                    OnPropertyChanged("HasUnsavedChanges");
                }
            }
        }

        /// <summary>
        /// `FileName` is derived from this path, so both notifications are raised. The path is also
        /// pushed into the experiment's `ExperimentFile`.
        /// </summary>
        public string FilePath
        {
            get
            {
                return _filePath;
            }

            set
            {
                _filePath = value;
                OnPropertyChanged("FilePath");
                OnPropertyChanged("FileName");
                _qchtExperiment.ExperimentFile = _filePath;
            }
        }

        /// <summary>
        /// Recomputed from the path only while `IsSaved` is true, for example a path of
        /// `C:\runs\plate1.exp` gives `plate1.exp`. Otherwise the last cached `_fileName` is
        /// returned unchanged.
        /// </summary>
        public string FileName
        {
            get
            {
                if (IsSaved)
                {
                    _fileName = Path.GetFileName(_filePath);
                }

                return _fileName;
            }
        }

        /// <summary>
        /// Always raises the change notification, even when the value is unchanged.
        /// </summary>
        public bool IsStopEnabled
        {
            get
            {
                return _isStopEnabled;
            }

            set
            {
                _isStopEnabled
                    = value;
                OnPropertyChanged("IsStopEnabled");
            }
        }

        /// <summary>
        /// Pairs each command with its execute and can-execute handlers. The command properties
        /// stay null until this runs.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.BackCommand
                = new RalsatraCommand(
                this, 
                this.OnBackCommandExecute, 
                this.OnBackCommandCanExecute);
            
            this.NextCommand
                = new RalsatraCommand(
                this,
                this.OnNextCommandExecute,
                this.OnNextCommandCanExecute);

            this.SaveCommand
                = new RalsatraCommand(
                this,
                this.OnSaveCommandExecute,
                this.OnSaveCommandCanExecute);

            this.SaveAsCommand
                = new RalsatraCommand(
                this,
                this.OnSaveAsCommandExecute,
                this.OnSaveAsCommandCanExecute);

            this.StopCommand
                = new RalsatraCommand(
                 this,
                StopCommandExecute,
                StopCommandCanExecute);

            this.StartCommand
                = new RalsatraCommand(
                 this,
                StartCommandExecute,
                StartCommandCanExecute);
        }

        /// <summary>
        /// Handles Back in one of three ways. It leaves the page when the worktable page is
        /// inactive or its view is disabled. At the first socket it can leave the page after a
        /// confirmation. Otherwise it moves the socket selection back by one.
        /// </summary>
        private void OnBackCommandExecute(EmptyCommandArgument arguments)
        {
            // By operator precedence this is `!IsPageActive || (IsPageActive && !IsViewEnabled)`,
            // which is true when the worktable page is inactive or its view is disabled.
            if (!WorktableViewModel.IsPageActive || WorktableViewModel.IsPageActive && !WorktableViewModel.IsViewEnabled)
            {
                MoveToPreviousPageCommand.Execute(arguments);
                return;
            }
            else if (WorktableViewModel.IsPageActive && WorktableViewModel.SortedSockets.Count > 0 && WorktableViewModel.SortedSockets[0].IsSelected)
            {
                // The confirmation is offered only before a run. While the experiment is Running
                // or Completed, Back on the first socket does nothing.
                if ((ExperimentStatus != ExperimentStatus.Running) && (ExperimentStatus != ExperimentStatus.Completed))
                {
                    var message = new RalsatraMessage(MessageKeys.WorkTable_Recompute_wrn);
                    IConfirmationDialogViewModel confirmationDialog
                           = Container.Resolve<IConfirmationDialogViewModel>();
                    var confirmationResult = confirmationDialog.ShowConfirmation(message, DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels.Confirmation_lbl);
                    // Both the warning and the user's choice are logged, whatever the answer.
                    GetLogger().Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Information, RalsatraLogCategory.Diagnostics, message);
                    GetLogger().Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Information, RalsatraLogCategory.Diagnostics, new RalsatraMessage(QIACubeHT.Resources.LogMessages.MessageKeys.UserSelection_log, new object[] { confirmationResult }));
                    if (confirmationResult == System.Windows.MessageBoxResult.OK)
                    {
                        MoveToPreviousPageCommand.Execute(arguments);
                        // The worktable is cleared after the page change only when the user
                        // confirmed. A cancelled dialog leaves the page and worktable untouched.
                        WorktableViewModel.Worktable = null;
                        this.UpdatePageEnability();
                        return;
                    }
                }
            }
            else if (this.WorktableViewModel.IsPageActive && this.WorktableViewModel.Worktable != null)
            {
                // Nothing happens unless at least one socket has a sample type other than NA.
                RalsatraObservableList<SocketTO> sockets = this.WorktableViewModel.Worktable.Sockets;
                if (sockets.Any((s4) => s4.SampleType != SampleTypes.NA))
                {
                    List<SocketTO> sortedSockets = this.WorktableViewModel.SortedSockets;
                    RalsatraObservableList<SocketTO> SocketList = this.WorktableViewModel.Worktable.Sockets;

                    // Finds where, in the sorted order, the first non-NA socket (taken in
                    // `Worktable.Sockets` order) sits. If it is at sorted index 3, sorted socket 2
                    // becomes selected. An index of 0 or less selects nothing.
                    int selectsockets = sortedSockets.IndexOf(SocketList.Where(p => p.SampleType != SampleTypes.NA).First());
                    if (selectsockets > 0)
                    {
                        this.WorktableViewModel.SortedSockets[selectsockets - 1].IsSelected = true;
                        this.ReevaluateCommandsCanExecute();
                    }
                }
            }
        }

        /// <summary>
        /// Back is disabled only on the setup page. Every other page allows it.
        /// </summary>
        private bool OnBackCommandCanExecute(EmptyCommandArgument arguments)
        {
            if (this.CurrentPage is SetupViewModel)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles Next by first deciding whether to change page, then, while the worktable page is
        /// active, moving the socket selection forward by one.
        /// </summary>
        private void OnNextCommandExecute(EmptyCommandArgument arguments)
        {
            // Duplicates are removed, so `sockets` holds each socket once. When
            // `SortedSockets.Count` is above zero it has at least one element, and the
            // last-element index is valid.
            List<SocketTO> sockets = this.WorktableViewModel.SortedSockets.Distinct().ToList<SocketTO>();
            // The page changes when the worktable page is inactive, or when it is valid, has
            // sockets and its last distinct socket is already selected.
            if (!WorktableViewModel.IsPageActive || WorktableViewModel.IsPageActive && WorktableViewModel.IsPageValid && WorktableViewModel.SortedSockets.Count > 0 && sockets[sockets.Count - 1].IsSelected)
            {
                MoveToNextPageCommand.Execute(arguments);
            }
            else if (CurrentPage is WorkTableViewModel && !this.WorktableViewModel.IsViewEnabled && ExperimentStatus == ExperimentStatus.Completed)
            {
                MoveToNextPageCommand.Execute(arguments);
            }

            // This runs after any page move above, so it checks `IsPageActive` as it stands after
            // that move.
            if (this.WorktableViewModel.IsPageActive && this.WorktableViewModel.Worktable != null)
            {
                if (this.WorktableViewModel.Worktable.Sockets.Any(p => p.SampleType != SampleTypes.NA))
                {
                    List<SocketTO> sortedSockets = this.WorktableViewModel.SortedSockets;
                    RalsatraObservableList<SocketTO> SocketList = this.WorktableViewModel.Worktable.Sockets;
                  
                    // This uses the same lookup as Back: the sorted index of the first non-NA
                    // socket in `Worktable.Sockets` order.
                    int selectsockets = sortedSockets.IndexOf(SocketList.Where(p => p.SampleType != SampleTypes.NA).First());
                    // When the first socket flag is set, the found socket itself is selected
                    // rather than the one after it.
                    if (this.WorktableViewModel.IsFirstSocketSelected)
                    {
                        this.WorktableViewModel.SortedSockets[selectsockets].IsSelected = true;
                    }
                    else
                    {
                        // The bounds check stops selection at the end. With 5 sorted sockets,
                        // index 2 selects index 3, while index 4 selects nothing.
                        if (selectsockets + 1 < this.WorktableViewModel.SortedSockets.Count)
                        {
                            this.WorktableViewModel.SortedSockets[selectsockets + 1].IsSelected = true;
                            this.ReevaluateCommandsCanExecute();
                        }
                    }
                }
            }
        }
    }
}
