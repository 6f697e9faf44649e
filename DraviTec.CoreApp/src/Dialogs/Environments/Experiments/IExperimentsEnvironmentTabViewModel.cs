namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model of the experiments environment's tab control.
    /// </summary>
    public interface IExperimentsEnvironmentTabViewModel : IViewModel
    {
    }
}
