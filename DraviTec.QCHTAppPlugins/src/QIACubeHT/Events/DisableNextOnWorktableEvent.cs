namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Event raised when the worktable step enables or disables its view.
    /// </summary>
    public class DisableNextOnWorktableEvent : EventAggregatorEventBase<DisableNextOnWorktableEventArgs>
    {
    }
}
