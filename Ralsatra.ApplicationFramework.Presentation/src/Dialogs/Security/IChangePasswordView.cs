using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// The view of the dialog, as it is registered in the container.
    /// </summary>
    public interface IChangePasswordView : IView
    {
    }
}
