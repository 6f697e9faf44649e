namespace DraviTec.CoreApp.Dialogs.Environments
{
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    /// <summary>
    /// The view model of the configuration environment.
    /// </summary>
    public interface IConfigEnvironmentViewModel : IEnvironmentViewModel
    {
    }
}
