/*
 * Drives the after-run cleaning state machine by its triggers and checks its current state, its
 * history path, its audit messages and whether it blocks the application from closing. The
 * controller and the test share one event aggregator: CannotClose publishes the close query on it,
 * and the controller answers once it has subscribed. Audit messages reach the AuditTrail recorder
 * through the Unity container handed to the controller, while NullLogger drops all logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity;
using Xunit;

namespace DraviTec.QCHTCorePlugins.Service.Tests
{
    public class CleaningAfterRunControllerTests
    {
        private readonly EventAggregator eventAggregator = new EventAggregator();
        private readonly AuditTrail auditTrail = new AuditTrail();

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so the provider is reset and a
        /// new aggregator and audit trail exist per test.
        /// </summary>
        public CleaningAfterRunControllerTests()
        {
            // The events look up their dispatcher and logger through the locator; none is configured here.
            ServiceLocator.SetLocatorProvider(() => null);
        }

        /// <summary>
        /// Each call builds a fresh controller and container, but all of them report to this
        /// instance's aggregator and audit trail.
        /// </summary>
        private CleaningAfterRunController CreateController()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<ILogAuditTrailMessageForSystemTestService>(auditTrail);
            CleaningAfterRunController controller = new CleaningAfterRunController(eventAggregator, new NullLogger(), container);
            controller.SubscribeEvents();
            return controller;
        }

        private bool CannotClose()
        {
            // The flag starts false and is read right after Publish, so the answer has to arrive
            // on the publishing thread.
            var args = new CannotCloseApplicationInTestExecutionEventArgs();
            eventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Publish(args);
            return args.CannotClose;
        }

        [Fact]
        public void CleaningRunsToFinishedAuditsStartAndFinishAndBlocksClosingMeanwhile()
        {
            CleaningAfterRunController controller = CreateController();
            Assert.True(controller.IsInInitialState);
            Assert.False(CannotClose());

            controller.PerformTransition(CleaningAfterRunTrigger.RemoveOutputPlate);
            // Closing is blocked as soon as the first trigger leaves Initial, and it is allowed
            // again once Finish reaches the final state.
            Assert.True(CannotClose());
            controller.PerformTransition(CleaningAfterRunTrigger.CleanWorkTable);
            controller.PerformTransition(CleaningAfterRunTrigger.Finish);

            Assert.True(controller.IsInFinalState);
            Assert.False(CannotClose());
            // The history holds the initial state plus one entry per transition: three transitions
            // give four entries.
            Assert.Equal(new[] { CleaningAfterRunState.Initial, CleaningAfterRunState.RemovingOutputPlate, CleaningAfterRunState.CleaningWorkTable, CleaningAfterRunState.Finished },
                controller.HistoryPath.Select(h => h.State).ToArray());
            // Three transitions produce only two audit messages, one as cleaning starts and one as
            // it ends.
            Assert.Equal(2, auditTrail.Messages.Count);
        }

        [Fact]
        public void StoppedCleaningIsFinalAndRestartBeginsAFreshPath()
        {
            CleaningAfterRunController controller = CreateController();
            // Stop is not offered from Initial. The test reads PermittedTriggers instead of firing
            // Stop there.
            Assert.DoesNotContain(CleaningAfterRunTrigger.Stop, controller.PermittedTriggers);

            controller.PerformTransition(CleaningAfterRunTrigger.RemoveOutputPlate);
            controller.PerformTransition(CleaningAfterRunTrigger.Stop);

            Assert.Equal(CleaningAfterRunState.Stopped, controller.CurrentState);
            Assert.True(controller.IsInFinalState);
            Assert.False(CannotClose());
            // As on the finished path, the start and the end of cleaning give two messages.
            Assert.Equal(2, auditTrail.Messages.Count);

            // Restart is allowed from the final Stopped state and clears the history back to a
            // single Initial entry.
            controller.PerformTransition(CleaningAfterRunTrigger.Restart);
            Assert.True(controller.IsInInitialState);
            Assert.Equal(new[] { CleaningAfterRunState.Initial }, controller.HistoryPath.Select(h => h.State).ToArray());
        }
    }

    /// <summary>
    /// Keeps every audit message in arrival order. The maintenance and vacuum filter tests also use
    /// it to count entries.
    /// </summary>
    internal class AuditTrail : ILogAuditTrailMessageForSystemTestService
    {
        public readonly List<RalsatraMessage> Messages = new List<RalsatraMessage>();

        public void LogSystemTestMessage(RalsatraMessage message) { Messages.Add(message); }
    }

    /// <summary>
    /// Discards every log call and reports all levels as disabled.
    /// </summary>
    internal class NullLogger : IRalsatraLoggerFacade
    {
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper) { }
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException) { }
        public void Log(RalsatraLogCategory category, Exception ex) { }
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category) { return false; }
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations) { }
        public void UnregisterLogSink(ILogSink sink) { }
    }
}
