namespace DraviTec.CoreApp.ObjectModel.DataType
{
    public enum RunStatus
    {
        None,
        Undefined,
        Unknown,
        Running,
        Stopped,
        Stop,
        Aborted,
        IsAborted,
        Failed,
        Succeded,
        Successful,
        Completed,
        CompletedWithErrors,
        Export,

        /// <summary>
        /// The run has not started yet: no status was set.
        /// </summary>
        NOT_STARTED = None
    }
}
