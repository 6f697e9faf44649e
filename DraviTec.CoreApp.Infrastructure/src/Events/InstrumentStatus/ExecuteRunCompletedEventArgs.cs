using System;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// The argument of the <see cref="ExecuteRunCompletedEvent" />.
    /// </summary>
    public class ExecuteRunCompletedEventArgs
    {
        public bool IsFailed { get; set; }

        public Exception Exception { get; set; }
    }
}
