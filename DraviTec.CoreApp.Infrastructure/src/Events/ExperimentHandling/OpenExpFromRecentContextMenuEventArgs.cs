namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="OpenExpFromRecentContextMenuEvent" />.
    /// </summary>
    public class OpenExpFromRecentContextMenuEventArgs
    {
        public OpenExpFromRecentContextMenuEventArgs(string path)
        {
            this.Path = path;
        }

        public string Path { get; private set; }
    }
}
