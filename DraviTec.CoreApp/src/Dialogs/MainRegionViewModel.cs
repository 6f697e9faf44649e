/*
 * Acts as the main shell view-model: it wires the status bar, menu bar, cycler status and
 * environment selector into named regions and rebuilds or tears them down as the session and the
 * view-model's own lifecycle change. On activation it sends instrument settings to the core
 * engine, subscribes to event-aggregator events, refreshes the export support package, starts the
 * heartbeat, shows the basic regions, and then either shows the main dialogs or runs the log-on
 * command. Session-state events then drive the rest: authenticating rebuilds the environment
 * selector, starts a background maintenance check and starts COM port watching, termination saves
 * user details and stops watching, and locking parks the active modal views under a lock screen
 * until unlock. OnDeactivate reverses the activation subscriptions and disposes the dialogs. Core
 * engine proxy calls catch endpoint-not-found, communication and timeout exceptions, log them
 * instead of rethrowing, and close the proxy in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity; using Unity.Lifetime;
using DraviTec.CoreApp.CommonDialogs.Home.Services;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.PluginManagement;
using DraviTec.CoreApp.Utility;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.ObjectModel.DataType;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Security;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.GalteLin.Services;
using IInformationDialogViewModel = Ralsatra.ApplicationFramework.Presentation.Dialogs.IInformationDialogViewModel;
using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

namespace DraviTec.CoreApp.Dialogs
{
	/// <summary>
	/// The view-model for the core application.
	/// </summary>
	public class MainRegionViewModel : ViewModelBase, IMainRegionViewModel
	{
		/// <summary>
		/// The three region view-models below are created in ShowBasicDialogs and set back to null
		/// when disposed, so a second dispose call finds null and does nothing.
		/// </summary>
		private IStatusBarViewModel statusBarViewModel;
		private ICyclerStatusViewModel cyclerStatusViewModel;
		private IMenuBarViewModel menuBarViewModel;
		/// <summary>
		/// Created in ShowMainDialogs; a non-null value tells the Authenticated branch that an
		/// earlier selector is still shown and must be disposed before a new one is built.
		/// </summary>
		private IEnvironmentSelectorViewModel environmentSelectorViewModel;
		/// <summary>
		/// Holds a value only while the lock screen is shown, from OverlayLockScreen until
		/// CloseLockScreen.
		/// </summary>
		private ILockedSessionDialogViewModel lockScreenViewModel;
		/// <summary>
		/// Backs AuthenticationDialogVisible; every change is also copied into the menu bar
		/// view-model.
		/// </summary>
		private bool authenticationDialogVisible;
		/// <summary>
		/// Views from the modal dialog region that were deactivated on lock; they are kept until
		/// unlock so the same views can be reactivated, and cleared on authentication.
		/// </summary>
		private List<object> activeViews;
		private IGlobalVariableService globalVariableService;
		private IEventAggregator eventAggregator;
		private ISessionController sessionController;
		private ISecurityConfiguration securityConfiguration;
		private IUserExpDetails userExpDetails;
		/// <summary>
		/// Assigned only by SendSettings when the settings plug-in key resolves, then reused by
		/// OnCoreEngineStatusCheckEvent to resend settings after the core engine comes up.
		/// </summary>
		private IAdvancedSettingsService advancedSettingsService;
		private ICoreEngineMonitoringProxy monitoringProxy;
		private ICoreEngineStatusCheckService coreEngineStatusCheckService;
		/// <summary>
		/// Starts true and is cleared by the first database-not-found message, so the error dialog
		/// for it is shown at most once.
		/// </summary>
		private bool execute;

		/// <summary>
		/// Constructs the view-model with an aggregated event source.
		/// </summary>
		public MainRegionViewModel(IUnityContainer container, ICoreEngineStatusCheckService coreEngineStatusCheckService, IGlobalVariableService globalVariableService,
			IEventAggregator eventAggregator, ISessionController sessionController, ISecurityConfiguration securityConfiguration, IUserExpDetails userExpDetails)
			: base(container)
		{

			DisplayName = Resources.Labels.MainRegionViewModel_DisplayName_lbl;

			// These two handlers are subscribed in the constructor rather than in OnActivate, and
			// OnDeactivate does not remove them, so session and authentication events are handled
			// across activation cycles.
			Container.Resolve<IEventAggregator>().GetEvent<SessionStateChangedEvent>().Subscribe(OnSessionStateChanged);
			Container.Resolve<IEventAggregator>().GetEvent<AuthenticationSuccessfulEvent>().Subscribe(OnAuthenticationSuccessful);

			// Starting with an empty list means an Unlocked event without a preceding Locked
			// reactivates nothing.
			this.activeViews = new List<object>();

			// global variable initialization
			this.coreEngineStatusCheckService = coreEngineStatusCheckService;
			this.globalVariableService = globalVariableService;
			this.eventAggregator = eventAggregator;
			this.sessionController = sessionController;
			this.securityConfiguration = securityConfiguration;
			this.userExpDetails = userExpDetails;
			execute = true;
		}

		/// <summary>
		/// Load all basic dialogs like status bar, main menu etc...
		/// </summary>
		private void ShowBasicDialogs()
		{
            // Each view-model is resolved, prepared into its named region and activated; the menu
            // bar must exist before AuthenticationDialogVisible is set or the active environment
            // changes, because both write to it directly.
            var regionManager = Container.Resolve<IRegionManager>();
                                                                
            statusBarViewModel = Container.Resolve<IStatusBarViewModel>();
            statusBarViewModel.Prepare(regionManager, "StatusBarRegion", true);
            statusBarViewModel.Activate();
                                                     
			menuBarViewModel = Container.Resolve<IMenuBarViewModel>();
			menuBarViewModel.Prepare(regionManager, "MainMenuRegion", true);
			menuBarViewModel.Activate();			                              

			cyclerStatusViewModel = Container.Resolve<ICyclerStatusViewModel>();
			cyclerStatusViewModel.Prepare(regionManager, "CyclerStatusRegion", true);
			cyclerStatusViewModel.Activate();
		}
        
	    /// <summary>
	    /// Dispose all basic dialogs like status bar, main menu etc...
	    /// </summary>
		private void DisposeBasicDialogs()
		{
			// Only the status bar and menu bar are disposed here; the cycler status view-model is
			// disposed by DisposeCyclerStatusIcons, and OnDeactivate calls both.
			if (statusBarViewModel != null)
			{
				statusBarViewModel.Dispose();
				statusBarViewModel = null;
			}

			if (menuBarViewModel != null)
			{
				menuBarViewModel.Dispose();
				menuBarViewModel = null;
			}
		}
        
        /// <summary>
		/// Dispose cycler status icons used for cycling
		/// </summary>
		private void DisposeCyclerStatusIcons()
		{
			if (cyclerStatusViewModel != null)
			{
				cyclerStatusViewModel.Dispose();
				cyclerStatusViewModel = null;
			}
		}
		/// <summary>
		/// A fresh lock screen view-model is resolved on each lock and its reference kept so
		/// CloseLockScreen can close that same instance.
		/// </summary>
		private void OverlayLockScreen()
		{
            lockScreenViewModel = Container.Resolve<ILockedSessionDialogViewModel>();
            lockScreenViewModel.Show();
		}

		/// <summary>
        /// Close the modal dialog which closes the lock screen
		/// </summary>
		private void CloseLockScreen()
		{
			// With no lock screen shown, for example on a first authentication, this method does
			// nothing.
			if (lockScreenViewModel != null)
			{
                lockScreenViewModel.Close();
				lockScreenViewModel = null;
			}
		}
        
        /// <summary>
        /// Show main dialogs such as environment selector etc
        /// </summary>
		private void ShowMainDialogs()
		{
            // Builds the environment selector in its region and, when a default environment key
            // exists, activates that environment.
            var regionManager = Container.Resolve<IRegionManager>();

			environmentSelectorViewModel = Container.Resolve<IEnvironmentSelectorViewModel>();
            environmentSelectorViewModel.Prepare(regionManager, "EnvironmentSelectorRegion");
            environmentSelectorViewModel.Activate();

		    // Removing the handler before adding it keeps one subscription if the container hands
		    // back an instance that was already wired on an earlier call.
		    environmentSelectorViewModel.PropertyChanged -= this.EnvironmentSelectorViewModel_PropertyChanged;
			environmentSelectorViewModel.PropertyChanged += this.EnvironmentSelectorViewModel_PropertyChanged;

			// Select the default environment
			var defaultScreenSelectorService = Container.Resolve<IDefaultScreenSelectorService>();
			// A null or empty key leaves the selector shown with no environment activated.
			var environmentKey = defaultScreenSelectorService.GetDefaultEnvironmentKey();

			// If default environment is not found
			if (string.IsNullOrEmpty(environmentKey))
			{
				return;
			}

			//// Activate the screen
			this.environmentSelectorViewModel.ActivateEnvironmentByKey(environmentKey);
		}

		/// <summary>
		/// Dispose main dialogs such as environment selector etc
		/// </summary>
		private void DisposeMainDialogs()
		{
			if (environmentSelectorViewModel != null)
			{
				environmentSelectorViewModel.Dispose();
				environmentSelectorViewModel = null;
			}
		}

		/// <summary>
		/// Called when session state is changed.
		/// </summary>
		private void OnSessionStateChanged(SessionStateChangedEventArgument argument)
		{
			// Only the four session states below are handled; any other state reaches the default
			// branch and throws.
			switch (argument.State)
			{
				case RalsatraSessionState.Authenticated:
					// Views remembered from an earlier lock are dropped here, so logging in again
					// after a lock does not reactivate them.
					activeViews.Clear();

					// A selector left from before means the main dialogs are still up; the lock
					// screen is closed and the old selector disposed before ShowMainDialogs
					// creates a new one.
					if (environmentSelectorViewModel != null)
					{
                        CloseLockScreen();
						DisposeMainDialogs();
					}

				    // Feeding an Initializing state through the same handler as instrument events
				    // starts the background check for due maintenance tasks.
				    OnInstrumentStateChange(new InstrumentStatusEventArgs(InstrumentState.Initializing));

					ShowMainDialogs();
                    // Service users do not replace the stored last-logged-in user.
                    if (!this.sessionController.CurrentSession.CurrentUser.IsServiceUser)
					{
						userExpDetails.SetLastLoggedInUser();
					}
					//// Stopwatch is written to start RS232 communication watching
					this.StartWatchForRS232();

					break;
				case RalsatraSessionState.Terminated:
                    // On termination user details are saved, COM port watching stops and the
                    // environment selector is disposed; the basic dialogs stay until deactivation.
                    userExpDetails.SaveUserDetails();
					//// Stopwatch is written to stop RS232 communication watching
					this.StopWatchForRS232();
					DisposeMainDialogs();
					break;
				case RalsatraSessionState.Locked:
					// ToList takes a snapshot so the loop is not affected when the region changes;
					// each entry must implement IView or the cast throws, and each view-model is
					// deactivated before the lock screen is shown over them.
					activeViews = Container.Resolve<IRegionManager>().Regions["ModalDialogRegion"].ActiveViews.ToList(); ;
					for (int i = 0; i < activeViews.Count(); i++)
					{
						((IView)(activeViews.ElementAt(i))).ViewModel.Deactivate();

					}
					OverlayLockScreen();
					break;
				case RalsatraSessionState.UnLocked:
					// Reactivates exactly the views captured on lock, then clears the list so a
					// later unlock does not reactivate them a second time.
					for (int i = 0; i < activeViews.Count(); i++)
					{
						((IView)(activeViews.ElementAt(i))).ViewModel.Activate();

					}
					activeViews.Clear();
					CloseLockScreen();

					break;
				default:
					throw new InvalidOperationException();
			}
		}
        
	    /// <summary>
	    /// Watch for all request associated with robot
	    /// </summary>
        private void StartWatchForRS232()
		{
			// Failures reaching the core engine are logged and swallowed, so a session change
			// still completes when the engine is down; the proxy is closed in finally on both
			// paths.
			var coreEngineRobotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
			try
			{
				// EndpointNotFoundException derives from CommunicationException, so it has to be
				// caught before it; both paths log the exception the same way.
				coreEngineRobotAccessProxy.StartComPortsWatch();
			}
			catch (EndpointNotFoundException ex)
			{
				// Log service failure
				this.GetLogger().Log(RalsatraLogCategory.Workflow, ex);
			}
			catch (CommunicationException exception)
			{
				// Log service failure
				this.GetLogger().Log(RalsatraLogCategory.Workflow, exception);
			}
			catch (TimeoutException exception)
			{
				// Log service failure
				GetLogger().Log(RalsatraLogCategory.Workflow, exception);
			}
			finally
			{
				this.CloseConnection(coreEngineRobotAccessProxy);
			}
		}
	  
	    /// <summary>
	    /// Stop watch for all request associated with robot
	    /// </summary>
		private void StopWatchForRS232()
		{
			// Mirror of StartWatchForRS232, called on session termination and before application
			// shutdown, with the same logging and proxy closing.
			var coreEngineRobotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();

			try
			{
				coreEngineRobotAccessProxy.StopComPortsWatch();
			}
			catch (EndpointNotFoundException ex)
			{
				// Log service failure
				this.GetLogger().Log(RalsatraLogCategory.Workflow, ex);
			}
			catch (CommunicationException exception)
			{
				// Log service failure
				this.GetLogger().Log(RalsatraLogCategory.Workflow, exception);
			}
			catch (TimeoutException exception)
			{
				// Log service failure
				GetLogger().Log(RalsatraLogCategory.Workflow, exception);
			}
			finally
			{
				this.CloseConnection(coreEngineRobotAccessProxy);
			}
			
		}

	    /// <summary>
	    /// Called to InitializePresentation the instance.
	    /// </summary>
	    protected override void OnPrepare()
		{
			base.OnPrepare();

			// The shutdown subscription lives from OnPrepare to OnRelease, independent of
			// activation, so user details are saved even while the view-model is deactivated.
			this.eventAggregator.GetEvent<PreviewApplicationShutdownEvent>().Subscribe(this.OnCloseApplication);
		}

	    /// <summary>
		/// Called to Release resources before instance is disposed.
		/// </summary>
	    protected override void OnRelease()
		{
			base.OnRelease();

			this.eventAggregator.GetEvent<PreviewApplicationShutdownEvent>().Unsubscribe(this.OnCloseApplication);
        }
		/// <summary>
		/// Called when [activate].
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();

			// Settings are sent before the status-check subscription below so
			// advancedSettingsService is already set when a heartbeat event reports the engine
			// running.
			this.SendSettings();

			// Each subscription made here is paired with an unsubscribe in OnDeactivate; the
			// asynchronous message one also removes itself once it shows the database error.
			this.eventAggregator.GetEvent<RunRogressCheckEvent>().Subscribe(this.CheckRunRogress);

			//// Subscribe instrument state change to display it.
			this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumentStateChange);
            // Each subscription here has a matching unsubscribe in OnDeactivate; the
            // asynchronous-message handler may also unsubscribe itself earlier.
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.OnCoreEngineStatusCheckEvent);
            this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(this.ShowMessageForAsynchronous);
			var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.OnActivate_Called_log, DisplayName);
			this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Workflow, message);
            // The support package service is disposed in finally; exceptions from it are not
            // caught here and leave OnActivate before the heartbeat and dialogs are started.
            var supportPackageService = Container.Resolve<ISupportPackageService>();
			try
			{
				// Old packages are deleted first, then the export package is created or updated
				// for the instrument type chosen by the InstrumentType app setting.
				supportPackageService.DeleteOldPackages();
				//// Update package X.X.X.X_Export
				var exportpath = Path.GetFullPath(this.GetPath());

				// Any InstrumentType value other than "DraviTec" creates the package as
				// DraviTec24.
				if (ConfigurationManager.AppSettings["InstrumentType"] == "DraviTec")
				{
					supportPackageService.CreateOrUpdatePackage(InstrumentType.DraviTec, RunStatus.Export, string.Empty, string.Empty, string.Empty, this.globalVariableService.Instrument, null);
				}
				else
				{
					supportPackageService.CreateOrUpdatePackage(InstrumentType.DraviTec24, RunStatus.Export, string.Empty, string.Empty, string.Empty, this.globalVariableService.Instrument, null);
				}

				// Free space is checked on the root of the export path; for an export path of
				// C:\Data\Export, GetPathRoot gives C:\ and a full drive shows an information
				// dialog naming both values.
				if (!supportPackageService.IsSpaceAvailable(Path.GetPathRoot(exportpath)))
				{
					var informationDialog = Container.Resolve<IInformationDialogViewModel>();
					informationDialog.ShowInformation(new RalsatraMessage(DraviTec.CoreApp.Infrastructure.Resources.Messages.MessageKeys.SupportPackage_DiskFull_msg, Path.GetPathRoot(exportpath), exportpath), DraviTec.CoreApp.Infrastructure.Resources.Labels.Information_lbl);
				}
			}
			finally
			{
				if (supportPackageService != null)
				{
					supportPackageService.Dispose();
				}
			}

			// The heartbeat started here raises the status-check events handled by
			// OnCoreEngineStatusCheckEvent and is stopped in OnDeactivate.
			this.coreEngineStatusCheckService.StartHeartbeat();

            this.ShowBasicDialogs();

			this.monitoringProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
			try
			{
				// Subscribes the monitoring proxy to maintenance schedule messages; connection
				// failures are logged under the Commands category and activation carries on.
				this.monitoringProxy.Subscribe(MessageClass.MaintenanceSchedule);
			}
			catch (EndpointNotFoundException exception)
			{
				// Log service failure
				GetLogger().Log(RalsatraLogCategory.Commands, exception);
			}
			catch (TimeoutException exception)
			{
				// Log service failure
				GetLogger().Log(RalsatraLogCategory.Commands, exception);
			}
			catch (CommunicationException exception)
			{
				// Log service failure
				GetLogger().Log(RalsatraLogCategory.Commands, exception);
			}

			// With a session already active the main dialogs are shown at once; otherwise the main
			// dialogs wait for the Authenticated event raised after log-on.
			if (sessionController.IsSessionActive)
			{
                ShowMainDialogs();
			}
			else
            {
                // The stored last user is placed in the security configuration before the log-on
                // command runs, so log-on has it available.
                securityConfiguration.LastLoggedInUser = userExpDetails.GetLastLoggedInUser();
                Container.Resolve<IApplicationCommands>().LogOnCommand.Execute(EmptyCommandArgument.Empty);
			}

		}

        /// <summary>
        /// Handles asynchronous core engine messages and reacts only to the database-not-found
        /// message.
        /// </summary>
        private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
        {
            // The execute flag lets the error dialog appear at most once, even if the handler is
            // entered again before the unsubscribe takes effect. Other messages leave the handler
            // subscribed, so a database-not-found message after them is still shown.
            if (execute && args.Message.Message.MessageId == DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Database_NotFound.Id)
            {
                execute = false;
                this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.ShowMessageForAsynchronous);
                var errorDialog = Container.Resolve<IErrorDialogViewModel>();
                if (
                    errorDialog.ShowError(new RalsatraMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Database_NotFound), Resources.Messages.Error) ==
                    MessageBoxResult.OK)
                {
                    // Only an OK result closes the application; any other dialog result leaves it
                    // running, with this handler already unsubscribed.
                    UnexpectedExceptionHelper.IsUnexpectedExceptionThrown = true;
                    var applicationManager = Container.Resolve<IApplicationManager>();
                    applicationManager.CloseApplication(false, new RalsatraMessage(Resources.Messages.MessageKeys.Error));
                }
            }
        }

        /// <summary>
        /// Gets the path from the advanced settings.
        /// </summary>
        /// <returns>The export path.</returns>
        private string GetPath()
        {
            // Picks, among core plug-ins available in the Config environment whose instrument name
            // equals the InstrumentType app setting, the first one named Settings, and reads the
            // export path from its advanced settings service.
            var pluginManager = Container.Resolve<IPluginManager>();
            var pluginModule = pluginManager.CorePlugins.Where(c => c.AvailableInEnvironments.Any(d => d == "Config") && c.PluginKey.Instrument.ToString().Equals(ConfigurationManager.AppSettings["InstrumentType"])).FirstOrDefault(s => s.Name == "Settings");
            var corePluginKey = pluginModule.PluginKey as CorePluginKey;
            // The as-cast yields null when the key is not a CorePluginKey, and the method then
            // returns an empty string.
            if (corePluginKey != null)
            {
                var advancedSettings = pluginManager.Resolve<IAdvancedSettingsService>(corePluginKey);

                return advancedSettings.SupportPackageExportPath;
            }
		    return string.Empty;
        }

        /// <summary>
        /// Gets or sets a value indicating whether authentication dialog is visible.
        /// </summary>
        /// <value><c>true</c> if authentication dialog is visible; otherwise, <c>false</c>.</value>
        public bool AuthenticationDialogVisible
        {
            get { return authenticationDialogVisible; }
            set
            { 
                // Setting the same value again raises no notification and does not touch the menu
                // bar.
                if (authenticationDialogVisible != value)
                {
                    authenticationDialogVisible = value;
                    OnPropertyChanged("AuthenticationDialogVisible");
					menuBarViewModel.AuthenticationDialogVisible = value;
                }
            }
        }

		/// <summary>
		/// Called when [deactivate].
		/// </summary>
		protected override void OnDeactivate()
		{
			// Undoes the OnActivate subscriptions first so no handler runs against dialogs being
			// disposed below.
			this.eventAggregator.GetEvent<RunRogressCheckEvent>().Unsubscribe(this.CheckRunRogress);

			this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumentStateChange);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineStatusCheckEvent);
            this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.ShowMessageForAsynchronous);
			DisposeBasicDialogs();
			DisposeCyclerStatusIcons();
			DisposeMainDialogs();

			// Stopped after the dialogs are disposed, matching the StartHeartbeat call in
			// OnActivate.
			this.coreEngineStatusCheckService.StopHeartbeat();
			if (this.environmentSelectorViewModel != null)
			{
	            this.environmentSelectorViewModel.PropertyChanged -= this.EnvironmentSelectorViewModel_PropertyChanged;
			}
			base.OnDeactivate();
			// The deactivate log entry is written after base.OnDeactivate has run.
			var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName);
			this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Workflow, message);
		}

		/// <summary>
		/// Called by Authentication region View Model after Authentication is successful
		/// All plug-in instruments' user settings are fetched into Advanced settings
		/// </summary>
		/// <param name="empty">Empty Event Argument</param>

		private void OnAuthenticationSuccessful(EmptyEventArgument empty)
		{
            // Defaults to the first instrument type and switches only when the app setting equals
            // the other type's name exactly; an unset setting keeps the default.
            var instrument = InstrumentType.DraviTec;
            // Any InstrumentType value other than "DraviTec24" is treated as DraviTec.
            if (ConfigurationManager.AppSettings["InstrumentType"] == InstrumentType.DraviTec24.ToString())
            {
                instrument = InstrumentType.DraviTec24;
            }
			var pluginManager = Container.Resolve<IPluginManager>();
            // Each application plug-in's user setting service is resolved by its AppPluginKey and
            // asked to fetch the user settings for that instrument type.
            foreach (IPluginModule iPluginModule in pluginManager.ApplicationPlugins)
            {
                var key = iPluginModule.PluginKey as AppPluginKey;
                pluginManager.Resolve<IUserSettingService>(key).FetchUserSettings(instrument);
            }

            // The audit entry uses the current session's user, so it is written only after
            // authentication succeeded.
            this.LogAuditTrailMsgForApplicationStart();
		}

		/// <summary>
		/// Send Instrument Settings to CoreEngine
		/// </summary>
        private void SendSettings()
		{
			// Uses the same plug-in lookup as GetPath; when the key is not a CorePluginKey no
			// settings are sent and advancedSettingsService keeps its previous value.
			var pluginManager = Container.Resolve<IPluginManager>();
			var pluginModule = pluginManager.CorePlugins.Where(c => c.AvailableInEnvironments.Any(d => d == "Config") && c.PluginKey.Instrument.ToString().Equals(ConfigurationManager.AppSettings["InstrumentType"])).FirstOrDefault(s => s.Name == "Settings");
			var corePluginKey = pluginModule.PluginKey as CorePluginKey;
			if (corePluginKey != null)
			{
				advancedSettingsService = pluginManager.Resolve<IAdvancedSettingsService>(corePluginKey);
				advancedSettingsService.SendSettingsToCoreEngine();
			}
		}
		/// <summary>
		/// When CoreEngine is up and Running, Send the settings
		/// </summary>
		/// <param name="args">Event Arguments</param>
        private void OnCoreEngineStatusCheckEvent(CoreEngineStatusCheckEventArgs args)
        {
            // Each running report resends the settings and re-triggers the maintenance check; a
            // not-running report does nothing.
            if (args.IsCoreEngineRunning)
            {
                advancedSettingsService.SendSettingsToCoreEngine();
                this.OnInstrumentStateChange(new InstrumentStatusEventArgs(InstrumentState.Initializing));
            }
        }

        /// <summary>
	    /// Called when [maintenance service task event].
	    /// </summary>
	    /// <param name="args">The arguments.</param>
		private void OnMaintenanceServiceTaskEvent(MaintenanceServiceTaskEventArgs args)
		{
		    // Subscribed only for the length of ShowMaintenanceDialogs, so published maintenance
		    // events reach the dialog service only during that check.
		    var maintenanceService = Container.Resolve<IMaintenanceService>();
			maintenanceService.ShowMaintenanceDialog(args.SerialNumber, args.ServiceTask);
		}

		/// <summary>
		/// Called when [instrument state change].
		/// </summary>
		/// <param name="state">The state.</param>
		private void OnInstrumentStateChange(InstrumentStatusEventArgs state)
		{
			// Nothing runs without a current session or for states other than Initializing.
			if (this.sessionController.CurrentSession != null)
			{
				if (state.InstrumentState == InstrumentState.Initializing)
				{
					// The maintenance check runs on a thread-pool task, so the caller returns
					// without waiting for the core engine calls.
					System.Threading.Tasks.Task.Factory.StartNew(() =>
					{
						this.ShowMaintenanceDialogs();
					});
				}
			}
		}

		/// <summary>
		/// Display Each Maintenance Task to Core Engine, Service Users can dismiss them
		/// </summary>
		private void ShowMaintenanceDialogs()
		{
			// With no instrument found, no maintenance proxy is created and no dialog appears.
			var instrument = this.FetchConnectedInstrument();

			if (instrument != null)
			{
				var maintenanceProxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
				try
				{
					if (maintenanceProxy.IsAnyTaskDue(instrument))
					{
						// Every task whose state is not NotDue is included, not only those
						// strictly overdue.
						var scheduleServiceTasks = maintenanceProxy.GetScheduleServiceTask(instrument).Where(s => s.TaskState != TaskState.NotDue);
						// The handler is attached just before publishing and detached in finally,
						// so each publish below reaches OnMaintenanceServiceTaskEvent once.
						this.eventAggregator.GetEvent<MaintenanceServiceTaskEvent>().Subscribe(this.OnMaintenanceServiceTaskEvent);
                        var maintenanceService = Container.Resolve<IMaintenanceService>();
				        string item;
						foreach (var scheduleServiceTask in scheduleServiceTasks)
						{
                            item = scheduleServiceTask.ServiceTask.ToString();
						    // AlreadyShownTasks keys tasks by their ServiceTask text, so a task
						    // shown once is skipped on later checks, such as the one each
						    // heartbeat triggers.
						    if (!maintenanceService.AlreadyShownTasks.Contains(item))
							{
								maintenanceService.AlreadyShownTasks.Add(item);
								//// Show Maintenance Dialog
								this.eventAggregator.GetEvent<MaintenanceServiceTaskEvent>().Publish(new MaintenanceServiceTaskEventArgs(instrument.SerialNumber, item));
							}
						}
					}
				}
				catch (EndpointNotFoundException ex)
				{
					// Failures log the exception and a connection-failed message; no dialog is
					// shown and the finally block still detaches the handler and closes the proxy.
					this.HandleWcfException(ex, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
				}
				catch (CommunicationException exception)
				{
					this.HandleWcfException(exception, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
				}
				catch (TimeoutException exception)
				{
					this.HandleWcfException(exception, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
				}
				finally
				{
					this.eventAggregator.GetEvent<MaintenanceServiceTaskEvent>().Unsubscribe(this.OnMaintenanceServiceTaskEvent);
					this.CloseConnection(maintenanceProxy);
				}
			}
		}
        
		/// <summary>
		/// Get Connected Instruments from Core Engine
		/// </summary>
		/// <returns>Instrument</returns>
		private DraviTec.Common.Infrastructure.Instrument FetchConnectedInstrument()
		{
			DraviTec.Common.Infrastructure.Instrument instrument = null;
            
			var coreEngineRobotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
			var coreEngineMaintenanceProxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
			var coreEngineCalibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();

			try
			{
				// The robot connection is asked first; an instrument without a counter is
				// discarded and the last instrument known from calibration is used instead.
				instrument = coreEngineRobotAccessProxy.FetchConnectedInstrument();

				//// If the connected instrument has no counter, discard it
				if (instrument != null && coreEngineMaintenanceProxy.FetchInstrumentCounter(instrument) == null)
				{
					instrument = null;
				}

				//// If Instrument is not found in Robot Connection and calibration entry is present then use calibration data for finding instrument type
				if (instrument == null)
				{
					instrument = coreEngineCalibrationProxy.FetchLastConnectedInstrument();
				}
			}
			catch (EndpointNotFoundException ex)
			{
				// A failure after the first call leaves instrument at whatever value it held at
				// that point, and that value is returned.
				HandleWcfException(ex, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (CommunicationException exception)
			{
				HandleWcfException(exception, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (TimeoutException exception)
			{
				HandleWcfException(exception, new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			finally
			{
				// All three proxies are closed whether or not a call failed.
				this.CloseConnection(coreEngineRobotAccessProxy);
				this.CloseConnection(coreEngineMaintenanceProxy);
				this.CloseConnection(coreEngineCalibrationProxy);
			}

			return instrument;
		}
        /// <summary>
        /// Exception handling method for Wcf
        /// </summary>
        /// <param name="ex">Actual Exception</param>
        /// <param name="errorMessage">Error Message</param>
		private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
		{
            //// Log service failure
            this.GetLogger().Log(RalsatraLogCategory.Commands, ex);
			// Logs the exception under Commands and the given message as an Error under Workflow,
			// without showing anything to the user.
			this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Workflow, errorMessage);
		}
        /// <summary>
        /// Closes the communication object.
        /// </summary>
        /// <param name="proxy">The communication object to close.</param>
		private void CloseConnection(ICommunicationObject proxy)
		{
            // A null proxy is skipped; otherwise closing is delegated to ProxyCloseConnection with
            // this logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            } 
		}
        
		/// <summary>
		/// Check whether there is a run progress.
		/// </summary>
		/// <param name="args">RunRogressCheckEventArgs.</param>
		private void CheckRunRogress(RunRogressCheckEventArgs args)
		{
            // Answers through the mutable event argument: false unless the global instrument state
            // is RunInProgress at the time of the check.
            args.IsRunInProgress = false;

            if(Container.Resolve<IGlobalVariableService>().InstrumentState == InstrumentState.RunInProgress)
            {
                args.IsRunInProgress = true;
            }
		}
        
        /// <summary>
		/// Get notified of property changed
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">Event Arguments</param>
		private void EnvironmentSelectorViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only ActiveEnvironment changes are copied to the menu bar; the sender is cast to the
			// concrete EnvironmentSelectorViewModel to read it.
			if (PropertyHelper.GetPropertyName((EnvironmentSelectorViewModel m) => m.ActiveEnvironment) == e.PropertyName)
			{
				var change = sender as EnvironmentSelectorViewModel;
				menuBarViewModel.CurrentEnvironment = change.ActiveEnvironment;
			}
		}

        /// <summary>
        /// Runs on the preview of application shutdown, saving user details and stopping COM port
        /// watching while the core engine proxy can still be called.
        /// </summary>
        private void OnCloseApplication(PreviewApplicationShutdownEventArgs args)
        {
            this.userExpDetails.SaveUserDetails();
		    StopWatchForRS232();
        }

        private void LogAuditTrailMsgForApplicationStart()
		{
            // Builds an audit-trail entry from the InstrumentType setting, the application version
            // and the current user name, stamped with local time.
            var proxy = Container.Resolve<IAuditTrailRepositoryProxy>();
            var securityConfiguration = Container.Resolve<ISecurityConfiguration>();
            var applicationVersion = securityConfiguration.ApplicationVersion;
            var message = new RalsatraMessage(Resources.Messages.MessageKeys.Application_Start_AuditTrail_msg, ConfigurationManager.AppSettings["InstrumentType"], applicationVersion);
			var auditTrailMessage = new AuditTrailMessage
			{
				Context = 2,
				LogMessage = message.ToString(),
				LogTime = DateTime.Now,
				MessageId = message.MessageId.Id,
				UserId = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
			};
            // The entry is saved through the repository proxy without a catch here, so a failure
            // propagates to OnAuthenticationSuccessful.
            proxy.SaveAuditTrailMessage(auditTrailMessage);
		}
	}
}
