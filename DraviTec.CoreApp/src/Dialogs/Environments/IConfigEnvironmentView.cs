namespace DraviTec.CoreApp.Dialogs.Environments
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the configuration environment.
    /// </summary>
    public interface IConfigEnvironmentView : IView
    {
    }
}
