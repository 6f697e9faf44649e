using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// An error dialog that does not block its caller.
    /// </summary>
    public interface INonModalErrorDialogViewModel : IViewModel
    {
    }
}
