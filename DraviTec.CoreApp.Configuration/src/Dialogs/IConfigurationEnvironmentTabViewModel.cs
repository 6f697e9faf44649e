namespace DraviTec.CoreApp.Configuration.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The tab controller of the configuration environment: settings, labware, calibration and users.
    /// </summary>
    public interface IConfigurationEnvironmentTabViewModel : IViewModel
    {
    }
}
