/*
 * View model for the wizard step that cycles the pipettor head. It holds no workflow logic itself:
 * a lazily resolved controller runs the state machine, and this class maps controller states to
 * header and body texts and turns commands into controller triggers. Activation subscribes the
 * controller to its events and deactivation unsubscribes it. Initialize must run to attach the
 * history, final-state and initial-state handlers. History changes then fill in the Stopped body
 * text and refresh the command states, while CurrentStates exposes the visible history plus a
 * marker for pending steps.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Unity; using Unity.Lifetime; using Unity.Resolution;

    using DraviTec.CoreApp.Infrastructure.BaseClasses;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.Common.ObjectModel.Enums;
    using Ralsatra.ApplicationFramework.Foundation.Logging;

    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
    using Ralsatra.ApplicationFramework.Foundation;


    
    
    /// <summary>
    /// ViewModel for the wizard page responsible for cycling
    /// the pipettor head.
    /// </summary>
    public class CyclePipettorHeadPageViewModel : WorkflowViewModelBase<CyclePipettorHeadState, CyclePipettorHeadTrigger>, ICyclePipettorHeadPageViewModel
    {
        #region Fields
        // workflow controller of this page
        private ICyclePipettorHeadController mController;
        /// <summary>
        /// Value of the "SelectedProduct" app setting, read once in the constructor.
        /// InitializeBodyTexts uses it to pick the EmptyWorkTable body text variant.
        /// </summary>
        private string teachProductUsed;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CyclePipettorHeadPageViewModel"/> class.
        /// </summary>
        /// <param name="container">Unity container</param>
        public CyclePipettorHeadPageViewModel(IUnityContainer container) : base(container)
        {
            Logger.Instance.TraceMethodEntry();

            this.CreateLocalCommands();
            this.DisplayName = Labels.CyclePipettorHead_StepLabel;

            // The setting must be present, because ToString is called on the indexer result and a
            // missing key gives null.
            teachProductUsed = ConfigurationManager.AppSettings["SelectedProduct"].ToString();
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets a value indicating if the step can be reached directly without a workflow.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            // Lets the page be opened on its own, not only as a step inside a running workflow.
            get { return true; }
        }

        /// <summary>
        /// Gets the step label of this step.
        /// </summary>
        public override string StepLabel
        {
            get { return Labels.Pipettor_Head_StepLabel; }
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        public ICyclePipettorHeadController Controller
        {
            get
            {
                // The controller is resolved from the container on first access and reused
                // afterwards. This means the view's Loaded handler and Initialize subscribe to the
                // same controller instance.
                if (this.mController == null)
                {
                    this.mController = this.Container.Resolve<ICyclePipettorHeadController>();
                }

                return this.mController;
            }
        }

        /// <inheritdoc/>
        public override bool IsInFinalState
        {
            get
            {
                return this.Controller.IsInFinalState;
            }
        }

        public override bool IsInInitialState
        {
            get
            {
                return this.Controller.IsInInitialState;
            }
        }
        #endregion Properties

        #region Overrides

        /// <inheritdoc/>
        protected override void OnActivate()
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.ClickedButton, message);

            // The base activation runs first, then the controller subscribes. OnDeactivate mirrors
            // this order, so the controller listens only while the page is active.
            base.OnActivate();
            this.Controller.SubscribeEvents();
        }

        /// <inheritdoc/>
        protected override void OnDeactivate()
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.ClickedButton, message);

            base.OnDeactivate();
            this.Controller.UnsubscribeEvents();
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <inheritdoc />
        protected override void InitializeHeaderTexts()
        {
            // Each state gets one header entry. OnRestartWorkflowCommand clears both maps before
            // calling the initializers again. The Stopped header is set here, but its body is
            // built later, once the interrupted step is known.
            this.HeaderTexts.Add(CyclePipettorHeadState.Initial, Labels.CyclePipettorHead_Initial_Header);
            this.HeaderTexts.Add(CyclePipettorHeadState.EmptyWorkTable, Labels.CyclePipettorHead_EmptyWorktable_State_Header);
            this.HeaderTexts.Add(CyclePipettorHeadState.LidOpen, Labels.CyclePipettorHead_CloseLidTemplate_Header);
            this.HeaderTexts.Add(CyclePipettorHeadState.ConnectionFailure, Labels.CyclePipettorHead_ConnectionFailureTemplate_Header);
            this.HeaderTexts.Add(CyclePipettorHeadState.InstrumentDisconnected, Labels.CyclePipettorHead_InstrumentNotConnected_Header_txt);
            this.HeaderTexts.Add(CyclePipettorHeadState.Stopped, Labels.CyclePipettorHead_StoppedTemplate_Header);
            this.HeaderTexts.Add(CyclePipettorHeadState.Finished, Labels.CyclePipettorHead_Finished_Header_lbl);
            this.HeaderTexts.Add(CyclePipettorHeadState.CyclingPipettorHead, Labels.CyclePipettorHead_Cycling_Header_lbl);
            this.HeaderTexts.Add(CyclePipettorHeadState.LidOpenError, Labels.CyclePipettorHead_LidOpen_Header);
        }

        /// <inheritdoc />
        protected override void InitializeBodyTexts()
        {
            // Body texts are added only when this flag is true; otherwise BodyTexts stays empty.
            // No Stopped entry is added here, because HistoryPath_CollectionChanged composes it at
            // runtime.
            if (Util.VisibilityPipettorHeadPipGuideFlag == true)
            {
                this.BodyTexts.Add(CyclePipettorHeadState.Initial, Labels.CyclePipettorHead_Initial_Body);

                // Only the DravitecBarcode product gets the QG worktable text; any other setting
                // value gets the QCHT variant.
                if (teachProductUsed == Workflow.Labwares.AssayFamilies.DravitecBarcode)
                {
                    this.BodyTexts.Add(CyclePipettorHeadState.EmptyWorkTable, Labels.CyclePipettorHead_EmptyWorktable_QG_State_Body);
                }
                else
                {
                    this.BodyTexts.Add(CyclePipettorHeadState.EmptyWorkTable, Labels.CyclePipettorHead_EmptyWorktable_QCHT_State_Body);
                }

                this.BodyTexts.Add(CyclePipettorHeadState.LidOpen, Labels.CyclePipettorHead_CloseLidTemplate_Body);
                this.BodyTexts.Add(CyclePipettorHeadState.ConnectionFailure, Labels.CyclePipettorHead_ConnectionFailureTemplate_Body);
                this.BodyTexts.Add(CyclePipettorHeadState.InstrumentDisconnected, Labels.CyclePipettorHead_InstrumentNotConnected_Body_txt);
                this.BodyTexts.Add(CyclePipettorHeadState.Finished, Labels.CyclePipettorHead_Finished_Body_lbl);
                this.BodyTexts.Add(CyclePipettorHeadState.CyclingPipettorHead, Labels.CyclePipettorHead_Cycling_Body_lbl);
                this.BodyTexts.Add(CyclePipettorHeadState.LidOpenError, Labels.CyclePipettorHead_LidOpenError_Body);
            }
        }

        /// <inheritdoc/>
        protected override void OnPerformTransitionCommand(CyclePipettorHeadTrigger trigger)
        {
            this.Controller.PerformTransition(trigger);
        }

        /// <inheritdoc/>
        protected override bool OnPerformTransitionCanExecute(CyclePipettorHeadTrigger trigger)
        {
            // A trigger is executable only if the controller lists it as permitted in its current
            // state.
            return this.Controller.PermittedTriggers.Contains(trigger);
        }

        /// <inheritdoc/>
        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
        {
            // Clearing and rebuilding both maps drops the Stopped body built during the previous
            // run, so a new interruption gets freshly composed text.
            this.HeaderTexts.Clear();
            this.BodyTexts.Clear();
            this.InitializeHeaderTexts();
            this.InitializeBodyTexts();
            this.Controller.RestartWorkflow();
        }

        /// <inheritdoc/>
        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
        {
            // A restart is offered only after the workflow has reached its final state.
            return this.IsInFinalState;
        }

        /// <inheritdoc/>
        public override void Initialize()
        {
            base.Initialize();

            // These subscriptions are not undone in OnDeactivate, so they stay attached across
            // activations. The view's Loaded handler subscribes separately to the same HistoryPath
            // collection.
            this.Controller.HistoryPath.CollectionChanged += this.HistoryPath_CollectionChanged;
            this.Controller.FinalStateReached += Controller_FinalStateReached;
            this.Controller.InitialStateLeft += Controller_InitialStateLeft;
        }

        #endregion
       
        #region Events

        public void HistoryPath_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (Util.VisibilityPipettorHeadPipGuideFlag == true)
            {
                // Count > 1 keeps the Count - 2 index valid. For example, with the history
                // [Initial, EmptyWorkTable, Stopped], the count is 3, so index 1 gives
                // EmptyWorkTable as the interrupted step.
                if (this.Controller.CurrentState == CyclePipettorHeadState.Stopped && this.Controller.HistoryPath.Count > 1)
                {
                    // NOTE: Due to the nature of Temporary States in the controller, we
                    // need to fetch the state of the second-last step
                    if (!this.BodyTexts.ContainsKey(CyclePipettorHeadState.Stopped))
                    {
                        // HistoryPath holds at least two entries here. The last is the Stopped
                        // step itself, so Count - 2 is the step that was interrupted.
                        CyclePipettorHeadState currentState = this.Controller.HistoryPath.ElementAt(this.Controller.HistoryPath.Count - 2).State;

                        // The interrupted state must have a HeaderTexts entry for this lookup. The
                        // message is filled with that step's header and the Initial header.
                        RalsatraMessage message = new RalsatraMessage(Labels.MessageKeys.CyclePipettorHead_StoppedTemplate_Body,
                                                             this.HeaderTexts[currentState],
                                                             Labels.CyclePipettorHead_Initial_Header);
                        this.BodyTexts.Add(CyclePipettorHeadState.Stopped, message.ToStringUI());
                    }
                }

                // Raising PropertyChanged for the command properties makes bindings read them
                // again, and the reevaluation below then refreshes their can-execute state. When
                // the flag is false, none of this refresh happens.
                this.OnPropertyChanged("NextCommand");
                this.OnPropertyChanged("CancelCommand");
                this.OnPropertyChanged("BackCommand");

                this.ReevaluateCommandsCanExecute();
            }
        }

        private void Controller_InitialStateLeft(object sender, EventArgs e)
        {
            // Passes the controller leaving its initial state on to the base class as the start of
            // the workflow.
            this.WorkflowStarted();
        }

        private void Controller_FinalStateReached(object sender, EventArgs e)
        {
            // Passes the controller reaching its final state on to the base class as the end of
            // the workflow.
            this.WorkflowEnded();
        }

        #endregion // Events

        /// <summary>
        /// Gets the StepState history path as an enumerable. Should only be used for
        /// UI display purposes.
        /// </summary>
        /// <value>Enumerable list of CurrentStates.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "AB: Nested types needed here.")]
        public IEnumerable<StateWrapper<CyclePipettorHeadState>> CurrentStates
        {
            get
            {
                // This is an iterator, so every enumeration walks the controller's current
                // history. Internal states are hidden from display.
                foreach (StateWrapper<CyclePipettorHeadState> state in this.Controller.HistoryPath)
                {
                    if (!state.IsInternalState)
                    {
                        yield return state;
                    }
                }

                // The MoreStatesAhead marker is appended only mid-workflow, when the controller
                // reports further states ahead.
                if (this.Controller.HasFollowUpStates && !this.Controller.IsInInitialState && !this.Controller.IsInFinalState)
                {
                    yield return new StateWrapper<CyclePipettorHeadState>(CyclePipettorHeadState.MoreStatesAhead);
                }
            }
        }
    }
}
