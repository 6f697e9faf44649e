namespace DraviTec.CoreApp.Configuration.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the ConfigurationEnvironmentTabView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface IConfigurationEnvironmentTabView : IView
    {
    }
}
