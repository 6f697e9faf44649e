/*
 * Backs the calibration tab of the configuration environment. It decides whether the user may open
 * the tab (UserCanActivate) and sets a tooltip message saying why it is closed. The inputs are
 * session permissions, the core engine's volume calibration status and reachability, instrument
 * state and exclusive display requests. The CoreEngineStatusCheckEvent subscription is made in the
 * constructor, the other three in OnPrepare, and OnRelease removes all four. Each handler writes
 * UserCanActivate directly, so the most recent event decides its value.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;

using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.Common.Infrastructure;

using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;

namespace DraviTec.CoreApp.Configuration.Dialogs.Calibration
{
    public class CalibrationViewModel : ViewModelBase, ICalibrationViewModel
    {
        #region Private Fields

        /// <summary>
        /// Plugin view model for the instrument named in app settings. It stays null when no plugin
        /// matches, which is why OnActivate and OnDeactivate check it first.
        /// </summary>
        private IViewModel _pluginViewModel;
        private IEventAggregator _eventAggregator;

        bool _isInvalid;
        private string _calibrationTabDisabledMessage;

        #endregion

        #region Constructors

        /// <summary>
        /// Subscribing here, not in OnPrepare, means core engine status checks reach this instance
        /// even before it is prepared.
        /// </summary>
        public CalibrationViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            CreateLocalCommands();
            _eventAggregator = eventAggregator;

            DisplayName = Resources.Labels.ConfigurationEnvironment_CalibrationViewModel_DisplayName_lbl;

            _eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(CheckCoreEngineServiceAvailable);
        }

        #endregion

        #region Protected Methods

        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Removed again in OnRelease. Subscribing again without a release in between would add
            // a second subscription.
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumnetStateChange);
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);
            _eventAggregator.GetEvent<ValidateCalibrationEvent>().Subscribe(OnValidateCalibration);

            // Set the Permission for Tab
            UpdateTabEnability();

            // Create the plugin view model
            var pluginManager = Container.Resolve<IPluginManager>();

            // Takes the first plugin offered in the configuration environment whose instrument
            // key, as a string, equals the INSTRUMENT app setting. The comparison is
            // case-sensitive. A missing setting gives null, string.Equals(null) is false, and so
            // no plugin is chosen.
            var selectedPlugin = pluginManager.CorePlugins
                .Where(c => c.AvailableInEnvironments.Any(i => i == CoreConstants.Environment.CONFIGURATION)
                            && c.PluginKey.Instrument.ToString().Equals(ConfigurationManager.AppSettings[CoreConstants.AppSettingsKeys.INSTRUMENT]))
                .FirstOrDefault();

            // The as cast also yields null when the key is not a CorePluginKey.
            var pluginKey = selectedPlugin != null ? selectedPlugin.PluginKey as CorePluginKey : null;

            if (selectedPlugin != null)
            {
                _pluginViewModel = Container.Resolve<IPluginManager>().Resolve<IPluginViewModel>(pluginKey);
                // The plugin view model is prepared in this view's scoped region manager so its
                // views land in this tab's regions.
                _pluginViewModel.Prepare(ScopedRegionManager, CoreConstants.Environment.CONFIGURATION);
            }

            // The version call is only a reachability probe and its result is discarded. It runs
            // after UpdateTabEnability, so a failure here overrides any permission-based
            // UserCanActivate with the service-unavailable message.
            var proxy = Container.Resolve<ICoreEngineMonitoringProxy>();

            try
            {
                proxy.GetCoreEngineVersion();
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // Endpoint, communication and timeout failures are all handled alike. Any other
                // exception type propagates after the finally block has closed the proxy.
                GetLogger().Log(RalsatraLogCategory.Exception, endpointNotFoundException);
                UserCanActivate = false;
                CalibrationTabDisabledMessage = Resources.Labels.Calibration_CoreEngine_Service_NotAvailable;
            }
            catch (CommunicationException communicationException)
            {
                GetLogger().Log(RalsatraLogCategory.Exception, communicationException);
                UserCanActivate = false;
                CalibrationTabDisabledMessage = Resources.Labels.Calibration_CoreEngine_Service_NotAvailable;
            }
            catch (System.TimeoutException timeoutException)
            {
                GetLogger().Log(RalsatraLogCategory.Exception, timeoutException);
                UserCanActivate = false;
                CalibrationTabDisabledMessage = Resources.Labels.Calibration_CoreEngine_Service_NotAvailable;
            }
            finally
            {
                // Closes the proxy whether the probe succeeded or threw.
                CloseConnection(proxy);
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            var log = new RalsatraMessage(Resources.LogMessages.MessageKeys.Configuration_OnActivate_Called_log, DisplayName);
            GetLogger().Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Information, Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogCategory.System, log);

            // Null when no plugin matched the configured instrument.
            if (_pluginViewModel != null)
            {
                _pluginViewModel.Activate();
            }
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            var log = new RalsatraMessage(Resources.LogMessages.MessageKeys.Configuration_OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Information, Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogCategory.System, log);

            if (_pluginViewModel != null)
            {
                _pluginViewModel.Deactivate();
            }
        }

        protected override void OnRelease()
        {
            base.OnRelease();

            _eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(CheckCoreEngineServiceAvailable);
            _eventAggregator.GetEvent<ValidateCalibrationEvent>().Unsubscribe(OnValidateCalibration);
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumnetStateChange);
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether the Volume Calibration is Invalid.
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                return _isInvalid;
            }
            set
            {
                // PropertyChanged is raised only on a real change, so repeated events with the
                // same value do not refresh bindings.
                if (_isInvalid != value)
                {
                    _isInvalid = value;
                    OnPropertyChanged("IsInvalid");
                }
            }
        }

        /// <summary>
        /// Gets the tooltip on why Calibration Tab is disabled
        /// </summary>
        public string CalibrationTabDisabledMessage
        {
            get
            {
                return _calibrationTabDisabledMessage;
            }
            set
            {
                if (_calibrationTabDisabledMessage != value)
                {
                    _calibrationTabDisabledMessage = value;
                    OnPropertyChanged("CalibrationTabDisabledMessage");
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Computes UserCanActivate from the session. A user holding the install-instrument
        /// permission needs only the calibration tab permission. Anyone else also needs the core
        /// engine to report volume calibration status true. For example, a user without install
        /// permission gets false when VolumeCalibrationStatus returns false, whatever their tab
        /// permission.
        /// </summary>
        private void UpdateTabEnability()
        {
            var proxy = Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                var sessionController = Container.Resolve<ISessionController>();
                // An inactive session makes this false, so the proxy path below is taken.
                var isInstallationComplete = sessionController.IsSessionActive && sessionController.CurrentUserHasPermission(RalsatraPermission.InstallationRecordsInstallInstrument.ToString());

                if (isInstallationComplete)
                {
                    UserCanActivate = sessionController.IsSessionActive && sessionController.CurrentUserHasPermission(RalsatraPermission.CalibrationConfigurationTabAccess.ToString());
                }
                else
                {
                    // The core engine is queried only on this path.
                    if (proxy.VolumeCalibrationStatus())
                    {
                        UserCanActivate = sessionController.IsSessionActive && sessionController.CurrentUserHasPermission(RalsatraPermission.CalibrationConfigurationTabAccess.ToString());
                    }
                    else
                    {
                        UserCanActivate = false;
                    }
                }

                // Raised explicitly so bindings refresh even when the base class setter did not
                // report a change.
                OnPropertyChanged("UserCanActivate");
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // On endpoint, timeout or null-reference failures the exception is logged and
                // UserCanActivate keeps its previous value. Other exceptions propagate after the
                // proxy is closed.
                GetLogger().Log(RalsatraLogCategory.System, endpointNotFoundException);
            }
            catch (System.TimeoutException timeoutException)
            {
                GetLogger().Log(RalsatraLogCategory.System, timeoutException);
            }
            catch (System.NullReferenceException nullReferenceException)
            {
                GetLogger().Log(RalsatraLogCategory.System, nullReferenceException);
            }
            finally
            {
                CloseConnection(proxy);
            }
        }

        private void OnValidateCalibration(ValidateCalibrationEventArgs args)
        {
            IsInvalid = args.IsValid;
        }

        private void CheckCoreEngineServiceAvailable(CoreEngineStatusCheckEventArgs args)
        {
            // A running engine sets UserCanActivate to true without rechecking permissions. It
            // also switches the tooltip to the no-permission text, so if the tab is later disabled
            // by permission the message fits.
            if (!args.IsCoreEngineRunning)
            {
                UserCanActivate = false;
                CalibrationTabDisabledMessage = Resources.Labels.Calibration_CoreEngine_Service_NotAvailable;
            }
            else
            {
                UserCanActivate = true;
                CalibrationTabDisabledMessage = Resources.Labels.Calibration_NoPermission_lbl;
            }
        }

        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Circulating and RunActive block the tab with the run-in-progress message. Every
            // other state re-enables it and leaves the current message unchanged.
            if (args.InstrumentState == InstrumentState.Circulating || args.InstrumentState == InstrumentState.RunActive)
            {
                UserCanActivate = false;
                CalibrationTabDisabledMessage = Resources.Labels.Calibration_CoreEngine_Service_NotAvailable_RunProgress;
            }
            else
            {
                UserCanActivate = true;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "RK: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // Null is tolerated; closing is delegated to ProxyCloseConnection together with this
            // view model's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        private void CreateLocalCommands()
        {
        }

        /// <summary>
        /// Implements interface to re-evaluate action command's CanExecute event
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Access changes only while this tab is not the active one, so an exclusive display
            // request cannot disable the tab the user is in.
            if (!IsActive)
            {
                UserCanActivate = args.EnableAccess;
            }
        }

        #endregion
    }
}
