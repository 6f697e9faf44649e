namespace DraviTec.CoreEngine.Service.Tests
{
    using DraviTec.Common.Infrastructure;
    using Xunit;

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
    }
}
