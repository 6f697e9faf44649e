namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="OpenCloseExperimentEvent" />.
    /// </summary>
    public class OpenCloseExperimentEventArgs
    {
        public OpenCloseExperimentEventArgs(int tabCount)
        {
            this.TabCount = tabCount;
        }

        public int TabCount { get; private set; }
    }
}
