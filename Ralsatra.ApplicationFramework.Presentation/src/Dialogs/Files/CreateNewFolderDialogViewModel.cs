/*
 * Runs a modal dialog that asks for a folder name and creates that folder under a parent path.
 * ShowDialog stores the parent, clears the previous result and builds a fresh FolderNameContext
 * whose length limit comes from the parent path, then shows the dialog. The close command does the
 * work: OK validates the name, refuses a folder that already exists and creates it, and each
 * failure shows an error and leaves the dialog open. Any other result just closes.
 * CreatedFolderPath is set only when the folder was created.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using static Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// Asks for the name of a new folder and creates it in the given parent folder. The name is
    /// checked by <see cref="FolderNameContext"/>; its length is limited so that the new
    /// folder's path stays within the longest folder path Windows accepts.
    /// </summary>
    public class CreateNewFolderDialogViewModel : ModalDialogViewModelBase, ICreateNewFolderDialogViewModel
    {
        /// <summary>
        /// Longest folder path accepted; ShowDialog derives the name length limit from it.
        /// </summary>
        private const int MaxDirectoryPathLength = 247;
        private string parentPath;
        private FolderNameContext folderNameContext;

        public CreateNewFolderDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            this.DisplayName = "CreateNewFolderDialogViewModel";
        }

        /// <summary>The name the user enters, with its validation.</summary>
        public FolderNameContext FolderNameContext
        {
            get { return this.folderNameContext; }
            private set
            {
                this.folderNameContext = value;
                OnPropertyChanged("FolderNameContext");
            }
        }

        public string CreatedFolderPath { get; private set; }

        public MessageBoxResult ShowDialog(string parentPath)
        {
            this.parentPath = parentPath;
            this.CreatedFolderPath = null;
            // Example: the parent C:\Data (7 characters) allows 247 - 7 - 1 = 239 characters for
            // the name, the 1 being the separator Path.Combine inserts. Math.Max keeps the limit
            // at 0 for parents of 247 or more characters. parentPath must not be null.
            this.FolderNameContext = new FolderNameContext(Math.Max(0, MaxDirectoryPathLength - parentPath.Length - 1));
            return ShowModal();
        }

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Cancel or any other non-OK result closes without validating, leaving
            // CreatedFolderPath null.
            if (result != MessageBoxResult.OK)
            {
                Close();
                return;
            }

            // Only the first validation message is shown.
            var validationResults = ValidationFactory.CreateValidator(typeof(FolderNameContext)).Validate(this.FolderNameContext);
            if (!validationResults.IsValid)
            {
                this.ShowError(new FixedValueRalsatraMessage(validationResults.First().Message));
                return;
            }

            string folderPath = Path.Combine(this.parentPath, this.FolderNameContext.FolderName.Trim());
            // Checked beforehand because Directory.CreateDirectory does not fail for a folder that
            // already exists.
            if (Directory.Exists(folderPath))
            {
                this.ShowError(new RalsatraMessage(MessageKeys.SaveFileDialog_DirectoryAlreadyExists_msg, folderPath));
                return;
            }

            // Only IO and access errors become a message; any other exception leaves the method.
            try
            {
                Directory.CreateDirectory(folderPath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                this.ShowError(new RalsatraMessage(MessageKeys.SaveFileDialog_CannotCreateNewFolder, folderPath));
                return;
            }

            this.CreatedFolderPath = folderPath;
            Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        private void ShowError(RalsatraMessageBase message)
        {
            // The close command's result is taken back, so an error leaves the dialog open.
            this.DialogResult = MessageBoxResult.None;
            Container.Resolve<IErrorDialogViewModel>().ShowError(message, Labels.CreateNewfolderDialog_NewFolder_lbl);
        }
    }
}
