using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement
{
    /// <summary>
    /// The list of user profiles with their administration commands.
    /// </summary>
    public interface IUserManagementViewModel : IViewModel
    {
    }
}
