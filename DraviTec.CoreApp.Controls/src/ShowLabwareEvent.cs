namespace DraviTec.CoreApp.Controls
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Published when the labware available for calibration has been read and can be shown.
    /// </summary>
    public class ShowLabwareEvent : EventAggregatorEventBase<ShowLabwareEventArgs>
    {
    }
}
