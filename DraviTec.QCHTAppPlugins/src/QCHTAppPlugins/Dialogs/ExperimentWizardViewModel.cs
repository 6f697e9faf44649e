/*
 * Drives the experiment wizard: the setup page is the one fixed page, and the plate selection,
 * plate assignment, worktable and run pages are added as flexible pages in that order. Navigation
 * checks combine this class's own rules with the base class's rules. The wizard subscribes to
 * event aggregator events at two points: the OnPrepare subscriptions are never removed here, while
 * each of the ten OnActivate subscriptions is removed in OnDeactivate. Activation and deactivation
 * also keep the controller's active flag and experiment status in line with this wizard.
 * Deactivating may roll the wizard back from the run page to the worktable.
 */
namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.Events;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using SavePlateEvent = DraviTec.QCHTAppPlugins.QIACubeHT.Events.SavePlateEvent;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.CommonDialogs;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;

    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
    using System.Windows;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.ObjectModel.Settings.User;
    using System.Linq;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using Ralsatra.ApplicationFramework.Presentation;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Exceptions;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using System.Reflection;
    using Ralsatra.ApplicationFramework.Foundation;


    /// <summary>
    /// Experiment Wizard ViewModel.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required")]
    public partial class ExperimentWizardViewModel : FlexibleWizardViewModelBase, IExperimentWizardViewModel
    {
        #region Fields

        private const string ExperimentFileFilter = "Experiment (*.qpmx)";
        private const string TemplateFileFilter = "Template (*.qpmt)";
        private readonly IUnityContainer container;
        private Uri experimentUri;
        /// <summary>
        /// Experiment controller that this wizard reads and updates: its active flag, experiment
        /// status, file path, undo manager and run state.
        /// </summary>
        private IQIACubeHTController qcht;
        /// <summary>
        /// The only fixed page registered in OnRegisterFixedPageViewModels.
        /// </summary>
        private ISetupViewModel setupVM;
        /// <summary>
        /// The first of the four flexible pages added in OnPrepare; the worktable and run pages
        /// come third and fourth.
        /// </summary>
        private IPlateSelectionViewModel plateSelectionVM;
        private IPlateAssignmentViewModel plateAssignmentVM;
        private IWorkTableViewModel workTableVM;
        private IEventAggregator eventAggregator;
        private IErrorDialogViewModel errorDialogViewModel;
        private DraviTec.CoreApp.ObjectModel.DataType.ExperimentStatus experimentStatus;
        private IFileOptionsViewModel fileOptionsViewModel;
        private IExtendedSaveFileDialogViewModel saveFileDialogViewModel;
        /// <summary>
        /// Supplies InstrumentState, which OnPrepare checks, and stores ActiveExperimentStatus,
        /// which OnActivate writes.
        /// </summary>
        private IGlobalVariableService instrumentService;
        private IAuditTrailRepositoryProxy auditTrailRepositoryProxy;
        private bool isExperimentLoaded;
        private bool isTemplate;
        private bool isSaveRequested;
        private string experimentPath;
        private string experimentName;
        private bool arePagesValid;
        private bool canSave;
        private bool areCommandsEnabled;
        /// <summary>
        /// OnPrepare only ever clears this flag when the instrument is offline; it never sets it to
        /// true.
        /// </summary>
        private bool isRunButtonEnabled;
        private IMostRecentlyUsedService mostRecentlyUsedService;
        private bool isLimsRequestSent;
        private bool isCoreEngineAvailable;
        private ICoreEngineRobotAccessProxy coreEngineRobotAccessProxy;
        private IRunViewModel runVM;
        private DraviTec.Common.Infrastructure.Instrument instrument;
        private bool isWorktableVisible;
        private ValidateFileDialogSelectedPathEventArgs validateFileDialogSelectedPathEventArgs;
        private RalsatraCommand saveCommand;
        private RalsatraCommand saveAsCommand;
        private RalsatraCommand saveAsTemplateCommand;
        private RalsatraCommand printCommand;
        private RalsatraCommand exportCommand;
        private RalsatraCommand closeCommand;

        #endregion

        #region Methods

        /// <summary>
        /// External classes can call this method to register fixed pages.
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            // The setup page is the single fixed page, so it is registered ahead of the flexible
            // pages that OnPrepare adds.
            AddFixedPageViewModel(this.setupVM);
        }

        /// <summary>
        /// Called when wizard finishes.
        /// The wizard finishes when the Finish button is clicked while the final
        /// wizard pages (usually flexible pages) are being displayed.
        /// </summary>
        protected override void OnFinishWizard()
        {
        }

        /// <summary>
        /// This method can be called to determine whether the specified wizard
        /// page can be navigated to, based upon the current state of the current
        /// wizard page and the specified target page.
        /// </summary>
        /// <param name="targetPage">The wizard page to be navigated to.</param>
        /// <returns>True if the specified target wizard page can be navigated to from
        /// the current page.</returns>
        protected override bool CanMoveToPage(IWizardPageViewModel targetPage)
        {
            // Both rules must allow the move, and the && short-circuits, so the base check is
            // skipped whenever CanMove returns false.
            return CanMove(targetPage) && base.CanMoveToPage(targetPage);
        }

        /// <summary>
        /// This method can be called to determine whether the wizard can be
        /// navigated back from the current page.
        /// </summary>
        /// <returns>True if an experiment can be navigated back from the current page.</returns>
        protected override bool CanMoveToPreviousPage()
        {
            // Going back requires both this class's command check and the base check; a false from
            // the first skips the second.
            return CanMoveToPreviousPageCommand() && base.CanMoveToPreviousPage();
        }

        /// <summary>
        /// Called when the wizard is being prepared to run.
        /// </summary>
        protected override void OnPrepare()
        {
            // The base preparation runs first, so the page and event setup below builds on a
            // prepared base wizard.
            base.OnPrepare();

            // Detaches the load-experiment and load-from-template handlers, so once the wizard is
            // prepared those events no longer reach this instance.
            this.eventAggregator.GetEvent<LoadExperimentEvent>().Unsubscribe(this.LoadExperiment);
            this.eventAggregator.GetEvent<LoadExperimentFromTemplateEvent>().Unsubscribe(this.LoadExperimentFromTemplate);
            // These three subscriptions are not released in OnDeactivate, so they stay in force
            // across every later activate and deactivate cycle.
            this.eventAggregator.GetEvent<PersistenceCheckEvent>().Subscribe(OnPersistenceCheckEvent);
            this.eventAggregator.GetEvent<DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus.InstrumentStatusEvent>().Subscribe(InstrumentStatusUpdate);
            this.eventAggregator.GetEvent<SavePlateEvent>().Subscribe(OnSavePlate);

            // The order of these calls sets the page order: plate selection, plate assignment,
            // worktable, run.
            this.AddFlexiblePageViewModel(this.plateSelectionVM);
            this.AddFlexiblePageViewModel(this.plateAssignmentVM);
            this.AddFlexiblePageViewModel(this.workTableVM);
            this.AddFlexiblePageViewModel(this.runVM);

            //If Instrument status is "Offline" (i.e on experiment load), then disable start button
            //else, no point of disabling btn
            if (this.instrumentService.InstrumentState == DraviTec.Common.Infrastructure.InstrumentState.Offline)
            {
                // When the instrument is not offline, the flag keeps whatever value it already
                // had.
                this.isRunButtonEnabled = false;
            }

            this.SubscribeRunCompletedEvent();                
        }

        /// <summary>
        /// Called when the wizard is activated and asks the view model to fill
        /// any controls and/or update its fields based upon the current state of
        /// the application.
        /// </summary>
        protected override void OnActivate()
        {
            this.qcht.IsActiveExperiment = true;
            if (this.qcht.IsActiveExperiment)
            {
                // Copies this wizard's ExperimentStatus to both the global variable service and
                // the controller, so both report the same status before the base activation runs.
                this.instrumentService.ActiveExperimentStatus = this.ExperimentStatus;
                this.qcht.ExperimentStatus = this.ExperimentStatus;
            }

            base.OnActivate();

            // Recomputes page validity so that the command re-evaluation at the end of this method
            // sees current values.
            this.UpdateArePagesValid();

            // Each of these ten subscriptions has a matching Unsubscribe in OnDeactivate, so an
            // instance holds one copy of each handler per activation.
            this.eventAggregator.GetEvent<SaveExperimentFromMenuEvent>().Subscribe(this.SaveExperimentFromMenu);
            this.eventAggregator.GetEvent<SaveAsExperimentFromMenuEvent>().Subscribe(this.SaveAsExperimentTemplateFromMenu);
            this.eventAggregator.GetEvent<UnsavedChangesEvent>().Subscribe(OnUnsavedChangesEvent);
            this.eventAggregator.GetEvent<ActivateStepEvent>().Subscribe(this.OnActivateStepEvent);
            this.eventAggregator.GetEvent<ActivatePlateAssignmentStepEvent>().Subscribe(this.OnActivatePlateAssignmentStep);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.OnCoreEngineNotAvailable);
            this.eventAggregator.GetEvent<DisableNextOnWorktableEvent>().Subscribe(this.OnWorkTableException);
            this.eventAggregator.GetEvent<Ralsatra.ApplicationFramework.Foundation.Composite.Security.SessionStateChangedEvent>().Subscribe(this.OnSessionStateChangedEvent);
            this.eventAggregator.GetEvent<SaveOutputPlateEvent>().Subscribe(OnSaveOutputPlateEvent);
            this.eventAggregator.GetEvent<RefreshPlateSelectionTOEvent>().Subscribe(UpdatePlateSelectionTO);

            // Worktable visibility is settled before the commands are re-evaluated.
            this.SetupWorktableVisibility();

            // Runs last, after activation, page validity and visibility are all updated, so
            // command enabled states reflect the final state.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Handles SaveOutputPlateEvent by writing the whole experiment back to the controller's
        /// current ExperimentPath, not to a newly chosen file.
        /// </summary>
        private void OnSaveOutputPlateEvent(EmptyEventArgument args)
        {
            try
            {
                // The handler is registered before the save call, so a SaveExperimentEvent
                // published during the save is delivered to it.
                this.eventAggregator.GetEvent<SaveExperimentEvent>().Subscribe(this.OnSaveExperimentToFileSystemSaveCommand);
                this.qcht.SaveExperimentToFileSystem(this.qcht.ExperimentPath);
            }
            catch (XmlSerializationServiceException serviceException)
            {
                // Only XmlSerializationServiceException is caught here; any other exception from
                // the save propagates to the publisher of the event.
                this.GetLogger().Log(RalsatraLogCategory.Exception, serviceException);
                RalsatraMessage message = new RalsatraMessage(MessageKeys.Experiment_SaveFailed_msg);
                string headerMessage = Labels.ErrorDialog_HeaderName_lbl;
                // The error dialog is resolved from the container when the failure happens, rather
                // than taken from the errorDialogViewModel field.
                IErrorDialogViewModel errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
                errorDialog.ShowError(message, headerMessage);
            }
        }            
        /// <summary>
        /// Called when the wizard is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            // The base deactivation runs before the controller flag and event subscriptions are
            // cleared.
            base.OnDeactivate();

            this.qcht.IsActiveExperiment = false;
            this.qcht.IsActiveExperiment = false;
            // Removes exactly the ten handlers that OnActivate added, so a later activation does
            // not deliver each event twice.
            this.eventAggregator.GetEvent<SaveExperimentFromMenuEvent>().Unsubscribe(this.SaveExperimentFromMenu);
            this.eventAggregator.GetEvent<SaveAsExperimentFromMenuEvent>().Unsubscribe(this.SaveAsExperimentTemplateFromMenu);
            this.eventAggregator.GetEvent<UnsavedChangesEvent>().Unsubscribe(OnUnsavedChangesEvent);
            this.eventAggregator.GetEvent<ActivateStepEvent>().Unsubscribe(this.OnActivateStepEvent);
            this.eventAggregator.GetEvent<ActivatePlateAssignmentStepEvent>().Unsubscribe(this.OnActivatePlateAssignmentStep);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineNotAvailable);
            this.eventAggregator.GetEvent<DisableNextOnWorktableEvent>().Unsubscribe(this.OnWorkTableException);
            this.eventAggregator.GetEvent<Ralsatra.ApplicationFramework.Foundation.Composite.Security.SessionStateChangedEvent>().Unsubscribe(this.OnSessionStateChangedEvent);
            this.eventAggregator.GetEvent<SaveOutputPlateEvent>().Unsubscribe(OnSaveOutputPlateEvent);
            this.eventAggregator.GetEvent<RefreshPlateSelectionTOEvent>().Unsubscribe(UpdatePlateSelectionTO);

            // Throws away the undo history, so undo steps recorded during this activation cannot
            // be applied after the wizard is left.
            this.qcht.UndoManager.InvalidateUndoItems();

            // The block is skipped only when a run has started and the worktable is also invalid;
            // for example, IsRunStarted true with IsWorktableInvalid false still enters it.
            if (!this.qcht.IsRunStarted || !this.qcht.IsWorktableInvalid)
            {
                // If the wizard is left on the run page while the status is still Undefined, it
                // moves back to the worktable page, clears its worktable and resets the
                // controller's run-page flag, so the next activation opens on the worktable.
                if (this.CurrentPage == this.runVM && this.ExperimentStatus == ExperimentStatus.Undefined)
                {
                    this.MoveToPage(this.CurrentPage, this.workTableVM);
                    this.workTableVM.Worktable = null;
                    this.qcht.IsRunPage = false;
                }
            }
        }

        #endregion
    }
}
