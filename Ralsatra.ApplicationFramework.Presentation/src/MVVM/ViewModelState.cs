namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// The states of the view model life cycle. Created, Prepared, Active and Disposed are the
    /// resting states; the others are passed through while a trigger is processed.
    /// </summary>
    public enum ViewModelState
    {
        Created,
        Preparing,
        Prepared,
        Activating,
        Active,
        Deactivating,
        Releasing,
        Disposing,
        Disposed,
        Error
    }
}
