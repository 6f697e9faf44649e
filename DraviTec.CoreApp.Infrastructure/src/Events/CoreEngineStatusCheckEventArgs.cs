namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="CoreEngineStatusCheckEvent" />.
    /// </summary>
    public class CoreEngineStatusCheckEventArgs
    {
        public CoreEngineStatusCheckEventArgs(bool isCoreEngineRunning)
        {
            this.IsCoreEngineRunning = isCoreEngineRunning;
        }

        public bool IsCoreEngineRunning { get; private set; }
    }
}
