namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// The triggers of the view model state machine.
    /// </summary>
    public enum ViewModelStateTrigger
    {
        Prepare,
        PrepareFinished,
        Activate,
        ActivateFinished,
        Deactivate,
        DeactivateFinished,
        Release,
        ReleaseFinished,
        Dispose,
        DisposeFinished
    }
}
