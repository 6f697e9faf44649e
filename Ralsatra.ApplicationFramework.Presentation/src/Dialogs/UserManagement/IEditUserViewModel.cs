using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement
{
    /// <summary>
    /// The dialog that creates or edits a user profile.
    /// </summary>
    public interface IEditUserViewModel : IViewModel
    {
        MessageBoxResult ShowDialog(UserManagementTO userToEdit, bool originalActivation, bool isNewDialog);
    }
}
