namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="UnsubscribeEvent" />.
    /// </summary>
    public class UnsubscribeEventArguments
    {
    }
}
