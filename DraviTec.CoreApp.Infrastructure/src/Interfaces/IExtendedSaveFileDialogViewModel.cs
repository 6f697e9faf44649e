namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using System.Windows;

    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;

    /// <summary>
    /// The dialog to save a file to the local system or to a network (UNC) path, optionally with an
    /// extension view model shown inside it.
    /// </summary>
    public interface IExtendedSaveFileDialogViewModel : ISaveFileDialogViewModel
    {
        /// <summary>Gets or sets a value indicating whether the network (UNC) tab is selected.</summary>
        bool IsUncTabSelected { get; set; }

        /// <summary>Gets or sets the network (UNC) path entered.</summary>
        string EnteredUncPath { get; set; }

        MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, IFileDialogExtensionViewModel childDialog);

        MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, string defaultFileName, IFileDialogExtensionViewModel childDialog);
    }
}
