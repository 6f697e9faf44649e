/*
 * Runs a cleaning wizard whose four pages (cleaning after a run, emptying the waste bottle, daily
 * cleaning and the UV lamp) are resolved from the Unity container and added in that sequence.
 * Between prepare and release it listens for requests to open the cleaning tab and jumps to the
 * daily cleaning page or the after-run page. Between activate and deactivate it listens for
 * exclusive-display events that enable or disable every page except the active one. CanShutdown
 * combines the current page with a flag that OnDeactivate sets.
 */
using global::DraviTec.CoreApp.Infrastructure.Events;
using global::DraviTec.CoreApp.Infrastructure.Events.Service;
using global::DraviTec.CoreApp.Infrastructure.Interfaces;
using global::DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun;
using global::DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning;
using global::DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.EmptyWasteBottle;
using global::DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp;
using global::DraviTec.QCHTCorePlugins.Service.Resources;
using static global::DraviTec.QCHTCorePlugins.Service.Resources.LogMessages;
using global::Microsoft.Practices.Composite.Events;
using global::Microsoft.Practices.Composite.Presentation.Events;
using global::Unity;
using global::Unity.Resolution;
using global::Ralsatra.ApplicationFramework.Foundation.Logging;
using global::Ralsatra.ApplicationFramework.Internationalization;
using global::Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using global::Ralsatra.ApplicationFramework.Presentation.MVVM;
using global::System;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure
{
	public class CleaningProcedureWizardViewModel : FixedWizardViewModelBase, ICleaningProcedureWizardViewModel, IViewModel, INotifyPropertyChanged, IDisposable
	{
		private ICleaningAfterRunPageViewModel _cleaningAfterRunPage;

		private IEmptyWasteBottlePageViewModel _emptyWasteBottlePage;

		private IDailyCleaningPageViewModel _dailyCleaningPage;

		private IUVLampViewModel _uvLampPage;

		private IEventAggregator _eventAggregator;

		/// <summary>
		/// Set by OnDeactivate and cleared by the next CanShutdown read made while the daily
		/// cleaning page is current, so that one read returns false.
		/// </summary>
		private bool _wasDeactivated;

		public CleaningProcedureWizardViewModel(IUnityContainer container, IEventAggregator eventAggregator)
			: base(container)
		{
			CreateLocalCommands();
			base.DisplayName = Labels.MenuItem_Service_Wizards_CleaningProcedure;
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// The fields keep each page so the event handlers can move to a specific page later.
		/// </summary>
		protected override void OnRegisterFixedPageViewModels()
		{
			_cleaningAfterRunPage = base.Container.Resolve<ICleaningAfterRunPageViewModel>(Array.Empty<ResolverOverride>());
			_emptyWasteBottlePage = base.Container.Resolve<IEmptyWasteBottlePageViewModel>(Array.Empty<ResolverOverride>());
			_dailyCleaningPage = base.Container.Resolve<IDailyCleaningPageViewModel>(Array.Empty<ResolverOverride>());
			_uvLampPage = base.Container.Resolve<IUVLampViewModel>(Array.Empty<ResolverOverride>());
			AddFixedPageViewModel(_cleaningAfterRunPage);
			AddFixedPageViewModel(_emptyWasteBottlePage);
			AddFixedPageViewModel(_dailyCleaningPage);
			AddFixedPageViewModel(_uvLampPage);
		}

		protected override void OnFinishWizard()
		{
		}

		protected override void OnPrepare()
		{
			base.OnPrepare();
			// Paired with the Unsubscribe in OnRelease; both pass the same method group so the
			// subscription is found and removed.
			_eventAggregator.GetEvent<ActivateServiceEnvironmentCleaningTabEvent>().Subscribe(ActivateServiceWithCleaningProcedure);
		}

		protected override void OnRelease()
		{
			base.OnRelease();
			_eventAggregator.GetEvent<ActivateServiceEnvironmentCleaningTabEvent>().Unsubscribe(ActivateServiceWithCleaningProcedure);
		}

		protected override void OnActivate()
		{
			RalsatraMessage ralsatraMessage = new RalsatraMessage(MessageKeys.OnActivate_Called_log, new object[1] { base.DisplayName });
			base.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Init, ralsatraMessage);
			base.OnActivate();
			// Paired with OnDeactivate, so page enabling only follows exclusive-display events
			// while this wizard is active.
			_eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);
		}

		protected override void OnDeactivate()
		{
			_wasDeactivated = true;
			RalsatraMessage ralsatraMessage = new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, new object[1] { base.DisplayName });
			base.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Init, ralsatraMessage);
			base.OnDeactivate();
			_eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
		}

		private void ActivateServiceWithCleaningProcedure(ActivateServiceEnvironmentCleaningTabEventArgs args)
		{
			// MoveToCleaning true with an activatable daily page moves there. MoveToCleaning true
			// with a page that cannot activate stays on the current page. MoveToCleaning false
			// moves to the after-run page.
			if (args.MoveToCleaning && _dailyCleaningPage.CanActivate)
			{
				MoveToPage(base.CurrentPage, _dailyCleaningPage);
			}
			if (args.MoveToCleaning)
			{
				return;
			}
			MoveToPage(base.CurrentPage, _cleaningAfterRunPage);
		}

		public bool CanShutdown
		{
			get
			{
				// Pages are matched by DisplayName, not by reference.
				if (base.CurrentPage.DisplayName == _dailyCleaningPage.DisplayName)
				{
					// Example: deactivate, then read twice on the daily page; the first read
					// returns false and resets the flag, and the second returns true.
					if (_wasDeactivated)
					{
						_wasDeactivated = false;
						return false;
					}
					return true;
				}
				return false;
			}
		}

		private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
		{
			foreach (IWizardPageViewModel page in base.Pages)
			{
				// The active page is skipped so this handler never disables the page the user is
				// on.
				if (!page.IsPageActive)
				{
					page.IsPageEnabled = args.EnableAccess;
				}
			}
		}

		private void CreateLocalCommands()
		{
		}

		protected override void ReevaluateCommandsCanExecute()
		{
			base.ReevaluateCommandsCanExecute();
		}
	}
}
