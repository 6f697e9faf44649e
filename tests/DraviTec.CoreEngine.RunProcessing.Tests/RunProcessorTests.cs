/*
 * Each test drives IRunProcessing through whole runs of SimulatedEngine.Script on a fresh
 * SimulatedEngine. Results are read from the volume changes, progress reports and instrument
 * states that the engine's fakes record, and from the static RobotState flags. Because RobotState
 * is static, the assembly runs its tests one at a time. OnLine puts a hook on the monitoring
 * fake's line report, so a test can pause or stop a run at a chosen script line.
 */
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
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own container, and the
        /// constructor resets RobotState.
        /// </summary>
        private readonly SimulatedEngine engine = new SimulatedEngine();

        private IRunProcessing RunProcessing
        {
            get { return this.engine.Container.Resolve<IRunProcessing>(); }
        }

        [Fact]
        public void ExecuteRunPipettesEachTransferOnTheSimulatorAndReportsTheProgressOfItsTask()
        {
            // Each transfer takes 25 from BUF (20 plus 5 over-aspirated) and adds 20 to S1 or S2,
            // which the fake inventory records as well name plus delta.
            RunTasksAndResults result = this.RunProcessing.ExecuteRun(SimulatedEngine.RunConfiguration(SimulatedEngine.Script));

            // Aspirated with the over-aspiration volume, dispensed without it.
            Assert.Equal(new[] { "BUF-25", "S120", "BUF-25", "S220" }, this.engine.VolumeChanges);
            // One report per entry: with two commands the task reads 50 after the first transfer
            // and 100 after the second, and then it reports completion.
            Assert.Equal(new[] { "Started:0", "Started:50", "Started:100", "Completed:100" }, this.engine.Progress);
            Assert.Equal(TaskStatus.Completed, result.TaskList.Single().TaskStatus);
            Assert.Equal(0, result.TaskList.Single().RemainingTime);
            // The constructor cleared the states reported while the robot initialized, so only the
            // run's entry and exit appear.
            Assert.Equal(new[] { InstrumentState.RunInProgress, InstrumentState.EngineInitialized }, this.engine.States.ToArray());
            // RobotState is static, so these show the state the run leaves for the next one.
            Assert.Equal((QGVolume)0, RobotState.VolumeOfLiquidHeld);
            Assert.False(RobotState.IsRunStarted);
        }

        [Fact]
        public void ValidateRunscriptReportsTheLinesThatCannotBeReadAndExecuteRunRefusesThem()
        {
            // Appends two lines that cannot be read: a MixLiquid with too few fields and a
            // transfer whose volume field is "x".
            var invalid = SimulatedEngine.RunConfiguration(SimulatedEngine.Script + "MixLiquid;3;S1;\nTransferLiquid;4;BUF;S1;x;200;5;0;1;1;2;\n");

            // A readable script gives null, not an empty list.
            Assert.Null(this.RunProcessing.ValidateRunscript(SimulatedEngine.RunConfiguration(SimulatedEngine.Script)));
            var messages = this.RunProcessing.ValidateRunscript(invalid);
            Assert.Equal(2, messages.Count);
            Assert.All(messages, m => Assert.Equal(ErrorMessageKeys.CoreEngine_RunscriptSyntaxError.Id, m.MessageId));
            // A configuration without a run script gives the missing-parameter message instead of
            // a syntax error.
            Assert.Equal(ErrorMessageKeys.CoreEngine_RunscriptParameterMissing.Id, this.RunProcessing.ValidateRunscript(new RunConfiguration()).Single().MessageId);

            Assert.Throws<RunscriptSyntaxErrorException>(() => this.RunProcessing.ExecuteRun(invalid));
            // ExecuteRun refuses the script before it pipettes anything, so no volume change is
            // recorded.
            Assert.Empty(this.engine.VolumeChanges);
        }

        [Fact]
        public void APausedRunWaitsUntilResumedAndAStopEndsARunWithoutStoppingTheNext()
        {
            // A value of -1 would show that the background check never ran.
            int changesWhilePaused = -1;
            this.OnLine(2, () =>
            {
                RobotState.IsPaused = true;
                System.Threading.Tasks.Task.Run(() =>
                {
                    while (this.engine.VolumeChanges.Count < 2)
                    {
                        System.Threading.Thread.Sleep(10);
                    }

                    System.Threading.Thread.Sleep(300);
                    changesWhilePaused = this.engine.VolumeChanges.Count;
                    RobotState.IsPaused = false;
                });
            });
            // Returns only after the background task has lifted the pause.
            RunTasksAndResults resumed = this.RunProcessing.ExecuteRun(SimulatedEngine.RunConfiguration(SimulatedEngine.Script));

            this.OnLine(3, () => RobotState.IsStopRequested = true);
            Assert.Throws<UserStoppedRunException>(() => this.RunProcessing.ExecuteRun(SimulatedEngine.RunConfiguration(SimulatedEngine.Script)));
            // The stop hook is replaced by a hook that does nothing, so the third run goes to its
            // end.
            this.OnLine(2, () => { });
            RunTasksAndResults next = this.RunProcessing.ExecuteRun(SimulatedEngine.RunConfiguration(SimulatedEngine.Script));

            // The first transfer was done when the pause came; the second waited for the resume.
            // The stop came as the second transfer started.
            Assert.Equal(2, changesWhilePaused);
            Assert.Equal(TaskStatus.Completed, resumed.TaskList.Single().TaskStatus);
            // The resumed run records 4 changes, the stopped run records 2 (its first transfer
            // only), and the last run records 4.
            Assert.Equal(4 + 2 + 4, this.engine.VolumeChanges.Count);
            Assert.Equal(TaskStatus.Completed, next.TaskList.Single().TaskStatus);
            // The stopped run gives the instrument back in the state it found it in.
            Assert.Equal(InstrumentState.EngineInitialized, this.engine.States[3]);
            Assert.False(RobotState.IsRunStarted);
        }

        /// <summary>
        /// Runs the action when the engine reports that it executes the script line.
        /// </summary>
        private void OnLine(int lineNumber, System.Action action)
        {
            // The hook receives the call's arguments, the first being the line number; a later
            // OnLine overwrites this hook.
            this.engine.Monitoring.With("ReportRunScriptExecutionLine", (System.Func<object[], object>)(a =>
            {
                if ((int)a[0] == lineNumber)
                {
                    action();
                }

                return null;
            }));
        }
    }
}
