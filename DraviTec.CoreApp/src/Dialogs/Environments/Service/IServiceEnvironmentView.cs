namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the service environment.
    /// </summary>
    public interface IServiceEnvironmentView : IView
    {
    }
}
