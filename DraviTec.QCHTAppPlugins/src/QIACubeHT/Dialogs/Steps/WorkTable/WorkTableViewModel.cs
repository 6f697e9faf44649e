/*
 * View model for the worktable step of the wizard, controlling when that step may be entered and
 * whether a run may be planned. OnPrepare subscribes to the core engine unsubscribe event and then
 * validates the page. OnActivate works through a fixed order of checks: it refuses entry during an
 * active run whose experiment has not started, then checks the instrument and kit, then subscribes
 * to core engine events. After that it either reloads an existing worktable or asks the
 * calibration service whether mandatory calibrations are valid. The outcome of these checks is
 * recorded in the isRunInProgress, isMandatoryCalibrationValid and
 * isMandatoryCalibrationFetchSuccess flags.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.Threading;

    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;

    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;

    /// <summary>
    /// The ViewModel of the WorkTable Page
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required")]
    [HasSelfValidation]
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        #region Fields

        private const string PlateType = "Plate";
        private const string TubeType = "Tube";
        private const string TipRackType = "TipRack";
        private const string Adapter = "-";

        private IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTables;
        private List<CalibrationWorkList> calibrationWorkLists;
        private Plate plate;
        private bool isReplanRequired;
        private bool isWorktableChanged;
        private bool isPlanInProgress;
        private bool isCalibrationScheduled;
        private bool isLoadingWorktable;
        private bool isSubscribed;
        /// <summary>
        /// Set false when the instrument check fails, set true when the experiment is already
        /// Finished, and otherwise taken from the calibration service. It is left unchanged when
        /// that service call throws a connection error.
        /// </summary>
        private bool isMandatoryCalibrationValid;
        /// <summary>
        /// True only after GetMandatoryCalibrationStatus returns. False after an endpoint,
        /// communication or timeout failure. Not touched on paths that return before the call.
        /// </summary>
        private bool isMandatoryCalibrationFetchSuccess;
        private SocketTO selectedSocket;
        private SocketTO previousSocket;
        private List<SocketTO> calibrationSockets;
        private WorkTableTO originalWorktable;
        private IGlobalVariableService globalVariableService;
        private IEventAggregator eventAggregator;
        private IBusyDialogViewModel busyDlgVM;
        private IWasteBottleViewModel wasteBottleViewModel;
        private ITipChuteViewModel tipChuteViewModel;
        private IFilterPlateViewModel filterPlateViewModel;
        private IFilterOutputPlateViewModel filterOutputPlateViewModel { get { return this._filterOutputPlateViewModel; } }
        private IInputPlateViewModel inputPlateViewModel;
        private IOutputPlateViewModel outputPlateViewModel;
        private IReagentViewModel reagentViewModel;
        private ITipRackViewModel tipRackViewModel;
        private IErrorDialogViewModel errorDlgVM;
        private TipRack tipRack;
        private WorktableSetup worktableSetup;
        private List<WorktableSocket> worktableSockets;
        private List<WorktableSocket> calibrationWorktableSockets;
        private List<WorktableSocket> plannedWorktableSockets;
        private RunConfiguration runConfiguration;
        private RunConfiguration savedRunConfiguration;
        /// <summary>
        /// Reset to null in the finally block of OnActivate, whether or not the calibration status
        /// fetch succeeded.
        /// </summary>
        private ICoreEngineCalibrationProxy calibrationProxy;
        private ICoreEngineLabwareManagementProxy labwareManagementProxy;
        private ICoreEngineRunPlanningProxy runPlanningProxy;
        private ICoreEngineRunControlProxy runControlProxy;
        private RalsatraObservableList<byte> positionIndices;
        /// <summary>
        /// Passed as the argument of the CoreEngineConnectionError message whenever the calibration
        /// status fetch fails.
        /// </summary>
        private RalsatraMessage closeRunMessage;
        /// <summary>
        /// True only when activation is refused because a run is in progress or paused while the
        /// active experiment has not started. Every other activation resets it to false.
        /// </summary>
        private bool isRunInProgress;
        private bool isWaitingForCoreEngine;
        /// <summary>
        /// Recreated on each activation.
        /// </summary>
        private AutoResetEvent waitEvent;
        private RalsatraCommand reloadCommand;
        private RalsatraCommand replanCommand;
        private IQIACubeHTController cubeController;

        #endregion Fields

#pragma warning restore SA1005 // Better readability

        #region Override Members

        #region Prepare

        /// <summary>
        /// Called to validate the ViewModel.
        /// NOTE: Called when being entered and just before leaving a page.
        ///       All pages that use a flow controller must define validation, even if blank.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Subscribed before Validate runs, so the handler is registered even when validation
            // reports errors.
            this.eventAggregator.GetEvent<UnsubscribeCoreEngineEvent>().Subscribe(UnSubscribeCoreEngineSynchronousEvent);

            // Validate runs both when the page is entered and just before it is left.
            this.Validate();
        }

        /// <summary>
        /// validates the instrument and kit
        /// </summary>
        private bool ValidateInstrument()
        {
            // The controller decides whether the instrument and kit combination is allowed. A
            // refusal is both logged and shown to the user with the same message key.
            if (false == this.Controller.ValidateInstrument())
            {
                //// Show an error message and exit this code..
                this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Standard, new RalsatraMessage(ErrorMessages.MessageKeys.Worktable_KitNotAllowed));
                this.errorDlgVM.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.Worktable_KitNotAllowed), Messages.Error);
                return false;
            }

            return true;
        }

        #endregion Prepare

        #region Activate

        /// <summary>
        /// Called when this ViewModel is becoming the current focus. 
        /// This method is invoked when the view or the container owning the view has gotten focus
        /// These are implementations that gets executed when this view model is activated which is being called when the view corresponding to this view model is about to made visible.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "XY : Required.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "ZW: Required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "ZW: Required")]
        protected override void OnActivate()
        {
            //// Call to base class FlexiblePage
            base.OnActivate();
            // A fresh AutoResetEvent starts unsignaled, so any wait on it blocks until something
            // sets it. Replacing it discards any signal left over from an earlier visit.
            this.waitEvent = new AutoResetEvent(false);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Standard, new RalsatraMessage(LogMessages.MessageKeys.ActivatedView_log, this.DisplayName));
            // Both RunInProgress and RunPaused count as an active run. If the run belongs to an
            // experiment that has already started, execution falls through and activation
            // continues normally.
            if (this.globalVariableService.InstrumentState.Equals(InstrumentState.RunInProgress) || this.globalVariableService.InstrumentState.Equals(InstrumentState.RunPaused))
            {
                //// Run has started. Restrict the access to worktable.
                if (globalVariableService.ActiveExperimentStatus.Equals(ExperimentStatus.NotStarted))
                {
                    this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Standard, new RalsatraMessage(ErrorMessages.MessageKeys.WorkTable_MoveToPlateAssignmentDuringRun));
                    this.errorDlgVM.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.WorkTable_MoveToPlateAssignmentDuringRun), Messages.Error);
                    this.isRunInProgress = true;
                    // Returning here skips the instrument check, the event subscriptions and the
                    // calibration fetch, so no state beyond isRunInProgress changes.
                    return;
                }
            }

            this.isRunInProgress = false;

            // Runs only once no blocking run was found, because a refused kit must stop the page
            // before any core engine events are subscribed.
            if (false == this.ValidateInstrument())
            {
                this.isMandatoryCalibrationValid = false;
                return;
            }

            //// Subscribe for Events
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.CheckCoreEngineStatus);
            // These subscriptions are made on every path that gets past the instrument check,
            // including the worktable reload path and the Finished path.
            this.eventAggregator.GetEvent<WorktablePlanCompletedEvent>().Subscribe(this.OnCompleteWorktablePlan);
            this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);

            //// If the execution result is "already executed"(= Complete), it is a second-time execution.
            if (this.Controller.ExperimentStatus != ExperimentStatus.Finished)
            {
                //// Check if we have an existing worktable (in case we went forward and then came back)
                //// or a saved worktable (in case we closed the steps and came back to the main screens)
                if (null != this.Worktable)
                {
                    // An existing worktable is reloaded only while on the run page or after the
                    // run has started. Otherwise a non-null worktable still goes through the
                    // calibration check below.
                    if (this.Controller.IsRunPage || this.Controller.IsRunStarted)
                    {
                        //// Load worktable
                        this.LoadWorktable();
                        return;
                    }
                }

                // Declared outside the try so the call can be attempted in one place while the
                // finally block runs on success and on each failure return.
                ICoreEngineCalibrationProxy calibProxy = null;
                try
                {
                    calibProxy = this.CreateCalibrationProxy();
                    // The result of this call decides whether the page logs the start of
                    // replanning or shows the mandatory calibration error.
                    this.isMandatoryCalibrationValid = calibProxy.GetMandatoryCalibrationStatus();
                    this.isMandatoryCalibrationFetchSuccess = true;
                }
                catch (EndpointNotFoundException ends)
                {
                    this.LogException(ends, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineConnectionError, this.closeRunMessage));
                    this.isMandatoryCalibrationFetchSuccess = false;
                    // Returning from the catch skips the validity message below, and
                    // isMandatoryCalibrationValid keeps whatever value it had before.
                    return;
                }
                catch (CommunicationException comEx)
                {
                    this.LogException(comEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineConnectionError, this.closeRunMessage));
                    this.isMandatoryCalibrationFetchSuccess = false;
                    return;
                }
                catch (TimeoutException tout)
                {
                    this.LogException(tout, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineConnectionError, this.closeRunMessage));
                    this.isMandatoryCalibrationFetchSuccess = false;
                    return;
                }
                finally
                {
                    // The finally block runs even after the early returns in the catch clauses, so
                    // the connection close and the field reset happen on every path through the
                    // fetch.
                    this.CloseConnection(this.CreateCalibrationProxy());
                    this.calibrationProxy = null;
                }

                // Reached only after a successful fetch. A valid status is logged at Info level;
                // an invalid one is logged as an error and also shown in the error dialog.
                if (this.isMandatoryCalibrationValid)
                {
                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Standard, new RalsatraMessage(LogMessages.MessageKeys.StartWorktableRePlanMessage));
                }
                else
                {
                    this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Standard, new RalsatraMessage(ErrorMessages.MessageKeys.WorkTable_MandatoryCalibration));
                    this.errorDlgVM.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.WorkTable_MandatoryCalibration), Messages.Error);
                }

                // This return keeps the non-Finished path from falling through to the line below,
                // so the fetched status is not overwritten with true.
                return;
            }

            // Reached only when the experiment is already Finished, meaning the step is being run
            // a second time. The calibration check is skipped and treated as satisfied.
            this.isMandatoryCalibrationValid = true;
        }

        #endregion Activate

#pragma warning restore SA1005 // Better readability

        #endregion Override Members
   }
}
