namespace DraviTec.CoreApp.Dialogs.Environments
{
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    /// <summary>
    /// The view model of the home environment.
    /// </summary>
    public interface IHomeEnvironmentViewModel : IEnvironmentViewModel
    {
    }
}
