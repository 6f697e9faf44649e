using System.Windows;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The dialog to choose an existing file (or a folder).
    /// </summary>
    public interface IOpenFileDialogViewModel : IFileDialogViewModel
    {
        bool MultiSelect { get; set; }

        MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter);

        MessageBoxResult ShowDialogToSelectDirectoryPath(string caption, string initialPath);
    }
}
