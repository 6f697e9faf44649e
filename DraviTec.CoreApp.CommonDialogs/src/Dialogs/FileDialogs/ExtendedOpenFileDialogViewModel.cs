namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    #region Referenced Namespaces
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Security.AccessControl;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using static CommonDialogs.Resources.ErrorMessages;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Regions;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
    using Ralsatra.ApplicationFramework.Presentation.Events;
    using Ralsatra.ApplicationFramework.Presentation.Resources;
    using DraviTec.CoreApp.Infrastructure.Constants.Dialog;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using CommonDialog = DraviTec.CoreApp.CommonDialogs.Resources;
    using LogMessageKeys = Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages.MessageKeys;
    using PresentationMessageKeys = Ralsatra.ApplicationFramework.Presentation.Resources.Messages.MessageKeys;
    #endregion

    /// <summary>
    /// Combined file open dialog used for opening files from the local system or from the network. 
    /// </summary>
    public class ExtendedOpenFileDialogViewModel : OpenFileDialogViewModel, IExtendedOpenFileDialogViewModel
    {
        #region Public Fields

        /// <summary>
        /// The child dialog region.
        /// </summary>
        public const string ChildDialogRegion = "ChildDialogRegion";

        /// <summary>
        /// Defining Backward path as const.
        /// </summary>
        private const string BackwardPath = @"\\";
        #endregion

        #region Private Fields
        /// <summary>
        /// The regular expression used to detect an invalid UNC path.
        /// </summary>
        private readonly Regex invalidPathRegex;
        private bool isUncPathValid;
        private string enteredUncPath;
        private bool isUncTabSelected;
        private bool isUncPathAllowed;
        private bool pathTested;       
        private bool isChildDialogEnable;
        private IFileDialogExtensionViewModel childDialogViewModel;        
        /// <summary>
        /// Stores the region manager.
        /// </summary>
        private readonly IRegionManager regionManager;
        /// <summary>
        /// The test UNC path
        /// </summary>
        private IRalsatraCommand testUncPath;

        #endregion Private Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedOpenFileDialogViewModel"/> class.
        /// </summary>
        /// <param name="container">
        /// Dependency injection container.
        /// </param>
        /// <param name="dispatcher">
        /// Dispatcher to dispatch retrieval of INIFIle values.
        /// </param>
        /// <param name="componentDispatcher">
        /// Dispatcher to dispatch retrieval of INIFile System.
        /// </param>
        /// <param name="regionManager">
        /// Dispatcher to region manager.
        /// </param>
        public ExtendedOpenFileDialogViewModel(IUnityContainer container, IDispatcher dispatcher,  IComponentDispatcher componentDispatcher, IRegionManager regionManager) : base(container, dispatcher, componentDispatcher)
        {
            // The pattern is anchored and matches any string whose first character is "/" or "|",
            // or that starts with a single "\" not followed by another "\".
            this.invalidPathRegex = new Regex("^([/|]|\\\\(?!\\\\)).*$");
            //To create the local commands.
            this.CreateLocalCommands();
            //Overriden to create more meaningful name for the window object in the browser.
            this.DisplayName = Ralsatra.ApplicationFramework.Presentation.Resources.Labels.OpenFileDialog_DisplayName;
            this.regionManager = regionManager;
            // The child panel region starts hidden until ShowDialog with isChildEnable turns it
            // on.
            this.isChildDialogEnable = false;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the child dialog is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the child dialog is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsChildDialogEnable
        {
            get
            {
                return this.isChildDialogEnable;
            }
            set
            {
                if (this.isChildDialogEnable != value)
                {
                    this.isChildDialogEnable = value;
                    this.OnPropertyChanged(() => this.IsChildDialogEnable);
                }
            }
        }

        /// <summary>
        /// Gets the test UNC path.
        /// </summary>
        /// <value>
        /// The test UNC path.
        /// </value>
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
        /// Gets or sets a value indicating whether this instance is UNC path valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is UNC path valid; otherwise, <c>false</c>.
        /// </value>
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
                    this.OnPropertyChanged(() => this.IsUncPathValid);
                    this.OnPropertyChanged(() => this.ValidTestedPath);
                }
            }
        }

        /// <summary>
        /// Gets or sets the entered UNC path.
        /// </summary>
        /// <value>
        /// The entered UNC path.
        /// </value>
        public string EnteredUncPath
        {
            get { return this.enteredUncPath; }
            set
            {
                if (this.enteredUncPath != value)
                {
                    this.enteredUncPath = value;
                    this.OnPropertyChanged(() => this.EnteredUncPath);
                    // Each edit revalidates without testing, which resets PathTested and disables
                    // OK until Test runs again.
                    this.ValidateUncPath(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is UNC tab selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is UNC tab selected; otherwise, <c>false</c>.
        /// </value>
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
                    this.OnPropertyChanged(() => this.IsUncTabSelected);
                    this.OnPropertyChanged(() => this.ValidTestedPath);
                    // Switching tabs clears the typed file name so that a name from one tab is not
                    // combined with the other tab's path.
                    this.EnteredPath = null;
                    // Revalidating here also clears UNC errors when leaving the UNC tab, because a
                    // non-UNC tab publishes an empty result set.
                    this.ValidateUncPath(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is UNC path allowed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is UNC path allowed; otherwise, <c>false</c>.
        /// </value>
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
                    this.OnPropertyChanged(() => this.IsUncPathAllowed);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is path tested.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is path tested; otherwise, <c>false</c>.
        /// </value>
        public bool PathTested
        {
            get { return this.pathTested; }
            set
            {
                if (this.pathTested != value)
                {
                    this.pathTested = value;
                    this.OnPropertyChanged(() => this.PathTested);
                    this.OnPropertyChanged(() => this.ValidTestedPath);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid tested path.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid tested path; otherwise, <c>false</c>.
        /// </value>
        public bool ValidTestedPath
        {
            // Off the UNC tab this is always true, so it gates OK only for network paths. Setters
            // of its three inputs raise its change notification.
            get { return !this.IsUncTabSelected || (this.PathTested && this.IsUncPathValid); }
        }


        /// <summary>
        /// Gets a value indicating whether [entered UNC path empty].
        /// </summary>
        /// <value>
        /// <c>true</c> if [entered UNC path empty]; otherwise, <c>false</c>.
        /// </value>
        private bool EnteredUncPathEmpty
        {
            get { return string.IsNullOrWhiteSpace(this.EnteredUncPath); }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Determines whether [is validation active].
        /// </summary>
        /// <returns></returns>
        protected override bool IsValidationActive()
        {
            // Validation is always on for this dialog, so the external UNC results set in
            // ValidateUncPath are always shown.
            return true;
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="initialPath">The initial path.</param>
        /// <param name="fileTypeFilter">The file type filter.</param>
        /// <param name="isChildEnable">Used to select the current Path.</param>
        /// <param name="childDialog">The child dialog.</param>
        /// <returns>
        /// Returns the Message Box Button clicked by the user.
        /// </returns>
        public MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, bool isChildEnable, IFileDialogExtensionViewModel childDialog)
        {
            // The flag stays set after the dialog closes. The four-argument overload does not
            // reset it.
            this.IsChildDialogEnable = isChildEnable;
            return this.ShowDialog(caption, initialPath, fileTypeFilter, childDialog);
        }

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ChildViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertyHelper.GetPropertyName<IFileDialogExtensionViewModel>(x => x.IsViewModelValid))
            {
                // OK availability depends on the child panel's validity, so CloseCommand is
                // re-queried whenever that validity changes.
                this.CloseCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="initialPath">The initial path.</param>
        /// <param name="fileTypeFilter">The file type filter.</param>
        /// <param name="childDialog">The child dialog.</param>
        /// <returns>
        /// Returns the Message Box Button clicked by the user.
        /// </returns>
        public MessageBoxResult ShowDialog(string caption, string initialPath, string fileTypeFilter, IFileDialogExtensionViewModel childDialog)
        {
            // UNC entry is enabled for every dialog opened through this overload.
            this.IsUncPathAllowed = true;
            this.childDialogViewModel = childDialog;
            if (this.childDialogViewModel != null)
            {
                this.childDialogViewModel.PropertyChanged += this.ChildViewModel_PropertyChanged;
            }

            // Handlers are attached only for the duration of the modal base.ShowDialog and removed
            // afterwards. This keeps repeated calls from stacking subscriptions on a reused
            // instance.
            this.PropertyChanged += this.ExtendedOpenFileDialogViewModel_PropertyChanged;
            // This call blocks until the dialog closes. OnActivate and OnDeactivate run inside it,
            // and they prepare and release the child panel.
            MessageBoxResult showDialogResult = base.ShowDialog(caption, initialPath, fileTypeFilter);

            if (this.childDialogViewModel != null)
            {
                this.childDialogViewModel.PropertyChanged -= this.ChildViewModel_PropertyChanged;
            }
            this.PropertyChanged -= this.ExtendedOpenFileDialogViewModel_PropertyChanged;

            return showDialogResult;
        }

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void ExtendedOpenFileDialogViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SelectedEntry changes are handled. For the EnteredPath check below to be true,
            // the property name would have to equal both names at once.
            if (e.PropertyName == PropertyHelper.GetPropertyName<ExtendedOpenFileDialogViewModel>(x => x.SelectedEntry))
            {
                // In case user is doing Browsing the file for updating the Child Dialog selected path.
                string enteredPath = PropertyHelper.GetPropertyName<ExtendedOpenFileDialogViewModel>(x => x.EnteredPath);
                if ((e.PropertyName == enteredPath) && (this.EnteredPath == null) && (this.childDialogViewModel != null))
                {
                    this.childDialogViewModel.SelectedPath = null;
                }

                // The child panel follows the browsed selection as CurrentPath, separator, then
                // entry name. For example "C:\runs" and "a.csv" give "C:\runs\a.csv".
                if (this.childDialogViewModel != null && this.SelectedEntry != null)
                {
                    StringBuilder parentPath = new StringBuilder();
                    parentPath.Append(this.CurrentPath);
                    parentPath.Append(Path.DirectorySeparatorChar);
                    parentPath.Append(this.SelectedEntry.FileOrDirectoryName);
                    this.childDialogViewModel.SelectedPath = parentPath.ToString();
                }
            }
        }

        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Prepares the specified action after initializing.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// Activates the 'OnActivate' action after Prepare dialog is finished.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            if (this.childDialogViewModel == null)
            {
                return;
            }

            // The child panel is placed into ChildDialogRegion before it is activated. This order
            // mirrors OnDeactivate, which deactivates before releasing.
            if (this.childDialogViewModel.CanPrepare)
            {
                this.childDialogViewModel.Prepare(this.regionManager, ChildDialogRegion, true);
            }

            if (this.childDialogViewModel.CanActivate)
            {
                this.childDialogViewModel.Activate();
            }
            // UNC validation runs only when a child panel exists, because the method returns early
            // otherwise.
            this.ValidateUncPath(false);
        }

        /// <summary>
        /// Fires when [deactivate] is called.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            if (this.childDialogViewModel == null)
            {
                return;
            }

            if (this.childDialogViewModel.CanDeactivate)
            {
                this.childDialogViewModel.Deactivate();
            }

            if (this.childDialogViewModel.CanRelease)
            {
                this.childDialogViewModel.Release();
            }
        }

        /// <summary>
        /// Fires when [release] is called.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        #endregion Protected Methods

        #region Private Methods       
      /// <summary>
        /// Validates the UNC path.
        /// </summary>
        /// <param name="testPath">if set to <c>true</c> [test path].</param>
        private void ValidateUncPath(bool testPath)
        {
            // This runs on every UNC text edit and tab change with testPath false, and from the
            // Test command with testPath true. Only the Test command touches the file system.
            ValidationResults uncPathValidationResults = new ValidationResults();

            if (this.IsUncTabSelected)
            {
                // Any revalidation clears the tested flag, so a path that passed Test must be
                // tested again after it is edited.
                this.PathTested = false;

                if (this.EnteredUncPathEmpty)
                {
                    uncPathValidationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_EmptyUNCPath_msg), null, PropertyHelper.GetPropertyName<ExtendedOpenFileDialogViewModel>(x => x.EnteredUncPath), string.Empty, null));
                }

                // The regex matches text that starts with "/", "|" or a single "\". A well-formed
                // "\\server" path is not matched, and the check is applied while typing.
                if (!this.EnteredUncPathEmpty && this.invalidPathRegex.IsMatch(this.EnteredUncPath))
                {
                  this.IsUncPathValid = false;
                  uncPathValidationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_UNCPath_WhiteSpaces_msg), this, PropertyHelper.GetPropertyName<ExtendedOpenFileDialogViewModel>(x => x.EnteredUncPath), string.Empty, null));
                }

                if (!this.EnteredUncPathEmpty)
                {
                    if (testPath)
                    {
                       // The leading double backslash is required only when testing. Because
                       // results are non-empty after this error, the existence check below is
                       // skipped.
                       if (!this.EnteredUncPathEmpty && !this.EnteredUncPath.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase))
                        {
                            this.IsUncPathValid = false;
                            uncPathValidationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_UNCPath_NetworkPathStart_msg), this, PropertyHelper.GetPropertyName<ExtendedOpenFileDialogViewModel>(x => x.EnteredUncPath), string.Empty, null));
                        }

                        // The directory is probed only when no earlier error was recorded, so a
                        // malformed entry never reaches Directory.Exists.
                        if (uncPathValidationResults.Count == 0)
                        {
                            // HasWriteAccessToFolder only reads the ACL, so it shows that the
                            // folder is readable rather than that it can be written to.
                            if (Directory.Exists(this.EnteredUncPath) && this.HasWriteAccessToFolder(this.EnteredUncPath))
                            {
                                this.IsUncPathValid = true;
                            }
                            else
                            {
                                this.IsUncPathValid = false;
                                uncPathValidationResults.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.ExtendedFileDialog_UNCPathNotFound_msg), this, PropertyHelper.GetPropertyName<ExtendedOpenFileDialogViewModel>(x => x.EnteredUncPath), string.Empty, null));
                            }
                        }

                        // This is set true even when the test failed. ValidTestedPath still needs
                        // IsUncPathValid, so a failed test does not enable OK.
                        this.PathTested = true;
                    }
                }
            }

            // Must be used since this.GetAllValidationResults() is not going to work cross objects.
            // A WPF limitation requiring the invoker to know which IDataErrorInfo objects are invalid.
            base.SetExternalValidationResult(this, null);
            base.SetExternalValidationResult(this, uncPathValidationResults);
            // The Test command's CanExecute depends on EnteredUncPath, so it is re-raised after
            // each validation.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Check for the Write access to the given directory.
        /// </summary>
        /// <param name="folderPath">The folder Path</param>
        /// <returns>True if have write access</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", Justification = "Need to this method just to know access for directory, so the assigned object is not in use", MessageId = "ds")]
        private bool HasWriteAccessToFolder(string folderPath)
        {
            try
            {
                // The returned ACL is discarded. Only the UnauthorizedAccessException is used as
                // the signal. Other exceptions, such as IOException for an unreachable share, are
                // not caught and propagate to the caller.
                Directory.GetAccessControl(folderPath);
                return true;
            }
            catch (UnauthorizedAccessException uae)
            {
                this.GetLogger().Log(RalsatraLogCategory.Application, uae);
                return false;
            }
        }

        /// <summary>
        /// Checks the length of filePath with UI constant value.
        /// </summary>
        /// <param name="fileName">Entered File Name.</param>
        /// <returns>Returns the string value for FilePath length reached max.</returns>
        private RalsatraMessage CheckFileName(string fileName)
        {
            // The total length limit is more than 259 characters, which is the Windows MAX_PATH of
            // 260 minus the terminating null. Exactly 259 characters passes.
            if (!string.IsNullOrEmpty(fileName) && fileName.Length > 259)
            {
                return new RalsatraMessage(PresentationMessageKeys.FileDialog_FilePathTooLong_msg, fileName);
            }

            // This split dereferences fileName, so a null value would throw. The only caller
            // passes a built, non-null path.
            if (this.IsFileorDirectoryNameLengthReachMax(fileName))
            {
                return new RalsatraMessage(PresentationMessageKeys.FileDialog_FileNameOrDirectoryTooLong_msg, fileName);
            }

            return null;
        }

        /// <summary>
        /// Determines whether directory name or file name length reach max.
        /// </summary>
        /// <param name="selectedPath">The Selected Path.</param>
        /// <returns>If Directory name or File Name is longer than 255 characters, returns true or else returns false.</returns>
        private bool IsFileorDirectoryNameLengthReachMax(string selectedPath)
        {
            char directorySeperator = Path.DirectorySeparatorChar;
            // Only Path.DirectorySeparatorChar is split, so segments separated by "/" count as one
            // segment. A leading "\\" produces empty segments, which pass.
            foreach (string directoryName in selectedPath.Split(directorySeperator))
            {
                if (directoryName.Length > 255)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks the entered full path for errors.
        /// </summary>
        /// <param name="fullPath">
        /// Full path of entered file path.
        /// </param>
        /// <returns>
        /// Returns the RalsatraMessage for DirectoryNotFoundException or UnauthorizedAccessException.
        /// </returns>
        private RalsatraMessage CheckFullPath(string fullPath)
        {
            // A missing directory returns null. The combined path is normally a file name, so this
            // only reports folders that exist but cannot be listed.
            if (Directory.Exists(fullPath))
            {
                try
                {
                    Directory.GetDirectories(fullPath);
                }
                catch (DirectoryNotFoundException)
                {
                    return new RalsatraMessage(PresentationMessageKeys.FileDialog_DirectoryNotFound_msg, fullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return new RalsatraMessage(PresentationMessageKeys.FileDialog_CannotAccessFolder_msg, fullPath);
                }
            }

            return null;
        }

        /// <summary>
        /// Checks the file name for special characters.
        /// </summary>
        /// <returns>Returns the RalsatraMessage for InvalidFileName or ReservedDeviceName.</returns>
        private RalsatraMessage CheckFileNameForSpecialCharacters()
        {
            // EnteredPath must not be null here. OnCloseCommandExecute has already returned when
            // it is empty.
            if (FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(this.EnteredPath))
            {
                return new RalsatraMessage(PresentationMessageKeys.FileDialog_InvalidFileName_msg, this.EnteredPath);
            }
            else if (FileHandlingRegex.InvalidFileNamesRegex.IsMatch(Path.GetFileNameWithoutExtension(this.EnteredPath).Trim()))
            {
                return new RalsatraMessage(PresentationMessageKeys.FileDialog_ReservedDeviceName_msg, this.EnteredPath);
            }

            return null;
        }

        #endregion Private Methods

        #region Local Commands

        /// <summary>
        /// Called when [test UNC path execute].
        /// </summary>
        /// <param name="empty">The empty.</param>
        private void OnTestUncPathExecute(EmptyCommandArgument empty)
        {
            this.ValidateUncPath(true);
        }

        /// <summary>
        /// Called when [test UNC path can execute].
        /// </summary>
        /// <param name="empty">The empty.</param>
        private bool OnTestUncPathCanExecute(EmptyCommandArgument empty)
        {
            // Test is available only for non-blank text. ReevaluateCommandsCanExecute re-raises
            // this after each validation.
            return !this.EnteredUncPathEmpty;
        }

        /// <summary>
        /// Create Commands for the file dialog view model.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.TestUncPath = new RalsatraCommand(this, this.OnTestUncPathExecute, this.OnTestUncPathCanExecute);
        }

        #endregion Local Commands

        #region Protected Methods

        /// <summary>
        /// Reevaluates commands can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // TestUncPath is refreshed before the base commands because the base class does not
            // know about this command.
            this.TestUncPath.RaiseCanExecuteChanged();
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Executes the Close Command.
        /// </summary>
        /// <param name="result">result</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // When the UNC tab is not selected or the cancel button is clicked in dialog,
            // the default behaviour is used.
            if (!this.IsUncTabSelected || result == MessageBoxResult.Cancel)
            {
                base.OnCloseCommandExecute(result);
                return;
            }

            // On the UNC tab, an empty file name or empty share path makes OK do nothing, and no
            // error dialog is shown. The inner tab check is always true here because the non-UNC
            // case has already returned.
            if (string.IsNullOrEmpty(this.EnteredPath) || string.IsNullOrEmpty(this.EnteredUncPath))
            {
                if (this.IsUncTabSelected)
                {
                    return;
                }
            }

            RalsatraMessage validateFileNameMessage = this.CheckFileNameForSpecialCharacters();
            if (validateFileNameMessage != null && !string.IsNullOrEmpty(validateFileNameMessage.ToStringUIWithId()))
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(validateFileNameMessage, StringFormatter.Format(CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));
                return;
            }

            //Adding the UNC path in the case if path entered only by pressing of OK key.
            StringBuilder path = new StringBuilder();
            path.Append(this.EnteredUncPath);
            path.Append(Path.DirectorySeparatorChar);
            path.Append(this.EnteredPath);
            validateFileNameMessage = this.CheckFullPath(path.ToString());
            if (validateFileNameMessage != null && !string.IsNullOrEmpty(validateFileNameMessage.ToStringUIWithId()))
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(validateFileNameMessage, StringFormatter.Format(CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));
                return;
            }

            // The filter's extension is appended only when the typed name does not already end
            // with it, so "run1" with a ".csv" filter becomes "run1.csv". The comparison ignores
            // case and uses the current culture. The "all files" filter never appends anything.
            string extension = this.GetFilterExtension(this.SelectedFilterEntry);
            string extensionOnly = Path.GetExtension(extension);
            if (string.Compare(extensionOnly, Path.GetExtension(this.EnteredPath), true, CultureInfo.CurrentCulture) != 0 && extension != DialogConstants.AllFiles)
            {
                path.Append(extensionOnly);
            }

            validateFileNameMessage = this.CheckFileName(path.ToString());
            if (validateFileNameMessage != null && !string.IsNullOrEmpty(validateFileNameMessage.ToStringUIWithId()))
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(validateFileNameMessage, StringFormatter.Format(CultureInfo.CurrentCulture, Labels.ErrorDialogCaption_lbl));
                return;
            }

            // SelectedPath is set before the event is published. If subscribers reject the path,
            // SelectedPath keeps this value while the dialog stays open.
            this.SelectedPath = path.ToString();

            //If SelectedPath is not empty, raise event and Call ValidateSelectedPathEvent subscribers for Validation and close the Browser.
            if (!string.IsNullOrEmpty(this.SelectedPath))
            {
                // Subscribers to ValidateFileDialogSelectedPathEvent decide through IsPathValid
                // whether the dialog closes. If none of them sets it, the dialog stays open.
                ValidateFileDialogSelectedPathEventArgs args = new ValidateFileDialogSelectedPathEventArgs(this.SelectedPath);
                this.Container.Resolve<IEventAggregator>().GetEvent<ValidateFileDialogSelectedPathEvent>().Publish(args);
                if (args.IsPathValid)
                {
                    this.DialogResult = MessageBoxResult.OK;
                    RalsatraMessage selectedPathMessage = new RalsatraMessage(LogMessageKeys.FileDialog_SelectedPath_msg, this.SelectedPath);
                    this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Application, selectedPathMessage);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Determines whether this instance [can execute] close command.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>Returns false if [can execute] close command else true.</returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Cancel never depends on UNC or child-panel state, so the user can always leave the
            // dialog.
            if (result == MessageBoxResult.Cancel)
            {
                return base.OnCloseCommandCanExecute(result);
            }

            if (!this.IsUncTabSelected)
            {
                // An invalid child panel blocks OK on both tabs. ChildViewModel_PropertyChanged
                // re-raises CanExecute whenever the panel's IsViewModelValid changes.
                if (this.childDialogViewModel != null && !this.childDialogViewModel.IsViewModelValid)
                {
                    return false;
                }

                return base.OnCloseCommandCanExecute(result);
            }
            else
            {
                if (this.childDialogViewModel != null && !this.childDialogViewModel.IsViewModelValid)
                {
                    return false;
                }

                // On the UNC tab, OK is enabled only after a successful Test of the current text.
                // Any edit resets PathTested through ValidateUncPath(false).
                return this.ValidTestedPath;
            }
        }
        #endregion Protected Methods
    }
}
