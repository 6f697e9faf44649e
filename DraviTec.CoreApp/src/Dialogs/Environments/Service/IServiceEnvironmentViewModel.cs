namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    /// <summary>
    /// The view model of the service environment.
    /// </summary>
    public interface IServiceEnvironmentViewModel : IEnvironmentViewModel
    {
    }
}
