/*
 * View model for the connection check step of a wizard. It delegates the state machine to a
 * controller, which is resolved from the container on first use and cached. Transition and restart
 * commands are forwarded to that controller. The controller's history changes, initial-state-left
 * and final-state-reached events refresh bindings and command enablement and mark the workflow as
 * started or ended. Progress values arrive through the shared event aggregator: the subscription
 * is made in OnPrepare and removed in OnRelease, and the values are filtered by sender. Header and
 * body texts are kept in dictionaries keyed by state.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Converter;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck;
using DraviTec.CoreApp.CommonDialogs.Events;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    public class ConnectionCheckPageViewModel : WorkflowViewModelBase<ConnectionCheckState, ConnectionCheckTrigger>, IConnectionCheckPageViewModel
    {
        #region Fields

        /// <summary>
        /// Cached controller instance, filled on first access to Controller.
        /// </summary>
        private IConnectionCheckController _controller;
        /// <summary>
        /// Backing field for ConnectionCheckProgress, written only from progress events whose
        /// sender is this controller.
        /// </summary>
        private int _connectionCheckProgress;

        #endregion // Fields

        #region Constructor

        public ConnectionCheckPageViewModel(IUnityContainer container)
            : base(container)
        {
            CreateLocalCommands();
            // Used as the argument of the activate and deactivate log messages.
            DisplayName = "ConnectionCheckPageViewModel";
        }

        #endregion // Constructor

        #region Properties

        public override bool CanNavigateDirectlyToPage
        {
            get { return true; }
        }

        public override string StepLabel
        {
            get
            {
                return Labels.ConnectionCheck_Step_lbl;
            }
        }

        public IConnectionCheckController Controller
        {
            get
            {
                // Resolves only once, so the event hooks in Initialize, the view's handler and the
                // commands all work against the same controller instance.
                if (_controller == null)
                {
                    _controller = Container.Resolve<IConnectionCheckController>();
                }

                return _controller;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Nested types needed here.")]
        public IEnumerable<StateWrapper<ConnectionCheckState>> CurrentStates
        {
            get
            {
                // Internal states are hidden from the displayed list. For example, a history of
                // Initial, an internal state and CheckingConnection yields Initial and
                // CheckingConnection.
                foreach (StateWrapper<ConnectionCheckState> state in Controller.HistoryPath)
                {
                    if (state.IsInternalState)
                    {
                        continue;
                    }

                    yield return state;
                }

                // Appends a MoreStatesAhead placeholder only while the workflow is running and the
                // controller reports further states. Neither the initial state nor the final state
                // gets one.
                if (Controller.HasFollowUpStates && !(Controller.IsInInitialState || Controller.IsInFinalState))
                {
                    yield return new StateWrapper<ConnectionCheckState>(ConnectionCheckState.MoreStatesAhead);
                }
            }
        }

        public int ConnectionCheckProgress
        {
            get { return _connectionCheckProgress; }
            set
            {
                // Notifies only on a real change, so repeated identical progress values cause no
                // binding updates.
                if (_connectionCheckProgress != value)
                {
                    _connectionCheckProgress = value;
                    OnPropertyChanged("ConnectionCheckProgress");
                }
            }
        }

        #endregion // Properties

        #region Overrides


        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Paired with the Unsubscribe in OnRelease. Every ProgressEvent published on the
            // aggregator reaches UpdateProgressValue, which filters by sender.
            EventAggregator.GetEvent<ProgressEvent>().Subscribe(UpdateProgressValue);
        }

        protected override void OnActivate()
        {
            RalsatraMessage logMessage = new RalsatraMessage(MessageKeys.OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.Debug, logMessage);

            base.OnActivate();
            // Controller events are live only while the page is active. OnDeactivate unsubscribes
            // them.
            Controller.SubscribeEvents();
        }

        protected override void OnDeactivate()
        {
            RalsatraMessage logMessage = new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.Debug, logMessage);

            base.OnDeactivate();
            Controller.UnsubscribeEvents();
        }

        protected override void OnRelease()
        {
            base.OnRelease();

            EventAggregator.GetEvent<ProgressEvent>().Unsubscribe(UpdateProgressValue);
        }

        protected override void InitializeHeaderTexts()
        {
            // Dictionary Add throws on a duplicate key, so these calls need empty dictionaries,
            // which is why the restart path clears them first. Failure has a header here but no
            // body text.
            HeaderTexts.Add(ConnectionCheckState.Initial, Resources.Labels.ConnectionCheck_Initial_Header_lbl);
            HeaderTexts.Add(ConnectionCheckState.CheckingConnection, Resources.Labels.ConnectionCheck_CheckingConnection_Header_lbl);
            HeaderTexts.Add(ConnectionCheckState.Success, Resources.Labels.ConnectionCheck_Finished_Header_lbl);
            HeaderTexts.Add(ConnectionCheckState.Failure, Resources.Labels.ConnectionCheck_Failure_Header_txt);
            HeaderTexts.Add(ConnectionCheckState.Stopped, Resources.Labels.ConnectionCheck_Stop_Header_txt);
            HeaderTexts.Add(ConnectionCheckState.InstrumentNotConnected, Resources.Labels.ConnectionCheck_InstrumentNotConnected_Header_txt);
            HeaderTexts.Add(ConnectionCheckState.ConnectionFailure, Resources.Labels.ConnectionCheck_ConnectionFailureTemplate_Header);
            HeaderTexts.Add(ConnectionCheckState.LidOpenFailure, Resources.Labels.ConnectionCheck_LidOpen_Header);
            HeaderTexts.Add(ConnectionCheckState.CloseLid, Resources.Labels.ConnectionCheck_CloseLidTemplate_Header);
        }


        protected override void InitializeBodyTexts()
        {
            // No Failure entry is added. HistoryPath_CollectionChanged adds it when the controller
            // first reaches Failure.
            BodyTexts.Add(ConnectionCheckState.Initial, Resources.Labels.ConnectionCheck_Initial_Body_lbl);
            BodyTexts.Add(ConnectionCheckState.CheckingConnection, Resources.Labels.ConnectionCheck_CheckingConnection_Body_lbl);
            BodyTexts.Add(ConnectionCheckState.Success, Resources.Labels.ConnectionCheck_Finished_Body_lbl);
            BodyTexts.Add(ConnectionCheckState.Stopped, Resources.Labels.ConnectionCheck_Stop_Body_txt);
            BodyTexts.Add(ConnectionCheckState.InstrumentNotConnected, Resources.Labels.ConnectionCheck_InstrumentNotConnected_Body_txt);
            BodyTexts.Add(ConnectionCheckState.ConnectionFailure, Resources.Labels.ConnectionCheck_ConnectionFailureTemplate_Body);
            BodyTexts.Add(ConnectionCheckState.LidOpenFailure, Resources.Labels.ConnectionCheck_LidOpenError_Body);
            BodyTexts.Add(ConnectionCheckState.CloseLid, Resources.Labels.ConnectionCheck_CloseLidTemplate_Body);
        }

        protected override void OnPerformTransitionCommand(ConnectionCheckTrigger trigger)
        {
            Controller.PerformTransition(trigger);
        }

        protected override bool OnPerformTransitionCanExecute(ConnectionCheckTrigger trigger)
        {
            // A transition command is enabled only when the controller's current state permits
            // that trigger.
            return Controller.PermittedTriggers.Contains(trigger);
        }

        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
        {
            // Clearing first avoids duplicate-key exceptions on re-initialisation. It also drops
            // the Failure body text added at runtime, so that text is rebuilt on the next failure.
            HeaderTexts.Clear();
            BodyTexts.Clear();
            InitializeHeaderTexts();
            InitializeBodyTexts();

            Controller.RestartWorkflow();
        }

        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
        {
            // Restart is offered only once the workflow has reached a final state.
            return IsInFinalState;
        }

        public override bool IsInFinalState
        {
            get
            {
                return Controller.IsInFinalState;
            }
        }

        public override bool IsInInitialState
        {
            get
            {
                return Controller.IsInInitialState;
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            // The view model refreshes its bindings on history changes, and the controller's
            // initial-state-left and final-state-reached events mark the workflow as started and
            // ended.
            Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            Controller.FinalStateReached += Controller_FinalStateReached;
            Controller.InitialStateLeft += Controller_InitialStateLeft;
        }

        #endregion //Overrides

        #region Eventhandler

        private void Controller_InitialStateLeft(object sender, EventArgs e)
        {
            WorkflowStarted();
        }

        private void Controller_FinalStateReached(object sender, EventArgs e)
        {
            WorkflowEnded();
        }

        #endregion //Eventhandler

        #region Methods

        private void UpdateProgressValue(ProgressEventArgs args)
        {
            // ProgressEvent is shared across the aggregator, so values published by any other
            // sender are ignored.
            if (args.Sender != Controller)
            {
                return;
            }

            ConnectionCheckProgress = args.ProgressValue;
        }

        public void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Adds the Failure body text once, on the first history change that lands in Failure.
            // The ContainsKey check prevents a second Add throwing on later changes.
            if (Controller.CurrentState == ConnectionCheckState.Failure && !BodyTexts.ContainsKey(ConnectionCheckState.Failure) && Controller.HistoryPath.Count > 0)
            {
                RalsatraMessage message = new RalsatraMessage(Resources.Labels.MessageKeys.ConnectionCheck_Failure_Body_txt);
                BodyTexts.Add(ConnectionCheckState.Failure, message.ToStringUI());
            }

            // The history determines the displayed states, step label and next-state availability,
            // so their bindings are refreshed.
            OnPropertyChanged("CurrentStates");
            OnPropertyChanged("StepLabel");
            OnPropertyChanged("HasNextState");

            // Permitted triggers change with each transition, so command enablement is re-queried.
            ReevaluateCommandsCanExecute();
        }

        #endregion // Methods
    }
}
