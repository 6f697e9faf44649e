namespace DraviTec.CoreApp.Configuration.Events
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Carries the labware of type <typeparamref name="T"/> that a labware filter found to the
    /// filter results view model of that type.
    /// </summary>
    public class FilterBasedResultEvent<T> : EventAggregatorEventBase<FilterBasedResultEventArguments<T>>
    {
    }
}
