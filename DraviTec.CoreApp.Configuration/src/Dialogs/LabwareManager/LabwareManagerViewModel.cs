/*
 * Runs a three-step wizard for adapters, plates and tubes that tracks pending labware availability
 * edits and saves them through a core engine proxy. Each step's FilterResultsViewModel holds a
 * LabwareToBeSaved collection. When one of those collections changes while any of them has items,
 * the shared _isSave flag is set. That flag enables Save and Cancel, and it makes Back, Next and
 * page switching ask the user to discard or keep the edits. OnPrepare resolves the event
 * aggregator and dialogs that OnActivate, OnDeactivate and OnRelease later use, so it must run
 * first. Save and reset act only on the step whose StepLabel matches the current page.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Adapter;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Plates;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Tubes;
using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Configuration.Resources;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Labware;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager
{
    /// <summary>
    /// Implementation of Wizard Window for Labware Manager screen
    /// </summary>
    public class LabwareManagerViewModel : FixedWizardViewModelBase, ILabwareManagerViewModel
    {
        /// <summary>
        /// Step view models, each owning a FilterResultsViewModel with its own pending-edits
        /// collection; they are also registered as the wizard's fixed pages.
        /// </summary>
        IAdapterViewModel _adapterViewModel;
        IPlatesViewModel _platesViewModel;
        ITubesViewModel _tubesViewModel;

        /// <summary>
        /// Dialog view models resolved in OnPrepare; they stay null until then.
        /// </summary>
        IErrorDialogViewModel _errorDialog;
        IInformationDialogViewModel _infoDialog;
        /// <summary>
        /// Backing field for IsInvalid; it is true unless all three pages report valid.
        /// </summary>
        private bool _isInvalid;
        /// <summary>
        /// Dirty flag shared by the whole wizard. Collection changes set it; a successful save, a
        /// reset or a confirmed discard clears it. It gates Save and Cancel, blocks navigation
        /// through CanMove, and is reported to the persistence-check and experiment-valid events.
        /// </summary>
        private bool _isSave;

        /// <summary>
        /// Assigned in OnPrepare; later lifecycle methods dereference it, so they depend on
        /// OnPrepare having run.
        /// </summary>
        private IEventAggregator _eventAggregator;
        private RalsatraCommand _backCommand;
        private RalsatraCommand _nextCommand;
        private RalsatraCommand _saveCommand;
        private RalsatraCommand _cancelCommand;

        public LabwareManagerViewModel(IUnityContainer container, IAdapterViewModel adapterViewModel, IPlatesViewModel platesViewModel, ITubesViewModel tubesViewModel)
            : base(container)
        {
            // Builds the four wizard commands; Back and Next wrap the base navigation commands
            // with the unsaved-changes check in CanMove.
            CreateLocalCommands();

            _adapterViewModel = adapterViewModel;

            _platesViewModel = platesViewModel;

            _tubesViewModel = tubesViewModel;

            _isSave = false;
            // Starts invalid; OnPagesValidationStateChanged clears this only when all three pages
            // are valid.
            IsInvalid = true;
            DisplayName = Resources.Labels.LabwareManagerTabItemHeader_ti;
        }

        /// <summary>
        ///  Provide the basic logic for preparing Labware Browser from Investigator.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Services resolved at prepare time rather than in the constructor; the dialogs are
            // used by save, error and reset paths.
            _eventAggregator = Container.Resolve<IEventAggregator>();
            _infoDialog = Container.Resolve<IInformationDialogViewModel>();
            _errorDialog = Container.Resolve<IErrorDialogViewModel>();

            var sessionController = Container.Resolve<Ralsatra.ApplicationFramework.Foundation.Composite.Security.ISessionController>();

            // While dirty, the handler adds this tab's header to the event's unsaved list; while
            // clean it adds nothing.
            _eventAggregator.GetEvent<ExperimentValidEvent>().Subscribe(OnCloseApplication);

            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);

            // Activation needs both an active session and the view permission.
            // OnExclusiveDisplayEvent can later overwrite this value while the tab is inactive.
            UserCanActivate = sessionController.IsSessionActive && sessionController.CurrentUserHasPermission(SecuredPermissions.ViewLabwareManagerTabPermission);
        }

        /// <summary>
        /// Provide the basic logic for activating Labware Manager from Investigator.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserReport, new RalsatraMessage(LogMessages.MessageKeys.LabwareBrowser_OnActivate_msg, DisplayName));

            // One handler is attached to all three collections, and it checks all three counts, so
            // a change in any step re-evaluates the combined state. OnDeactivate detaches the same
            // handlers.
            _adapterViewModel.FilterResultsViewModel.LabwareToBeSaved.CollectionChanged += LabwareToBeSaved_CollectionChanged;
            _platesViewModel.FilterResultsViewModel.LabwareToBeSaved.CollectionChanged += LabwareToBeSaved_CollectionChanged;
            _tubesViewModel.FilterResultsViewModel.LabwareToBeSaved.CollectionChanged += LabwareToBeSaved_CollectionChanged;

            // These subscriptions exist only while active. CanMove publishes
            // DeactivateLabwareManagerEvent and reads the outcome back through _isSave, so the
            // handler must be subscribed for navigation to prompt the user.
            _eventAggregator.GetEvent<DeactivateLabwareManagerEvent>().Subscribe(OnDeactivateLabwareManagerEvent);
            _eventAggregator.GetEvent<PersistenceCheckEvent>().Subscribe(OnPersistenceCheckEvent);
        }

        /// <summary>
        /// Provide the basic logic for deactivating labware manager from Investigator.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            _adapterViewModel.FilterResultsViewModel.LabwareToBeSaved.CollectionChanged -= LabwareToBeSaved_CollectionChanged;
            _platesViewModel.FilterResultsViewModel.LabwareToBeSaved.CollectionChanged -= LabwareToBeSaved_CollectionChanged;
            _tubesViewModel.FilterResultsViewModel.LabwareToBeSaved.CollectionChanged -= LabwareToBeSaved_CollectionChanged;

            IEventAggregator eventAggregator = Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<DeactivateLabwareManagerEvent>().Unsubscribe(OnDeactivateLabwareManagerEvent);

            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserReport, new RalsatraMessage(LogMessages.MessageKeys.LabwareBrowser_OnDeactivate_msg, DisplayName));

            _eventAggregator.GetEvent<PersistenceCheckEvent>().Unsubscribe(OnPersistenceCheckEvent);
        }

        /// <summary>
        /// Removes the ExclusiveDisplayEvent subscription made in OnPrepare.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
        }

        //#####Properties
        public bool IsInvalid
        {
            get { return _isInvalid; }
            set
            {
                // Raises PropertyChanged only when the value actually changes.
                if (_isInvalid != value)
                {
                    _isInvalid = value;
                    OnPropertyChanged(PropertyName.IsInvalid);
                }
            }
        }

        //#####Command#####

        /// <summary>
        /// Gets the back command.
        /// </summary>
        /// <value>The back command.</value>
        public RalsatraCommand BackCommand
        {
            get { return _backCommand; }
            private set { _backCommand = value; }
        }

        /// <summary>
        /// Gets the next command.
        /// </summary>
        /// <value>The next command.</value>
        public RalsatraCommand NextCommand
        {
            get { return _nextCommand; }
            private set { _nextCommand = value; }
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <value>The save command.</value>
        public RalsatraCommand SaveCommand
        {
            get { return _saveCommand; }
            private set { _saveCommand = value; }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public RalsatraCommand CancelCommand
        {
            get { return _cancelCommand; }
            private set { _cancelCommand = value; }
        }

        /// <summary>
        /// Determines whether [is check persisted state required] [the specified args to be added].
        /// </summary>
        /// <param name="args">The args to be added.</param>
        private void OnPersistenceCheckEvent(PersistenceCheckEventArgs args)
        {
            // Registers this tab's header so whoever publishes the check can list it as holding
            // unsaved work; nothing is added when clean.
            if (_isSave)
            {
                args.AddDialog(Resources.Labels.LabwareManagerTabItemHeader_ti);
            }
        }

        /// <summary>
        /// Determines whether this instance can move.
        /// </summary>
        private bool CanMove()
        {
            // When dirty, publishes the deactivate event; OnDeactivateLabwareManagerEvent prompts
            // the user and clears _isSave on OK. The result then comes from _isSave, not from the
            // args: after OK the method returns true; after Cancel _isSave stays true and it
            // returns false.
            if (_isSave)
            {
                DeactivateLabwareManagerEventArguments args = new DeactivateLabwareManagerEventArguments();
                Container.Resolve<IEventAggregator>().GetEvent<DeactivateLabwareManagerEvent>().Publish(args);

                return !_isSave;
            }
            return true;
        }
      
        /// <summary>
        /// Labwares to be saved_s the collection changed.
        /// </summary>
        private void LabwareToBeSaved_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This only ever sets the flag. For example, with one pending plate and no pending
            // adapters or tubes the flag becomes true. An event that leaves all three empty, such
            // as Clear after a save, leaves _isSave as it is; clearing is done explicitly by the
            // save and reset paths.
            if (_adapterViewModel.FilterResultsViewModel.LabwareToBeSaved.Count > 0 || _platesViewModel.FilterResultsViewModel.LabwareToBeSaved.Count > 0 || _tubesViewModel.FilterResultsViewModel.LabwareToBeSaved.Count > 0)
            {
                _isSave = true;
                ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Handler for ExperimentValidEvent. It reports this tab as unsaved only while dirty.
        /// </summary>
        private void OnCloseApplication(ExperimentValidEventArgs args)
        {
            if (_isSave)
            {
                args.UnsavedDialogList.Add(Resources.Labels.LabwareManagerTabItemHeader_ti);
            }
        }

        /// <summary>
        /// Called when [exclusive display event].
        /// </summary>
        /// <param name="args">The <see cref="DraviTec.CoreApp.Infrastructure.Events.ExclusiveDisplayEventArgs"/> instance containing the event data.</param>
        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Applied only while inactive, so the tab currently shown is not switched off by an
            // exclusive display request.
            if (!IsActive)
            {
                UserCanActivate = args.EnableAccess;
            }
        }

        /// <summary>
        /// Each command pairs an execute delegate with a can-execute delegate;
        /// ReevaluateCommandsCanExecute refreshes all four.
        /// </summary>
        private void CreateLocalCommands()
        {
            BackCommand = new RalsatraCommand(this, BackCommandExecute, BackCommandCanExecute);
            NextCommand = new RalsatraCommand(this, NextCommandExecute, NextCommandCanExecute);
            SaveCommand = new RalsatraCommand(this, SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new RalsatraCommand(this, CancelCommandExecute, CancelCommandCanExecute);
        }

        /// <summary>
        /// Execution of save command
        /// </summary>
        private void SaveCommandExecute(EmptyCommandArgument args)
        {
            // A proxy is resolved per save and closed in the finally block, whether the save
            // succeeds, fails or throws a handled exception.
            ICoreEngineLabwareManagementProxy labwareManagement = Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                using (new WaitCursorBlock())
                {
                    // Built up front and shown by whichever branch's save returns false.
                    RalsatraMessage ralsatraMessage = new RalsatraMessage(ErrorMessages.MessageKeys.LabwareManager_SaveFailed_msg);

                    // Only the step currently displayed is saved; pending edits in other steps
                    // stay in their collections. If the label matches no step, nothing is saved,
                    // but the proxy is still closed.
                    if (CurrentPage.StepLabel.Equals(Resources.Labels.AdapterName_lbl))
                    {
                        // Adapters are saved and reloaded with FilterOption.AdaptersTubes. On a
                        // true result the pending list and flag are cleared, the commands are
                        // refreshed, and the grid is re-bound from a fresh GetAvailableLabware
                        // call.
                        if (labwareManagement.SaveLabwareAvailability(_adapterViewModel.FilterResultsViewModel.LabwareToBeSaved.ToList(), FilterOption.AdaptersTubes))
                        {
                            _adapterViewModel.FilterResultsViewModel.LabwareToBeSaved.Clear();
                            _isSave = false;
                             ReevaluateCommandsCanExecute();
                            _adapterViewModel.FilterResultsViewModel.RebindLastSavedData(labwareManagement.GetAvailableLabware(FilterOption.AdaptersTubes));
                        }
                        else
                        {
                            // On a false result the pending items and _isSave are kept, so Save
                            // stays enabled for a retry.
                            _errorDialog.ShowError(ralsatraMessage, Resources.Labels.ErrorDialog_HeaderName_lbl);
                            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserReport, ralsatraMessage);
                        }
                    }
                    else if (CurrentPage.StepLabel.Equals(Resources.Labels.PlatesName_lbl))
                    {
                        // Same sequence as the adapter branch, using FilterOption.Plates for both
                        // the save and the reload.
                        if (labwareManagement.SaveLabwareAvailability(_platesViewModel.FilterResultsViewModel.LabwareToBeSaved.ToList(), FilterOption.Plates))
                        {
                            _platesViewModel.FilterResultsViewModel.LabwareToBeSaved.Clear();
                            _isSave = false;
                            ReevaluateCommandsCanExecute();
                            _platesViewModel.FilterResultsViewModel.RebindLastSavedData(labwareManagement.GetAvailableLabware(FilterOption.Plates));
                        }
                        else
                        {
                            _errorDialog.ShowError(ralsatraMessage, Resources.Labels.ErrorDialog_HeaderName_lbl);
                            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserReport, ralsatraMessage);
                        }
                    }
                    else if (CurrentPage.StepLabel.Equals(Resources.Labels.TubesName_lbl))
                    {
                        // Same sequence as the adapter branch, using FilterOption.Tubes for both
                        // the save and the reload.
                        if (labwareManagement.SaveLabwareAvailability(_tubesViewModel.FilterResultsViewModel.LabwareToBeSaved.ToList(), FilterOption.Tubes))
                        {
                            _tubesViewModel.FilterResultsViewModel.LabwareToBeSaved.Clear();
                            _isSave = false;
                            ReevaluateCommandsCanExecute();
                            _tubesViewModel.FilterResultsViewModel.RebindLastSavedData(labwareManagement.GetAvailableLabware(FilterOption.Tubes));
                        }
                        else
                        {
                            _errorDialog.ShowError(ralsatraMessage, Resources.Labels.ErrorDialog_HeaderName_lbl);
                            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserReport, ralsatraMessage);
                        }
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_FailedOnSave_msg));
            }
            catch (CommunicationException ex)
            {
                HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_FailedOnSave_msg));
            }
            catch (TimeoutException ex)
            {
                HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_FailedOnSave_msg));
            }
            finally
            {
                // Runs on every exit path, including the exceptions handled above.
                CloseConnection(labwareManagement);
            }
        }

        /// <summary>
        /// Fail safe way to close proxy connections
        /// </summary>
        /// <param name="proxy"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "TK: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // Skips a null proxy; otherwise the shared ProxyCloseConnection helper does the close
            // and logs through this view model's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        /// <summary>
        /// Writes the exception to the exception log, shows the user-facing message, then records
        /// that message as a user report.
        /// </summary>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            GetLogger().Log(RalsatraLogCategory.ExceptionOccured, ex);
            _errorDialog.ShowError(errorMessage, Resources.Labels.ErrorDialog_HeaderName_lbl);
            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserReport, errorMessage);
        }

        private void CancelCommandExecute(EmptyCommandArgument args)
        {
            // Yes discards the current step's pending edits through ResetLastSaveData; No leaves
            // both the edits and _isSave untouched.
            MessageBoxResult messageBoxResult = Container.Resolve<IConfirmationDialogViewModel>().ShowConfirmation(new RalsatraMessage(Messages.MessageKeys.LabwareManager_SaveChanges_msg), Resources.Labels.InformationDialog_HeaderName_lbl, ConfirmationDialogType.YesNo);

            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserReport, new RalsatraMessage(Messages.MessageKeys.LabwareManager_SaveChanges_msg));
            // Logs the user's answer next to the question shown.
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInput, new RalsatraMessage(LogMessages.MessageKeys.UserInput_msg, messageBoxResult));

            if (messageBoxResult == MessageBoxResult.Yes)
            {
                ResetLastSaveData();
            }
        }

        /// <summary>
        /// Called synchronously when CanMove publishes the event. When clean it does nothing, so
        /// the args keep their default state.
        /// </summary>
        private void OnDeactivateLabwareManagerEvent(DeactivateLabwareManagerEventArguments args)
        {
            if (_isSave)
            {
                RalsatraMessage ralsatraMessage = new RalsatraMessage(Messages.MessageKeys.LabwareManager_UnsavedChanges_msg);

                var returnValue = Container.Resolve<IConfirmationDialogViewModel>().ShowConfirmation(ralsatraMessage, Resources.Labels.ConfirmationDialog_HeaderName_lbl, ConfirmationDialogType.OkCancel);

                // OK discards the current step's edits and clears the flag, which lets CanMove
                // return true. Any other answer sets CancelDeactivation and leaves _isSave set.
                if (returnValue == MessageBoxResult.OK)
                {
                    ResetLastSaveData();
                    _isSave = false;
                    ReevaluateCommandsCanExecute();

                    GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInput, ralsatraMessage);

                }
                else
                {
                    args.CancelDeactivation = true;
                }
            }
        }

        /// <summary>
        /// Asks the current step's FilterResultsViewModel to restore its last saved data. The dirty
        /// flag is then cleared even when the label matched no step.
        /// </summary>
        public void ResetLastSaveData()
        {
            if (CurrentPage.StepLabel.Equals(Resources.Labels.AdapterName_lbl))
            {
                _adapterViewModel.FilterResultsViewModel.ResetLastSaveData();
            }
            else if (CurrentPage.StepLabel.Equals(Resources.Labels.PlatesName_lbl))
            {
                _platesViewModel.FilterResultsViewModel.ResetLastSaveData();
            }
            else if (CurrentPage.StepLabel.Equals(Resources.Labels.TubesName_lbl))
            {
                _tubesViewModel.FilterResultsViewModel.ResetLastSaveData();
            }

            _isSave = false;
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// CanMove runs first and may prompt; the base navigation runs only if the wizard was clean
        /// or the user chose to discard.
        /// </summary>
        private void BackCommandExecute(EmptyCommandArgument args)
        {

            if (CanMove())
            {
                MoveToPreviousPageCommand.Execute(null);
            }
        }

        /// <summary>
        /// Same guard as Back, then forwards to the base move-next command.
        /// </summary>
        private void NextCommandExecute(EmptyCommandArgument args)
        {

            if (CanMove())
            {
                MoveToNextPageCommand.Execute(null);
            }
        }

        /// <summary>
        /// Save and Cancel are enabled only while there are unsaved edits.
        /// </summary>
        private bool SaveCommandCanExecute(EmptyCommandArgument arguments)
        {
            return _isSave;
        }

        private bool CancelCommandCanExecute(EmptyCommandArgument arguments)
        {
            return _isSave;
        }

        /// <summary>
        /// Back and Next mirror the base navigation commands. The unsaved-changes prompt happens at
        /// execute time, not here.
        /// </summary>
        private bool BackCommandCanExecute(EmptyCommandArgument args)
        {
            return MoveToPreviousPageCommand.CanExecute(args);
        }

        private bool NextCommandCanExecute(EmptyCommandArgument args)
        {
            return MoveToNextPageCommand.CanExecute(args);
        }

        /// <summary>
        /// Called when [register fixed page view models].
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            // Registration order sets the page order: adapters, plates, tubes.
            AddFixedPageViewModel(_adapterViewModel);
            AddFixedPageViewModel(_platesViewModel);
            AddFixedPageViewModel(_tubesViewModel);
        }

        /// <summary>
        /// Called when [finish].
        /// </summary>
        protected override void OnFinishWizard()
        {
            // not used for fixed pages
        }

        /// <summary>
        /// Recomputed from scratch each time: set true, then cleared only if all three pages are
        /// valid. For example, if plates alone is invalid, IsInvalid stays true.
        /// </summary>
        protected override void OnPagesValidationStateChanged()
        {
            base.OnPagesValidationStateChanged();
            this.IsInvalid = true;
            if (_adapterViewModel.IsPageValid && _platesViewModel.IsPageValid && _tubesViewModel.IsPageValid)
            {
                this.IsInvalid = false;
            }
            ReevaluateCommandsCanExecute();
        }

        protected override bool CanMoveToPage(IWizardPageViewModel targetPage)
        {
            // CanMove is evaluated first, so a dirty wizard prompts before the base check. If the
            // user cancels, the && short-circuits and the base check is skipped.
            return CanMove() && base.CanMoveToPage(targetPage);
        }

        /// <summary>
        /// Implementation of reevaluate command can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The base refreshes its own commands; the four local commands are raised too so their
            // enablement follows changes to _isSave and validity.
            base.ReevaluateCommandsCanExecute();
            SaveCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
            NextCommand.RaiseCanExecuteChanged();
            BackCommand.RaiseCanExecuteChanged();
        }
    }
}
