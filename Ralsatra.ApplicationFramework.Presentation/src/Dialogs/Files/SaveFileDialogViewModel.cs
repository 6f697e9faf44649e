/*
 * Turns either a selected list entry or a typed name or path into the path a file is saved to.
 * HandleSelectedPath, HandleRelativePath and HandleAbsolutePath each return an empty string on
 * success or a formatted message for the user. A folder path goes to OpenFolder, which shows that
 * folder and clears the typed and chosen paths. A file path goes to ChooseFile, which sets
 * SelectedPath only after its checks and an overwrite confirmation. NewFolderCommand creates a
 * folder through a second dialog and then opens it through the same OpenFolder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using static Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The dialog to choose the path a file is saved to. A folder entry or a typed folder
    /// opens that folder; a file name is completed with the extension of the selected filter;
    /// an existing file is chosen only if it is writable and the user confirms to overwrite it.
    /// </summary>
    public class SaveFileDialogViewModel : FileDialogViewModel, ISaveFileDialogViewModel
    {
        /// <summary>
        /// Backing field for SelectedEntry; it may be null, so the setter checks it before reading
        /// ItemType.
        /// </summary>
        private ItemInfo selectedEntry;

        /// <summary>
        /// Passes the container and dispatchers to the base and binds NewFolderCommand to
        /// OnNewFolderCommand.
        /// </summary>
        public SaveFileDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            this.NewFolderCommand = new RalsatraCommand(this, this.OnNewFolderCommand);
        }

        /// <summary>Creates a folder in the current folder and opens it.</summary>
        public RalsatraCommand NewFolderCommand { get; private set; }

        public override ItemInfo SelectedEntry
        {
            get
            {
                return this.selectedEntry;
            }
            set
            {
                // Setting the same entry again raises no PropertyChanged and does not overwrite a
                // name the user has typed since.
                if (this.selectedEntry != value)
                {
                    this.selectedEntry = value;
                    OnPropertyChanged("SelectedEntry");
                    // Choosing a file proposes its name; choosing a folder keeps the typed name.
                    if (this.selectedEntry != null && this.selectedEntry.ItemType == ItemType.File)
                    {
                        EnteredPath = this.selectedEntry.FileOrDirectoryName;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the dialog with <paramref name="defaultFileName"/> proposed as the file name.
        /// </summary>
        public MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, string defaultFileName)
        {
            // Passes defaultFileName to the base ShowFileDialog as the proposed name.
            return ShowFileDialog(caption, initialPath, fileTypeFilter, defaultFileName);
        }

        protected override string HandleSelectedPath()
        {
            // SelectedEntry is read with no null check, so it must be set when this runs; entry
            // names are relative to CurrentPath, e.g. C:\Data with Report.txt gives
            // C:\Data\Report.txt.
            string path = Path.Combine(CurrentPath, SelectedEntry.FileOrDirectoryName);
            if (SelectedEntry.ItemType == ItemType.Folder)
            {
                return this.OpenFolder(path);
            }

            return this.ChooseFile(path);
        }

        protected override string HandleRelativePath()
        {
            // The whole typed text is checked, and \ and / are in the character set, so a typed
            // name with a folder part is refused here as an invalid file name.
            if (FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(EnteredPath))
            {
                return new RalsatraMessage(MessageKeys.FileDialog_InvalidFileName_msg, EnteredPath).ToStringUIWithId();
            }

            // The device check ignores the extension, so nul.log is tested as nul and refused in
            // any letter case.
            if (FileHandlingRegex.InvalidFileNamesRegex.IsMatch(Path.GetFileNameWithoutExtension(EnteredPath)))
            {
                return new RalsatraMessage(MessageKeys.FileDialog_ReservedDeviceName_msg, EnteredPath).ToStringUIWithId();
            }

            string path = Path.Combine(CurrentPath, EnteredPath);
            // A name that matches an existing subfolder opens it, checked before any extension is
            // appended.
            if (Directory.Exists(path))
            {
                return this.OpenFolder(path);
            }

            return this.ChooseFile(this.AppendFilterExtension(path));
        }

        protected override string HandleAbsolutePath()
        {
            // An existing folder opens; otherwise the path is taken as a file in an existing
            // folder.
            if (Directory.Exists(EnteredPath))
            {
                return this.OpenFolder(EnteredPath);
            }

            string directory = Path.GetDirectoryName(EnteredPath);
            // GetDirectoryName gives null or empty when the path has no parent part; that, or a
            // parent folder that does not exist, is refused as an invalid path.
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                return new RalsatraMessage(MessageKeys.FileDialog_InvalidPath_msg, EnteredPath).ToStringUIWithId();
            }

            string fileName = Path.GetFileName(EnteredPath);
            // Only the name part is checked for characters, because the folder part legitimately
            // holds \ and :. The name is empty when the path ends with a separator.
            if (string.IsNullOrEmpty(fileName) || FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(fileName))
            {
                return new RalsatraMessage(MessageKeys.FileDialog_InvalidFileName_msg, EnteredPath).ToStringUIWithId();
            }

            if (FileHandlingRegex.InvalidFileNamesRegex.IsMatch(Path.GetFileNameWithoutExtension(fileName)))
            {
                return new RalsatraMessage(MessageKeys.FileDialog_ReservedDeviceName_msg, EnteredPath).ToStringUIWithId();
            }

            return this.ChooseFile(this.AppendFilterExtension(EnteredPath));
        }

        /// <summary>
        /// For a filter extension of *.txt, GetExtension gives .txt; notes becomes notes.txt,
        /// notes.TXT stays as it is because the case-insensitive compare matches, and notes.csv
        /// becomes notes.csv.txt. With DefaultExtension nothing is appended.
        /// </summary>
        private string AppendFilterExtension(string path)
        {
            string filterExtension = GetFilterExtension(SelectedFilterEntry);
            string extension = Path.GetExtension(filterExtension);
            if (filterExtension != DefaultExtension
                && string.Compare(extension, Path.GetExtension(path), true, CultureInfo.CurrentCulture) != 0)
            {
                return path + extension;
            }

            return path;
        }

        private string OpenFolder(string path)
        {
            try
            {
                // The result is discarded; this call probes that the folder exists and can be
                // read, so the exceptions below are raised before the tree is rebuilt and the
                // dialog keeps showing the old folder.
                Directory.GetDirectories(path);
                CreateFolderTreeStructure(path);
                // Clearing both paths means nothing typed or chosen in the previous folder carries
                // over.
                EnteredPath = string.Empty;
                SelectedPath = string.Empty;
            }
            catch (DirectoryNotFoundException)
            {
                return new RalsatraMessage(MessageKeys.FileDialog_DirectoryNotFound_msg, path).ToStringUIWithId();
            }
            catch (UnauthorizedAccessException)
            {
                return new RalsatraMessage(MessageKeys.FileDialog_CannotAccessFolder_msg, path).ToStringUIWithId();
            }
            catch (RalsatraException e)
            {
                // A RalsatraException is reported with the path-too-long message, carrying the
                // exception's own text.
                return new RalsatraMessage(MessageKeys.FileDialog_FilePathTooLong_msg, e.Message).ToStringUIWithId();
            }

            return string.Empty;
        }

        private string ChooseFile(string path)
        {
            // In folder-selection mode a file path is refused with the directory-not-found
            // message.
            if (IsDirectorySelection)
            {
                return new RalsatraMessage(MessageKeys.FileDialog_DirectoryNotFound_msg, path).ToStringUIWithId();
            }

            // 259 characters is accepted, 260 is refused, staying inside the Windows limit of 260
            // that counts the terminating null.
            if (path.Length > 259)
            {
                return new RalsatraMessage(MessageKeys.FileDialog_FilePathTooLong_msg, path).ToStringUIWithId();
            }

            if (File.Exists(path))
            {
                // A read-only file is refused before the user is asked to overwrite.
                if ((File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    return new RalsatraMessage(MessageKeys.SaveFileDialog_CannnotOverwriteReadOnlyFile_msg, path).ToStringUIWithId();
                }

                var answer = Container.Resolve<IConfirmationDialogViewModel>().ShowConfirmation(
                    new RalsatraMessage(MessageKeys.SaveFileDialog_OverwriteFile_msg, path),
                    Labels.FileDialog_OverwriteFileConfirmationHeader_lbl,
                    ConfirmationDialogType.YesNo);
                // Both OK and Yes count as consent; any other answer returns no error and leaves
                // SelectedPath unchanged.
                if (answer != MessageBoxResult.OK && answer != MessageBoxResult.Yes)
                {
                    return string.Empty;
                }
            }

            // Reached for a new file or a confirmed overwrite.
            SelectedPath = path;
            return string.Empty;
        }

        private void OnNewFolderCommand(EmptyCommandArgument argument)
        {
            var createNewFolderDialog = Container.Resolve<ICreateNewFolderDialogViewModel>();
            // Only OK opens the new folder; CurrentPath is given as the parent.
            if (createNewFolderDialog.ShowDialog(CurrentPath) == MessageBoxResult.OK)
            {
                string error = this.OpenFolder(createNewFolderDialog.CreatedFolderPath);
                if (!string.IsNullOrEmpty(error))
                {
                    // No caller receives this result, so any message from OpenFolder is shown in
                    // an error dialog under the dialog's Caption; FixedValueRalsatraMessage wraps
                    // the already formatted text.
                    Container.Resolve<IErrorDialogViewModel>().ShowError(new FixedValueRalsatraMessage(error), Caption);
                }
            }
        }
    }
}
