/*
 * Raises a Timeout event after a set span without activity, counting idle time in fixed 60-second
 * ticks on a System.Threading.Timer. Start creates the timer, Reset zeroes the count and realigns
 * the tick, Stop disposes the timer and zeroes the count. The timer object doubles as the running
 * flag: Start throws while it exists, Stop throws while it is null.
 */
using System;
using System.Threading;
using Ralsatra.ApplicationFramework.Foundation.Composite.Resources;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    public class TimeoutTimer : ITimeoutTimer, IDisposable
    {
        #region Members

        /// <summary>
        /// Granularity of the idle count; a limit that is not a multiple of 60 seconds is reached
        /// on the next full tick.
        /// </summary>
        private readonly TimeSpan timerInterval = TimeSpan.FromSeconds(60);
        private TimeSpan elapsedTimeWithoutActivity;
        private Timer timeoutTimer;
        private TimeSpan timeOutInterval;
        private EventHandler<EventArgs> OnTimeoutOccurred;

        #endregion

        #region IDisposable support
        
        private bool disposed = false;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.timeoutTimer != null)
                    {
                        this.timeoutTimer.Dispose();
                        this.timeoutTimer = null;
                    }
                }

                this.disposed = true;
            }
        }

        ~TimeoutTimer()
        {
            this.Dispose(false);
        }

        #endregion

        #region Implementation of ITimeoutTimer
        public void Start(TimeSpan timeoutLimit)
        {
            if (this.timeoutTimer != null)
            {
                throw new InvalidOperationException(TechnicalMessages.TimeoutTimer_TimerAlreadyStartedException);
            }

            this.timeOutInterval = timeoutLimit;
            // The first tick comes one interval after Start, then every interval; the callback
            // runs on a thread-pool thread.
            this.timeoutTimer = new Timer(this.OnTimerInvterval, null, (int)timerInterval.TotalMilliseconds, (int)timerInterval.TotalMilliseconds);
        }
        
        public void Stop()
        {
            if (this.timeoutTimer == null)
            {
                throw new InvalidOperationException(TechnicalMessages.TimeoutTimer_TimerNotStartedException);
            }

            this.timeoutTimer.Dispose();
            this.timeoutTimer = null;
            // Clears the count so a later Start begins from zero.
            this.Reset();
        }
        
        public void Reset()
        {
            this.elapsedTimeWithoutActivity = TimeSpan.Zero;

            if (this.timeoutTimer != null)
            {
                // Moves the next tick a full interval away, so activity just before a tick is not
                // counted as idle time.
                this.timeoutTimer.Change((int)timerInterval.TotalMilliseconds, (int)timerInterval.TotalMilliseconds);
            }
        }

        private void OnTimerInvterval(object timerObject)
        {
            // Example: with a 5-minute limit the fifth tick brings the count to 300 seconds and
            // raises Timeout; each later tick raises it again until Reset or Stop clears the
            // count.
            this.elapsedTimeWithoutActivity = this.elapsedTimeWithoutActivity + timerInterval;

            // A zero limit never raises Timeout.
            if (this.timeOutInterval != TimeSpan.Zero && this.elapsedTimeWithoutActivity >= this.timeOutInterval)
            {
                // Copies the delegate first so a concurrent remove cannot leave it null between
                // the check and the call.
                EventHandler<EventArgs> temp = this.OnTimeoutOccurred;
                if (temp != null)
                {
                    temp(this, EventArgs.Empty);
                }
            }
        }

        public bool IsTimerRunning()
        {
            return this.timeoutTimer != null;
        }
      
        public event EventHandler<EventArgs> Timeout
        {
            add
            {
                // Adds without a lock: combining builds a new delegate, which is swapped in only
                // if the field still holds the one read; otherwise the loop retries with the newer
                // value.
                EventHandler<EventArgs> tempHandler = this.OnTimeoutOccurred;
                EventHandler<EventArgs> oldHandler;
                do
                {
                    oldHandler = tempHandler;
                    EventHandler<EventArgs> newHandler = oldHandler + value;
                    tempHandler = System.Threading.Interlocked.CompareExchange(ref this.OnTimeoutOccurred, newHandler, oldHandler);
                }
                while (tempHandler != oldHandler);
            }
            remove
            {
                // Same compare-and-swap loop as add; removing a handler that is not subscribed
                // leaves the delegate as it was.
                EventHandler<EventArgs> tempHandler = this.OnTimeoutOccurred;
                EventHandler<EventArgs> oldHandler;
                do
                {
                    oldHandler = tempHandler;
                    EventHandler<EventArgs> newHandler = oldHandler - value;
                    tempHandler = System.Threading.Interlocked.CompareExchange(ref this.OnTimeoutOccurred, newHandler, oldHandler);
                }
                while (tempHandler != oldHandler);
            }
        }
        #endregion
    }
}
