namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="AlreadyOpenedExpEvent" />.
    /// </summary>
    public class AlreadyOpenedExpEventArgs
    {
        public string Path { get; set; }

        public bool IsExpAlreadyOpened { get; set; }
    }
}
