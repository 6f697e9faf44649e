/*
 * Checks when the calibration tab may be activated and which message it shows when it may not.
 * Each test gets a fresh container, as xUnit builds the class anew for each test, with a session
 * whose permission set the tests fill and two proxies that record calls and answer as scripted.
 * Tests resolve the view model, call Prepare(null) and read UserCanActivate and
 * CalibrationTabDisabledMessage; the last test then publishes instrument status events to the
 * prepared tab.
 */
using System;
using System.ServiceModel;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Configuration.Dialogs.Calibration;
using DraviTec.CoreApp.Configuration.Resources;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.Configuration.Tests
{
    public class CalibrationViewModelTests
    {
        private readonly IUnityContainer container = new UnityContainer();
        private readonly PluginManagerFake pluginManager = new PluginManagerFake();
        private readonly SessionControllerFake session = new SessionControllerFake();
        /// <summary>
        /// Unscripted calls answer the default of their result type, so VolumeCalibrationStatus
        /// answers false unless a test scripts it.
        /// </summary>
        private readonly ServiceFake<ICoreEngineMonitoringProxy> monitoring = new ServiceFake<ICoreEngineMonitoringProxy>();
        private readonly ServiceFake<ICoreEngineCalibrationProxy> calibration = new ServiceFake<ICoreEngineCalibrationProxy>();

        public CalibrationViewModelTests()
        {
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // Dispatched work runs inline, so an event's effects are visible as soon as Publish
            // returns.
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            container.RegisterInstance<IPluginManager>(pluginManager);
            container.RegisterInstance<ISessionController>(session);
            container.RegisterInstance(monitoring.Proxy);
            container.RegisterInstance(calibration.Proxy);
            container.InjectMockViewType<CalibrationViewModel>();
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            session.Permissions.Add(RalsatraPermission.CalibrationConfigurationTabAccess.ToString());
        }

        [Fact]
        public void TabIsDisabledWhileTheEngineServiceIsUnreachable()
        {
            // With this permission the unscripted volume calibration status (false) does not block
            // the tab, as the next test shows it would without it, so the message checked below
            // comes from the engine check.
            session.Permissions.Add(RalsatraPermission.InstallationRecordsInstallInstrument.ToString());
            // The fake hands the thrown exception back as the call's outcome, as a channel with no
            // service behind it would.
            monitoring.Answers["GetCoreEngineVersion"] = () => { throw new EndpointNotFoundException("no engine"); };
            var tab = container.Resolve<CalibrationViewModel>();

            tab.Prepare(null);

            Assert.False(tab.UserCanActivate);
            Assert.Equal(Labels.Calibration_CoreEngine_Service_NotAvailable, tab.CalibrationTabDisabledMessage);
            // Close is recorded even though the version call failed.
            Assert.Contains("Close", monitoring.Calls);
        }

        [Fact]
        public void WithoutTheInstallPermissionTheTabNeedsTheVolumeCalibration()
        {
            var volumeCalibrated = false;
            // The lambda reads the local on each call, so changing volumeCalibrated later changes
            // the answer without scripting it again.
            calibration.Answers["VolumeCalibrationStatus"] = () => volumeCalibrated;

            var tab = container.Resolve<CalibrationViewModel>();
            tab.Prepare(null);
            Assert.False(tab.UserCanActivate);

            volumeCalibrated = true;
            // A fresh view model is prepared so the status is asked again.
            tab = container.Resolve<CalibrationViewModel>();
            tab.Prepare(null);
            Assert.True(tab.UserCanActivate);
        }

        [Fact]
        public void ARunningInstrumentDisablesThePreparedTab()
        {
            session.Permissions.Add(RalsatraPermission.InstallationRecordsInstallInstrument.ToString());
            var tab = container.Resolve<CalibrationViewModel>();
            tab.Prepare(null);
            var instrumentStatus = container.Resolve<IEventAggregator>().GetEvent<InstrumentStatusEvent>();

            instrumentStatus.Publish(new InstrumentStatusEventArgs(InstrumentState.RunActive));
            Assert.False(tab.UserCanActivate);
            // A running instrument gets its own message, not the unreachable-engine one.
            Assert.Equal(Labels.Calibration_CoreEngine_Service_NotAvailable_RunProgress, tab.CalibrationTabDisabledMessage);

            instrumentStatus.Publish(new InstrumentStatusEventArgs(InstrumentState.Idle));
            // Idle re-enables the tab without another Prepare.
            Assert.True(tab.UserCanActivate);
        }
    }
}
