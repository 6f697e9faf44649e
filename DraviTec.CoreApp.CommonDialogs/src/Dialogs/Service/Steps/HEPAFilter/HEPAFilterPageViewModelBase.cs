using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Model;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    /// <summary>
    /// HEPAFilterPageViewModelBase class containing all common logic that aplicable to all HEPAFilterPageViewModels.
    /// </summary>
    public abstract class HEPAFilterPageViewModelBase
        : WorkflowViewModelBase<HEPAFilterState, HEPAFilterTrigger>, IHEPAFilterPageViewModel
    {
        #region Fields

        /// <summary>
        /// Controller for HEPA Filter workflow.
        /// </summary>
        private IHEPAFilterController controller;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HEPAFilterPageViewModelBase"/> class.
        /// </summary>
        /// <param name="container">Container <see cref="IUnityContainer"/> object.</param>
        protected HEPAFilterPageViewModelBase(IUnityContainer container)
            : base(container)
        {
            // The base constructor has already run here, so members it sets up are available to
            // the command setup and the display name.
            this.CreateLocalCommands();
            DisplayName = Labels.Maintenance_HEPA_Filter_ViewModel_lbl;
        }
        #endregion

        #region IWizardPageViewModel implementation

        /// <summary>
        ///   Gets a value indicating whether directly navigation to this page is allowed.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        ///   Gets the step label, that is shown within the workflow diagram.
        /// </summary>
        /// <value>
        /// The step label.
        /// </value>
        public override string StepLabel
        {
            get { return Labels.Maintenance_HEPA_Filter_StepMarker_lbl; }
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Called when this instance is activated.
        /// </summary>
        protected override void OnActivate()
        {
            var message = new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.PresentationLogic, message);
            base.OnActivate();

            // Subscribes after the base activation, paired with UnsubscribeEvents in OnDeactivate.
            // This uses the field, which is set only by the Controller getter, so Initialize
            // (which reads Controller) must run before the first activation.
            controller.SubscribeEvents();
        }

        /// <summary>
        /// Called when this instance is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            var message = new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.PresentationLogic, message);
            base.OnDeactivate();

            // Mirrors OnActivate so the controller's events are live only while this page is
            // active.
            controller.UnsubscribeEvents();
        }
        #endregion
        #region IHEPAFilterPageViewModel implementation

        /// <summary>
        /// Gets the controller of the HEPA Filter workflow.
        /// </summary>
        public IHEPAFilterController Controller
        {
            get
            {
                // Resolved lazily on first read and then kept, so every later access in this
                // instance uses the same controller.
                if (controller == null)
                {
                    this.controller = this.Container.Resolve<IHEPAFilterController>();
                }
                return this.controller;
            }
        }

        /// <summary>
        /// Gets the current states.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "GL: Nested types needed here.")]
        public IEnumerable<StateWrapper<HEPAFilterState>> CurrentStates
        {
            get
            {
                // The history keeps its order. Internal states are left out of the diagram.
                foreach (var state in this.Controller.HistoryPath)
                {
                    if (!state.IsInternalState)
                    {
                        yield return state;
                    }
                }

                // A placeholder is added only mid-workflow with more states to come. Example:
                // history [Initial, InstrumentConnected] with follow-ups yields those two entries
                // plus MoreStatesAhead. The iterator is lazy and re-evaluated on each enumeration.
                if (this.Controller.HasFollowUpStates && !this.Controller.IsInInitialState && !this.Controller.IsInFinalState)
                {
                    yield return new StateWrapper<HEPAFilterState>(HEPAFilterState.MoreStatesAhead);
                }
            }
        }

        #endregion

        #region IViewModel method implementation

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        protected override void CreateLocalCommands()
        {
            base.CreateLocalCommands();
        }

        /// <summary>
        /// Informs the command infrastructure to reevaluate the canExecute state of all commands of this page.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Gets a value indicating whether the workflow is in initial state.
        /// </summary>
        public override bool IsInInitialState
        {
            get { return this.Controller.IsInInitialState; }
        }

        /// <summary>
        /// Gets a value indicating whether the workflow is in final state.
        /// </summary>
        public override bool IsInFinalState
        {
            get { return this.Controller.IsInFinalState; }
        }

        /// <summary>
        /// Called when [perform transition command].
        /// </summary>
        /// <param name="trigger">The trigger.</param>
        protected override void OnPerformTransitionCommand(HEPAFilterTrigger trigger)
        {
            this.Controller.PerformTransition(trigger);
        }

        /// <summary>
        /// Called when [perform transition command can execute].
        /// </summary>
        /// <param name="trigger">The trigger.</param>
        /// <returns></returns>
        protected override bool OnPerformTransitionCanExecute(HEPAFilterTrigger trigger)
        {
            // A transition command can execute only for triggers the controller currently permits.
            return this.Controller.PermittedTriggers.Contains(trigger);
        }

        /// <summary>
        /// Called when [restart workflow command].
        /// </summary>
        /// <param name="args">Command argument.</param>
        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
        {
            this.Controller.RestartWorkflow();
        }

        /// <summary>
        /// Called when [restart workflow command can execute].
        /// </summary>
        /// <param name="args">The <see cref="EmptyCommandArgument" /> instance containing the event data.</param>
        /// <returns></returns>
        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
        {
            // Restarting is offered only once the workflow has reached its final state.
            return this.IsInFinalState;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Reading Controller here also fills the field that OnActivate and OnDeactivate use.
            this.Controller.HistoryPath.CollectionChanged += this.HistoryPath_CollectionChanged;
            this.Controller.InitialStateLeft += this.Controller_InitialStateLeft;
            this.Controller.FinalStateReached += this.Controller_FinalStateReached;
        }

        /// <summary>
        /// Final state reached.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void Controller_FinalStateReached(object sender, EventArgs e)
        {
            this.WorkflowEnded();
        }

        /// <summary>
        /// Initial state left.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void Controller_InitialStateLeft(object sender, EventArgs e)
        {
            this.WorkflowStarted();
        }

        /// <summary>
        /// Called when [history path changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
        public virtual void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Guards Last(), which would throw on an empty history.
            if (this.Controller.HistoryPath.Count > 0)
            {
                // Only a last state of Stopped or Finished records an acknowledgement: Stopped
                // records a failure, Finished a success, and any other state saves nothing. A save
                // happens on every history change whose last entry is one of these two.
                if(this.Controller.HistoryPath.Last().State == HEPAFilterState.Stopped)
                {
                    this.SaveAcknowledge(false, Messages.Maintenance_HEPA_Filter_Fail_msg);
                }
                else if (this.Controller.HistoryPath.Last().State == HEPAFilterState.Finished)
                {
                    this.SaveAcknowledge(true, Messages.Maintenance_HEPA_Filter_Success_msg);
                }
            }
            // Raised on every change, including an empty history, so bindings and command states
            // always refresh.
            this.OnPropertyChanged("CurrentStates");
            this.OnPropertyChanged("IsInFinalState");
            this.OnPropertyChanged("CurrentState");
            this.ReevaluateCommandsCanExecute();
        }
        /// <summary>
        /// Save the Acknowledge.
        /// </summary>
        /// <param name="status">Status Of Acknowledge</param>
        /// <param name="comment">Comment Of Acknowledge</param>
        private void SaveAcknowledge(bool status, string comment)
        {
            // Without the maintenance execute permission, nothing is saved and no error is shown.
            if (App.HasPermission(Permission.Services.Maintenance_Execute))
            {
                ICoreEngineMaintenanceProxy proxyService = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
                Instrument instrument = FetchConnectedInstrument();
                // Null means the lookup failed, and FetchConnectedInstrument has already reported
                // that error, so saving is skipped.
                if (instrument != null)
                {
                    try
                    {
                        ServiceTaskInfo serviceTaskInfo;
                        UserInfo user;
                        // The wait cursor covers both service calls and is disposed even when a
                        // call throws.
                        using (new WaitCursorBlock())
                        {
                            //// Fetch the acknowledge details and the user info.
                            serviceTaskInfo = proxyService.GetAcknowledgeDetails(instrument, ServiceTask.HEPAFilterReplacement);
                            user = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser;
                            // Records local time, not UTC.
                            serviceTaskInfo.AcknowledgeDate = DateTime.Now;

                            // AcknowledgeBy holds the formatted display text built from the user
                            // name and the system text. UserId below holds the bare user name.
                            serviceTaskInfo.AcknowledgeBy = StringFormatter.Format(
                                          CultureInfo.CurrentCulture,
                                          Labels.Service_Maintenance_AcknowledgeBY_lbl,
                                          user.UserName,
                                          Messages.System_Software_OperatedBy_QiaSystem_msg);
                            serviceTaskInfo.UserId = user.UserName;

                            //// Setting the task status.
                            serviceTaskInfo.IsCompletedSuccessfully = status;

                            serviceTaskInfo.Comment = comment;

                            //// Call to business logic
                            proxyService.SaveAcknowledge(serviceTaskInfo);
                        }
                    }

                    catch (EndpointNotFoundException ex)
                    {
                        // EndpointNotFoundException derives from CommunicationException, so its
                        // handler must come first. All three failures show the same connection
                        // error. Other exception types propagate after the proxy is closed.
                        this.HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                    }
                    catch (CommunicationException ex)
                    {
                        this.HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                    }
                    catch (TimeoutException ex)
                    {
                        this.HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                    }
                    finally
                    {
                        // Runs on success and on failure, so the maintenance proxy is closed on
                        // every path that reaches the try.
                        this.CloseConnection(proxyService);
                    }
                }
            }
        }

        /// <summary>
        /// Fetch Connected Instrument
        /// </summary>
        /// <returns>connected instrument</returns>
        private Instrument FetchConnectedInstrument()
        {
            Instrument instrument = null;
            ICoreEngineRobotAccessProxy robotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                instrument = robotAccessProxy.FetchConnectedInstrument();
                // A blank or whitespace-only serial number is treated as no current instrument, so
                // the last connected instrument is used instead.
                if (string.IsNullOrEmpty(instrument.SerialNumber.Trim()))
                {
                    ICoreEngineCalibrationProxy proxyService = this.Container.Resolve<ICoreEngineCalibrationProxy>();
                    instrument = proxyService.FetchLastConnectedInstrument();
                }
            }
            catch (EndpointNotFoundException ex)
            {
                // On any of these failures the caller receives null and skips the save.
                instrument = null;
                this.HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                instrument = null;
                this.HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                instrument = null;
                this.HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // Closes the robot access proxy whether or not the lookup succeeded.
                this.CloseConnection(robotAccessProxy);
            }

            return instrument;
        }

        /// <summary>
        /// Handles the WCF and database expceptions.
        /// </summary>
        /// <param name="ex">Exception.</param>
        /// <param name="errorMessage">User friendly error message.</param>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            // The full exception goes to the processing log first. The user then sees the friendly
            // message, which is also logged as an error.
            this.GetLogger().Log(RalsatraLogCategory.Processing, ex);
            this.Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.PresentationLogic, errorMessage);
        }

        /// <summary>
        /// Closes the WCF connection.
        /// </summary>
        /// <param name="proxy">Connection proxy.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped, so callers may pass whatever resolution returned.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        #endregion
    }
}
