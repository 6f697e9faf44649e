namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// A view model shown inside an extended file dialog, below the file list. The dialog hands it
    /// the path and filter the user chose and is accepted only while the extension is valid.
    /// </summary>
    public interface IFileDialogExtensionViewModel : IViewModel
    {
        /// <summary>Gets a value indicating whether the extension's input is valid.</summary>
        bool IsViewModelValid { get; }

        /// <summary>Gets or sets the path chosen in the dialog.</summary>
        string SelectedPath { get; set; }

        /// <summary>Gets or sets the file type filter chosen in the dialog.</summary>
        string SelectedFilterEntry { get; set; }
    }
}
