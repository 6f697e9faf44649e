namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// The argument of the <see cref="UnsubscribeCoreEngineEvent" />.
    /// </summary>
    public class UnsubscribeCoreEngineEventArgs
    {
    }
}
