using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// Is published when the run/batch progress is updated
    /// </summary>
    public class RunRogressCheckEvent : EventAggregatorEventBase<RunRogressCheckEventArgs>
    {
    }

    /// <summary>
    /// Subscribers read IsRunInProgress from whoever published, which defaults to false.
    /// </summary>
    public class RunRogressCheckEventArgs
    {
        /// <summary>
        /// Indicates whether run is in progress or not.
        /// </summary>
        public bool IsRunInProgress { get; set; }
    }
}
