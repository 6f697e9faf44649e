namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="RunFailedEvent" />.
    /// </summary>
    public class RunFailedEventArgs
    {
    }
}
