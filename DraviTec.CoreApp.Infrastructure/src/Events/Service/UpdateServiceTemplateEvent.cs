using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// Defines the <see cref="UpdateServiceTemplateEvent" />
    /// </summary>
    public class UpdateServiceTemplateEvent : EventAggregatorEventBase<UpdateServiceTemplateEventArgs>
    {
    }
}
