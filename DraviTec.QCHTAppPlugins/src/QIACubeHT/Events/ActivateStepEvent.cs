namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Represents the activate step event Class
    /// </summary>
    public class ActivateStepEvent : EventAggregatorEventBase<ActivateStepEventArgs>
    {
    }
}
