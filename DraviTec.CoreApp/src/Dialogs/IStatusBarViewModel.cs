namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model of the status bar.
    /// </summary>
    public interface IStatusBarViewModel : IViewModel
    {
    }
}
