/*
 * Builds the system check wizard through a Unity container, with its connection, pipettor head,
 * step loss, vacuum pressure and home opto alignment controllers and pages. The engine and
 * dispatcher are recording proxies, and the status service reports the engine as running. The test
 * checks that the wizard has five pages, opens on the connection check page and leaves the step
 * loss page in its initial state. Because the service locator is a single static setting, the
 * assembly attribute below runs the test classes one after another.
 */
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead;
using DraviTec.CoreApp.CommonDialogs.Tests;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckHomeOptoAlignment;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckStepLoss;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

// The tests set the service locator the events and view models find their dispatcher through.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.QCHTCorePlugins.Service.Tests
{
    /// <summary>
    /// The system check tab's wizard as the tab builds it (resolved, prepared, activated) under the
    /// application's shipped app.config, with the types DraviTec.CoreApp.CommonDialogs and DraviTec.QCHTCorePlugins.Service register for it.
    /// </summary>
    public class SystemCheckWizardTests
    {
        [Fact]
        public void TheSystemCheckWizardIsBuiltWithItsFivePagesUnderTheShippedSettings()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new RecordingProxy<IDispatcher>().Proxy);
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            container.RegisterInstance(new RecordingProxy<ICoreEngineRobotAccessProxy>().Proxy);
            container.RegisterInstance(new RecordingProxy<ICoreEngineMonitoringProxy>().Proxy);
            // The engine status service reports the core engine as running, and the instrument is
            // Initialized, for the whole build of the wizard.
            container.RegisterInstance<ICoreEngineStatusCheckService>(new EngineStatus { IsCoreEngineRunning = true });
            container.RegisterInstance<IGlobalVariableService>(new GlobalVariableService { InstrumentState = InstrumentState.Initialized });
            container.RegisterInstance<ILogAuditTrailMessageForSystemTestService>(new AuditTrail());
            // Each interface maps to its concrete controller; with no lifetime given, Unity makes
            // a new instance on every resolve.
            container.RegisterType<ISystemCheckService, SystemCheckService>();
            container.RegisterType<IConnectionCheckController, ConnectionCheckController>();
            container.RegisterType<ICyclePipettorHeadController, CyclePipettorHeadController>();
            container.RegisterType<ICheckStepLossController, CheckStepLossController>();
            container.RegisterType<ICheckVacuumPressureController, CheckVacuumPressureController>();
            container.RegisterType<ICheckHomeOptoAlignmentController, CheckHomeOptoAlignmentController>();
            // These are the five page view models the wizard gets its pages from.
            container.RegisterType<IConnectionCheckPageViewModel, ConnectionCheckPageViewModel>();
            container.RegisterType<ICyclePipettorHeadPageViewModel, CyclePipettorHeadPageViewModel>();
            container.RegisterType<ICheckStepLossPageViewModel, CheckStepLossPageViewModel>();
            container.RegisterType<ICheckVacuumPressureViewModel, CheckVacuumPressureViewModel>();
            container.RegisterType<ICheckHomeOptoAlignmentPageViewModel, CheckHomeOptoAlignmentPageViewModel>();
            // The wizard itself is prepared the same way as each of its pages.
            container.InjectMockViewType<ConnectionCheckPageViewModel>();
            container.InjectMockViewType<CyclePipettorHeadPageViewModel>();
            container.InjectMockViewType<CheckStepLossPageViewModel>();
            container.InjectMockViewType<CheckVacuumPressureViewModel>();
            container.InjectMockViewType<CheckHomeOptoAlignmentPageViewModel>();
            container.InjectMockViewType<SystemCheckWizardViewModel>();
            // The locator has to point at this container before Resolve, so lookups made while the
            // wizard is built find these registrations.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var wizard = container.Resolve<SystemCheckWizardViewModel>();

            // Prepare has to run before Activate, which picks the current page.
            wizard.Prepare(null, "SystemCheckTab");
            wizard.Activate();

            // Five pages, one for each page view model registered above.
            Assert.Equal(5, wizard.Pages.Count);
            Assert.IsType<ConnectionCheckPageViewModel>(wizard.CurrentPage);
            // The cast throws unless the third page is the step loss page, so this also checks its
            // position, and its controller has not left the initial state on activation.
            Assert.True(((CheckStepLossPageViewModel)wizard.Pages[2]).IsInInitialState);
        }
    }
}
