/*
 * Drives the home opto alignment check along its event route. The controller is built on a
 * container of recording proxies and subscribed to an event aggregator, then moved through
 * EmptyWorkTable and CheckHomeOptoAlignment. A passing test result is then published through a
 * CoreEngineCallback on that same aggregator. Only OverallResult is set on that result, so every
 * other property keeps its default.
 */
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Services;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    public class EngineStateTests
    {
        /// <summary>
        /// The home opto check finishes on the engine's result, whose InstrumentState the engine
        /// leaves at its default, 0, which the check reads as Idle.
        /// </summary>
        [Fact]
        public void TheHomeOptoCheckFinishesOnTheEnginesResult()
        {
            // Replaces whatever locator provider an earlier test left, since the provider is
            // process-wide.
            ServiceLocator.SetLocatorProvider(() => null);
            IUnityContainer container = new UnityContainer();
            // Starts from Initialized, unlike the Connected default the workflow tests in
            // ServiceWorkflowControllerTests use.
            container.RegisterInstance<IGlobalVariableService>(new GlobalVariableService { InstrumentState = InstrumentState.Initialized });
            container.RegisterInstance(new RecordingProxy<ICoreEngineRobotAccessProxy>().Proxy);
            container.RegisterInstance(new RecordingProxy<ICoreEngineMaintenanceProxy>().Proxy);
            container.RegisterInstance(new RecordingProxy<ICoreEngineMonitoringProxy>().Proxy);
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            var events = new EventAggregator();
            var controller = new CheckHomeOptoAlignmentController(events, new NullLogger(), container, new EngineStatus { IsCoreEngineRunning = true }, new SystemCheckService(), new RecordingProxy<ILogAuditTrailMessageForSystemTestService>().Proxy);
            // Subscribing before the transitions is what lets the published result reach the
            // controller; without it the state would not move past the check.
            controller.SubscribeEvents();
            controller.PerformTransition(CheckHomeOptoAlignmentTrigger.EmptyWorkTable);
            controller.PerformTransition(CheckHomeOptoAlignmentTrigger.CheckHomeOptoAlignment);

            // The callback and the controller share one aggregator, so the result arrives the way
            // an engine report does rather than through a direct call on the controller.
            new CoreEngineCallback(events).ReportTestCompletedStatus(new HomeOptoAlignmentTestResult { OverallResult = TestResultStatus.Pass });

            Assert.Equal(CheckHomeOptoAlignmentState.Finished, controller.CurrentState);
        }
    }
}
