namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model of the service environment's tab control.
    /// </summary>
    public interface IServiceEnvironmentTabViewModel : IViewModel
    {
    }
}
