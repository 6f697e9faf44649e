using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// Holds information about selected file or folder path in save/open/import dialog
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711", Justification = "EF: It is intended to end this class for event args with the EventArgs suffix.")]
    public class ValidateFileDialogSelectedPathEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateFileDialogSelectedPathEventArgs"/> class, 
        /// using the argument for the selected file or folder path in save/open/import dialog.
        /// This instance shall contain the path that has been selected in one of the file or folder dialogs (save, open, import).
        /// </summary>
        /// <param name="path">The selected file or folder path in save/open/import dialog.</param>
        public ValidateFileDialogSelectedPathEventArgs(string path)
        {
            // The path is fixed at construction; subscribers can only judge it through
            // IsPathValid.
            Path = path;
            // Valid by default, so with no subscriber, or none that objects, the path is accepted;
            // any subscriber may set it to false.
            IsPathValid = true;
        }

        /// <summary>
        /// Returns the selected file or folder path in save/open/import dialog.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Denotes if the path to the file or folder is cosider valid.
        /// It's expected to be true in cse of a valid file/foler path or false if the selected file or folder cannot be used.
        /// </summary>
        public bool IsPathValid { get; set; }
    }
}
