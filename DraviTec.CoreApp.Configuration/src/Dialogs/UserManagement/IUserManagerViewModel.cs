namespace DraviTec.CoreApp.Configuration.Dialogs.UserManagement
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The user management tab of the configuration environment.
    /// </summary>
    public interface IUserManagerViewModel : IViewModel
    {
    }
}
