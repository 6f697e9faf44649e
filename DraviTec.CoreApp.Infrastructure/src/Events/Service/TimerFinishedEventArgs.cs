namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// A workflow's progress timer has run its time.
    /// </summary>
    public class TimerFinishedEventArgs
    {
        public TimerFinishedEventArgs(int durationInSeconds)
        {
            this.DurationInSeconds = durationInSeconds;
        }

        public int DurationInSeconds { get; private set; }
    }
}
