namespace DraviTec.CoreApp.Controls
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Published when calibrated items are to be removed from the calibration work list.
    /// </summary>
    public class WorkListItemRemoveEvent : EventAggregatorEventBase<WorkListItemRemoveEventArgs>
    {
    }
}
