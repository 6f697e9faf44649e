using System.Windows;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The dialog to choose the path a file is saved to (or a folder).
    /// </summary>
    public interface ISaveFileDialogViewModel : IFileDialogViewModel
    {
        MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter);

        MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, string defaultFileName);

        MessageBoxResult ShowDialogToSelectDirectoryPath(string caption, string initialPath);
    }
}
