namespace DraviTec.CoreApp.Configuration.Dialogs.Settings
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The settings tab of the configuration environment.
    /// </summary>
    public interface ISettingsViewModel : IViewModel
    {
    }
}
