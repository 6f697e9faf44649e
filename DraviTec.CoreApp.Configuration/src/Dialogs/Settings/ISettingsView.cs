namespace DraviTec.CoreApp.Configuration.Dialogs.Settings
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the SettingsView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface ISettingsView : IView
    {
    }
}
