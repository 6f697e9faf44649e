namespace DraviTec.CoreEngine.RunProcessing
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.RunProcessing.Commands;
    using Unity;

    /// <summary>
    /// Makes the commands of a run from its task groups and writes and reads its run script.
    /// A script line is "Name;field;field;...;"; lines starting with '!' are comments, and the
    /// header lines that name the worktable file are skipped.
    /// </summary>
    public class RunScriptGenerator : IRunScriptGenerator
    {
        /// <summary>
        /// The start of the header line that names the worktable file of the script.
        /// </summary>
        private const string NativeContentsHeader = "Script Native Contents:";

        private readonly IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunScriptGenerator"/> class.
        /// </summary>
        /// <param name="container">The container the inventory is resolved from.</param>
        public RunScriptGenerator(IUnityContainer container)
        {
            this.container = container;
        }

        /// <inheritdoc />
        public List<Command> CreateTransferLiquidCommandsList(List<TaskGroup> taskGroups)
        {
            return this.CreateTaskCommandList(null, taskGroups).SelectMany(entry => entry.Value).ToList();
        }

        /// <inheritdoc />
        public Dictionary<TaskGroup, List<Command>> CreateTaskCommandList(GozintoGraphPlus gozintoGraph, List<TaskGroup> taskGroups)
        {
            List<QGVolume> tipCapacities = this.GetAvailableTipCapacities(taskGroups);
            var taskCommands = new Dictionary<TaskGroup, List<Command>>();
            int commandId = 1;
            int tipReuseGroup = 0;
            foreach (TaskGroup taskGroup in taskGroups)
            {
                var commands = new List<Command>();
                string previousSourceId = null;
                foreach (GozintographEdge edge in taskGroup.GozintographEdges)
                {
                    // A tip may go on only with the same source within a task group.
                    if (previousSourceId == null || !string.Equals(previousSourceId, edge.SourceNode.Liquid.LiquidID, StringComparison.OrdinalIgnoreCase))
                    {
                        tipReuseGroup++;
                        previousSourceId = edge.SourceNode.Liquid.LiquidID;
                    }

                    var command = new TransferLiquidCommand();
                    command.CommandId = commandId++;
                    command.SourceLiquid = edge.SourceNode.Liquid;
                    command.TargetLiquid = edge.DestinationNode.Liquid;
                    command.DestinationLiquids.Add(edge.DestinationNode.Liquid);
                    command.Volume = edge.Volume;
                    command.PipettingParameters = edge.PipettingParameters ?? new PipettingParameters();
                    command.TipReuseGroup = tipReuseGroup;
                    // A mix that is taken further stays in the mixing block.
                    command.Layer = new Layer(edge.DestinationNode.IsTopLevelNode() ? Layers.Destination : Layers.MixBlock);
                    command.AvailableTipCapacities.AddRange(tipCapacities);
                    if (gozintoGraph != null)
                    {
                        // The planned graph's edge carries the volume the planning gave the
                        // transfer, with the dead volumes of the tubes it fills.
                        GozintographEdge plannedEdge = GetPlannedEdge(gozintoGraph, edge);
                        if (plannedEdge != null)
                        {
                            command.Volume = plannedEdge.Volume;
                        }

                        command.PossibleSourceWellIdentifiers.AddRange(GetPositions(gozintoGraph, command.SourceLiquid));
                        WellIdentifier destinationWell = GetPositions(gozintoGraph, command.TargetLiquid).FirstOrDefault();
                        if (destinationWell != null)
                        {
                            command.DestinationWellIdentifiers.Add(command.TargetLiquid, destinationWell);
                        }
                    }

                    commands.Add(command);
                }

                taskCommands.Add(taskGroup, commands);
            }

            return taskCommands;
        }

        /// <inheritdoc />
        public Runscript GenerateRunScript(Dictionary<TaskGroup, List<Command>> taskCommands)
        {
            var script = new StringBuilder();
            foreach (KeyValuePair<TaskGroup, List<Command>> entry in taskCommands)
            {
                script.AppendLine("!" + entry.Key.Name);
                foreach (Command command in entry.Value)
                {
                    script.AppendLine(command.ToScriptLine());
                }
            }

            var runscript = new Runscript();
            runscript.ScriptId = Guid.NewGuid().ToString();
            runscript.ScriptName = "Runscript_" + DateTime.Now.ToString(Runscript.RunscriptName_DateTimeString, CultureInfo.InvariantCulture) + ".txt";
            runscript.Script = script.ToString();
            return runscript;
        }

        /// <inheritdoc />
        public SortedDictionary<int, Command> ParseRunScript(Runscript runscript, Gozintograph gozintograph, List<DraviTecException> errors)
        {
            var commands = new SortedDictionary<int, Command>();
            if (runscript == null || string.IsNullOrWhiteSpace(runscript.Script))
            {
                errors.Add(new RunscriptParameterMissingException());
                return commands;
            }

            string[] lines = runscript.Script.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            for (int index = 0; index < lines.Length; index++)
            {
                int lineNumber = index + 1;
                string line = lines[index].Trim();
                if (line.Length == 0 || line == ";" || line.StartsWith("!", StringComparison.Ordinal) || line.StartsWith(NativeContentsHeader, StringComparison.Ordinal))
                {
                    continue;
                }

                string[] fields = line.TrimEnd(';').Split(';');
                try
                {
                    if (fields[0].Trim() != TransferLiquidCommand.ScriptName)
                    {
                        throw new RunscriptSyntaxErrorException(null, new List<string> { lineNumber.ToString(CultureInfo.InvariantCulture), line }, null);
                    }

                    commands.Add(lineNumber, TransferLiquidCommand.FromScriptFields(fields, id => FindLiquid(gozintograph, id)));
                }
                catch (FormatException)
                {
                    errors.Add(new RunscriptSyntaxErrorException(null, new List<string> { lineNumber.ToString(CultureInfo.InvariantCulture), line }, null));
                }
                catch (OverflowException)
                {
                    errors.Add(new RunscriptSyntaxErrorException(null, new List<string> { lineNumber.ToString(CultureInfo.InvariantCulture), line }, null));
                }
                catch (DraviTecException exception)
                {
                    errors.Add(exception);
                }
            }

            return commands;
        }

        /// <summary>
        /// Gives the liquid of an id from the graph, else a liquid that only carries the id.
        /// </summary>
        private static Liquid FindLiquid(Gozintograph gozintograph, string liquidId)
        {
            GozintographNode node = gozintograph == null ? null : gozintograph.Nodes.FirstOrDefault(n => n.Liquid != null && string.Equals(n.Liquid.LiquidID, liquidId, StringComparison.OrdinalIgnoreCase));
            if (node != null)
            {
                return node.Liquid;
            }

            var liquid = new Liquid();
            liquid.LiquidID = liquidId;
            liquid.Name = liquidId;
            return liquid;
        }

        /// <summary>
        /// Gives the planned graph's copy of an edge: the inbound edge of its destination that
        /// comes from its source.
        /// </summary>
        private static GozintographEdge GetPlannedEdge(GozintoGraphPlus gozintoGraph, GozintographEdge edge)
        {
            return gozintoGraph.GozintoGraphNodePlusList
                .Where(node => node.Node.Liquid.LiquidID == edge.DestinationNode.Liquid.LiquidID)
                .SelectMany(node => node.Node.InboundEdges)
                .FirstOrDefault(plannedEdge => plannedEdge.SourceNode.Liquid.LiquidID == edge.SourceNode.Liquid.LiquidID);
        }

        /// <summary>
        /// Gives the positions the planned graph assigns to a liquid.
        /// </summary>
        private static IEnumerable<WellIdentifier> GetPositions(GozintoGraphPlus gozintoGraph, Liquid liquid)
        {
            return gozintoGraph.GozintoGraphNodePlusList
                .Where(node => node.Node.Liquid.LiquidID == liquid.LiquidID && node.PositionPlusList != null)
                .SelectMany(node => node.PositionPlusList)
                .Cast<WellIdentifier>();
        }

        /// <summary>
        /// Gives the tip capacities of the inventory, needed only where an edge names no tip.
        /// </summary>
        private List<QGVolume> GetAvailableTipCapacities(List<TaskGroup> taskGroups)
        {
            bool needed = taskGroups.SelectMany(group => group.GozintographEdges)
                .Any(edge => edge.PipettingParameters == null || edge.PipettingParameters.TipCapacity <= (QGVolume)0);
            if (!needed)
            {
                return new List<QGVolume>();
            }

            return this.container.Resolve<IInventoryManagement>().GetAllAvailableTipTypes().Select(tip => tip.Capacity).Distinct().ToList();
        }
    }
}
