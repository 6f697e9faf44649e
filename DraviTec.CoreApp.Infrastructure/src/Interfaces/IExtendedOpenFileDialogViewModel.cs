namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using System.Windows;

    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;

    /// <summary>
    /// The dialog to open a file from the local system or from a network (UNC) path, optionally with
    /// an extension view model shown inside it.
    /// </summary>
    public interface IExtendedOpenFileDialogViewModel : IOpenFileDialogViewModel
    {
        MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, IFileDialogExtensionViewModel childDialog);

        MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, bool isChildEnable, IFileDialogExtensionViewModel childDialog);
    }
}
