namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    #region using directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Security.AccessControl;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;

    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Microsoft.Practices.Composite.Regions;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using CommonServiceLocator;
    using Unity; using Unity.Lifetime; using Unity.Resolution;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
    using Ralsatra.ApplicationFramework.Presentation.Events;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Resources;

    using static DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.CommonDialogs.Utility;

    #endregion using directives

    /// <summary>
    ///   <para>
    ///     Dialog for saving a file on local or network computer. This dialog has two modes - one to browse local or network file system, another to directly enter UNC path to file location.
    ///   </para>
    ///   <para>
    ///     After closing of Dialog - <see cref="Ralsatra.ApplicationFramework.Presentation.Dialogs.CommonDialogViewModel.DialogResult" /> provides info about result of dialog (Cancel or OK), path to the selected file / file is retrieved from <see cref="Ralsatra.ApplicationFramework.Presentation.Dialogs.Files.FileDialogViewModel.SelectedPath" />
    ///   </para>
    /// </summary>
    public class ExtendedSaveFileDialogViewModel : SaveFileDialogViewModel, IExtendedSaveFileDialogViewModel
    {
        #region Constants

        /// <summary>
        /// To make it visible outside.
        /// </summary>
        public const string ChildDialogRegion = "ChildDialogRegion";

        /// <summary>
        /// To access for Unc Path.
        /// </summary>
        private const string ConstUncPath = @"\\";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Basic address to match.
        /// </summary>
        private readonly Regex regexUncPath;

        /// <summary>
        /// To set and get accessor of the UncFilepath.
        /// </summary>
        private bool isUncPathValid;

        /// <summary>
        /// For Path.
        /// </summary>
        private string enteredUncPath;

        /// <summary>
        /// To Know whether the UNC path tab is selected.
        /// </summary>
        private bool isUncTabSelected;

        /// <summary>
        /// To Know whether Uncpath is allowed to open.
        /// </summary>
        private bool isUncPathAllowed;

        /// <summary>
        /// To Know whether the UNC path has been tested.
        /// </summary>
        private bool pathTested;

        /// <summary>
        /// To Have Access for Child Dialog.
        /// </summary>
        private IFileDialogExtensionViewModel childViewModel;

        /// <summary>
        /// To get Action Region.
        /// </summary>
        private IRegionManager regionManager;

        /// <summary>
        /// <see cref="TestUncPath" />
        /// </summary>
        private IRalsatraCommand testUncPath;

        #endregion Fields

        #region Construction and destruction

        /// <summary>
        /// Initializes a new instance of the ExtendedSaveFileDialogViewModel class.
        /// To Access for Unity Container,Dispatcher for Component,Component ,Regionmanager.
        /// </summary>
        /// <param name="container">Unity wrapper object</param>
        /// <param name="dispatcher">dispatcher for component</param>
        /// <param name="componentDispatcher">component for dispatcher</param>
        /// <param name="regionManager">region manager for dispatcher</param>
        public ExtendedSaveFileDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher, IRegionManager regionManager)
            : base(container, dispatcher, componentDispatcher)
        {
            // This matches any run of whitespace, so a UNC path containing even one space is
            // rejected as invalid.
            this.regexUncPath = new Regex("[\n\r\t\f\v\\s]+");
            this.CreateLocalCommands();
            this.DisplayName = "Save File";
            this.regionManager = regionManager;
        }

        #endregion Construction and destruction

        #region Properties

        /// <summary>
        /// <para>
        /// Gets command for testing entered UNC path.
        /// </para>
        /// </summary>
        public IRalsatraCommand TestUncPath
        {
            get
            {
               return this.testUncPath;
            }

            private set
            {
                this.testUncPath = value;
            }
        }

        /// <summary>
        ///   <para>
        ///     Specifies if entered UNC path by user is valid.
        ///   </para>
        ///   <para>
        ///     This property is IsSelected flag for UI radio buttons.
        ///   </para>
        /// </summary>
        public bool IsUncPathValid
        {
            get
            {
               return this.isUncPathValid;
            }

            set
            {
                if (this.isUncPathValid != value)
                {
                    this.isUncPathValid = value;

                    this.OnPropertyChanged("IsUncPathValid");
                    // ValidTestedPath is derived from this flag, so it must be notified here as
                    // well.
                    this.OnPropertyChanged("ValidTestedPath");
                }
            }
        }

        /// <summary>
        ///   <para>
        ///     Stores entered UNC path by user.
        ///   </para>
        /// </summary>
        public string EnteredUncPath
        {
            get
            {
               return this.enteredUncPath;
            }

            set
            {
                if (this.enteredUncPath != value)
                {
                    this.enteredUncPath = value;

                    this.OnPropertyChanged("EnteredUncPath");

                    // Each edit revalidates without testing. This resets PathTested on the UNC tab
                    // and keeps OK disabled until Test is run.
                    this.ValidateUncPath(false);
                }
            }
        }

        /// <summary>
        /// <para>
        /// Specifies if UNC Path tab is selected.
        /// </para>
        /// </summary>
        public bool IsUncTabSelected
        {
            get
            {
               return this.isUncTabSelected;
            }

            set
            {
                if (this.isUncTabSelected != value)
                {
                    this.isUncTabSelected = value;

                    this.OnPropertyChanged("IsUncTabSelected");
                    this.OnPropertyChanged("ValidTestedPath");
                    // Switching tabs clears the entered file name and revalidates, so that a name
                    // typed for one mode is not carried over to the other.
                    this.EnteredPath = null;

                    this.ValidateUncPath(false);
                }
            }
        }

        /// <summary>
        /// <para>
        /// Specifies if dialog should have opportunity to select UNC path.
        /// </para>
        /// </summary>
        public bool IsUncPathAllowed
        {
            get
            {
               return this.isUncPathAllowed;
            }

            set
            {
                if (this.isUncPathAllowed != value)
                {
                    this.isUncPathAllowed = value;

                    this.OnPropertyChanged("IsUncPathAllowed");
                }
            }
        }

        /// <summary>
        ///   <para>
        ///     Specifies if UNC path has been tested.
        ///   </para>
        /// </summary>
        public bool PathTested
        {
            get
            {
               return this.pathTested;
            }

            set
            {
                if (this.pathTested != value)
                {
                    this.pathTested = value;

                    this.OnPropertyChanged("PathTested");
                    this.OnPropertyChanged("ValidTestedPath");
                }
            }
        }

        /// <summary>
        /// <para>
        /// Return true only, when UNC path tab is not selected or UNC is selected and already tested.
        /// </para>
        /// </summary>
        public bool ValidTestedPath
        {
            get
            {
                // On the UNC tab, OK requires both a completed test and a valid result. On the
                // local tab, this property is always true.
                return !this.IsUncTabSelected || (this.PathTested && this.IsUncPathValid);
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// <para>
        /// Do not allow UNC file path.
        /// </para>
        /// </summary>
        /// <param name="caption">to add the caption </param>
        /// <param name="initialPath">to access for iniial path </param>
        /// <returns>Rthe dialogresult for directory</returns>
        public new MessageBoxResult ShowDialogToSelectDirectoryPath(string caption, string initialPath)
        {
            this.IsUncPathAllowed = false;
            return base.ShowDialogToSelectDirectoryPath(caption, initialPath);
        }

        /// <summary>
        /// <para>
        /// Allow UNC file path.
        /// </para>
        /// </summary>
        /// <param name="caption">to add the caption </param>
        /// <param name="initialPath">to access for iniial path </param>
        /// <param name="fileTypeFilter">to filter the file data</param>
        /// <param name="defaultFileName">to enter the filename</param>
        /// <param name="childDialog">to have access for child dialog</param>
        /// <returns>to access for dialogresult</returns>
        public MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, string defaultFileName, IFileDialogExtensionViewModel childDialog)
        {
            this.IsUncPathAllowed = true;

            // hook up child dialog messages for enabling/disabling OK button of save file dialog
            this.childViewModel = childDialog;

            // The child's IsViewModelValid changes re-query the Close command, so OK follows the
            // child panel's validity. The handler is removed after the modal dialog returns.
            if (this.childViewModel != null)
            {
                this.childViewModel.PropertyChanged += this.ChildViewModel_PropertyChanged;
            }

            // This overload does not subscribe the EnteredPath, SelectedEntry and filter
            // forwarding to the child panel. Only the overload taking no default file name wires
            // that up.
            var result = base.ShowDialog(caption, initialPath, fileTypeFilter, defaultFileName);

            if (this.childViewModel != null)
            {
                this.childViewModel.PropertyChanged -= this.ChildViewModel_PropertyChanged;
            }

            return result;
        }

        /// <summary>
        /// <para>
        /// Allow UNC file path.
        /// </para>
        /// </summary>
        /// <param name="caption">to add the caption </param>
        /// <param name="initialPath">to access for iniial path </param>
        /// <param name="fileTypeFilter">to filter the file data</param>
        /// <param name="defaultFileName">to enter the filename</param>
        /// <returns>to access for dialogresult</returns>
        public new MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, string defaultFileName)
        {
            return this.ShowDialog(caption, initialPath, fileTypeFilter, defaultFileName, null);
        }

        /// <summary>
        /// <para>
        /// Allow UNC file path.
        /// </para>
        /// </summary>
        /// <param name="caption">to add the caption </param>
        /// <param name="initialPath">to access for iniial path </param>
        /// <param name="fileTypeFilter">to filter the file data</param>
        /// <param name="childDialog">to access for the child dialog</param>
        /// <returns>to access for dialog result</returns>
        public MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, IFileDialogExtensionViewModel childDialog)
        {
            this.IsUncPathAllowed = true;

            // hook up child dialog messages for enabling/disabling OK button of save file dialog
            this.childViewModel = childDialog;

            if (this.childViewModel != null)
            {
                this.childViewModel.PropertyChanged += this.ChildViewModel_PropertyChanged;
            }

            // This subscription forwards the path and filter selection to the child panel only
            // while the dialog is shown.
            this.PropertyChanged += this.ExtendedSaveFileDialogViewModel_PropertyChanged;

            var result = base.ShowDialog(caption, initialPath, fileTypeFilter);

            if (this.childViewModel != null)
            {
                this.childViewModel.PropertyChanged -= this.ChildViewModel_PropertyChanged;
            }

            this.PropertyChanged -= this.ExtendedSaveFileDialogViewModel_PropertyChanged;

            return result;
        }

        /// <summary>
        /// <para>
        /// Allow UNC file path.
        /// </para>
        /// </summary>
        /// <param name="caption">to add the caption </param>
        /// <param name="initialPath">to access for iniial path </param>
        /// <param name="fileTypeFilter">to filter the file data</param>
        /// <returns>to access for dialog result</returns>
        public new MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter)
        {
            // The stored child from any earlier call is cleared, so that no stale panel is
            // prepared or consulted.
            this.childViewModel = null;
            return this.ShowDialog(caption, initialPath, fileTypeFilter, this.childViewModel);
        }

        #endregion Public methods

        #region Event handlers

        /// <summary>
        ///   <para>
        ///     Event handler for managing the enable/disable the OK button.
        ///   </para>
        /// </summary>
        /// <param name="sender">sender of event.</param>
        /// <param name="e">arguments of event.</param>
        private void ChildViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertyHelper.GetPropertyName<IFileDialogExtensionViewModel>(vm => vm.IsViewModelValid))
            {
                this.CloseCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Method for informs stuff across the Modules if the PropertyChangedEvent is raised.Like to update for Path, Selected Entry, Selected FilterEntry
        /// </summary>
        /// <param name="sender">To Get the Sender type object</param>
        /// <param name="e">To Get the PropertyChangedEventArgs as e type</param>
        private void ExtendedSaveFileDialogViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // To inform stuff across the Modules if the PropertyChangedEvent is raised.
            if (e.PropertyName == PropertyHelper.GetPropertyName<ExtendedSaveFileDialogViewModel>(vm => vm.EnteredPath) &&
                this.EnteredPath == null && this.childViewModel != null)
            {
                // Clearing the entered name also clears the child panel's path.
                this.childViewModel.SelectedPath = null;
            }

            // To inform stuff across the Modules if the PropertyChangedEvent is raised.
            if (e.PropertyName == PropertyHelper.GetPropertyName<ExtendedSaveFileDialogViewModel>(vm => vm.SelectedEntry) &&
                this.childViewModel != null && this.SelectedEntry != null)
            {
                // The child receives CurrentPath, a separator and the entry name. For example,
                // "C:\data" and "a.csv" give "C:\data\a.csv".
                StringBuilder str_build = new StringBuilder();
                str_build.Append(this.CurrentPath);
                str_build.Append(Path.DirectorySeparatorChar);
                str_build.Append(this.SelectedEntry.FileOrDirectoryName);

                this.childViewModel.SelectedPath = str_build.ToString();
            }

            // To inform stuff across the Modules if the PropertyChangedEvent is raised.
            if (e.PropertyName == PropertyHelper.GetPropertyName<ExtendedSaveFileDialogViewModel>(vm => vm.SelectedFilterEntry) &&
                this.childViewModel != null && this.SelectedFilterEntry != null)
            {
                this.childViewModel.SelectedFilterEntry = this.SelectedFilterEntry;
            }
        }

        #endregion Event handlers

        #region Methods

        /// <summary>
        /// <para>
        /// Do the prepare for Child Module.
        /// </para>
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// <para>
        /// Do the Activate for Child Module, enable the OK button, reevaluate commands.
        /// </para>
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            if (this.childViewModel == null)
            {
                return;
            }

            if (this.childViewModel.CanPrepare)
            {
                // The child panel is placed into ChildDialogRegion on activation and released
                // again on deactivation. The UNC validation is then rerun after activation.
                this.childViewModel.Prepare(this.regionManager, ChildDialogRegion, true);
            }

            if (this.childViewModel.CanActivate)
            {
                this.childViewModel.Activate();
            }

            this.ValidateUncPath(false);
        }

        /// <summary>
        /// <para>
        /// Do the Dectivate for Child Module, enable the OK button, reevaluate commands.
        /// </para>
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            if (this.childViewModel == null)
            {
                return;
            }

            if (this.childViewModel.CanDeactivate)
            {
                this.childViewModel.Deactivate();
            }

            if (this.childViewModel.CanRelease)
            {
                this.childViewModel.Release();
            }
        }

        /// <summary>
        /// <para>
        /// Get the Release for Child Module, enable the OK button, reevaluate commands.
        /// </para>
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        /// <summary>
        /// <para>
        ///   Validates UNC path and whether path contains issue characters. Detects issue and sets appropriate information for the result
        /// the Validator should check whether entered path leads to file and has right etc. via calling <see cref="Directory.GetAccessControl" />
        /// and whether path is UNC path
        /// </para>
        /// </summary>
        /// <param name="testPath">flag which controls if entered path should be tested</param>
        private void ValidateUncPath(bool testPath)
        {
            var validationResults = new ValidationResults();

            if (this.IsUncTabSelected)
            {
                // Any revalidation on the UNC tab clears the tested flag, so editing the path
                // after a test disables OK until the path is tested again.
                this.PathTested = false;

                // An empty path only adds a message. IsUncPathValid keeps its previous value.
                if (string.IsNullOrWhiteSpace(this.EnteredUncPath))
                {
                    validationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_EmptyUNCPath_msg), null, "EnteredUncPath", string.Empty, null));
                }

                // The whitespace and prefix checks run before the file system test. The existence
                // and access check in the next step runs only when no earlier result was recorded.
                if (!string.IsNullOrWhiteSpace(this.EnteredUncPath) && this.regexUncPath.IsMatch(this.EnteredUncPath))
                {
                    this.IsUncPathValid = false;
                    validationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_UNCPath_WhiteSpaces_msg), this, "EnteredUncPath", string.Empty, null));
                }

                // The file system is touched only when the Test command passes true. Typing and
                // tab switches call this method with false.
                if (!string.IsNullOrWhiteSpace(this.EnteredUncPath) && testPath)
                {
                    if (!this.EnteredUncPath.StartsWith(ConstUncPath, StringComparison.OrdinalIgnoreCase))
                    {
                        this.IsUncPathValid = false;
                        validationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_UNCPath_NetworkPathStart_msg), this, "EnteredUncPath", string.Empty, null));
                    }

                    if (validationResults.Count == 0)
                    {
                        // A path counts as valid only if the directory exists and its access
                        // control list can be read. Readable permissions are taken as the sign of
                        // write access.
                        if (Directory.Exists(this.EnteredUncPath) && this.HasWriteAccessToFolder(this.EnteredUncPath))
                        {
                            this.IsUncPathValid = true;
                        }
                        else
                        {
                            this.IsUncPathValid = false;
                            validationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_UNCPathNotFound_msg), this, "EnteredUncPath", string.Empty, null));
                        }
                    }

                    this.PathTested = true;
                }
            }

            // The results are cleared first and then set, so that stale messages from an earlier
            // run are dropped even when the new result set is empty.
            this.SetExternalValidationResult(this, null);
            this.SetExternalValidationResult(this, validationResults);
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// To Access file path should have the write access.
        /// </summary>
        /// <param name="folderPath">to access the folder path</param>
        /// <returns>Status of the Write access to folder.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "ds", Justification = "Need to this method just to know access for directory, so the assigned object is not in use")]
        private bool HasWriteAccessToFolder(string folderPath)
        {
            try
            {
                // Attempt to get a list of security permissions from the folder.
                // This will raise an exception if the path is read only or do not have access to view the permissions.
                // ReSharper disable UnusedVariable
                DirectorySecurity directorySecurity = Directory.GetAccessControl(folderPath);
                return true;
            }

            // ReSharper restore UnusedVariable
            catch (UnauthorizedAccessException UE)
            {
                this.GetLogger().Log(RalsatraLogCategory.Main, UE);
                return false;
            }
        }

        /// <summary>
        /// Check if the the file is already exist or have any Read Only attibutes.
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <returns>Return a RalsatraMessage</returns>
        private Tuple<bool, RalsatraMessage> CheckFileName(string fileName)
        {
            // 259 characters is the total-length limit applied here, and 255 is the per-segment
            // limit checked next. A null name passes the first check, but
            // IsFileorDirectoryNameLengthReachMax would then throw on Split.
            if (!string.IsNullOrEmpty(fileName) && fileName.Length > 259)
            {
                return new Tuple<bool, RalsatraMessage>(false, new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys.FileDialog_FilePathTooLong_msg, fileName));
            }

            if (this.IsFileorDirectoryNameLengthReachMax(fileName))
            {
                return new Tuple<bool, RalsatraMessage>(false, new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys.FileDialog_FileNameOrDirectoryTooLong_msg, fileName));
            }

            // to Check if file already exists.
            if (File.Exists(fileName))
            {
                if (File.GetAttributes(fileName).HasFlag(FileAttributes.ReadOnly))
                {
                    return new Tuple<bool, RalsatraMessage>(false, new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys.SaveFileDialog_CannnotOverwriteReadOnlyFile_msg, this.EnteredPath));
                }

                // An existing writable file is not overwritten. The user gets the file-exists
                // error, and the caller treats the Item1 true result as cancel.
                RalsatraMessage msg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SaveFileDialog_FileExists_msg, this.EnteredPath);
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(msg, StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));

                return new Tuple<bool, RalsatraMessage>(true, null);
            }

            // A null return means no objection. Callers must check for null before reading Item1
            // or Item2.
            return null;
        }

        /// <summary>
        /// To Check the folder name of the file for the maximum lenght.
        /// </summary>
        /// <param name="selectedPath">selectedPath of the file.</param>
        /// <returns>Returns the Boolean of IsFile Name Length Reach the Maximum length.</returns>
        private bool IsFileorDirectoryNameLengthReachMax(string selectedPath)
        {
            // The split uses only the primary separator, so segments joined by '/' count as one
            // segment. The UNC prefix produces empty segments, which never exceed the limit.
            string[] sections = selectedPath.Split(Path.DirectorySeparatorChar);
            foreach (string item in sections)
            {
                if (item.Length > 255)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check the Path directory for existence and access.
        /// </summary>
        /// <param name="fullPath">Full Path of the selected directory</param>
        /// <returns>Returen the RalsatraMessage</returns>
        private RalsatraMessage CheckFullPath(string fullPath)
        {
            if (Directory.Exists(fullPath))
            {
                // to check if directory can be accessed.
                try
                {
                    // Listing subdirectories is done only to surface access errors. The result is
                    // discarded.
                    Directory.GetDirectories(fullPath);
                }
                catch (DirectoryNotFoundException)
                {
                    return new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys.FileDialog_DirectoryNotFound_msg, fullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys.FileDialog_CannotAccessFolder_msg, fullPath);
                }
            }

            return null;
        }

        /// <summary>
        /// Test if the path of file name contain invalid characters.
        /// </summary>
        /// <returns>Returns a ralsatraMessage if file the file name contains any unprintable characters and invalid file names.</returns>
        private RalsatraMessage CheckFileNameForSpecialCharacters()
        {
            if (FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(this.EnteredPath))
            {
                return new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys.FileDialog_InvalidFileName_msg, this.EnteredPath);
            }

            if (FileHandlingRegex.InvalidFileNamesRegex.IsMatch(Path.GetFileNameWithoutExtension(this.EnteredPath).Trim()))
            {
                return new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys.FileDialog_ReservedDeviceName_msg, this.EnteredPath);
            }

            return null;
        }

        /// <summary>
        ///   <para>
        ///     Executes UNC path validation.
        ///   </para>
        /// </summary>
        /// <param name="empty">allow to mark command as empty one</param>
        private void OnTestUncPathExecute(EmptyCommandArgument empty)
        {
            this.ValidateUncPath(true);
        }

        /// <summary>
        /// <para>
        /// Allows to verify if test command is active, checks is UNC path is not empty.
        /// </para>
        /// </summary>
        /// <param name="empty">allow to mark command as empty one</param>
        /// <returns>Boolean value of Unc path can excute</returns>
        private bool OnTestUncPathCanExecute(EmptyCommandArgument empty)
        {
            // Test is enabled only for a path that is not blank. CanExecute is re-queried through
            // ReevaluateCommandsCanExecute after each validation.
            return !string.IsNullOrWhiteSpace(this.EnteredUncPath);
        }

        /// <summary>
        /// To create Testings.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.TestUncPath = new RalsatraCommand(this, this.OnTestUncPathExecute, this.OnTestUncPathCanExecute);
        }

        /// <summary>
        ///   <para>
        ///     Reevaluates can execute on all commands.
        ///   </para>
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            this.TestUncPath.RaiseCanExecuteChanged();

            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Handles final path.
        /// </summary>
        /// <returns> final path to be selected. Empty string if file already exists.</returns>
        protected override string HandleSelectedPath()
        {
            StringBuilder selectedPath = new StringBuilder();
            selectedPath.Append(this.CurrentPath);
            selectedPath.Append(Path.DirectorySeparatorChar);
            // SelectedEntry is dereferenced without a null check, so this handler assumes an entry
            // is selected.
            selectedPath.Append(this.SelectedEntry.FileOrDirectoryName);

            // With a child panel present, choosing an existing file always yields an empty path.
            // The error is shown only while the child panel is valid. Without a child panel, the
            // base handler runs.
            if (this.SelectedEntry.ItemType == ItemType.File)
            {
                if (this.childViewModel != null)
                {
                    if (this.childViewModel.IsViewModelValid)
                    {
                        RalsatraMessage msg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SaveFileDialog_FileExists_msg, this.EnteredPath);
                        this.Container.Resolve<IErrorDialogViewModel>().ShowError(msg, StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));

                        return string.Empty;
                    }

                    return string.Empty;
                }
            }

            return base.HandleSelectedPath();
        }

        /// <summary>
        ///   <para>
        ///     Transform relative path in <see cref="Ralsatra.ApplicationFramework.Presentation.Dialogs.Files.FileDialogViewModel.EnteredPath" /> to absolute using <see cref="Ralsatra.ApplicationFramework.Presentation.Dialogs.Files.FileDialogViewModel.CurrentPath" />.
        ///   </para>
        /// </summary>
        /// <returns>resulting path string.</returns>
        protected override string HandleRelativePath()
        {
            // In case combine path returns rooted path which interferes with setting paths directly from shortcuts and drive entries.
            string currentPath = this.CurrentPath.EndsWith(":", StringComparison.OrdinalIgnoreCase) ? this.CurrentPath + @"\" : this.CurrentPath;

            // The suffix is the extension of the selected filter entry, for example ".txt" for a
            // filter "Text files (*.txt)|*.txt". The all-files filter gives no suffix.
            string filterExtension = this.GetFilterExtension(this.SelectedFilterEntry);
            string suffix = filterExtension != Constants.FilterListAll ? Path.GetExtension(filterExtension) : string.Empty;
            // The suffix is appended only when EnteredPath does not already end with it. The
            // comparison ignores case.
            string enteredPath = this.EnteredPath.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) ? this.EnteredPath : this.EnteredPath + suffix;
            string finalPath = Path.Combine(currentPath, enteredPath);

            // An existing target file shows the file-exists error and returns an empty string, so
            // the base handler never runs for that path.
            if (File.Exists(finalPath))
            {
                RalsatraMessage msg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SaveFileDialog_FileExists_msg, this.EnteredPath);
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(msg, StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));

                return string.Empty;
            }

            return base.HandleRelativePath();
        }

        #endregion Methods

        #region Implementation of ICommandHandlerViewModel

        /// <summary>
        ///   <para>
        ///     On close command execute.
        ///   </para>
        ///   <para>
        ///     This handler processes result of dialog. If result is MessageBoxResult.Cancel, then selected path is empty and dialog is closed.
        ///     Otherwise path entered in Edit box is analyzed: if it starts with UNC path it handled as UNC path otherwise as standard path.
        ///     For valid paths <see cref="Ralsatra.ApplicationFramework.Presentation.Dialogs.Files.FileDialogViewModel.SelectedPath" /> property is set with combined full path with extension.
        ///   </para>
        /// </summary>
        /// <param name="result">resulting value of dialog.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // The standard local-path flow runs when the UNC tab is not selected, and every Cancel
            // also goes this way, whichever tab is active. The UNC-specific checks below run only
            // for OK on the UNC tab.
            if (!this.IsUncTabSelected || result == MessageBoxResult.Cancel)
            {
                // OK is checked against an existing file only when EnteredPath,
                // SelectedFilterEntry and CurrentPath are all set. Otherwise the base close
                // handling decides.
                if (result == MessageBoxResult.OK && this.EnteredPath != null && this.SelectedFilterEntry != null && this.CurrentPath != null)
                {
                    string currentPath = this.CurrentPath.EndsWith(":", StringComparison.OrdinalIgnoreCase) ? this.CurrentPath + @"\" : this.CurrentPath;
                    // This suffix is derived the same way as in HandleRelativePath, so both places
                    // must change together to stay consistent.
                    string filterExtension = this.GetFilterExtension(this.SelectedFilterEntry);
                    string suffix = filterExtension != Constants.FilterListAll ? Path.GetExtension(filterExtension) : string.Empty;
                    string enteredPath = this.EnteredPath.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) ? this.EnteredPath : this.EnteredPath + suffix;
                    string finalPath = Path.Combine(currentPath, enteredPath);
                    // On an existing file the error is shown and the base close is skipped, so the
                    // dialog stays open.
                    if (File.Exists(finalPath))
                    {
                        RalsatraMessage msg = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SaveFileDialog_FileExists_msg, this.EnteredPath);
                        this.Container.Resolve<IErrorDialogViewModel>().ShowError(msg, StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));
                    }
                    else
                    {
                        base.OnCloseCommandExecute(result);
                    }
                }
                else
                {
                    base.OnCloseCommandExecute(result);
                }

                // This return keeps the local-path and Cancel cases out of the UNC handling below.
                return;
            }

            // On the UNC tab, an empty file name or an empty UNC folder ends the close silently,
            // with no error shown.
            if (string.IsNullOrEmpty(this.EnteredPath) || string.IsNullOrEmpty(this.EnteredUncPath))
            {
                if (this.IsUncTabSelected)
                {
                    return;
                }
            }

            // Invalid characters and reserved device names are checked first, before any file
            // system access on the combined path.
            RalsatraMessage ralsatraMessage = this.CheckFileNameForSpecialCharacters();
            if (ralsatraMessage != null && !string.IsNullOrEmpty(ralsatraMessage.ToStringUIWithId()))
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(ralsatraMessage, StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));
                return;
            }

            // The full path is the UNC folder, a separator, then the entered name. For example,
            // "\\server\share" and "data.csv" combine to "\\server\share\data.csv". This builder
            // is reused below and may get an extension appended.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(this.EnteredUncPath);
            stringBuilder.Append(Path.DirectorySeparatorChar);
            stringBuilder.Append(this.EnteredPath);

            // CheckFullPath yields a message only when the combined path is an existing directory
            // that cannot be listed. Otherwise it returns null.
            ralsatraMessage = this.CheckFullPath(stringBuilder.ToString());

            if (ralsatraMessage != null && !string.IsNullOrEmpty(ralsatraMessage.ToStringUIWithId()))
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(ralsatraMessage, StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));
                return;
            }

            // Check if the correct file extension is used for current entry.
            string fileExtension = this.GetFilterExtension(this.SelectedFilterEntry);
            string extension = Path.GetExtension(fileExtension);
            // The filter's extension is appended when it differs from the entered one, compared
            // ignoring case. The all-files filter adds nothing.
            if (string.Compare(extension, Path.GetExtension(this.EnteredPath), true, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                if (fileExtension != Constants.FilterListAll)
                {
                    stringBuilder.Append(extension);
                }
            }

            ralsatraMessage = null;
            // CheckFileName returns null when no rule applies. Item1 true means an existing
            // writable file was reported to the user. Item2 holds an error for over-long paths,
            // over-long names or read-only files.
            var retVal = this.CheckFileName(stringBuilder.ToString());
            if (retVal != null)
            {
                // After the file-exists error has been shown, the dialog result is set to Cancel
                // and SelectedPath is left unset.
                if (retVal.Item1)
                {
                    this.DialogResult = MessageBoxResult.Cancel;
                    return;
                }

                ralsatraMessage = retVal.Item2;
            }

            if (ralsatraMessage != null && !string.IsNullOrEmpty(ralsatraMessage.ToStringUIWithId()))
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(ralsatraMessage, StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));
                return;
            }

            // SelectedPath is set before the validation event is published, so subscribers see the
            // final path.
            this.SelectedPath = stringBuilder.ToString();

            if (!string.IsNullOrEmpty(this.SelectedPath))
            {
                ValidateFileDialogSelectedPathEventArgs validateEventArgs = new ValidateFileDialogSelectedPathEventArgs(this.SelectedPath);
                // Subscribers of ValidateFileDialogSelectedPathEvent can veto the path through
                // IsPathValid. If they veto, the dialog stays open with SelectedPath already set.
                this.Container.Resolve<IEventAggregator>().GetEvent<ValidateFileDialogSelectedPathEvent>().Publish(validateEventArgs);

                if (validateEventArgs.IsPathValid)
                {
                    this.DialogResult = MessageBoxResult.OK;
                    RalsatraMessage ralsatraMsg = new RalsatraMessage(Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages.MessageKeys.FileDialog_SelectedPath_msg, this.SelectedPath);
                    this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Main, ralsatraMsg);
                    this.Close();
                }
            }
        }

        /// <summary>
        ///   <para>
        ///     Checks if close command for dialog is enabled.
        ///   </para>
        ///   <para>
        ///     If OK button pressed, additional condition added for check if the child dialog is valid and, on the UNC tab, if the tested UNC path is valid.
        ///   </para>
        /// </summary>
        /// <param name="result">resulting value of dialog.</param>
        /// <returns>Value of true if command can be executed.</returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            if (result == MessageBoxResult.Cancel)
            {
                return base.OnCloseCommandCanExecute(result);
            }

            if (!this.IsUncTabSelected)
            {
                // A child panel that is not valid blocks OK on both tabs. Cancel is never blocked
                // by it.
                if (this.childViewModel != null && !this.childViewModel.IsViewModelValid)
                {
                    return false;
                }

                return base.OnCloseCommandCanExecute(result);
            }

            if (this.childViewModel != null && !this.childViewModel.IsViewModelValid)
            {
                return false;
            }

            // On the UNC tab, OK depends only on the tested path and the child panel, not on the
            // base checks.
            return this.ValidTestedPath;
        }

        /// <summary>
        /// To Know whether Validation is active or not for Dialog UNC.
        /// </summary>
        /// <returns>Boolean value</returns>
        protected override bool IsValidationActive()
        {
            // Validation is always active, so the external results set in ValidateUncPath always
            // take effect.
            return true;
        }

        #endregion Implementation of ICommandHandlerViewModel
    }
}
