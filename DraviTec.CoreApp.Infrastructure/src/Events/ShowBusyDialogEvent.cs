using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="ShowBusyDialogEvent" />
    /// </summary>
    public class ShowBusyDialogEvent : EventAggregatorEventBase<ShowBusyDialogEventArgs>
    {
    }
}
