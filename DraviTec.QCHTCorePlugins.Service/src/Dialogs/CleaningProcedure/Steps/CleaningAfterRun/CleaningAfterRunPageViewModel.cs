/*
 * Shows one wizard page whose states, history and transitions live in a workflow controller that
 * is resolved lazily from the Unity container and then cached. Command handlers and can-execute
 * checks forward to that controller: a transition runs only for a trigger the controller permits,
 * and a restart is allowed only in the final state. Initialize hooks the controller's history
 * collection and its start and end events. After that, each history change re-raises the header,
 * body and state-list notifications and re-evaluates the commands. Controller event subscription
 * follows the page's activation: OnActivate subscribes and OnDeactivate unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Utility;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Unity;
using Labels = DraviTec.QCHTCorePlugins.Service.Resources.Labels;
using MessageKeys = DraviTec.QCHTCorePlugins.Service.Resources.LogMessages.MessageKeys;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun
{
    /// <summary>
    /// The CleaningAfterRun ViewModel: the page of the cleaning procedure wizard that drives the
    /// CleaningAfterRun controller.
    /// </summary>
    public class CleaningAfterRunPageViewModel : WorkflowViewModelBase<CleaningAfterRunState, CleaningAfterRunTrigger>, ICleaningAfterRunPageViewModel
    {
        /// <summary>
        /// Filled on first read of Controller and reused afterwards, so the event hooks, commands
        /// and state queries all address one controller instance whatever lifetime the container
        /// registration gives.
        /// </summary>
        private ICleaningAfterRunController _cleaningAfterRunController;

        /// <summary>
        /// Initializes a new instance of the <see cref="CleaningAfterRunPageViewModel" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public CleaningAfterRunPageViewModel(IUnityContainer container)
            : base(container)
        {
            // Commands are created before DisplayName is set, so they exist before any binding
            // reads the page.
            CreateLocalCommands();
            DisplayName = Labels.Page_CleaningAfterRun;
        }

        /// <summary>
        /// Always true: the wizard may open this page without passing through earlier pages.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get { return true; }
        }

        public override string StepLabel
        {
            get { return Labels.Page_CleaningAfterRun; }
        }

        /// <summary>
        /// The workflow controller.
        /// </summary>
        public ICleaningAfterRunController Controller
        {
            get
            {
                // Without this cache, each access could resolve a fresh controller, and the
                // handlers attached in Initialize would watch a different object from the one the
                // commands drive.
                if (_cleaningAfterRunController == null)
                {
                    _cleaningAfterRunController = Container.Resolve<ICleaningAfterRunController>();
                }

                return _cleaningAfterRunController;
            }
        }

        /// <summary>
        /// Gets the current states.
        /// </summary>
        public IEnumerable<StateWrapper<CleaningAfterRunState>> CurrentStates
        {
            get
            {
                // An iterator, so it re-reads HistoryPath on every enumeration and needs the
                // "CurrentStates" notification below to refresh bindings. States flagged internal
                // are hidden.
                foreach (var state in Controller.HistoryPath)
                {
                    if (!state.IsInternalState)
                    {
                        yield return state;
                    }
                }

                // Example: history Initial then RemovingOutputPlate, with follow-up states and
                // neither initial nor final, yields Initial, RemovingOutputPlate, MoreStatesAhead.
                // In the initial or final state, no marker is appended.
                if (Controller.HasFollowUpStates && !Controller.IsInInitialState && !Controller.IsInFinalState)
                {
                    // A fresh wrapper used only as a trailing marker. MoreStatesAhead gets no
                    // header or body text below.
                    yield return new StateWrapper<CleaningAfterRunState>(CleaningAfterRunState.MoreStatesAhead);
                }
            }
        }

        public override bool IsInFinalState
        {
            get { return Controller.IsInFinalState; }
        }

        public override bool IsInInitialState
        {
            get { return Controller.IsInInitialState; }
        }

        protected override void OnActivate()
        {
            // Logs with the page's display name, then lets the base activate before the controller
            // starts listening.
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Component, new RalsatraMessage(MessageKeys.OnActivate_Called_log, DisplayName));
            base.OnActivate();
            Controller.SubscribeEvents();
        }

        protected override void OnDeactivate()
        {
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Component, new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, DisplayName));
            base.OnDeactivate();
            // Unsubscribes after the base deactivation, matching each subscription made in
            // OnActivate.
            Controller.UnsubscribeEvents();
        }

        protected override void InitializeHeaderTexts()
        {
            // Texts are turned into UI strings here, once, so the map holds finished text per
            // state rather than message keys.
            HeaderTexts.Add(CleaningAfterRunState.Initial, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_Initial_Header).ToStringUI());
            HeaderTexts.Add(CleaningAfterRunState.RemovingOutputPlate, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_RemovingOutputPlate_Header).ToStringUI());
            HeaderTexts.Add(CleaningAfterRunState.CleaningWorkTable, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_CleaningWorkTableTemplate_Header).ToStringUI());
            HeaderTexts.Add(CleaningAfterRunState.Finished, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_FinishedTemplate_Header).ToStringUI());
            HeaderTexts.Add(CleaningAfterRunState.Stopped, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_StoppedTemplate_Header).ToStringUI());
        }

        protected override void InitializeBodyTexts()
        {
            BodyTexts.Add(CleaningAfterRunState.Initial, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_Initial_Body).ToStringUI());
            BodyTexts.Add(CleaningAfterRunState.RemovingOutputPlate, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_RemovingOutputPlate_Body).ToStringUI());
            BodyTexts.Add(CleaningAfterRunState.CleaningWorkTable, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_CleaningWorkTableTemplate_Body).ToStringUI());
            BodyTexts.Add(CleaningAfterRunState.Finished, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_FinishedTemplate_Body).ToStringUI());
            BodyTexts.Add(CleaningAfterRunState.Stopped, new RalsatraMessage(Labels.MessageKeys.CleaningAfterRun_StoppedTemplate_Body).ToStringUI());
        }

        protected override void OnPerformTransitionCommand(CleaningAfterRunTrigger trigger)
        {
            // The page keeps no state of its own; the controller performs the transition and
            // reports it through HistoryPath, which drives the refresh below.
            Controller.PerformTransition(trigger);
        }

        protected override bool OnPerformTransitionCanExecute(CleaningAfterRunTrigger trigger)
        {
            // A trigger the controller does not currently permit leaves its command disabled; this
            // is re-evaluated on each history change.
            return Controller.PermittedTriggers.Contains(trigger);
        }

        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
        {
            Controller.RestartWorkflow();
        }

        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
        {
            // Restart is offered only once the controller reports its final state.
            return IsInFinalState;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Must run before the workflow moves, or the page misses history changes and shows
            // stale texts and commands.
            Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            Controller.InitialStateLeft += Controller_InitialStateLeft;
            // Start and end are reported to the base through WorkflowStarted and WorkflowEnded.
            Controller.FinalStateReached += Controller_FinalStateReached;
        }

        private void Controller_FinalStateReached(object sender, EventArgs e)
        {
            WorkflowEnded();
        }

        private void Controller_InitialStateLeft(object sender, EventArgs e)
        {
            WorkflowStarted();
        }

        private void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // These names must match the bound property names exactly; "CurrentStates" is the
            // iterator above.
            OnPropertyChanged("Wizard_HeaderText");
            OnPropertyChanged("Wizard_BodyText");
            OnPropertyChanged("CurrentStates");
            // Re-checks both can-execute handlers, since permitted triggers and the final state
            // may have changed with the history.
            ReevaluateCommandsCanExecute();
        }
    }
}
