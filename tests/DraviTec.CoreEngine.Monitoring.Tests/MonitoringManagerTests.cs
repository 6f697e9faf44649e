using System;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity;
using Xunit;

namespace DraviTec.CoreEngine.Monitoring.Tests
{
    public class MonitoringManagerTests
    {
        private readonly RecordingLogger logger = new RecordingLogger();

        private readonly CallingClient client = new CallingClient();

        private readonly IMonitoringManager monitoring;

        /// <summary>
        /// Joins the manager as the bootstrapper does: created with the container and the logger,
        /// registered, then the module; the WCF operation context is stood in for afterwards.
        /// </summary>
        public MonitoringManagerTests()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(logger);
            MonitoringManager monitoringManager = new MonitoringManager(container, logger);
            container.RegisterInstance<IMonitoringManager>(monitoringManager);
            new MonitoringModule(container).Initialize();
            // Checks that Initialize registered the real WCF operation context service before it
            // is replaced by the test's CallingClient.
            Assert.IsType<OperationContextService>(container.Resolve<IOperationContextService>());
            container.RegisterInstance<IOperationContextService>(client);
            // This is the MonitoringManager instance registered above, since RegisterInstance
            // keeps that one instance.
            monitoring = container.Resolve<IMonitoringManager>();
        }

        [Fact]
        public void Logs_through_the_facade_and_delivers_a_status_message_to_the_subscribed_client()
        {
            RecordingCallback subscriber = Subscribe(MessageClass.Warning);
            // Subscribed to another class, it shows that a message goes only to callbacks
            // subscribed to its MessageClass.
            RecordingCallback other = Subscribe(MessageClass.TaskProgress);

            var message = new RalsatraMessage(MessageKey.Empty);
            monitoring.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Service, message);
            var warning = new StatusMessage { MessageClass = MessageClass.Warning };
            monitoring.ReportNonContinuationMessage(warning, CoreEngineLogCategory.Service);

            // Level and message pass through unchanged; CoreEngineLogCategory.Service becomes
            // RalsatraLogCategory.Service.
            Assert.Equal(Tuple.Create(RalsatraLogLevel.Info, RalsatraLogCategory.Service, (object)message), logger.Entries[0]);
            Assert.Same(warning, Assert.Single(subscriber.Messages));
            Assert.Empty(other.Messages);
        }

        [Fact]
        public void Engine_categories_without_a_log_category_of_their_name_log_as_core_engine()
        {
            monitoring.Log(CoreEngineLogCategory.RunPlanning, new InvalidOperationException());
            monitoring.Log(CoreEngineLogCategory.HardwareError, new InvalidOperationException());

            Assert.Equal(RalsatraLogCategory.CoreEngine, logger.Entries[0].Item2);
            Assert.Equal(RalsatraLogCategory.HardwareError, logger.Entries[1].Item2);
        }

        [Fact]
        public void A_continuation_message_returns_the_answer_of_a_working_client_and_drops_a_broken_one()
        {
            // The broken callback is subscribed first, yet the continuation still returns the
            // working callback's answer, so its throw does not reach the caller.
            RecordingCallback broken = Subscribe(MessageClass.UserIntervention);
            broken.IsBroken = true;
            RecordingCallback working = Subscribe(MessageClass.UserIntervention);
            working.Answer = new StatusMessage();
            var question = new StatusMessage { MessageClass = MessageClass.UserIntervention };

            Assert.Same(working.Answer, monitoring.ReportContinuationMessage(question, CoreEngineLogCategory.Service));

            // Repaired, the broken callback still gets nothing: its failure took it off the
            // subscribers.
            broken.IsBroken = false;
            monitoring.ReportNonContinuationMessage(question, CoreEngineLogCategory.Service);
            Assert.Empty(broken.Messages);
            // The two are the question and the later non-continuation message.
            Assert.Equal(2, working.Messages.Count);
        }

        [Fact]
        public void Without_an_answering_client_the_continuation_message_comes_back_unanswered()
        {
            var question = new StatusMessage { MessageClass = MessageClass.UserIntervention };

            Assert.Same(question, monitoring.ReportContinuationMessage(question, CoreEngineLogCategory.Service));
        }

        [Fact]
        public void An_unsubscribed_client_gets_no_more_messages_but_every_client_gets_the_instrument_state()
        {
            RecordingCallback leaving = Subscribe(MessageClass.Warning);
            RecordingCallback staying = Subscribe(MessageClass.TaskProgress);
            // Subscribe left Current on staying; pointing it back at leaving makes Unsubscribe act
            // for that client.
            client.Current = leaving;
            monitoring.Unsubscribe(MessageClass.Warning);

            monitoring.ReportNonContinuationMessage(new StatusMessage { MessageClass = MessageClass.Warning }, CoreEngineLogCategory.Service);
            monitoring.SetAndReportInstrumentState(InstrumentState.Maintanence);

            Assert.Empty(leaving.Messages);
            // Staying subscribed only to TaskProgress, yet it still gets the instrument report.
            Assert.Equal(InstrumentState.Maintenance, Assert.Single(staying.InstrumentReports).InstrumentState);
        }

        /// <summary>
        /// Current is set before Subscribe because the manager takes the subscribing channel from
        /// the operation context; it stays on this callback afterwards.
        /// </summary>
        private RecordingCallback Subscribe(MessageClass messageClass)
        {
            var callback = new RecordingCallback();
            client.Current = callback;
            monitoring.Subscribe(messageClass);
            return callback;
        }
    }
}
