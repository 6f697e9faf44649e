namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="ShowBusyDialogEvent" />.
    /// </summary>
    public class ShowBusyDialogEventArgs
    {
    }
}
