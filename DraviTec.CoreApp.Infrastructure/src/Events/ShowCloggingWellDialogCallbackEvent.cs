using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// Defines the <see cref="ShowCloggingWellDialogCallbackEvent" />
    /// </summary>
    public class ShowCloggingWellDialogCallbackEvent : EventAggregatorEventBase<ShowCloggingWellDialogCallbackEventArgs>
    {
    }
}
