using System;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// This event shall be raised when the user requested to switch to another environment within the applications.
    /// </summary>
    public class EnvironmentNavigationRequestEvent : EventAggregatorEventBase<EnvironmentNavigationRequestEventArgs> { }

    /// <summary>
    /// Provides data for the <see cref="EnvironmentNavigationRequestEvent"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711", Justification = "AB: It is intended to end this class for event args with the EventArgs suffix.")]
    public class EnvironmentNavigationRequestEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentNavigationRequestEventArgs"/> class.
        /// </summary>
        /// <param name="environmentKey">The environment key.</param>
        public EnvironmentNavigationRequestEventArgs(string environmentKey)
        {
            // Must match a key known to the selector, otherwise ActivateEnvironmentByKey throws.
            EnvironmentKey = environmentKey;
        }

        /// <summary>
        /// Gets the environment key.
        /// </summary>
        public string EnvironmentKey { get; private set; }
    }
}
