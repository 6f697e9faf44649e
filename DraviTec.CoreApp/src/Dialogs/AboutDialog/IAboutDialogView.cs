namespace DraviTec.CoreApp.Dialogs.AboutDialog
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the about dialog.
    /// </summary>
    public interface IAboutDialogView : IView
    {
    }
}
