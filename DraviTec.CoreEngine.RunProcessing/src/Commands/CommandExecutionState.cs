namespace DraviTec.CoreEngine.RunProcessing.Commands
{
    using System;

    /// <summary>
    /// How far a command of the run script has come.
    /// </summary>
    [Serializable]
    public enum CommandExecutionState
    {
        /// <summary>
        /// The command has not been executed yet.
        /// </summary>
        NotExecuted,

        /// <summary>
        /// The command is being executed.
        /// </summary>
        Executing,

        /// <summary>
        /// The command has been executed to its end.
        /// </summary>
        Succeeded,

        /// <summary>
        /// The command stopped with an error.
        /// </summary>
        Failed
    }
}
