namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Unity;
    using DraviTec.CoreApp.Infrastructure.BaseClasses;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
    using DraviTec.QCHTCorePlugins.Service.Resources;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using QLabels = DraviTec.QCHTCorePlugins.Service.Resources.Labels;
    using QLogMessages = DraviTec.QCHTCorePlugins.Service.Resources.LogMessages;
    
    /// <summary>
    ///  Handles the Display of Check Vaccum Pressure controll
    /// </summary>
    public class CheckVacuumPressureViewModel : WorkflowViewModelBase<CheckVacuumPressureState, CheckVacuumPressureTrigger>, ICheckVacuumPressureViewModel
    {
        #region Fields
        /// <summary>
        /// CheckVacuumPresureController
        /// </summary>
        private ICheckVacuumPressureController controller;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckVacuumPressureViewModel"/> class.
        /// </summary>
        /// <param name="container">Unity container to resolve dependencies</param>
        public CheckVacuumPressureViewModel(IUnityContainer container)
            : base(container)
        {
            // HeaderMainText comes from the base class and becomes the page name shown and logged.
            CreateLocalCommands();

            this.DisplayName = this.HeaderMainText;
        }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// Gets a value indicating whether this view can start a workflow directly, if navigating
        /// in the UI to this wizard page.
        /// </summary>
        /// <value>
        /// true if this wizard page can directly navigate to.
        /// </value>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // Always true, so users may jump to this page from the step markers.
                return true;
            }
        }

        /// <summary>      
        /// Gets the title of the StepMarker
        /// </summary>
        public override string StepLabel
        {
            get { return QLabels.CheckVacuumPressure_StepLabel; }
        }

        #region ICheckVacuumPressureViewModel Members
        /// <summary>
        /// Gets the controller of the CheckVacuum wizardpage.
        /// </summary>
        public ICheckVacuumPressureController Controller
        {
            get
            {
                // The controller is resolved lazily on first access and the same instance is
                // reused afterwards. Any member touching Controller, including Initialize,
                // triggers the resolution.
                if (this.controller == null)
                {
                    this.controller = this.Container.Resolve<ICheckVacuumPressureController>();
                }

                return this.controller;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this workflow is in a final state.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this workflow is in a final state; otherwise, <c>false</c>.
        /// </value>
        public override bool IsInFinalState
        {
            get
            {
                return this.Controller.IsInFinalState;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this workflow is in its initial state.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this workflow is in a initial state; otherwise, <c>false</c>.
        /// </value>
        public override bool IsInInitialState
        {
            get
            {
                return this.Controller.IsInInitialState;
            }
        }

        /// <summary>
        /// Gets all entered states of the workflow (history path) 
        /// and the current state. 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "MC: Nested types needed here.")]
        public IEnumerable<StateWrapper<CheckVacuumPressureState>> CurrentStates
        {
            get
            {
                foreach (StateWrapper<CheckVacuumPressureState> state in this.Controller.HistoryPath)
                {
                    // Internal states are hidden from the step display.
                    if (!state.IsInternalState)
                    {
                        yield return state;
                    }
                }

                // The MoreStatesAhead placeholder is appended only while a run is in progress and
                // further states exist. At initial or final state, only the history is listed.
                if (this.Controller.HasFollowUpStates && !this.Controller.IsInInitialState && !this.Controller.IsInFinalState)
                {
                    yield return new StateWrapper<CheckVacuumPressureState>(CheckVacuumPressureState.MoreStatesAhead);
                }
                else
                {
                    yield break;
                }
            }
        }
        #endregion #region ICheckVacuumPressureViewModel Members
        #endregion Properties

        #region Members

        #region Methods

        #region Public
        /// <summary>
        /// Initializes the view model state
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Keeps header, body and command states in sync with every state change of the
            // controller.
            this.Controller.HistoryPath.CollectionChanged += this.HistoryPath_CollectionChanged;
            this.Controller.FinalStateReached += this.Controller_FinalStateReached;
            // Start and end of the run are forwarded to the base class through WorkflowStarted and
            // WorkflowEnded.
            this.Controller.InitialStateLeft += this.Controller_InitialStateLeft;
        }

        #endregion Public

        #region Protected

        /// <summary>
        /// Invoked when this instance is about to be displayed.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// Invoked when this instance is activated.
        /// </summary>
        protected override void OnActivate()
        {
            Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage message = new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QLogMessages.MessageKeys.OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);
            base.OnActivate();
            // The controller listens to its events only while this page is active. OnDeactivate
            // undoes this.
            this.Controller.SubscribeEvents();
        }

        /// <summary>
        /// Invoked when this instance is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage message = new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QLogMessages.MessageKeys.OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);
            base.OnDeactivate();
            this.Controller.UnsubscribeEvents();
        }

        /// <summary>
        /// Invoked when this instance is released.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        /// <summary>
        /// Re-evaluates commands which should only execute within a specific workflow/view model state.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Performs the actual workflow transition command.
        /// </summary>
        /// <param name="trigger">The workflow trigger.</param>
        protected override void OnPerformTransitionCommand(CheckVacuumPressureTrigger trigger)
        {
            this.Controller.PerformTransition(trigger);
        }

        /// <summary>
        /// Checks whether the workflow transition command may be executed.
        /// </summary>
        /// <param name="trigger">The workflow trigger.</param>
        /// <returns>
        ///  <c>true</c> if the workflow trigger can be executed; otherwise, <c>false</c>.
        /// </returns>
        protected override bool OnPerformTransitionCanExecute(CheckVacuumPressureTrigger trigger)
        {
            // A trigger can run only if the controller's state machine currently permits it.
            return this.Controller.PermittedTriggers.Contains(trigger);
        }

        /// <summary>
        /// Restarts the workflow.
        /// </summary>
        protected override void OnRestartWorkflowCommand(Ralsatra.ApplicationFramework.Presentation.Commands.EmptyCommandArgument args)
        {
            // Clear first: the Initialize methods use Add, which for a dictionary rejects existing
            // keys. Re-adding the defaults also drops the Stopped and Failed bodies built during
            // the previous run.
            this.HeaderTexts.Clear();
            this.BodyTexts.Clear();
            this.InitializeHeaderTexts();
            this.InitializeBodyTexts();
            // Texts are reset before the restart so the next run starts from the default messages.
            this.Controller.RestartWorkflow();
        }

        /// <summary>
        /// Checks whether the RestartWorkflowCommand may be executed.
        /// </summary>
        /// <returns>
        ///  <c>true</c> if the command can be executed; otherwise, <c>false</c>.
        /// </returns>
        protected override bool OnRestartWorkflowCommandCanExecute(Ralsatra.ApplicationFramework.Presentation.Commands.EmptyCommandArgument args)
        {
            // Restart is offered only once the run has reached a final state.
            return this.IsInFinalState;
        }

        #endregion  Protected
        #endregion Methods

        #region Private
        private void Controller_InitialStateLeft(object sender, EventArgs e)
        {
            WorkflowStarted();
        }

        /// <summary>
        /// Handles the FinalStateReached event of the Controller control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Controller_FinalStateReached(object sender, EventArgs e)
        {
            this.WorkflowEnded();
        }

        /// <summary>
        /// Initializes the heeader message dictionary
        /// </summary>
        protected override void InitializeHeaderTexts()
        {
            this.HeaderTexts.Add(CheckVacuumPressureState.Initial, QLabels.CheckVacuum_InitialState_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.PreparingWorkTable, QLabels.SystemCheck_Prepare_Worktable_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.LidOpenError, QLabels.VacuumFilter_LidOpenError_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.CloseLid, QLabels.VacuumFilter_CloseLidTemplate_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.CheckingVacuumSystem, QLabels.SystemCheck_ChcekLiquidLevel_Detection_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.Successful, QLabels.VacuumFilter_CheckingSteps_Success_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.Stopped, QLabels.VacuumFilter_StoppedTemplate_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.InstrumentDisconnected, QLabels.VacuumFilter_InstrumentNotConnected_Header_txt);
            this.HeaderTexts.Add(CheckVacuumPressureState.ConnectionFailure, QLabels.VacuumFilter_ConnectionFailedTemplate_Header);
            this.HeaderTexts.Add(CheckVacuumPressureState.Failed, QLabels.VacuumFilter_FailedHeader);
        }

        /// <summary>
        /// Initializes the body message dictionary
        /// </summary>
        protected override void InitializeBodyTexts()
        {
            this.BodyTexts.Add(CheckVacuumPressureState.Initial, QLabels.CheckVacuumStep_Initial_Body);
            this.BodyTexts.Add(CheckVacuumPressureState.PreparingWorkTable, QLabels.SystemCheck_Prepare_Worktable_Body);
            this.BodyTexts.Add(CheckVacuumPressureState.LidOpenError, QLabels.VacuumFilter_LidOpenError_Body);
            this.BodyTexts.Add(CheckVacuumPressureState.CloseLid, QLabels.VacuumFilter_CloseLidTemplate_Body);
            this.BodyTexts.Add(CheckVacuumPressureState.CheckingVacuumSystem, QLabels.SystemCheck_ChcekLiquidLevel_Detection_Body);
            this.BodyTexts.Add(CheckVacuumPressureState.Successful, QLabels.VacuumFilter_CheckingSteps_Success_Body);
            this.BodyTexts.Add(CheckVacuumPressureState.InstrumentDisconnected, QLabels.VacuumFilter_InstrumentNotConnected_Body_txt);
            this.BodyTexts.Add(CheckVacuumPressureState.ConnectionFailure, QLabels.VacuumFilter_ConnectionFailedTemplate_Body);
            this.BodyTexts.Add(CheckVacuumPressureState.Failed, QLabels.VacuumFilter_ExceptionFailed_Body);
        }

        /// <summary>
        /// Invoked when the history path of the controller changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.String,System.Object[])", Justification = "Needed.")]
        public void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // read operation is aborted by the user and history path holds the step before Stopped:
            // take the step before the final state and use the corresponding title message
            if (this.Controller.CurrentState == CheckVacuumPressureState.Stopped && this.Controller.HistoryPath.Count > 1 && !this.BodyTexts.ContainsKey(CheckVacuumPressureState.Stopped))
            {
                // The last history entry is taken to be Stopped itself, so Count - 2 selects the
                // step that was running when the user stopped. For example, with 4 entries it
                // reads index 2.
                CheckVacuumPressureState state = this.Controller.HistoryPath.ElementAt(this.Controller.HistoryPath.Count - 2).State;
                // The Stopped body is not in InitializeBodyTexts. It is built once per run, from
                // the header of the interrupted step and the initial header, and the ContainsKey
                // check above keeps it from being added twice.
                this.BodyTexts.Add(CheckVacuumPressureState.Stopped, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QLabels.MessageKeys.VacuumFilter_StoppedTemplate_Body, this.HeaderTexts[state], QLabels.CheckVacuum_InitialState_Header).ToStringUI());
            }

            // Failed already has a default body from InitializeBodyTexts. The indexer assignment
            // below replaces it on every history change while in Failed.
            if (this.Controller.CurrentState == CheckVacuumPressureState.Failed && this.Controller.HistoryPath.Count > 0 && this.Controller.SystemCheckTestResultEventArgs != null)
            {
                VacuumTestResult vacTestResult = this.Controller.SystemCheckTestResultEventArgs.TestResult as VacuumTestResult;
                if (vacTestResult != null)
                {
                    string bodyText = string.Empty;
                    //error message request
                    if (!string.IsNullOrEmpty(vacTestResult.ErrorMessage))
                    {
                        bodyText = vacTestResult.ErrorMessage;
                    }
                    else if (vacTestResult.VacuumTestResults == null || vacTestResult.VacuumTestResults.Count == 0)
                    {
                        bodyText = QLabels.VacuumFilter_ExceptionFailed_Body;
                    }
                    else
                    {
                        foreach (SingleVacuumTestResult sVacTestResult in vacTestResult.VacuumTestResults)
                        {
                            // Only positions with Error status are listed. If none has Error, the
                            // body is just the trailer.
                            if (sVacTestResult.Result == TestResultStatus.Error)
                            {
                                bodyText += Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(
                                              QLabels.VacuumFilter_VacuumPressureFailed_Body,
                                              sVacTestResult.Pressure,
                                              sVacTestResult.Position.ToString().ToLower(CultureInfo.CurrentCulture));
                            }
                        }
                        bodyText += QLabels.VacuumFilter_Failed_Body;
                    }

                    this.BodyTexts[CheckVacuumPressureState.Failed] = bodyText;
                }
            }

            // Notifications are raised after the texts are updated so bindings read the new header
            // and body. Command states are refreshed because permitted triggers change with the
            // state.
            this.OnPropertyChanged("CurrentState");
            this.OnPropertyChanged("CurrentHeaderText");
            this.OnPropertyChanged("CurrentBodyText");
            this.ReevaluateCommandsCanExecute();
        }

        #endregion Private
        #endregion Members
    }
}
