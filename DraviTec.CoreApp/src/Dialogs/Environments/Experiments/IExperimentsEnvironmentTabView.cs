namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the experiments environment's tab control.
    /// </summary>
    public interface IExperimentsEnvironmentTabView : IView
    {
    }
}
