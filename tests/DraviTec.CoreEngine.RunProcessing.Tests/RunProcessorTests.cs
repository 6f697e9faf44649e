using System.Linq;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Unity;
using Xunit;
using ErrorMessageKeys = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.RunProcessing.Tests
{
    /// <summary>
    /// The run processing as the modules join it, executing run scripts on the simulator.
    /// </summary>
    public class RunProcessorTests
    {
        private readonly SimulatedEngine engine = new SimulatedEngine();

        private IRunProcessing RunProcessing
        {
            get { return this.engine.Container.Resolve<IRunProcessing>(); }
        }

        [Fact]
        public void ExecuteRunPipettesEachTransferOnTheSimulatorAndReportsTheProgressOfItsTask()
        {
            RunTasksAndResults result = this.RunProcessing.ExecuteRun(SimulatedEngine.RunConfiguration(SimulatedEngine.Script));

            // Aspirated with the over-aspiration volume, dispensed without it.
            Assert.Equal(new[] { "BUF-25", "S120", "BUF-25", "S220" }, this.engine.VolumeChanges);
            Assert.Equal(new[] { "InProgress:0", "InProgress:50", "InProgress:100", "Completed:100" }, this.engine.Progress);
            Assert.Equal(TaskStatus.Completed, result.TaskList.Single().TaskStatus);
            Assert.Equal(0, result.TaskList.Single().RemainingTime);
            Assert.Equal(new[] { InstrumentState.RunInProgress, InstrumentState.EngineInitialized }, this.engine.States.ToArray());
            Assert.Equal((QGVolume)0, RobotState.VolumeOfLiquidHeld);
            Assert.False(RobotState.IsRunStarted);
        }

        [Fact]
        public void ValidateRunscriptReportsTheLinesThatCannotBeReadAndExecuteRunRefusesThem()
        {
            var invalid = SimulatedEngine.RunConfiguration(SimulatedEngine.Script + "MixLiquid;3;S1;\nTransferLiquid;4;BUF;S1;x;200;5;0;1;1;2;\n");

            Assert.Null(this.RunProcessing.ValidateRunscript(SimulatedEngine.RunConfiguration(SimulatedEngine.Script)));
            var messages = this.RunProcessing.ValidateRunscript(invalid);
            Assert.Equal(2, messages.Count);
            Assert.All(messages, m => Assert.Equal(ErrorMessageKeys.CoreEngine_RunscriptSyntaxError.Id, m.MessageId));
            Assert.Equal(ErrorMessageKeys.CoreEngine_RunscriptParameterMissing.Id, this.RunProcessing.ValidateRunscript(new RunConfiguration()).Single().MessageId);

            Assert.Throws<RunscriptSyntaxErrorException>(() => this.RunProcessing.ExecuteRun(invalid));
            Assert.Empty(this.engine.VolumeChanges);
        }

        [Fact]
        public void ARequestedStopEndsTheRunBeforeTheNextCommand()
        {
            RobotState.IsStopRequested = true;

            Assert.Throws<UserStoppedRunException>(() => this.RunProcessing.ExecuteRun(SimulatedEngine.RunConfiguration(SimulatedEngine.Script)));
            Assert.Empty(this.engine.VolumeChanges);
            Assert.False(RobotState.IsRunStarted);
        }
    }
}
