namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareBrowser
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the LabwareBrowserView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface ILabwareBrowserView : IView
    {
    }
}
