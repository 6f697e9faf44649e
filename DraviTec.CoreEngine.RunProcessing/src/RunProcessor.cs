namespace DraviTec.CoreEngine.RunProcessing
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.RunProcessing.Commands;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Unity;

    /// <summary>
    /// Validates and executes the run script of a run configuration: each command drives the
    /// robot through the liquid handling, and the progress of the run's tasks is reported
    /// through the monitoring manager.
    /// </summary>
    public class RunProcessor : IRunProcessing
    {
        /// <summary>
        /// How often a paused run looks whether it was resumed or stopped.
        /// </summary>
        private const int PausePollIntervalInMilliseconds = 100;

        private readonly IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunProcessor"/> class.
        /// </summary>
        /// <param name="container">The container the services are resolved from.</param>
        public RunProcessor(IUnityContainer container)
        {
            this.container = container;
        }

        /// <inheritdoc />
        public RunTasksAndResults ExecuteRun(RunConfiguration runConfiguration)
        {
            var errors = new List<DraviTecException>();
            SortedDictionary<int, Command> commands = this.container.Resolve<IRunScriptGenerator>().ParseRunScript(runConfiguration.Runscript, runConfiguration.Gozintograph, errors);
            if (errors.Count > 0)
            {
                throw errors[0];
            }

            // The run configuration's worktable is the final one before the instrument starts: its
            // liquids and tips, not those of the last plan, are the run's.
            this.container.Resolve<IRuntimeInventory>().UpdateWorktableSetup(runConfiguration.WorktableSetup);
            IMonitoringManager monitoringManager = this.container.Resolve<IMonitoringManager>();
            ILiquidHandling liquidHandling = this.container.Resolve<ILiquidHandling>();
            var result = new RunTasksAndResults();
            result.TaskList.AddRange(runConfiguration.TaskList);

            InstrumentState stateBeforeRun = monitoringManager.Instrument.InstrumentState;
            monitoringManager.SetAndReportInstrumentState(InstrumentState.RunInProgress);

            // A stop or pause of an earlier run does not carry over into this one.
            RobotState.IsStopRequested = false;
            RobotState.IsPaused = false;
            RobotState.IsRunStarted = true;
            RobotState.CurrentlyExecuting = true;
            try
            {
                Task currentTask = null;
                foreach (KeyValuePair<int, Command> line in commands)
                {
                    // A pause of the user holds the run before the next command until it is
                    // resumed; a stop ends it.
                    while (RobotState.IsPaused && !RobotState.IsStopRequested)
                    {
                        Thread.Sleep(PausePollIntervalInMilliseconds);
                    }

                    RobotState.CanExecute(true, false);
                    Command command = line.Value;
                    Task task = result.TaskList.FirstOrDefault(t => t.CommandIdList.ContainsKey(command.CommandId));
                    if (task != currentTask)
                    {
                        CompleteTask(monitoringManager, result.TaskList, currentTask);
                        StartTask(monitoringManager, result.TaskList, task);
                        currentTask = task;
                    }

                    monitoringManager.ReportRunScriptExecutionLine(line.Key);
                    command.ExecutionState = CommandExecutionState.Executing;
                    try
                    {
                        command.Execute(liquidHandling);
                    }
                    catch
                    {
                        command.ExecutionState = CommandExecutionState.Failed;
                        throw;
                    }

                    command.ExecutionState = CommandExecutionState.Succeeded;
                    if (task != null)
                    {
                        ReportCommandDone(monitoringManager, result.TaskList, task, command);
                    }
                }

                CompleteTask(monitoringManager, result.TaskList, currentTask);
            }
            finally
            {
                // A stop or pause ends with the run: the robot moves again outside of it.
                RobotState.IsStopRequested = false;
                RobotState.IsPaused = false;
                RobotState.IsRunStarted = false;
                RobotState.CurrentlyExecuting = false;
                monitoringManager.SetAndReportInstrumentState(stateBeforeRun);
            }

            return result;
        }

        /// <summary>
        /// Not called in the engine: runs are simulated through <see cref="ExecuteRun"/> with the
        /// robot simulator.
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        public void SimulateRun(RunConfiguration runConfiguration)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public RalsatraObservableList<DraviTecMessage> ValidateRunscript(RunConfiguration runConfiguration)
        {
            var errors = new List<DraviTecException>();
            this.container.Resolve<IRunScriptGenerator>().ParseRunScript(runConfiguration.Runscript, runConfiguration.Gozintograph, errors);
            if (errors.Count == 0)
            {
                // No message means the run may go on.
                return null;
            }

            return new RalsatraObservableList<DraviTecMessage>(errors.Select(error => error.GetStatusMessage().Message).ToList());
        }

        /// <summary>
        /// Plans the run of the experiment wizard, which sends its worktable without a graph: each
        /// sample of the input plate goes into the liquid of the output plate's well at its
        /// position, in one task. The worktable planning plans that graph; the plan tells the
        /// wizard the tips the run takes and the state of the waste bottle.
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        /// <returns>The planned run configuration.</returns>
        public RunConfiguration PlanWorktableForQIAcubeHT(RunConfiguration runConfiguration)
        {
            List<WorktableSocket> sockets = runConfiguration.WorktableSetup.GetAllSockets();
            Plate input = sockets.Where(s => s.SocketType == SocketType.Input).Select(s => s.SocketContent).OfType<Plate>().FirstOrDefault();
            Plate output = sockets.Where(s => s.SocketType == SocketType.Output).Select(s => s.SocketContent).OfType<Plate>().FirstOrDefault();
            var sampleTransfer = new TaskGroup { Name = "SampleTransfer", MessageIdForRunScreen = "CoreEngine_MarkSampleTransferFinished" };
            foreach (Well target in output == null || input == null ? new List<Well>() : output.Wells.Where(w => w.Liquid != null))
            {
                Well sample = input.Wells.FirstOrDefault(w => w.Liquid != null && w.Position.Label == target.Position.Label);
                if (sample != null)
                {
                    // The planning tells the liquids of the wells apart by their variation; the
                    // wizard names them by their id only.
                    sample.Liquid.VariationId = sample.Liquid.VariationId ?? sample.Liquid.LiquidID;
                    target.Liquid.VariationId = target.Liquid.VariationId ?? target.Liquid.LiquidID;
                    var edge = new GozintographEdge { Index = sampleTransfer.GozintographEdges.Count + 1, Volume = sample.Liquid.Volume, TargetVolume = sample.Liquid.Volume, PipettingParameters = new PipettingParameters() };
                    edge.SourceNode = NodeOf(sample.Liquid, sample.Liquid.Volume);
                    edge.DestinationNode = NodeOf(target.Liquid, edge.Volume);
                    edge.SourceNode.OutboundEdges.Add(edge);
                    edge.DestinationNode.InboundEdges.Add(edge);
                    runConfiguration.Gozintograph.Nodes.AddRange(new[] { edge.SourceNode, edge.DestinationNode });
                    runConfiguration.Gozintograph.Edges.Add(edge);
                    sampleTransfer.GozintographEdges.Add(edge);
                }
            }

            runConfiguration.TaskGroups.Add(sampleTransfer);
            RunConfiguration planned = this.container.Resolve<IWorktablePlanningAlgorithm>().PlanWorktable(runConfiguration);

            // The samples are all the run transfers, so all its tips are those of the sample transfer.
            planned.TotalRequiredTipsQIAcubeHT = planned.WorktableSetup.GetAllSockets().Select(s => s.SocketContent).OfType<TipRack>().Sum(rack => rack.RequiredTipCount);
            planned.RequiredTipsForSampleTransferQIAcubeHT = planned.TotalRequiredTipsQIAcubeHT;
            planned.WasteBottle = this.container.Resolve<IInstrumentConfigurationManager>().GetWasteBottle();
            return planned;
        }

        /// <summary>
        /// A node of the graph for the liquid of a well, with the volume the node stands for.
        /// </summary>
        private static GozintographNode NodeOf(Liquid liquid, QGVolume volume)
        {
            return new GozintographNode { Liquid = new Liquid { LiquidID = liquid.LiquidID, Name = liquid.Name, VariationId = liquid.VariationId, LiquidTypeSymbolName = liquid.LiquidTypeSymbolName, Volume = volume } };
        }

        private static void StartTask(IMonitoringManager monitoringManager, List<Task> taskList, Task task)
        {
            if (task == null)
            {
                return;
            }

            task.TaskStatus = TaskStatus.Started;
            task.StartTime = DateTime.Now.ToString("T", CultureInfo.InvariantCulture);
            monitoringManager.LogCurrentTaskStarted(task);
            monitoringManager.ReportTaskProgressStatus(taskList);
        }

        private static void ReportCommandDone(IMonitoringManager monitoringManager, List<Task> taskList, Task task, Command command)
        {
            task.RemainingTime = Math.Max(0, task.RemainingTime - task.CommandIdList[command.CommandId]);
            List<int> commandIds = task.CommandIdList.Keys.ToList();
            task.Progress = 100.0 * (commandIds.IndexOf(command.CommandId) + 1) / commandIds.Count;
            monitoringManager.ReportTaskProgressStatus(taskList);
        }

        private static void CompleteTask(IMonitoringManager monitoringManager, List<Task> taskList, Task task)
        {
            if (task == null)
            {
                return;
            }

            task.TaskStatus = TaskStatus.Completed;
            task.Progress = 100;
            task.RemainingTime = 0;
            monitoringManager.LogCurrentTaskStatus(task);
            monitoringManager.ReportTaskProgressStatus(taskList);
        }
    }
}
