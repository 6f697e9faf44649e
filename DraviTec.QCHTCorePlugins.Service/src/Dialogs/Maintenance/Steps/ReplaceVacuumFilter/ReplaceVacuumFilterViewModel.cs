using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.QCHTCorePlugins.Service.Resources;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Model;
using Unity;
using System.Diagnostics;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter {
    /// <summary>
    /// The ReplaceVacuumFilter ViewModel.
    /// </summary>
    public class ReplaceVacuumFilterViewModel : WorkflowViewModelBase<ReplaceVacuumFilterState, ReplaceVacuumFilterTrigger>, IReplaceVacuumFilterViewModel {
        private IReplaceVacuumFilterController _ReplaceVacuumFilterController;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReplaceVacuumFilterViewModel" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ReplaceVacuumFilterViewModel(IUnityContainer container)
            : base(container) {
            CreateLocalCommands();
            DisplayName = DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_ViewModel_Name; 
        }

        /// <summary>
        /// This step may be opened directly from the wizard's step list.
        /// </summary>
        public override bool CanNavigateDirectlyToPage {
            get {
                return true;
            }
        }

        public override string StepLabel {
            get {
                return DraviTec.QCHTCorePlugins.Service.Resources.Labels.StepLabelLM3050ReplaceVacuumFilter;
            }
        }

        #region IReplaceVacuumFilterViewModel Members

        /// <summary>
        /// The workflow controller.
        /// </summary>
        public IReplaceVacuumFilterController Controller {
            get {
                // The controller is resolved lazily and cached, so this view model talks to one
                // controller for its whole lifetime.
                if (_ReplaceVacuumFilterController == null) {
                    _ReplaceVacuumFilterController = Container.Resolve<IReplaceVacuumFilterController>();
                }

                return _ReplaceVacuumFilterController;
            }
        }

        /// <summary>
        /// Gets the current states.
        /// </summary>
        /// <value>The current states.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "GL: Nested types needed here.")]
        public IEnumerable<StateWrapper<ReplaceVacuumFilterState>> CurrentStates {
            get {
                // Internal states are hidden from the status panel.
                foreach (var state in Controller.HistoryPath) {
                    if (!state.IsInternalState) {
                        yield return state;
                    }
                }

                // if the controller has follow-up states and is neither in the initial nor in the final state,
                // add " -> ...more to come." to the status panel, which indicates that the user can move to the next step.
                if (Controller.HasFollowUpStates && !Controller.IsInInitialState && !Controller.IsInFinalState) {
                    // This marker is appended only in the middle of a workflow that has follow-up
                    // states.
                    yield return new StateWrapper<ReplaceVacuumFilterState>(ReplaceVacuumFilterState.MoreStatesAhead);
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Is called after the view is loaded.
        /// </summary>
        protected override void OnActivate() {
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Component, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.OnActivate_Called_log, DisplayName));
            base.OnActivate();
            // This uses the field, not Controller. The field is filled by the first read of
            // Controller, which Initialize does, so activation must come after that.
            _ReplaceVacuumFilterController.SubscribeEvents();
        }

        /// <summary>
        /// Is called after the view is unloaded.
        /// </summary>
        protected override void OnDeactivate() {
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Component, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName));
            base.OnDeactivate();
            // These handlers stay attached after deactivation. Only the controller's own events
            // are unsubscribed.
            _ReplaceVacuumFilterController.UnsubscribeEvents();
        }

        /// <summary>
        /// Gets a value indicating if the workflow is in a final state.
        /// </summary>
        /// <value>
        /// <c>true</c> if the workflow is in a final state; otherwise, <c>false</c>.
        /// </value>
        public override bool IsInFinalState {
            get { return Controller.IsInFinalState; }
        }

        /// <summary>
        /// Gets a value indicating if the workflow is in an initial state.
        /// </summary>
        /// <value>
        /// <c>true</c> if the workflow is in an initial state; otherwise, <c>false</c>.
        /// </value>
        public override bool IsInInitialState {
            get { return Controller.IsInInitialState; }
        }

        /// <summary>
        /// Initializes the header texts.
        /// </summary>
        protected override void InitializeHeaderTexts() {
            // Dictionary.Add throws on a duplicate key, so this must run once per dictionary.
            // Stopped and InstrumentDisconnectError have headers but no body here.
            HeaderTexts.Add(ReplaceVacuumFilterState.Initial, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_InitialState_Header);
            HeaderTexts.Add(ReplaceVacuumFilterState.InstrumentConnected, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_InstrumentConnected_Header);
            HeaderTexts.Add(ReplaceVacuumFilterState.ReplacingVacuumFilter, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_ReplacingVacuumFilter_Header);
            HeaderTexts.Add(ReplaceVacuumFilterState.Stopped, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_Stopped_Header);
            HeaderTexts.Add(ReplaceVacuumFilterState.Finished, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_Finished_Header);
            HeaderTexts.Add(ReplaceVacuumFilterState.InstrumentDisconnectError, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_InstrumentDisconnectError_HeaderText);
        }

        /// <summary>
        /// Initializes the body texts.
        /// </summary>
        protected override void InitializeBodyTexts() {
            // The Stopped and InstrumentDisconnectError bodies are added in
            // HistoryPath_CollectionChanged, because they name the header of an earlier step.
            BodyTexts.Add(ReplaceVacuumFilterState.Initial, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_InitialState_Body);
            BodyTexts.Add(ReplaceVacuumFilterState.InstrumentConnected, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_InstrumentConnected_Body);
            BodyTexts.Add(ReplaceVacuumFilterState.ReplacingVacuumFilter, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_ReplacingVacuumFilter_Body);
            BodyTexts.Add(ReplaceVacuumFilterState.Finished, DraviTec.QCHTCorePlugins.Service.Resources.Labels.VacuumFilter_Finished_Body);
        }

        /// <summary>
        /// Called when performing transition.
        /// </summary>
        /// <param name="trigger">The triggerto fire.</param>
        protected override void OnPerformTransitionCommand(ReplaceVacuumFilterTrigger trigger) {
            Controller.PerformTransition(trigger);
        }

        /// <summary>
        /// Determines if transition can be performed.
        /// </summary>
        /// <param name="trigger">The triggerto fire.</param>
        /// <returns><c>true</c> if transition can be fired for this trigger, <c>false</c> if it canot.</returns>
        protected override bool OnPerformTransitionCanExecute(ReplaceVacuumFilterTrigger trigger) {
            // A transition command is enabled only while the controller currently permits its
            // trigger.
            return Controller.PermittedTriggers.Contains(trigger);
        }

        /// <summary>
        /// Restarts the workflow.
        /// </summary>
        /// <param name="args">The argumentsfor restart command.</param>
        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args) {
            Controller.RestartWorkflow();
        }

        /// <summary>
        /// Determines restart command can be performed.
        /// </summary>
        /// <param name="args">The argumentsfor restart command.</param>
        /// <returns>
        /// 	<c>true</c> if restart command can be executed for the workflow , <c>false</c> if it canot.
        /// </returns>
        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args) {
            // A restart is offered only once the workflow has reached a final state.
            return IsInFinalState;
        }

        #endregion

        #region privat methods

        /// <summary>
        /// Initializes local members
        /// </summary>
        public override void Initialize() {
            base.Initialize();

            // History changes drive the header, body, status panel and the acknowledge saving.
            Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            Controller.InitialStateLeft += Controller_InitialStateLeft;
            Controller.FinalStateReached += Controller_FinalStateReached;
        }

        /// <summary>
        /// Handles the FinalStateReached event of the Controller control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Controller_FinalStateReached(object sender, EventArgs e) {
            WorkflowEnded();
        }

        /// <summary>
        /// Handles the InitialStateLeft event of the Controller control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Controller_InitialStateLeft(object sender, EventArgs e) {
            WorkflowStarted();
        }

        /// <summary>
        /// Status History Path buffer changed
        /// </summary>
        public void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // On an empty history, no texts are built and nothing is saved, but the notifications
            // below are still raised so the view refreshes.
            if (Controller.HistoryPath.Count > 0) {
                if (Controller.CurrentState == ReplaceVacuumFilterState.Stopped && Controller.HistoryPath.Count > 1 && !BodyTexts.ContainsKey(ReplaceVacuumFilterState.Stopped)) {
                    // Stopped is the last history entry here, so Count - 2 is the step that was
                    // stopped. That state must also be a key in HeaderTexts, or the lookup throws.
                    // The text is built only once per view model, so it names the step of the
                    // first stop.
                    ReplaceVacuumFilterState lastState = Controller.HistoryPath.ElementAt(Controller.HistoryPath.Count - 2).State;
                    BodyTexts.Add(ReplaceVacuumFilterState.Stopped, new RalsatraMessage(DraviTec.QCHTCorePlugins.Service.Resources.Labels.MessageKeys.VacuumFilter_Stopped_Body, HeaderTexts[lastState], Labels.VacuumFilter_InitialState_Header).ToStringUI());
                }

                if (Controller.CurrentState == ReplaceVacuumFilterState.InstrumentDisconnectError && Controller.HistoryPath.Count > 2 && !BodyTexts.ContainsKey(ReplaceVacuumFilterState.InstrumentDisconnectError)) {
                    // Here the prior step is taken from Count - 3, which skips the entry just
                    // before the last. That state must be a key in HeaderTexts.
                    ReplaceVacuumFilterState lastState = Controller.HistoryPath.ElementAt(Controller.HistoryPath.Count - 3).State;
                    BodyTexts.Add(ReplaceVacuumFilterState.InstrumentDisconnectError, new RalsatraMessage(DraviTec.QCHTCorePlugins.Service.Resources.Labels.MessageKeys.VacuumFilter_InstrumentDisconnectError_Body, HeaderTexts[lastState], Labels.VacuumFilter_InitialState_Header).ToStringUI());
                }

                // This runs on every HistoryPath change whose last entry is Stopped or Finished,
                // so each such change sends an acknowledge. Stopped is saved as a failure and
                // Finished as a success.
                if (Controller.HistoryPath.Last().State == ReplaceVacuumFilterState.Stopped) {
                    SaveAcknowledge(false, DraviTec.CoreApp.CommonDialogs.Resources.Messages.Maintenance_Vacuum_Filter_Fail_msg);
                }
                else if (Controller.HistoryPath.Last().State == ReplaceVacuumFilterState.Finished) {
                    SaveAcknowledge(true, DraviTec.CoreApp.CommonDialogs.Resources.Messages.Maintenance_Vacuum_Filter_Success_msg);
                }
            }

            // These strings must match the bound property names exactly, or the view keeps showing
            // stale text.
            OnPropertyChanged("Wizard_HeaderText");
            OnPropertyChanged("Wizard_BodyText");
            OnPropertyChanged("CurrentStates");
            // Command availability depends on PermittedTriggers and the final state, so it is
            // recomputed after every history change.
            ReevaluateCommandsCanExecute();
        }

        private void SaveAcknowledge(bool status, string comment) {
            ICoreEngineMaintenanceProxy coreEngineMaintenanceInterface = Container.Resolve<ICoreEngineMaintenanceProxy>();
            // If no instrument can be found, nothing is saved. Any connection error has already
            // been shown by FetchConnectedInstrument.
            Instrument instrument = FetchConnectedInstrument();

            if (instrument != null) {
                try {
                    ServiceTaskInfo taskInfo;
                    UserInfo userInfo;
                    // The wait cursor covers both service calls and the user lookup.
                    using (new WaitCursorBlock()) {
                        taskInfo = coreEngineMaintenanceInterface.GetAcknowledgeDetails(instrument, ServiceTask.ReplaceVacuumFilter);
                        userInfo = Container.Resolve<ISessionController>().CurrentSession.CurrentUser;

                        // This is local time, not UTC.
                        taskInfo.AcknowledgeDate = DateTime.Now;
                        // The formatted label takes the user name plus an empty second argument.
                        // UserId below holds the bare user name.
                        taskInfo.AcknowledgeBy = StringFormatter.Format(CultureInfo.CurrentCulture, DraviTec.CoreApp.CommonDialogs.Resources.Labels.Service_Maintenance_AcknowledgeBY_lbl, userInfo.UserName, "");
                        taskInfo.UserId = userInfo.UserName;
                        taskInfo.IsCompletedSuccessfully = status;
                        taskInfo.Comment = comment;
                        coreEngineMaintenanceInterface.SaveAcknowledge(taskInfo);
                    }
                }
                catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundEx) {
                    HandleWcfException(endpointNotFoundEx, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (System.ServiceModel.CommunicationException communicationEx) {
                    HandleWcfException(communicationEx, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException timeoutEx) {
                    HandleWcfException(timeoutEx, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                finally {
                    // The proxy is closed on every path, whether the save succeeds or fails.
                    CloseConnection(coreEngineMaintenanceInterface);
                }
            }
        }

        private Instrument FetchConnectedInstrument() {
            Instrument instrument = null;

            ICoreEngineRobotAccessProxy communicatorClientInterface = Container.Resolve<ICoreEngineRobotAccessProxy>();
            try {
                instrument = communicatorClientInterface.FetchConnectedInstrument();
                // If the connected instrument's serial number is empty or whitespace, the last
                // connected instrument from the calibration proxy is used instead.
                if (string.IsNullOrEmpty(instrument.SerialNumber.Trim())) {
                    instrument = Container.Resolve<ICoreEngineCalibrationProxy>().FetchLastConnectedInstrument();
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundEx) {
                // On a WCF failure, null is returned after the error has been shown, and callers
                // skip their work.
                instrument = null;
                HandleWcfException(endpointNotFoundEx, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (System.ServiceModel.CommunicationException communicationEx) {
                instrument = null;
                HandleWcfException(communicationEx, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeoutEx) {
                instrument = null;
                HandleWcfException(timeoutEx, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally {
                // Only the robot-access proxy is closed here. The calibration proxy used as a
                // fallback is not passed to CloseConnection.
                CloseConnection(communicatorClientInterface);
            }

            return instrument;
        }

        /// <summary>
        /// The exception is logged first, then the error dialog is shown, then the user-facing
        /// message is logged at Error level.
        /// </summary>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage) {
            GetLogger().Log(RalsatraLogCategory.Exception, ex);

            Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, DraviTec.CoreApp.CommonDialogs.Resources.Labels.ErrorDialog_HeaderName_lbl);

            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Component, errorMessage);
        }


        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(System.ServiceModel.ICommunicationObject proxy) {
            // A null proxy is skipped. Otherwise the shared helper closes it and logs through this
            // view model's logger.
            if (proxy != null) {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        #endregion

    }
}
