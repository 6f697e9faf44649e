namespace DraviTec.CoreApp.Configuration.Dialogs.UserManagement
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the UserManagerView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface IUserManagerView : IView
    {
    }
}
