namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the menu bar.
    /// </summary>
    public interface IMenuBarView : IView
    {
    }
}
