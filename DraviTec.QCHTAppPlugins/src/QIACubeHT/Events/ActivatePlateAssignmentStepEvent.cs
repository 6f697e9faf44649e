namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Event raised to move from the worktable step to the plate assignment step.
    /// </summary>
    public class ActivatePlateAssignmentStepEvent : EventAggregatorEventBase<ActivatePlateAssignmentStepEventArgs>
    {
    }
}
