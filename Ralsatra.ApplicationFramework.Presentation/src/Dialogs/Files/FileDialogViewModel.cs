using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The common part of the open and save file dialogs: the folder tree, the entries of the
    /// current folder, the type filter and the submit of a selected entry or a typed path. What
    /// a submitted path means is left to the subclasses (HandleSelectedPath,
    /// HandleRelativePath, HandleAbsolutePath); each returns an error text, or an empty string
    /// when it accepted the path.
    /// </summary>
    public abstract class FileDialogViewModel : ModalDialogViewModelBase, IFileDialogViewModel
    {
        /// <summary>The longest folder path Windows accepts (MAX_PATH minus a 8.3 file name).</summary>
        private const int MaxDirectoryPathLength = 247;

        private readonly ObservableCollection<FolderInfo> drives = new ObservableCollection<FolderInfo>();
        private readonly ObservableCollection<ItemInfo> itemList = new ObservableCollection<ItemInfo>();
        private readonly ObservableCollection<string> filterItems = new ObservableCollection<string>();
        private string caption;
        private string currentPath;
        private string enteredPath;
        private string selectedPath;
        private string selectedFilterEntry;

        protected FileDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            this.SubmitCommand = new RalsatraParameterCommand<FileDialogUserInputType>(this, this.OnSubmitCommand);
            this.OneFolderUpCommand = new RalsatraCommand(this, this.OnOneFolderUpCommand, this.OnOneFolderUpCommandCanExecute);
            this.CancelCommand = new RalsatraCommand(this, argument => this.CloseCommand.Execute(MessageBoxResult.Cancel));
        }

        #region Properties

        /// <summary>The header of the dialog.</summary>
        public string Caption
        {
            get { return this.caption; }
            set
            {
                if (this.caption != value)
                {
                    this.caption = value;
                    OnPropertyChanged("Caption");
                }
            }
        }

        /// <summary>The drives, each with the folder chain down to the current folder.</summary>
        public ObservableCollection<FolderInfo> Drives
        {
            get { return this.drives; }
        }

        /// <summary>The folders and the files (of the selected type) in the current folder.</summary>
        public ObservableCollection<ItemInfo> ItemList
        {
            get { return this.itemList; }
        }

        /// <summary>The type filter entries, each "text|pattern".</summary>
        public ObservableCollection<string> FilterItems
        {
            get { return this.filterItems; }
        }

        /// <summary>The selected type filter entry; the list shows the files it matches.</summary>
        public string SelectedFilterEntry
        {
            get { return this.selectedFilterEntry; }
            set
            {
                if (this.selectedFilterEntry != value)
                {
                    this.selectedFilterEntry = value;
                    OnPropertyChanged("SelectedFilterEntry");
                    this.RefreshItemList();
                }
            }
        }

        /// <summary>The pattern of the filter that shows all files.</summary>
        public string DefaultExtension
        {
            get { return "*.*"; }
        }

        /// <summary>The folder whose entries are listed.</summary>
        public string CurrentPath
        {
            get { return this.currentPath; }
            set
            {
                if (this.currentPath != value)
                {
                    this.currentPath = value;
                    OnPropertyChanged("CurrentPath");
                    this.RefreshItemList();
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        /// <summary>The path the user typed, absolute or relative to the current folder.</summary>
        public string EnteredPath
        {
            get { return this.enteredPath; }
            set
            {
                if (this.enteredPath != value)
                {
                    this.enteredPath = value;
                    OnPropertyChanged("EnteredPath");
                }
            }
        }

        /// <summary>The chosen path; set when a submit was accepted.</summary>
        public string SelectedPath
        {
            get { return this.selectedPath; }
            protected set
            {
                if (this.selectedPath != value)
                {
                    this.selectedPath = value;
                    OnPropertyChanged("SelectedPath");
                }
            }
        }

        /// <summary>The entry selected in the list.</summary>
        public abstract ItemInfo SelectedEntry { get; set; }

        /// <summary>Whether the list has the focus, so a submit refers to its selection.</summary>
        public bool SelectedEntryHasFocus { get; set; }

        /// <summary>Whether the dialog chooses a folder instead of a file.</summary>
        public bool IsDirectorySelection { get; private set; }

        /// <summary>Submits the selected entry or the typed path.</summary>
        public RalsatraParameterCommand<FileDialogUserInputType> SubmitCommand { get; private set; }

        /// <summary>Moves to the parent of the current folder.</summary>
        public RalsatraCommand OneFolderUpCommand { get; private set; }

        /// <summary>Closes the dialog without a path.</summary>
        public RalsatraCommand CancelCommand { get; private set; }

        #endregion

        #region Show

        /// <summary>
        /// Shows the dialog in <paramref name="initialPath"/> with the type filter
        /// <paramref name="fileTypeFilter"/> ("text|pattern|text|pattern..."), and returns
        /// OK when a path was chosen.
        /// </summary>
        public MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter)
        {
            return this.ShowFileDialog(caption, initialPath, fileTypeFilter, string.Empty);
        }

        /// <summary>
        /// Shows the file dialog with <paramref name="proposedFileName"/> as the typed path.
        /// </summary>
        protected MessageBoxResult ShowFileDialog(string caption, string initialPath, string fileTypeFilter, string proposedFileName)
        {
            this.IsDirectorySelection = false;
            this.Caption = caption;
            this.SetFilter(fileTypeFilter);
            this.SelectedPath = string.Empty;
            this.EnteredPath = proposedFileName;
            this.CreateFolderTreeStructure(GetExistingFolder(initialPath));
            return ShowModal();
        }

        /// <summary>
        /// Shows the dialog to choose a folder, starting in <paramref name="initialPath"/>.
        /// </summary>
        public MessageBoxResult ShowDialogToSelectDirectoryPath(string caption, string initialPath)
        {
            this.IsDirectorySelection = true;
            this.Caption = caption;
            this.SetFilter(null);
            this.SelectedPath = string.Empty;
            this.EnteredPath = string.Empty;
            this.CreateFolderTreeStructure(GetExistingFolder(initialPath));
            return ShowModal();
        }

        private static string GetExistingFolder(string initialPath)
        {
            if (!string.IsNullOrEmpty(initialPath) && Directory.Exists(initialPath))
            {
                return Path.GetFullPath(initialPath);
            }

            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        private void SetFilter(string fileTypeFilter)
        {
            this.FilterItems.Clear();
            if (string.IsNullOrEmpty(fileTypeFilter))
            {
                this.FilterItems.Add(Labels.FileDialog_NoFilter + "|" + this.DefaultExtension);
            }
            else
            {
                var parts = fileTypeFilter.Split('|');
                if (parts.Length % 2 != 0)
                {
                    throw new RalsatraException(new RalsatraMessage(TechnicalMessages.MessageKeys.FileDialog_InvalidFilterEntry_exc));
                }

                for (int i = 0; i < parts.Length; i += 2)
                {
                    this.FilterItems.Add(parts[i] + "|" + parts[i + 1]);
                }
            }

            this.selectedFilterEntry = null;
            this.SelectedFilterEntry = this.FilterItems[0];
        }

        #endregion

        #region Folder tree

        /// <summary>
        /// Returns the pattern of a filter entry ("text|pattern"): "*.txt" for "Text|*.txt".
        /// </summary>
        protected string GetFilterExtension(string filterEntry)
        {
            if (string.IsNullOrEmpty(filterEntry))
            {
                return this.DefaultExtension;
            }

            int separator = filterEntry.LastIndexOf('|');
            return separator < 0 ? filterEntry.Trim() : filterEntry.Substring(separator + 1).Trim();
        }

        /// <summary>
        /// Rebuilds the tree so that it shows every drive and, under the drive of
        /// <paramref name="path"/>, the chain of folders down to it, which becomes selected and
        /// current. A path too long for a folder throws an RalsatraException.
        /// </summary>
        protected void CreateFolderTreeStructure(string path)
        {
            string fullPath = Path.GetFullPath(path);
            if (fullPath.Length > MaxDirectoryPathLength)
            {
                throw new RalsatraException(new RalsatraMessage(Messages.MessageKeys.FileDialog_FileNameOrDirectoryTooLong_msg, fullPath));
            }

            string root = Path.GetPathRoot(fullPath);
            this.Drives.Clear();
            FolderInfo rootFolder = null;
            foreach (var drive in Directory.GetLogicalDrives())
            {
                var driveFolder = new FolderInfo { Name = drive };
                if (string.Equals(drive, root, StringComparison.OrdinalIgnoreCase))
                {
                    rootFolder = driveFolder;
                }

                this.Drives.Add(driveFolder);
            }

            if (rootFolder == null)
            {
                rootFolder = new FolderInfo { Name = root };
                this.Drives.Add(rootFolder);
            }

            var folder = rootFolder;
            foreach (var name in fullPath.Substring(root.Length).Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
            {
                var child = new FolderInfo { Name = name };
                folder.ChildFolders.Add(child);
                folder = child;
            }

            folder.IsSelected = true;
            this.CurrentPath = GetFolder(this.Drives);
        }

        /// <summary>
        /// Returns the selected folder of the tree, or null.
        /// </summary>
        protected FolderInfo GetFolderInfo(IEnumerable<FolderInfo> folders)
        {
            foreach (var folder in folders)
            {
                if (folder.IsSelected)
                {
                    return folder;
                }

                var selectedChild = this.GetFolderInfo(folder.ChildFolders);
                if (selectedChild != null)
                {
                    return selectedChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the path of the selected folder of the tree, or null.
        /// </summary>
        protected static string GetFolder(IEnumerable<FolderInfo> folders)
        {
            foreach (var folder in folders)
            {
                if (folder.IsSelected)
                {
                    return folder.Name;
                }

                var childPath = GetFolder(folder.ChildFolders);
                if (childPath != null)
                {
                    return Path.Combine(folder.Name, childPath);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a tree node for the folder <paramref name="name"/> in the current folder; a
        /// path too long for a folder throws an RalsatraException.
        /// </summary>
        protected FolderInfo GetNewFolder(string name)
        {
            string path = Path.Combine(this.CurrentPath, name);
            if (path.Length > MaxDirectoryPathLength)
            {
                throw new RalsatraException(new RalsatraMessage(Messages.MessageKeys.FileDialog_FileNameOrDirectoryTooLong_msg, path));
            }

            return new FolderInfo { Name = name };
        }

        /// <summary>
        /// Lists the folders and the files matching the selected filter in the current folder;
        /// a folder that cannot be read shows as empty.
        /// </summary>
        protected void RefreshItemList()
        {
            this.ItemList.Clear();
            if (string.IsNullOrEmpty(this.CurrentPath) || !Directory.Exists(this.CurrentPath))
            {
                return;
            }

            try
            {
                var directory = new DirectoryInfo(this.CurrentPath);
                foreach (var folder in directory.GetDirectories().OrderBy(d => d.Name, StringComparer.CurrentCultureIgnoreCase))
                {
                    this.ItemList.Add(new ItemInfo(folder.Name, ItemType.Folder, folder.LastWriteTime));
                }

                if (!this.IsDirectorySelection)
                {
                    foreach (var file in directory.GetFiles(this.GetFilterExtension(this.SelectedFilterEntry)).OrderBy(f => f.Name, StringComparer.CurrentCultureIgnoreCase))
                    {
                        this.ItemList.Add(new ItemInfo(file.Name, ItemType.File, file.LastWriteTime));
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                this.ItemList.Clear();
            }
            catch (IOException)
            {
                this.ItemList.Clear();
            }
        }

        #endregion

        #region Submit

        protected abstract string HandleSelectedPath();

        protected abstract string HandleRelativePath();

        protected abstract string HandleAbsolutePath();

        private void OnSubmitCommand(FileDialogUserInputType inputType)
        {
            string error;
            bool bySelection = this.SelectedEntry != null
                && (inputType == FileDialogUserInputType.ByMouse || this.SelectedEntryHasFocus || string.IsNullOrEmpty(this.EnteredPath));
            if (bySelection)
            {
                error = this.HandleSelectedPath();
            }
            else if (string.IsNullOrEmpty(this.EnteredPath))
            {
                // In a folder dialog an empty entry chooses the current folder; in a file dialog
                // there is nothing to submit.
                if (this.IsDirectorySelection)
                {
                    this.SelectedPath = this.CurrentPath;
                }

                error = string.Empty;
            }
            else if (Path.IsPathRooted(this.EnteredPath))
            {
                error = this.HandleAbsolutePath();
            }
            else
            {
                error = this.HandleRelativePath();
            }

            if (!string.IsNullOrEmpty(error))
            {
                Container.Resolve<IErrorDialogViewModel>().ShowError(new FixedValueRalsatraMessage(error), this.Caption);
                return;
            }

            if (!string.IsNullOrEmpty(this.SelectedPath))
            {
                this.DialogResult = MessageBoxResult.OK;
                Close();
            }
        }

        private void OnOneFolderUpCommand(EmptyCommandArgument argument)
        {
            var parent = Directory.GetParent(this.CurrentPath);
            if (parent != null)
            {
                this.CreateFolderTreeStructure(parent.FullName);
            }
        }

        private bool OnOneFolderUpCommandCanExecute(EmptyCommandArgument argument)
        {
            return !string.IsNullOrEmpty(this.CurrentPath) && Directory.GetParent(this.CurrentPath) != null;
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            if (this.OneFolderUpCommand != null)
            {
                this.OneFolderUpCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// OK submits like the submit command; any other result closes the dialog without a path.
        /// </summary>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            if (result == MessageBoxResult.OK)
            {
                this.OnSubmitCommand(FileDialogUserInputType.None);
            }
            else
            {
                this.SelectedPath = string.Empty;
                Close();
            }
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        #endregion
    }
}
