namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    /// <summary>
    /// The view model of the experiments environment.
    /// </summary>
    public interface IExperimentsEnvironmentViewModel : IEnvironmentViewModel
    {
    }
}
