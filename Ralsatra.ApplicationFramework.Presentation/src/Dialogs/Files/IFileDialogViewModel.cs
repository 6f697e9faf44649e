using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// A file dialog; after it was closed with OK, <see cref="SelectedPath"/> holds the chosen path.
    /// </summary>
    public interface IFileDialogViewModel : IViewModel
    {
        string SelectedPath { get; }
    }
}
