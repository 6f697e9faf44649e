namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;

    using DraviTec.CoreApp.CommonDialogs.Resources;
    using DraviTec.CoreApp.Infrastructure.BaseClasses;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

    /// <summary>
    /// This class is ViewModelBase class for CheckStepLoss page. Contains all common method
    /// and commands that might use by other CheckStepLoss classes.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1012:AbstractTypesShouldNotHaveConstructors", Justification = "MC: We need this constructor to set view details. ")]
    public abstract class CheckStepLossPageViewModelBase : WorkflowViewModelBase<CheckStepLossState, CheckStepLossTrigger>, ICheckStepLossPageViewModel
    {
        #region Fields

        private ICheckStepLossController controller;
        private ISystemCheckService systemCheckService;

        #endregion

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="container">The dependency injection container.</param>
        public CheckStepLossPageViewModelBase(IUnityContainer container)
            : base(container)
        {
            this.CreateLocalCommands();
            this.DisplayName = ViewModelData.CheckStepLossPageName;

            this.systemCheckService = this.Container.Resolve<ISystemCheckService>();
        }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Called when the object is prepared.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// Called when the object is activated.
        /// </summary>
        protected override void OnActivate()
        {
            this.GetLogger().Log(
                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Trace,
                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogCategory.Workflow,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                   LogMessages.MessageKeys.OnActivate_Called_log,
                   this.DisplayName
               ));

            base.OnActivate();
            // Controller events are subscribed only while the page is active and are released
            // again in OnDeactivate.
            this.Controller.SubscribeEvents();
        }

        /// <summary>
        /// Called when the object is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            this.GetLogger().Log(
                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Trace,
                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogCategory.Workflow,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                   LogMessages.MessageKeys.OnDeactivate_Called_log,
                   this.DisplayName
               ));

            base.OnDeactivate();
            // Unsubscribing after the base deactivation mirrors OnActivate, so an inactive page
            // does not receive controller events.
            this.Controller.UnsubscribeEvents();
        }

        /// <summary>
        /// Called when the object is released.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets a value indicating whether we have to be able to navigate back to predecesor pages.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the step label for the workflow.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Labels.LossOfSteps_StepLabel;
            }
        }

        /// <summary>
        /// Gets the workflow controller.
        /// </summary>
        public ICheckStepLossController Controller
        {
            get
            {
                // The controller is resolved on first use, so it is only resolved once this
                // property is read.
                if (this.controller == null)
                {
                    this.controller = this.Container.Resolve<ICheckStepLossController>();
                }

                return this.controller;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the workflow is in its last state.
        /// </summary>
        public override bool IsInFinalState
        {
            get { return this.Controller.IsInFinalState; }
        }

        /// <summary>
        /// Gets a value indicating whether the workflow is in its initial state.
        /// </summary>
        public override bool IsInInitialState
        {
            get { return this.Controller.IsInInitialState; }
        }

        /// <summary>
        /// Gets a collection of the current workflow states.
        /// Each item of the list is not a simple state (as each page might represent more than one state), 
        /// but of type StateWrapper class (that do represent exactly one state).
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "GL: Nested types needed here.")]
        public IEnumerable<StateWrapper<CheckStepLossState>> CurrentStates
        {
            // This is an iterator, so the history is read again on each enumeration; a
            // CurrentStates change notification is enough to refresh the panel.
            get
            {
                // Set wrapper item visible for the history panel.
                foreach (var item in this.Controller.HistoryPath)
                {
                    // Internal states are skipped so that only user-visible steps appear in the
                    // history panel.
                    if (!item.IsInternalState)
                    {
                        yield return item;
                    }
                }

                // If more states are reachable and we are neither at the beginning nor at the end of the workflow, add a "more item" to the history panel.
                if (this.Controller.HasFollowUpStates && !this.Controller.IsInInitialState && !this.Controller.IsInFinalState)
                {
                    // A placeholder item signals that more steps follow; it is not part of
                    // HistoryPath.
                    yield return new StateWrapper<CheckStepLossState>(CheckStepLossState.MoreStatesAhead);
                }
            }
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Executes an action based on the user choice.
        /// </summary>
        /// <param name="trigger">The chosen action parameter.</param>
        protected override void OnPerformTransitionCommand(CheckStepLossTrigger trigger)
        {
            this.Controller.PerformTransition(trigger);
        }

        /// <summary>
        /// Checks whether an action can currently be executed.
        /// </summary>
        /// <param name="trigger">The action parameter from the user's selection.</param>
        /// <returns>TRUE if the transition can be made.</returns>
        protected override bool OnPerformTransitionCanExecute(CheckStepLossTrigger trigger)
        {
            // A trigger is enabled only if the controller permits it from the current state.
            return this.Controller.PermittedTriggers.Contains(trigger);
        }

        /// <summary>
        /// Called when restarting the workflow.
        /// </summary>
        /// <param name="args">The command argument passed to the command.</param>
        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
        {
            // Reset the UI related workflow texts.
            this.HeaderTexts.Clear();
            this.BodyTexts.Clear();
            // Texts are cleared first and rebuilt before the restart, so no header or body text
            // from the previous run survives, including the Stopped and Failed bodies.
            this.InitializeHeaderTexts();
            this.InitializeBodyTexts();

            // Restart the workflow.
            this.Controller.RestartWorkflow();
        }

        /// <summary>
        /// Checks whether the command to restart a workflow is enabled. The command for this workflow
        /// is only enabled when the workflow is at its end state.
        /// </summary>
        /// <param name="args">The command arguments passed to the command.</param>
        /// <returns>TRUE if the command is enabled.</returns>
        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
        {
            // Restart is possible only in the final state, so it cannot interrupt a running check.
            return this.IsInFinalState;
        }

        /// <summary>
        /// This method called after the page View and ViewModel is constructed. Additional external controls may subscribe the collection-changed event here.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // This handler is attached once here; the view adds its own scroll handler separately
            // when it loads.
            this.Controller.HistoryPath.CollectionChanged += this.HistoryPath_CollectionChanged;

            this.Controller.FinalStateReached += this.Controller_FinalStateReached;
            this.Controller.InitialStateLeft += this.Controller_InitialStateLeft;
        }
       
        /// <summary>
        /// This event occurs when the workflow leaves the initial state.
        /// </summary>
        private void Controller_InitialStateLeft(object sender, EventArgs e)
        {
            this.WorkflowStarted();
        }

        /// <summary>
        /// This event occurs when the workflow enteres the final state.
        /// </summary>
        /// <param name="sender">It contains the object that will call this method</param>
        /// <param name="e">It contains the event arguments that are required by this method</param>
        private void Controller_FinalStateReached(object sender, EventArgs e)
        {
            this.WorkflowEnded();
        }

        /// <summary>
        /// Called when the HistoryPath collection changed. Updates the message feedback to the user.
        /// </summary>
        /// <param name="sender">It contains the object that will call this method</param>
        /// <param name="e">It contains the event arguments that are required by this method</param>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.String,System.Object[])", Justification = "Needed.")]
        public void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Stopped text is added only once; the ContainsKey check keeps later history changes
            // from adding the same key again, which Add would reject.
            if (this.Controller.CurrentState == CheckStepLossState.Stopped && this.Controller.HistoryPath.Count > 1 && !this.BodyTexts.ContainsKey(CheckStepLossState.Stopped))
            {
                // The second-to-last history entry is the state that was active before Stopped, so
                // the message can name the step that was interrupted. With a history count of 1
                // the index would be -1.
                var previousState = this.Controller.HistoryPath.ElementAt(this.Controller.HistoryPath.Count - 2).State;
                // The header text of the previous state must already be in HeaderTexts, or the
                // indexer fails for that state.
                this.BodyTexts.Add(CheckStepLossState.Stopped, new RalsatraMessage(Labels.MessageKeys.StepLoss_StoppedTemplate_Body, this.HeaderTexts[previousState], Labels.StepLoss_InitialState_Header).ToStringUI());
            }

            // The failure message is built only once test result arguments exist; without them the
            // Failed body is left unchanged.
            if (this.Controller.CurrentState == CheckStepLossState.Failed && this.Controller.HistoryPath.Count > 0 && this.Controller.SystemCheckTestResultEventArgs != null)
            {
                var lossOfStepsTestResult = this.Controller.SystemCheckTestResultEventArgs.TestResult as LossOfStepsTestResult;
                if (lossOfStepsTestResult != null)
                {
                    var bodyMessage = string.Empty;
                    // A null list or fewer than four axis results gives the generic failure text
                    // instead of a per-axis list.
                    if (lossOfStepsTestResult.AxisAndLossOfStepsTestResultList == null || lossOfStepsTestResult.AxisAndLossOfStepsTestResultList.Count < 4)
                    {
                        bodyMessage = Labels.StepLoss_ExceptionFailed_Body;
                    }
                    else
                    {
                        foreach (var item in lossOfStepsTestResult.AxisAndLossOfStepsTestResultList)
                        {
                            // Only axes whose result is Fail are named; passing axes add nothing
                            // to the message.
                            if (item.AxisLossOfStepsTestResult.TestResultStatus == TestResultStatus.Fail)
                            {
                                // Each failed axis appends its own formatted line, so two failed
                                // axes X and Z give two lines, in list order, before the closing
                                // failure text.
                                bodyMessage = bodyMessage + StringFormatter.Format(Labels.StepLoss_AxisFailed_Body, this.GetAxisName(item.GlobalAxis));
                            }
                        }

                        bodyMessage = bodyMessage + Labels.StepLoss_Failed_Body;
                    }

                    // The indexer overwrites any earlier Failed text, so the latest test result
                    // always wins.
                    this.BodyTexts[CheckStepLossState.Failed] = bodyMessage;
                }
            }

            // These notifications follow the text updates so that bindings read the new state and
            // the refreshed BodyTexts together.
            this.OnPropertyChanged("IsInInitialState");
            this.OnPropertyChanged("IsInFinalState");
            this.OnPropertyChanged("CurrentStates");

            // Command availability depends on the current state and permitted triggers, so it is
            // rechecked after every history change.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Get axis name as the global coordinate string in message box.
        /// </summary>
        /// <param name="globalAxis">The enum value of axis name</param>
        /// <returns>The string of axis name</returns>
        private string GetAxisName(GlobalAxis globalAxis)
        {
            switch (globalAxis)
            {
                case GlobalAxis.X:
                    return "X";
                case GlobalAxis.Y:
                    return "Y";
                case GlobalAxis.Z:
                    return "Z";
                case GlobalAxis.M:
                    return "M";
                default:
                    // An unknown axis yields an empty name, so the formatted line still appears
                    // but without an axis letter.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Resets the can-execute states of all commands that are implemented in the base class
        /// to ensure that the CanExecute delegates are called.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion
    }
}
