namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the status bar.
    /// </summary>
    public interface IStatusBarView : IView
    {
    }
}
