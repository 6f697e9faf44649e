namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="CloseTaskEvent" />.
    /// </summary>
    public class CloseTaskEventArgs
    {
    }
}
