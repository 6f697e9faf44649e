namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// The argument of the <see cref="UpdateServiceTemplateEvent" />.
    /// </summary>
    public class UpdateServiceTemplateEventArgs
    {
    }
}
