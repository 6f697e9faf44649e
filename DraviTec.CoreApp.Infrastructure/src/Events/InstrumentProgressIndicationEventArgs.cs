namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="InstrumentProgressIndicationEvent" />.
    /// </summary>
    public class InstrumentProgressIndicationEventArgs
    {
        public InstrumentProgressIndicationEventArgs(int completionTime)
        {
            this.CompletionTime = completionTime;
        }

        public int CompletionTime { get; private set; }
    }
}
