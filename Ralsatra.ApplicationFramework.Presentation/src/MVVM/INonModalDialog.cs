namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Marks a dialog view model that is shown without blocking its caller.
    /// </summary>
    public interface INonModalDialog
    {
    }
}
