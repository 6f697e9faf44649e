namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the service environment's tab control.
    /// </summary>
    public interface IServiceEnvironmentTabView : IView
    {
    }
}
