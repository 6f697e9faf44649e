using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// Defines the <see cref="OpenExpFromRecentContextMenuEvent" />
    /// </summary>
    public class OpenExpFromRecentContextMenuEvent : EventAggregatorEventBase<OpenExpFromRecentContextMenuEventArgs>
    {
    }
}
