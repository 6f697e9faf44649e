using System;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    /// <summary>
    /// Start replaces any earlier limit; Reset restarts counting with the current limit while the
    /// timer keeps running.
    /// </summary>
    public interface ITimeoutTimer : IDisposable
    {
        /// <summary>
        /// Starts the timer and sets new value for the timeout limit of the timer.
        /// </summary>
        /// <param name="timeoutLimit">The new timeout limit.</param>
        void Start(TimeSpan timeoutLimit);
        /// <summary>
        /// Stops the timer.
        /// </summary>
        void Stop();

        /// <summary>
        /// Resets the the timer, but keeps it running.
        /// </summary>
        void Reset();

        /// <summary>
        /// Determines if the timer is currently running.
        /// </summary>
        bool IsTimerRunning();

        /// <summary>
        /// Will be fired upon timeout.
        /// </summary>
        event EventHandler<EventArgs> Timeout;
    }
}
