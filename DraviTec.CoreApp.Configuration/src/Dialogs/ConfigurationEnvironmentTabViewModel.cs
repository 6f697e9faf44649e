/*
 * Builds the Configuration environment tab, places its settings, labware, calibration and
 * user-management child view models in the same region, and checks the core engine connection each
 * time the tab becomes active. On activation a monitoring proxy is resolved and asked for the
 * engine version. If that call returns, an alive event is published. If it fails with one of the
 * handled connection errors, HandleWcfException logs the error and shows an error dialog. In every
 * case the proxy is closed afterwards, and the error dialog and event aggregator used along this
 * path are resolved once in the constructor.
 */
using System;
using DraviTec.CoreApp.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Internationalization;
using Microsoft.Practices.Composite.Events;
using Unity;
using Resources = DraviTec.CoreApp.Configuration.Resources;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager;
using DraviTec.CoreApp.Configuration.Dialogs.Calibration;
using DraviTec.CoreApp.Configuration.Dialogs.Settings;
using DraviTec.CoreApp.Configuration.Dialogs.UserManagement;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.Common.Infrastructure;

namespace DraviTec.CoreApp.Configuration.Dialogs
{
    /// <summary>
    /// View Model class for Configuration Environment Controller
    /// </summary>
    /// <description>
    /// <para>This class has been created for view model of Configuration Environment Controller.
    /// </para>
    /// </description>
    public class ConfigurationEnvironmentTabViewModel : TabControllerViewModelBase, 
                                                        IConfigurationEnvironmentTabViewModel
    {
        #region Private Fields
        /// <summary>
        /// Shared error dialog that HandleWcfException uses to report a failed core engine
        /// connection.
        /// </summary>
        private IErrorDialogViewModel _errorDialogViewModel;
        /// <summary>
        /// Used only in OnActivate to announce that the core engine answered.
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Kept after RegisterChildViewModels so the calibration child stays reachable from this
        /// tab.
        /// </summary>
        private ICalibrationViewModel _calibrationviewModel;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ConfigurationEnvironmentTabViewModel class.
        /// </summary>
        /// <param name="container">The IUnityContainer implementation.</param>
        public ConfigurationEnvironmentTabViewModel(IUnityContainer container)
            : base(container)
        {
            CreateLocalCommands();
            // These are resolved at construction so that OnActivate and HandleWcfException can use
            // them without further container lookups.
            _errorDialogViewModel = container.Resolve<IErrorDialogViewModel>();
            _eventAggregator = container.Resolve<IEventAggregator>();
            DisplayName = Resources.Labels.ConfigurationEnvironmentTabViewModel_DisplayName_lbl;
        }

        #endregion

        #region Methods

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "GL: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped, so the shared close helper only ever receives an existing
            // channel object.
            if (proxy != null)
            {
                // Closing is delegated to the shared helper, which is given this view model's
                // logger.
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        /// <summary>
        /// Handles WCF and I/O exceptions
        /// </summary>
        private void HandleWcfException(Exception ex)
        {
            // One headline is built and reused for both the dialog text and the error-level log
            // entry.
            RalsatraMessage headLine = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
            // The raw exception is logged under the I/O category before the user sees anything, so
            // its details are kept apart from the generic headline.
            GetLogger().Log(RalsatraLogCategory.I_O, ex);
            _errorDialogViewModel.ShowError(headLine, DraviTec.CoreApp.Configuration.Resources.Labels.ErrorDialog_HeaderName_lbl);
            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.General, headLine);
        }

        /// <summary>
        /// Method that creates local commands
        /// </summary>
        private void CreateLocalCommands()
        {

        }

        /// <summary>
        /// Method that reevaluates whether commands can be executed.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Method registers child ViewModels
        /// </summary>
        protected override void RegisterChildViewModels()
        {
            // Each child is resolved from the container, and most are given a tab header before
            // being added to the same region.
            ISettingsViewModel settings = Container.Resolve<ISettingsViewModel>();
            settings.DisplayName = DraviTec.CoreApp.Configuration.Resources.Labels.SettingsTabItemHeader_ti;
            AddChildViewModel(RalsatraRegions.Region2, settings);

            // No DisplayName is assigned to the labware manager here, so it keeps whatever header
            // it already carries.
            ILabwareManagerViewModel labwareManagement = Container.Resolve<ILabwareManagerViewModel>();
            AddChildViewModel(RalsatraRegions.Region2, labwareManagement);

            _calibrationviewModel = Container.Resolve<ICalibrationViewModel>();
            _calibrationviewModel.DisplayName = Resources.Labels.CalibrationTabItemHeader_ti;
            AddChildViewModel(RalsatraRegions.Region2, _calibrationviewModel);

            IUserManagerViewModel userManagement = Container.Resolve<IUserManagerViewModel>();
            userManagement.DisplayName = Resources.Labels.UserManagerTabItemHeader_ti;
            AddChildViewModel(RalsatraRegions.Region2, userManagement);
        }

        /// <summary>
        ///  Method called when Configuration view is activated
        /// </summary>
        protected override void OnActivate()
        {
            // The base activation runs before the log entry and the connection check.
            base.OnActivate();

            RalsatraMessage headline = new RalsatraMessage(Resources.LogMessages.MessageKeys.Configuration_OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.ScriptData, RalsatraLogCategory.General, headline);

            // A fresh proxy is resolved on every activation, and the finally block closes it
            // again.
            ICoreEngineMonitoringProxy monitoringProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
            try
            {
                //Send Alive message to CoreAgent only if we was able to connect
                monitoringProxy.GetCoreEngineVersion();
                // Publish runs only when GetCoreEngineVersion returned without throwing; the
                // version value itself is discarded, so the call serves purely as a connectivity
                // probe.
                _eventAggregator.GetEvent<CoreEngineAliveEvent>().Publish(null);

            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException derives from CommunicationException, so C# requires
                // its catch to come first, although both are handled the same way.
                HandleWcfException(ex);
            }
            catch (CommunicationException ex)
            {
                HandleWcfException(ex);
            }
            catch (TimeoutException ex)
            {
                // Exceptions other than these three propagate to the caller, but the finally block
                // still closes the proxy.
                HandleWcfException(ex);
            }
            finally
            {
                // This runs after success, after a handled failure and before any unhandled
                // exception leaves the method.
                CloseConnection(monitoringProxy);
            }
        }

        /// <summary>
        /// Method called when Configuration view is deactivated
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // This mirrors the activation log entry, but deactivation does no connection check.
            RalsatraMessage headline = new RalsatraMessage(Resources.LogMessages.MessageKeys.Configuration_OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.ScriptData, RalsatraLogCategory.General, headline);
        }
        #endregion
    }
}
