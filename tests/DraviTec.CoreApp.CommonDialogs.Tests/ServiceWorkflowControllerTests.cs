/*
 * Exercises the connection check, pipettor head cycling, home opto alignment and step loss
 * controllers as state machines over recording engine proxies. Each test gets fresh fields, but
 * every controller one test creates shares the same engine status, globals and proxies, so
 * changing them between creations changes how the next controller starts. Tests fire triggers
 * through PerformTransition and check CurrentState, the final-state flags, the history path and
 * the recorded proxy calls. Parallel test runs are off for the whole assembly, and the locator
 * provider the constructor sets is process-wide.
 */
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Services;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The system check steps of the service environment: the connection check, the cycling of the
    /// pipettor head and the home opto alignment check, each a workflow over the engine's proxies.
    /// </summary>
    public class ServiceWorkflowControllerTests
    {
        /// <summary>
        /// Running unless a test turns it off before creating its controller.
        /// </summary>
        private readonly EngineStatus engine = new EngineStatus { IsCoreEngineRunning = true };
        /// <summary>
        /// Connected by default; one test switches it to NotConnected, another to Initialized.
        /// </summary>
        private readonly GlobalVariableService globals = new GlobalVariableService { InstrumentState = InstrumentState.Connected };
        private readonly RecordingProxy<ICoreEngineRobotAccessProxy> robot = new RecordingProxy<ICoreEngineRobotAccessProxy>();
        /// <summary>
        /// An ArgumentsProxy, so tests can read the arguments of maintenance calls as well as their
        /// names.
        /// </summary>
        private readonly ArgumentsProxy<ICoreEngineMaintenanceProxy> maintenance = new ArgumentsProxy<ICoreEngineMaintenanceProxy>();

        public ServiceWorkflowControllerTests()
        {
            // The events look up their dispatcher and logger through the locator; none is configured here.
            ServiceLocator.SetLocatorProvider(() => null);
        }

        /// <summary>
        /// Each controller gets its own container, but all of them hold the same globals and proxy
        /// instances, so answers and recorded calls carry across controllers within one test.
        /// </summary>
        private IUnityContainer CreateContainer()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IGlobalVariableService>(this.globals);
            container.RegisterInstance<ICoreEngineRobotAccessProxy>(this.robot.Proxy);
            container.RegisterInstance<ICoreEngineMaintenanceProxy>(this.maintenance.Proxy);
            return container;
        }

        private ConnectionCheckController CreateConnectionCheck()
        {
            return new ConnectionCheckController(new EventAggregator(), new NullLogger(), this.CreateContainer(), this.engine);
        }

        private CyclePipettorHeadController CreateCyclePipettorHead()
        {
            return new CyclePipettorHeadController(new EventAggregator(), new NullLogger(), this.CreateContainer(), this.engine);
        }

        [Fact]
        public void ConnectionCheck_WaitsForTheLidAndSucceedsOnceItIsClosed()
        {
            ConnectionCheckController controller = this.CreateConnectionCheck();
            // With the lid reported open, the first check stops in CloseLid, which is not a final
            // state.
            this.robot.Answers["IsLidOpen"] = true;

            controller.PerformTransition(ConnectionCheckTrigger.CheckConnection);
            Assert.Equal(ConnectionCheckState.CloseLid, controller.CurrentState);
            Assert.False(controller.IsInFinalState);

            // Closing the lid and firing the same trigger again resumes the check, so the history
            // shows CheckingConnection twice.
            this.robot.Answers["IsLidOpen"] = false;
            controller.PerformTransition(ConnectionCheckTrigger.CheckConnection);

            Assert.Equal(ConnectionCheckState.Success, controller.CurrentState);
            Assert.True(controller.IsInFinalState);
            Assert.Equal(
                new[] { ConnectionCheckState.Initial, ConnectionCheckState.CheckingConnection, ConnectionCheckState.CloseLid, ConnectionCheckState.CheckingConnection, ConnectionCheckState.Success },
                controller.HistoryPath.Select(h => h.State).ToArray());
        }

        [Fact]
        public void ConnectionCheck_FailsOnAStoppedEngineOrADisconnectedInstrument()
        {
            // The engine is stopped before the controller exists, and the check ends in
            // ConnectionFailure.
            this.engine.IsCoreEngineRunning = false;
            ConnectionCheckController controller = this.CreateConnectionCheck();
            controller.PerformTransition(ConnectionCheckTrigger.CheckConnection);
            Assert.Equal(ConnectionCheckState.ConnectionFailure, controller.CurrentState);

            this.engine.IsCoreEngineRunning = true;
            // With the engine running again but the instrument not connected, a new controller
            // ends in InstrumentNotConnected; across both failures the lid is never queried.
            this.globals.InstrumentState = InstrumentState.NotConnected;
            controller = this.CreateConnectionCheck();
            controller.PerformTransition(ConnectionCheckTrigger.CheckConnection);
            Assert.Equal(ConnectionCheckState.InstrumentNotConnected, controller.CurrentState);
            Assert.True(controller.IsInFinalState);
            Assert.DoesNotContain("IsLidOpen", this.robot.Calls);
        }

        [Fact]
        public void CyclePipettorHead_CyclesOnTheEngineAndFinishes()
        {
            CyclePipettorHeadController controller = this.CreateCyclePipettorHead();
            Assert.True(controller.IsInInitialState);

            // EmptyWorktable comes before CyclePipettorHead; the cycle finishes later than the
            // trigger returns, hence the poll below.
            controller.PerformTransition(CyclePipettorHeadTrigger.EmptyWorktable);
            controller.PerformTransition(CyclePipettorHeadTrigger.CyclePipettorHead);

            // Polls every 50 ms, at most 100 times (about 5 seconds), and stops as soon as a final
            // state is reached.
            for (int i = 0; i < 100 && !controller.IsInFinalState; i++)
            {
                Thread.Sleep(50);
            }

            Assert.Equal(CyclePipettorHeadState.Finished, controller.CurrentState);
            // Exactly one maintenance call, the stress test that does the cycling.
            Assert.Equal(new[] { "CyclePAxisStressTest" }, this.maintenance.Calls.ToArray());
        }

        [Fact]
        public void CyclePipettorHead_OpenLidHoldsTheCycleAndStoppingThenSendsNoEngineStop()
        {
            // Set before the controller is created, so the cycle trigger halts in LidOpen instead
            // of calling the engine.
            this.robot.Answers["IsLidOpen"] = true;
            CyclePipettorHeadController controller = this.CreateCyclePipettorHead();

            controller.PerformTransition(CyclePipettorHeadTrigger.EmptyWorktable);
            controller.PerformTransition(CyclePipettorHeadTrigger.CyclePipettorHead);
            Assert.Equal(CyclePipettorHeadState.LidOpen, controller.CurrentState);

            // Stopping from LidOpen reaches Stopped with no maintenance call at all, so no
            // StopTest is sent.
            controller.PerformTransition(CyclePipettorHeadTrigger.Stop);
            Assert.Equal(CyclePipettorHeadState.Stopped, controller.CurrentState);
            Assert.Empty(this.maintenance.Calls);
        }

        [Fact]
        public void CheckHomeOptoAlignment_RunsOnTheEngineAndStopsBehindTheBusyDialog()
        {
            // Runs from Initialized rather than the Connected default.
            this.globals.InstrumentState = InstrumentState.Initialized;
            var busyDialog = new RecordingProxy<IBusyDialogViewModel>();
            IUnityContainer container = this.CreateContainer();
            // The busy dialog records its calls, so the test can see what was done to it.
            container.RegisterInstance(busyDialog.Proxy);
            container.RegisterInstance(new RecordingProxy<ICoreEngineMonitoringProxy>().Proxy);
            var controller = new CheckHomeOptoAlignmentController(new EventAggregator(), new NullLogger(), container, this.engine, new SystemCheckService(), new RecordingProxy<ILogAuditTrailMessageForSystemTestService>().Proxy);

            controller.PerformTransition(CheckHomeOptoAlignmentTrigger.EmptyWorkTable);
            controller.PerformTransition(CheckHomeOptoAlignmentTrigger.CheckHomeOptoAlignment);
            // Stop fires right after the check starts, so here StopTest is sent, unlike the
            // pipettor head stop from LidOpen.
            controller.PerformTransition(CheckHomeOptoAlignmentTrigger.Stop);

            Assert.Equal(CheckHomeOptoAlignmentState.Stopped, controller.CurrentState);
            // Each proxy is closed after its call (get_State, Close).
            Assert.Equal(new[] { "GetEstimatedTimeForSystemCheck", "CheckHomeOptoAlignment", "StopTest" }, this.maintenance.Calls.Where(call => call != "get_State" && call != "Close").ToArray());
            // The engine looks the check's recorded durations up by this name (null faults there).
            Assert.Equal("CheckHomeOptoAlignment", this.maintenance.Arguments["GetEstimatedTimeForSystemCheck"][1]);
            // Show is the only call the busy dialog receives.
            Assert.Equal(new[] { "Show" }, busyDialog.Calls.ToArray());
        }

        [Fact]
        public void CheckStepLoss_ALidOpenMessageAfterAStopLeavesTheStepStopped()
        {
            IUnityContainer container = this.CreateContainer();
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            var events = new EventAggregator();
            var controller = new CheckStepLossController(events, new NullLogger(), container, this.engine, new SystemCheckService(), new RecordingProxy<ILogAuditTrailMessageForSystemTestService>().Proxy);
            // Subscribed so that the lid-open message published below reaches the controller;
            // otherwise the final assert would hold trivially.
            controller.SubscribeEvents();
            controller.PerformTransition(CheckStepLossTrigger.EmptyWorkTable);
            // Stopped straight after EmptyWorkTable, before any check is started.
            controller.PerformTransition(CheckStepLossTrigger.Stop);

            var lidOpen = new StatusMessage(MessageClass.Warning, false, DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_LidOpenDuringServiceTask.Id);
            // Published on the aggregator the controller subscribed to; a lid-open warning that
            // arrives after Stop must leave the step in Stopped.
            events.GetEvent<CoreEngineAsynchronousMessageEvent>().Publish(new CoreEngineAsynchronousMessageEventArguments(lidOpen));

            Assert.Equal(CheckStepLossState.Stopped, controller.CurrentState);
        }

        [Fact]
        public void CyclePipettorHead_StartsInConnectionFailureWhileTheEngineIsDown()
        {
            // With the engine already down at construction, the controller starts in
            // ConnectionFailure, a final state, without any trigger.
            this.engine.IsCoreEngineRunning = false;
            CyclePipettorHeadController controller = this.CreateCyclePipettorHead();

            Assert.Equal(CyclePipettorHeadState.ConnectionFailure, controller.CurrentState);
            Assert.True(controller.IsInFinalState);
        }
    }
}
