namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the experiments environment.
    /// </summary>
    public interface IExperimentsEnvironmentView : IView
    {
    }
}
