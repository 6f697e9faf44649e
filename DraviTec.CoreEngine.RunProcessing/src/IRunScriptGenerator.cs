namespace DraviTec.CoreEngine.RunProcessing
{
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.CoreEngine.RunProcessing.Commands;

    /// <summary>
    /// Makes the commands of a run from its task groups, and the run script from the commands.
    /// </summary>
    public interface IRunScriptGenerator
    {
        /// <summary>
        /// Creates a transfer command for every edge of the task groups, in their order.
        /// </summary>
        /// <param name="taskGroups">The task groups of the run.</param>
        /// <returns>The commands.</returns>
        List<Command> CreateTransferLiquidCommandsList(List<TaskGroup> taskGroups);

        /// <summary>
        /// Creates the commands of every task group, with the wells the planned graph assigns to
        /// their liquids.
        /// </summary>
        /// <param name="gozintoGraph">The planned graph.</param>
        /// <param name="taskGroups">The task groups of the run.</param>
        /// <returns>The commands of each task group.</returns>
        Dictionary<TaskGroup, List<Command>> CreateTaskCommandList(GozintoGraphPlus gozintoGraph, List<TaskGroup> taskGroups);

        /// <summary>
        /// Writes the run script of the commands.
        /// </summary>
        /// <param name="taskCommands">The commands of each task group.</param>
        /// <returns>The run script.</returns>
        Runscript GenerateRunScript(Dictionary<TaskGroup, List<Command>> taskCommands);

        /// <summary>
        /// Reads the commands of a run script.
        /// </summary>
        /// <param name="runscript">The run script.</param>
        /// <param name="gozintograph">The graph whose liquids the script names; may be null.</param>
        /// <param name="errors">Receives the error of every line that cannot be read.</param>
        /// <returns>The commands, by line number.</returns>
        SortedDictionary<int, Command> ParseRunScript(Runscript runscript, Gozintograph gozintograph, List<Infrastructure.Exceptions.DraviTecException> errors);
    }
}
