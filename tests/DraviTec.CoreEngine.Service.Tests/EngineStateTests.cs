namespace DraviTec.CoreEngine.Service.Tests
{
    using System.Linq;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using Xunit;
    using MessageKeys = DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys;

    /// <summary>
    /// What the application's pages wait for from the engine started as the README starts it.
    /// </summary>
    [Collection("Engine")]
    public class EngineStateTests
    {
        private readonly RunningEngine engine;

        public EngineStateTests(RunningEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// At its start the engine initialises the robot and reports Initialized, the state the
        /// application's connected instrument (FetchConnectedInstrument, then its subscription)
        /// takes and the Service pages start in.
        /// </summary>
        [Fact]
        public void TheStartedEngineReportsTheRobotInitialized()
        {
            this.engine.Restart();

            Assert.Equal(InstrumentState.Initialized, this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").FetchConnectedInstrument().InstrumentState);
        }

        /// <summary>
        /// The safe shutdown at exit ends, on the simulator too, with the message the application's
        /// close waits for.
        /// </summary>
        [Fact]
        public void TheSafeShutdownOnTheSimulatorReportsItsEnd()
        {
            ICoreEngineMonitoringProxy monitoring = this.engine.Monitoring();
            monitoring.Subscribe(MessageClass.Information);
            try
            {
                this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").DoSafeShutdown();

                Assert.True(this.engine.Callback.WaitFor("ReportNonContinuationMessage", 5000));
                lock (this.engine.Callback.Messages)
                {
                    Assert.Contains(MessageKeys.CoreEngine_ShutdownComplete.Id, this.engine.Callback.Messages.Select(m => m.Message.MessageId));
                }
            }
            finally
            {
                monitoring.Unsubscribe(MessageClass.Information);
            }
        }
    }
}
