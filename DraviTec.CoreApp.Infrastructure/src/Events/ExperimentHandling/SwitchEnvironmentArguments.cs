namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="SwitchEnvironmentEvent" />.
    /// </summary>
    public class SwitchEnvironmentArguments
    {
        public SwitchEnvironmentArguments(string environmentKey)
        {
            this.EnvironmentKey = environmentKey;
        }

        public string EnvironmentKey { get; private set; }
    }
}
