namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="SetHelpTopicEvent" />.
    /// </summary>
    public class SetHelpTopicEventArgs
    {
        public string Context { get; set; }

        public string Topic { get; set; }
    }
}
