using System;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The dialog to change a password; raises <see cref="Closed"/> when it is closed.
    /// </summary>
    public interface IChangePasswordViewModel : IViewModel
    {
        void Show(string user, string password);

        event EventHandler Closed;
    }
}
