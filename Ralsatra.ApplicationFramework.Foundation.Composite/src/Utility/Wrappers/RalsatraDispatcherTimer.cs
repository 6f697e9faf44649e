/*
 * Wraps a WPF DispatcherTimer and re-raises its Tick with the wrapper as sender. A
 * DispatcherTimer's priority is fixed when it is constructed. Changing DispatcherPriority
 * therefore replaces the inner timer while keeping the interval, the tick wiring and the running
 * state, so subscribers to the wrapper keep receiving ticks.
 */
using System;
using System.Windows.Threading;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers
{
    public class RalsatraDispatcherTimer : IDispatcherTimer
    {
        /// <summary>
        /// Not readonly because the priority setter replaces this instance.
        /// </summary>
        DispatcherTimer dispatcherTimer;
        DispatcherPriority dispatcherPriority;

        public event EventHandler Tick;

        public RalsatraDispatcherTimer()
        {
            dispatcherPriority = DispatcherPriority.Background;
            dispatcherTimer = new DispatcherTimer(dispatcherPriority);
            dispatcherTimer.Tick += Wrapped_DispatcherTimer_Tick;
        }

        void Wrapped_DispatcherTimer_Tick(object sender, EventArgs e)
        {
            Tick?.Invoke(this, e);
        }

        public void Start()
        {
            dispatcherTimer.Start();
        }

        public void Stop()
        {
            dispatcherTimer.Stop();
        }

        public TimeSpan Interval
        {
            get { return dispatcherTimer.Interval; }
            set { dispatcherTimer.Interval = value; }
        }

        public DispatcherPriority DispatcherPriority
        {
            get { return dispatcherPriority; }
            set
            {
                if (dispatcherPriority != value)
                {
                    bool timerWasEnabled = false;
                    // A running timer is stopped first so the discarded instance cannot tick
                    // again.
                    if (dispatcherTimer.IsEnabled)
                    {
                        dispatcherTimer.Stop();
                        timerWasEnabled = true;
                    }

                    dispatcherPriority = value;
                    // Detaching from the old timer leaves only the new one wired to the wrapper's
                    // Tick.
                    dispatcherTimer.Tick -= Wrapped_DispatcherTimer_Tick;
                    // Interval still reads the old timer here, because the field is reassigned
                    // only after the initializer has run.
                    dispatcherTimer = new DispatcherTimer(dispatcherPriority) { Interval = Interval };
                    dispatcherTimer.Tick += Wrapped_DispatcherTimer_Tick;

                    if (timerWasEnabled)
                        dispatcherTimer.Start();
                }

            }
        }
    }
}
