using System;
using System.Windows.Threading;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers
{
    public interface IDispatcherTimer
    {
        event EventHandler Tick;
        void Start();
        void Stop();

        TimeSpan Interval { get; set; }
        /// <summary>
        /// In RalsatraDispatcherTimer, changing this rebuilds the inner timer.
        /// </summary>
        DispatcherPriority DispatcherPriority { get; set; }
    }
}
