using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using static DraviTec.QCHTCorePlugins.Service.Resources.LogMessages;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Utility;
using Labels = DraviTec.QCHTCorePlugins.Service.Resources.Labels;

#if CODE_ANALYSIS
using MessageKeys = DraviTec.QCHTCorePlugins.Service.Resources.LogMessages.MessageKeys;
#endif

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// View model for DailyCleaningPageView.
    /// </summary>
    public class DailyCleaningPageViewModel : WorkflowViewModelBase<DailyCleaningState, DailyCleaningTrigger>, IDailyCleaningPageViewModel
    {
        #region fields

        private IDailyCleaningController dailyCleaningController = null;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">IUnityContainer object.</param>
        public DailyCleaningPageViewModel(IUnityContainer container)
            : base(container)
        {
            // Create local commands
            CreateLocalCommands();

            // Set the display name of this view model
            DisplayName = Labels.Cleaning_Procedure_ViewModel_DisplayName_lbl;
        }

        #region Properties

        /// <summary>
        /// Returns true or false depending whether the wizard is able to navigate to another page directly without invoking next or back events first. This property must be implemented by all classes based on the IFixedWizardPageViewModel interface.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Label for this step.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Labels.Page_DailyCleaning;
            }
        }

        #endregion

        #region Command handling

        /// <summary>
        /// Re-evaluates whether the commands can be executed.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion

        #region Local commands implementation

        /// <summary>
        /// Called when PerformTransitionCommand is executed.
        /// </summary>
        /// <param name="trigger">DailyCleaningTrigger enum.</param>
        protected override void OnPerformTransitionCommand(DailyCleaningTrigger trigger)
        {
            // Call controller
            Controller.PerformTransition(trigger);
        }

        /// <summary>
        /// Called from CanExecutePerformTransitionCommand() to determine if PerformTransitionCommand can be executed.
        /// </summary>
        /// <param name="trigger">DailyCleaningTrigger enum.</param>
        /// <returns>True or false.</returns>
        protected override bool OnPerformTransitionCanExecute(DailyCleaningTrigger trigger)
        {
            return Controller.PermittedTriggers.Contains(trigger);
        }

        /// <summary>
        /// Restart the workflow.
        /// </summary>
        /// <param name="args">EmptyCommandArgument args</param>
        protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
        {
            // Clear for the new execution
            HeaderTexts.Clear();
            BodyTexts.Clear();

            // Initialize state texts beforehand
            InitializeHeaderTexts();
            InitializeBodyTexts();

            // restart the state machine
            Controller.RestartWorkflow();
        }

        /// <summary>
        /// Called from CanExecuteRestartWorkflowCommand() to determine whether the wizard must not be shown.
        /// </summary>
        /// <param name="args">EmptyCommandArgument args</param>
        /// <returns>True or false</returns>
        protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
        {
            return IsInFinalState;
        }

        #endregion

        #region Workflow controller functionality

        /// <summary>
        /// Step flow of DailyCleaning workflow.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Nested types needed here.")]
        public IEnumerable<StateWrapper<DailyCleaningState>> CurrentStates
        {
            get
            {
                // Return all states that have already been executed
                foreach (var state in Controller.HistoryPath)
                {
                    // Ignore internal states which do not need to be visible on the Status bar
                    if (state.IsInternalState == false)
                    {
                        yield return state;
                    }
                }

                // Display the 'more states ahead' only if there are sub-states
                if (Controller.HasFollowUpStates && !Controller.IsInInitialState && !Controller.IsInFinalState)
                {
                    // Next state
                    yield return new StateWrapper<DailyCleaningState>(DailyCleaningState.MoreStatesAhead);
                }
            }
        }

        /// <summary>
        /// Instantiate the Daily Cleaning Controller into this object.
        /// </summary>
        public IDailyCleaningController Controller
        {
            get
            {
                if (dailyCleaningController == null)
                {
                    dailyCleaningController = Container.Resolve<IDailyCleaningController>();
                }
                return dailyCleaningController;
            }
        }

        /// <summary>
        /// Returns true or false containing whether this page is in the FinalState.
        /// </summary>
        public override bool IsInFinalState
        {
            get
            {
                return Controller.IsInFinalState;
            }
        }

        /// <summary>
        /// Returns true or false containing whether this page is in the InitialState.
        /// </summary>
        public override bool IsInInitialState
        {
            get
            {
                return Controller.IsInInitialState;
            }
        }

        #endregion

        #region Event Implementations

        /// <summary>
        /// The implementation of the OnPrepare Method and subscribe the UpdateServiceTemplateEvent. 
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Listen for service template updates.
            EventAggregator.GetEvent<UpdateServiceTemplateEvent>().Subscribe(UpdateTemplate);
        }

        /// <summary>
        /// The implementation of the OnRelease Method and unsubscribe the UpdateServiceTemplateEvent. 
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();

            // Stop listening for service template updates.
            EventAggregator.GetEvent<UpdateServiceTemplateEvent>().Unsubscribe(UpdateTemplate);
        }

        /// <summary>
        /// Called when the ViewModel is Activated.
        /// </summary>
        protected override void OnActivate()
        {
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.WorkFlow, new RalsatraMessage(MessageKeys.OnActivate_Called_log, DisplayName));

            base.OnActivate();

            Controller.SubscribeEvents();

            // Restart all if a previous action failed and we are back on the previous page.
            if (Controller.CurrentState == DailyCleaningState.InstrumentNotConnected)
            {
                Controller.RestartWorkflow();
            }
        }

        /// <summary>
        /// Called when the page is Deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.WorkFlow, new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, DisplayName));

            base.OnDeactivate();

            Controller.UnsubscribeEvents();
        }

        /// <summary> 
        /// Rebuilds the body texts and restarts the workflow when the templates are updated.
        /// </summary>
        /// <param name="args">The template update arguments</param>
        private void UpdateTemplate(UpdateServiceTemplateEventArgs args)
        {
            // Clear for the new execution
            BodyTexts.Clear();

            // Initialize state texts beforehand
            InitializeBodyTexts();

            // restart the state machine
            Controller.RestartWorkflow();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Inherits Initialize method from ViewModelBase. Initialize the view and add events.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Handle internal workflow started and ended events.
            Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;
            Controller.FinalStateReached += Controller_FinalStateReached;
            Controller.InitialStateLeft += Controller_InitialStateLeft;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Event handler invoked when the controller initial state is left.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Empty arguments</param>
        void Controller_InitialStateLeft(object sender, System.EventArgs e)
        {
            // If we enter for the first time
            WorkflowStarted();
        }

        private void Controller_FinalStateReached(object sender, System.EventArgs e)
        {
            // If we reach the final state for the first time
            WorkflowEnded();
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Initialize the header text for each state.
        /// </summary>
        protected override void InitializeHeaderTexts()
        {
                // Initial
                HeaderTexts.Add(DailyCleaningState.Initial, Labels.DailyCleaning_Initial_Header);

                // Covering Unused Tips
                HeaderTexts.Add(DailyCleaningState.CoveringUnusedTips, Labels.DailyCleaning_CoveringUnusedTipsTemplate_Header);

                // Removing Used Reagents
                HeaderTexts.Add(DailyCleaningState.RemovingUsedReagents, Labels.DailyCleaning_RemovingUsedReagentsTemplate_Header);

                // Pouring Water
                HeaderTexts.Add(DailyCleaningState.PouringWater, Labels.DailyCleaning_PouringWaterTemplate_Header);

                // Flushing Lines
                HeaderTexts.Add(DailyCleaningState.FlushingLines, Labels.DailyCleaning_FlushingLinesTemplate_Header);

                // Wiping Waste Chamber with DnaseAway
                HeaderTexts.Add(DailyCleaningState.WipingWasteChamber, Labels.DailyCleaning_WipingWasteChamberTemplate_Header);

                // Waiting
                HeaderTexts.Add(DailyCleaningState.Waiting, Labels.DailyCleaning_WaitingTemplate_Header);

                // Wiping Excess Liquid
                HeaderTexts.Add(DailyCleaningState.WipingExcessLiquid, Labels.DailyCleaning_WipingExcessLiquidTemplate_Header);

                // Finished
                HeaderTexts.Add(DailyCleaningState.Finished, Labels.DailyCleaning_FinishedTemplate_Header);

                // Stopped
                HeaderTexts.Add(DailyCleaningState.Stopped, Labels.DailyCleaning_StoppedTemplate_Header);

                // Connection Failed
                HeaderTexts.Add(DailyCleaningState.ConnectionFailed, Labels.DailyCleaning_ConnectionFailedTemplate_Header);

                // Instrument Not Connecteds
                HeaderTexts.Add(DailyCleaningState.InstrumentNotConnected, Labels.DailyCleaning_InstrumentNotConnectedTemplate_Header);

                // Vacuum Pump Failed 
                HeaderTexts.Add(DailyCleaningState.VacuumPumpFailed, Labels.DailyCleaning_VacuumFailure_Header);
        }

        /// <summary>
        /// Initialize the body text for each state.
        /// </summary>
        protected override void InitializeBodyTexts()
        {
            string bodyText = new RalsatraMessage(Labels.MessageKeys.DailyCleaning_WaitingTemplate_Body, Controller.DecontaminationTime).ToStringUI();
            string dnaseBodyText = new RalsatraMessage(Labels.MessageKeys.DailyCleaning_WipingWasteChamberTemplate_Body, Controller.DecontaminationTime).ToStringUI();

            // Initial
            BodyTexts.Add(DailyCleaningState.Initial, Labels.DailyCleaning_Initial_Body);

            // Covering Unused Tips
            BodyTexts.Add(DailyCleaningState.CoveringUnusedTips, Labels.DailyCleaning_CoveringUnusedTipsTemplate_Body);

            // Removing Used Reagents
            BodyTexts.Add(DailyCleaningState.RemovingUsedReagents, Labels.DailyCleaning_RemovingUsedReagentsTemplate_Body);

            // Pouring Water
            BodyTexts.Add(DailyCleaningState.PouringWater, Labels.DailyCleaning_PouringWaterTemplate_Body);

            // Flushing Lines
            BodyTexts.Add(DailyCleaningState.FlushingLines, Labels.DailyCleaning_FlushingLinesTemplate_Body);

            // Wiping Waste Chamber
            BodyTexts.Add(DailyCleaningState.WipingWasteChamber, dnaseBodyText);

            // Waiting - Has a new configuration value in it so the template was changed also.
            BodyTexts.Add(DailyCleaningState.Waiting, bodyText);

            // Wiping Excess Liquid
            BodyTexts.Add(DailyCleaningState.WipingExcessLiquid, Labels.DailyCleaning_WipingExcessLiquidTemplate_Body);

            // Finished
            BodyTexts.Add(DailyCleaningState.Finished, Labels.DailyCleaning_FinishedTemplate_Body);

            // Connection Failed
            BodyTexts.Add(DailyCleaningState.ConnectionFailed, Labels.DailyCleaning_ConnectionFailedTemplate_Body);

            //Instrument Not Connecteds
            BodyTexts.Add(DailyCleaningState.InstrumentNotConnected, Labels.DailyCleaning_InstrumentNotConnectedTemplate_Body);

            // Vacuum Pump Failed
            BodyTexts.Add(DailyCleaningState.VacuumPumpFailed, Labels.DailyCleaning_VacuumFailure_Body);
        }

        #endregion

        #region Class controll

        /// <summary>
        /// This is the event handler for the HistoryPath_CollectionChanged event.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">Event args</param>
        public void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add custom body text for the Stopped state
            if (Controller.CurrentState == DailyCleaningState.Stopped &&
                Controller.HistoryPath.Count > 1 &&
                !BodyTexts.ContainsKey(DailyCleaningState.Stopped))
            {
                DailyCleaningState stateOfStep = Controller.HistoryPath.ElementAt(Controller.HistoryPath.Count - 2).State;

                BodyTexts.Add(DailyCleaningState.Stopped, new RalsatraMessage(Labels.MessageKeys.DailyCleaning_StoppedTemplate_Body, HeaderTexts[stateOfStep], Labels.DailyCleaning_Initial_Header).ToStringUI());
            }

            // Update the views.

            // Header bar
            OnPropertyChanged(PropertyNames.CurrentStates);

            // Big display text
            OnPropertyChanged(PropertyNames.BigDisplayText);

            // Lower display text
            OnPropertyChanged(PropertyNames.LowerDisplayText);

            // Re-evaluate commands
            ReevaluateCommandsCanExecute();
        }

        #endregion
    }
}
