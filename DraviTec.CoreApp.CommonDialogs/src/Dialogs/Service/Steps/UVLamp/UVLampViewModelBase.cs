/*
 * Shared view model for the UV lamp service step: it resolves an IUVLampController from the Unity
 * container on first use and forwards transitions, restarts and can-execute checks to it. The
 * controller's HistoryPath is the shared state; Initialize hooks its CollectionChanged so
 * CurrentStates, navigation flags and command states are re-raised on each change. It also maps
 * the controller's start and end events to WorkflowStarted and WorkflowEnded. OnPrepare/OnRelease
 * pair the template-update subscription, and OnActivate/OnDeactivate pair the controller's own
 * event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.Composite.Presentation.Commands;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
	#region class

	/// <summary>
	/// ViewModel that is used by UVLampView.
	/// </summary>
	/// <remarks>
	/// Since the view shall be displayed in different dialogs with differring appearance (e.g. Wizard or TabItem in TabbedDialog) the original
	/// ViewModelBase was split in order to just have the presentation logic in the view (and viewmodel) specific for the dialog that hosts it.
	/// Therefore all the common stuff shall be encapsulated in this abstract base class that provides then the means for actual transition 
	/// processing for the dialog/service. 
	/// </remarks>
	[SuppressMessage("Microsoft.Design", "CA1012:AbstractTypesShouldNotHaveConstructors", Justification = "JD: We need this constructor to set view details.")]
	public abstract class UVLampViewModelBase : WorkflowViewModelBase<UVLampState, UVLampTrigger>, IUVLampViewModel
	{
		#region fields

		private IUVLampController _controller;
		#endregion

		#region ctor

		public UVLampViewModelBase(IUnityContainer container)
			: base(container)
		{
			CreateLocalCommands();
			DisplayName = Resources.Labels.UV_Lamp_ViewModel_lbl;
		}
		#endregion

		#region IWizardPageViewModel implementation

		#region properties

		public override bool CanNavigateDirectlyToPage
		{
			get
			{
				return true;
			}
		}

		public override string StepLabel
		{
			get
			{
				return Resources.Labels.UV_Lamp_StepLabel_lbl;
			}
		}
		#endregion
		#endregion

		#region IUVLampViewModel implementation

		#region properties

		public IUVLampController Controller
		{
			get
			{
				// The first access resolves and caches the controller; every later access returns
				// that same instance.
				if (_controller == null)
					_controller = Container.Resolve<IUVLampController>();
				return _controller;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "JD: Nested types needed here.")]
		public IEnumerable<StateWrapper<UVLampState>> CurrentStates
		{
			get
			{
				// Lazily yields the visible history: entries flagged IsInternalState are skipped,
				// then a MoreStatesAhead marker is appended only while follow-up states exist and
				// the controller is neither initial nor final. Example: history Initial, an
				// internal state, SwitchedOn, with follow-ups pending, yields Initial, SwitchedOn,
				// MoreStatesAhead.
				foreach (StateWrapper<UVLampState> state in Controller.HistoryPath)
				{
					if (!state.IsInternalState)
					{
						yield return state;
					}
				}
				if (Controller.HasFollowUpStates && !Controller.IsInInitialState && !Controller.IsInFinalState)
					yield return new StateWrapper<UVLampState>(UVLampState.MoreStatesAhead);
			}
		}

		#endregion
		#endregion

		#region ViewModelBase overrides

		protected override void CreateLocalCommands()
		{
			base.CreateLocalCommands();
		}

		protected override void ReevaluateCommandsCanExecute()
		{
			base.ReevaluateCommandsCanExecute();
		}

		protected override void OnPrepare()
		{
			base.OnPrepare();
			// Matched by the Unsubscribe in OnRelease, which must pass the same method group.
			EventAggregator.GetEvent<Infrastructure.Events.Service.UpdateServiceTemplateEvent>().Subscribe(UpdateTemplate);
		}

		protected override void OnActivate()
		{
			RalsatraMessage ralsatraMessage = new RalsatraMessage(Resources.LogMessages.MessageKeys.OnActivate_Called_log, new object[] { DisplayName });
			GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UIAction, ralsatraMessage);
			base.OnActivate();

			Controller.SubscribeEvents();
			// Activating while disconnected restarts the workflow instead of leaving the page on
			// the disconnected entry.
			if (Controller.CurrentState == UVLampState.InstrumentDisconnected)
			{
				Controller.RestartWorkflow();
			}
		}

		protected override void OnDeactivate()
		{
			RalsatraMessage ralsatraMessage = new RalsatraMessage(Resources.LogMessages.MessageKeys.OnDeactivate_Called_log, new object[] { DisplayName });
			GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UIAction, ralsatraMessage);
			base.OnDeactivate();

			// Pairs with SubscribeEvents in OnActivate, so each activation subscribes once and
			// each deactivation unsubscribes.
			Controller.UnsubscribeEvents();
		}

		protected override void OnRelease()
		{
			base.OnRelease();
			EventAggregator.GetEvent<Infrastructure.Events.Service.UpdateServiceTemplateEvent>().Unsubscribe(UpdateTemplate);
		}

		private void UpdateTemplate(UpdateServiceTemplateEventArgs args)
		{
			// Clearing first means the body texts come only from this InitializeBodyTexts call.
			BodyTexts.Clear();
			InitializeBodyTexts();

			// restart workflow - view will reload data
			Controller.RestartWorkflow();
		}

		protected override void OnPerformTransitionCommand(UVLampTrigger trigger)
		{
			Controller.PerformTransition(trigger);
		}

		protected override bool OnPerformTransitionCanExecute(UVLampTrigger trigger)
		{
			// A trigger can run only when the controller currently permits it, so commands follow
			// the state machine.
			return Controller.PermittedTriggers.Contains(trigger);
		}
		protected override void OnRestartWorkflowCommand(EmptyCommandArgument args)
		{
			Controller.RestartWorkflow();
		}

		protected override bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args)
		{
			// Restart is offered only once the workflow has reached its final state.
			return IsInFinalState;
		}

		#region life-cycle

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
			// These handlers keep the view model in step with the controller; the view subscribes
			// to the same collection separately for scrolling.
			Controller.HistoryPath.CollectionChanged += HistoryPath_CollectionChanged;

			Controller.FinalStateReached += Controller_FinalStateReached;
			Controller.InitialStateLeft += Controller_InitialStateLeft;
		}

		public void HistoryPath_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Any history change, including a clear, re-raises CurrentStates so bindings
			// re-enumerate it, and re-checks commands because the permitted triggers may differ
			// now.
			OnPropertyChanged("CurrentStates");
			OnPropertyChanged("IsNavigationAllowed");
			OnPropertyChanged("IsNavigationBack");
			ReevaluateCommandsCanExecute();
		}

		void Controller_InitialStateLeft(object sender, EventArgs e)
		{
			// Leaving the initial state and reaching the final state map onto the base class's
			// WorkflowStarted and WorkflowEnded.
			WorkflowStarted();
		}

		void Controller_FinalStateReached(object sender, EventArgs e)
		{
			WorkflowEnded();
		}
		#endregion
		#endregion
	}
	#endregion
}
