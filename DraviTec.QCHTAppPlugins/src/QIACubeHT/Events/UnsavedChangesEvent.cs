namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Event raised when an experiment has unsaved changes.
    /// </summary>
    public class UnsavedChangesEvent : EventAggregatorEventBase<UnsavedChangesEventArgs>
    {
    }
}
