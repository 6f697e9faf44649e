using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    /// <summary>
    /// ViewModelBase class for CheckHomeOptoAlignmentPage.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1012:AbstractTypesShouldNotHaveConstructors", Justification="MC: We need this constructor to set view details. ")]
    public abstract class CheckHomeOptoAlignmentPageViewModelBase : WorkflowViewModelBase<CheckHomeOptoAlignmentState, CheckHomeOptoAlignmentTrigger>, ICheckHomeOptoAlignmentPageViewModel
    {
        #region Constructors

        private ISystemCheckService _systemCheckService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckHomeOptoAlignmentPageViewModelBase" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public CheckHomeOptoAlignmentPageViewModelBase(IUnityContainer container)
            : base(container)
        {
            this.CreateLocalCommands();
            this.DisplayName = "Check Home Opto Alignment";

            _systemCheckService = Container.Resolve<ISystemCheckService>();
        }

        #endregion Constructors

        #region Methods

        private ICheckHomeOptoAlignmentController _controller;

        /// <summary>
        /// Handles preparation stuff for a given page.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// Handles activation stuff for a given page.
        /// </summary>
        protected override void OnActivate()
        {
            RalsatraMessage message = new RalsatraMessage(
                MessageKeys.OnActivate_Called_log,
                DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterfaceLogic, message);

            base.OnActivate();
            // Controller events are subscribed only while the page is active and released again in
            // OnDeactivate.
            Controller.SubscribeEvents();
        }

        /// <summary>
        /// Handles deactivation stuff for a given page.
        /// </summary>
        protected override void OnDeactivate()
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, DisplayName);
            this.GetLogger().Log(
                RalsatraLogLevel.Debug, 
                RalsatraLogCategory.UserInterfaceLogic, 
                message);

            base.OnDeactivate();
            Controller.UnsubscribeEvents();
        }

        /// <summary>
        /// Handles release stuff for a given page.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        #endregion Methods

        /// <summary>
        /// Gets a value indicating whether this instance can navigate directly to page.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can navigate directly to page; otherwise, <c>false</c>.
        /// </value>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the step label.
        /// </summary>
        /// <value>The step label.</value>
        public override string StepLabel
        {
            get
            {
                return Labels.HomeOptoAlignment_StepLabel;
            }
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <value>The controller.</value>
        public ICheckHomeOptoAlignmentController Controller
        {
            get
            {
                // The controller is resolved lazily on first use and then reused for the lifetime
                // of this view model.
                if (_controller == null)
                {
                    _controller = Container.Resolve<ICheckHomeOptoAlignmentController>();
                }
                return _controller;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in final state.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in final state; otherwise, <c>false</c>.
        /// </value>
        public override bool IsInFinalState
        {
            get 
            {
                return this.Controller.IsInFinalState;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in initial state.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in initial state; otherwise, <c>false</c>.
        /// </value>
        public override bool IsInInitialState
        {
            get
            {
                return this.Controller.IsInInitialState;
            }
        }

        /// <summary>
        /// Gets the current states.
        /// </summary>
        /// <value>
        /// The current states.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "GL: Nested types needed here.")]
        public IEnumerable<StateWrapper<CheckHomeOptoAlignmentState>> CurrentStates
        {
            get
            {
                // Internal states are hidden from the visible step list.
                foreach (StateWrapper<CheckHomeOptoAlignmentState> state in Controller.HistoryPath)
                {
                    if (!state.IsInternalState)
                    {
                        yield return state;
                    }
                }

                // A placeholder entry signals further steps only while the workflow is running,
                // neither before it starts nor after it ends.
                if (Controller.HasFollowUpStates && !Controller.IsInInitialState && !Controller.IsInFinalState)
                {
                    yield return new StateWrapper<CheckHomeOptoAlignmentState>(CheckHomeOptoAlignmentState.MoreStatesAhead);
                }
            }
        }

        #region Commands

        /// <summary>
        /// Called when [perform transition command].
        /// </summary>
        /// <param name="trigger">The trigger.</param>
        protected override void OnPerformTransitionCommand(CheckHomeOptoAlignmentTrigger trigger)
        {
            this.Controller.PerformTransition(trigger);
        }

        /// <summary>
        /// Called when [perform transition command can execute].
        /// </summary>
        /// <param name="trigger">The trigger.</param>
        /// <returns></returns>
        protected override bool OnPerformTransitionCanExecute(CheckHomeOptoAlignmentTrigger trigger)
        {
            // A transition is allowed only when the controller currently permits its trigger.
            return this.Controller.PermittedTriggers.Contains(trigger);
        }

        /// <summary>
        /// Called when [restart workflow command].
        /// </summary>
        /// <param name="args">The args.</param>
        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
        {
            // Texts are cleared and rebuilt before the controller restarts, so the history change
            // raised by the restart sees fresh texts without the old Stopped or Failed body.
            this.HeaderTexts.Clear();
            this.BodyTexts.Clear();
            this.InitializeHeaderTexts();
            this.InitializeBodyTexts();
            this.Controller.RestartWorkflow();
        }

        /// <summary>
        /// Called when [restart workflow command can execute].
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
        {
            // Restart is offered only after the workflow has reached its final state.
            return this.IsInFinalState;
        }

        #endregion

        #region Initializing

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // These subscriptions are made once in Initialize and are never removed in this class.
            Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            Controller.FinalStateReached += Controller_FinalStateReached;
            Controller.InitialStateLeft += Controller_InitialStateLeft;
        }

        void Controller_InitialStateLeft(object sender, EventArgs e)
        {
            WorkflowStarted();
        }

        void Controller_FinalStateReached(object sender, EventArgs e)
        {
            WorkflowEnded();
        }

        #endregion
        

        /// <summary>
        /// Handles the CollectionChanged event of the HistoryPath control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId="Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.String,System.Object[])", Justification = "Needed.")]
        public void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The Stopped text is built only once; the ContainsKey check keeps a second change
            // event from adding the same key and throwing.
            if ((Controller.CurrentState == CheckHomeOptoAlignmentState.Stopped) && (Controller.HistoryPath.Count > 1) && (!BodyTexts.ContainsKey(CheckHomeOptoAlignmentState.Stopped)))
            {
                // Takes the entry before the last one, the step that was running when the workflow
                // stopped; with only one history entry this index would be -1.
                CheckHomeOptoAlignmentState lastState = Controller.HistoryPath.ElementAt(Controller.HistoryPath.Count - 2).State;
                // Looks up the header of that previous step, so every state that can precede
                // Stopped needs an entry in HeaderTexts.
                RalsatraMessage message = new RalsatraMessage(Labels.MessageKeys.HomeOptoAlignment_StoppedTemplate_Body, HeaderTexts[lastState], Labels.HomeOptoAlignment_InitialState_Header);
                BodyTexts.Add(CheckHomeOptoAlignmentState.Stopped, message.ToStringUI());
            }
            // Unlike Stopped, the Failed text is rebuilt on every change while in Failed, so it
            // always reflects the latest test result.
            if ((Controller.CurrentState == CheckHomeOptoAlignmentState.Failed) && (Controller.HistoryPath.Count > 0) && (Controller.SystemCheckTestResultEventArgs != null))
            {
                HomeOptoAlignmentTestResult homeOptoAlignmentTestResult = Controller.SystemCheckTestResultEventArgs.TestResult as HomeOptoAlignmentTestResult;
                if (homeOptoAlignmentTestResult != null)
                {
                    String body = String.Empty;
                    // With no per-axis results only the general failure text is shown; otherwise
                    // one line per failed axis comes first, then the general text. For example,
                    // failed Pump and Scara give two axis lines followed by the general text.
                    if ((homeOptoAlignmentTestResult.HomeOptoAlignmentAxisResult == null) || (homeOptoAlignmentTestResult.HomeOptoAlignmentAxisResult.Count == 0))
                    {
                        body += Labels.HomeOptoAlignment_Failed_Body;
                    }
                    else
                    {
                        foreach (HomeOptoAlignmentAxisResult axisResult in homeOptoAlignmentTestResult.HomeOptoAlignmentAxisResult)
                        {
                            if (axisResult.TestResultStatus == TestResultStatus.Failed)
                            {
                                // Axes without a name from GetAxisName are still listed, formatted
                                // with an empty string.
                                body += StringFormatter.Format(Labels.HomeOptoAlignment_AxisFailed_Body, GetAxisName(axisResult.Axis));
                            }
                        }
                        body += Labels.HomeOptoAlignment_Failed_Body;
                    }
                    BodyTexts[CheckHomeOptoAlignmentState.Failed] = body;
                }
            }

            // Every history change refreshes the visible step list, the initial and final flags
            // and command availability, because all of them are read from the controller.
            OnPropertyChanged("CurrentStates");
            OnPropertyChanged("IsInInitialState");
            OnPropertyChanged("IsInFinalState");
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Maps only the four listed axes to fixed, untranslated names; any other value yields an
        /// empty string.
        /// </summary>
        private String GetAxisName(GlobalAxis globalAxis)
        {
            switch (globalAxis)
            {
                case GlobalAxis.RoboticArm:
                    return "RoboticArm";
                case GlobalAxis.Pump:
                    return "Pump";
                case GlobalAxis.Picker:
                    return "Picker";
                case GlobalAxis.Scara:
                    return "Scara";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Reevaluates the commands can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
    }
}
