namespace DraviTec.CoreEngine.RunProcessing.Commands
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;

    /// <summary>
    /// A command of the run script: one line of the script, executed on the instrument through
    /// the liquid handling.
    /// </summary>
    [Serializable]
    public abstract class Command
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Command"/> class.
        /// </summary>
        protected Command()
        {
            this.ExecutionState = CommandExecutionState.NotExecuted;
        }

        /// <summary>
        /// Gets or sets the id of the command, unique in its run script; tasks list their commands
        /// by it.
        /// </summary>
        public int CommandId { get; set; }

        /// <summary>
        /// Gets or sets how far the command has come.
        /// </summary>
        public CommandExecutionState ExecutionState { get; set; }

        /// <summary>
        /// Gets the estimated time the command takes on the instrument, in milliseconds (the unit
        /// the application's progress counts).
        /// </summary>
        public abstract double EstimatedTime { get; }

        /// <summary>
        /// Counts the new tips the command takes, by tip capacity. The tip in use and the number
        /// of operations done with it come from the command before and are left for the next.
        /// </summary>
        /// <param name="currentCapacity">The capacity of the tip in use; -1 for none.</param>
        /// <param name="currentOperationCount">The operations done with the tip in use.</param>
        /// <returns>The new tips by capacity.</returns>
        public abstract Dictionary<QGVolume, int> CalculateRequiredTips(ref QGVolume currentCapacity, ref int currentOperationCount);

        /// <summary>
        /// Gives the line of the run script that stands for the command.
        /// </summary>
        /// <returns>The script line.</returns>
        public abstract string ToScriptLine();

        /// <summary>
        /// Executes the command on the instrument.
        /// </summary>
        /// <param name="liquidHandling">The liquid handling that drives the robot.</param>
        public abstract void Execute(ILiquidHandling liquidHandling);
    }
}
