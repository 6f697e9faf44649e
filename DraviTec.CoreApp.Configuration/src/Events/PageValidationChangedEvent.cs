namespace DraviTec.CoreApp.Configuration.Events
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Published by the labware filter results when a result is selected or deselected; the
    /// labware manager steps take it as the validity of their page.
    /// </summary>
    public class PageValidationChangedEvent : EventAggregatorEventBase<PageValidationChangedEventArgument>
    {
    }
}
