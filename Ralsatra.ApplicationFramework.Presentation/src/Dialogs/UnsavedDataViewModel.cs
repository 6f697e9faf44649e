using System.Collections.Generic;
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// Modal dialog that lists pending unsaved changes and asks the operator whether to proceed
    /// with logout, lock or exit.
    /// </summary>
    public class UnsavedDataViewModel : ModalDialogViewModelBase, IUnsavedDataViewModel
    {
        #region Member Variables

        private readonly List<string> unsavedChanges;
        private string warningMessage;

        #endregion

        #region Constructor

        public UnsavedDataViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher) : base(container, dispatcher, componentDispatcher)
        {
            CreateLocalCommands();

            DisplayName = "UnsavedDataViewModel";
            this.unsavedChanges = new List<string>();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Executed when the CloseCommand is executed
        /// </summary>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Closing is always allowed, whatever result the command carries.
            Close();
        }

        /// <summary>
        /// Returns true when the CloseCommand is executable
        /// </summary>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// List of unsaved changes
        /// </summary>
        public List<string> UnsavedChanges
        {
            get { return this.unsavedChanges; }
        }

        /// <summary>
        /// Warning message string to be shown in the dialog
        /// </summary>
        public string WarningMessage
        {
            get { return warningMessage; }
            set
            {
                // Raises the change notification only on an actual change, so setting the same
                // text repeatedly does not refresh the binding.
                if (this.warningMessage != value)
                {
                    this.warningMessage = value;
                    OnPropertyChanged("WarningMessage");
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Ask the UI to show the dialog and returns a result whether 
        /// the user confirms to proceed or cancels the Task
        /// </summary>
        /// <param name="unsavedChanges">List of Unsaved Changes</param>
        /// <param name="unsavedChangesAccessedFrom">Gives the information from where the list of unsaved changes has been called</param>
        public MessageBoxResult ShowDialog(List<string> unsavedChanges, UnsavedChangesCaller unsavedChangesAccessedFrom)
        {
            // The list is reused across calls, so it is cleared before copying in the caller's
            // items; without this, entries from an earlier showing would remain. An empty input
            // list shows the dialog with no entries.
            UnsavedChanges.Clear();
            UnsavedChanges.AddRange(unsavedChanges);

            // For a caller value other than Logout, Lock or Exit, WarningMessage keeps whatever
            // text the previous call set.
            if (unsavedChangesAccessedFrom == UnsavedChangesCaller.Logout)
            {
                WarningMessage = Messages.UnsavedDataDialogView_Logout_ErrorMessage;
            }
            else if (unsavedChangesAccessedFrom == UnsavedChangesCaller.Lock)
            {
                WarningMessage = Messages.UnsavedDataDialogView_Lock_ErrorMessage;
            }
            else if (unsavedChangesAccessedFrom == UnsavedChangesCaller.Exit)
            {
                WarningMessage = Messages.UnsavedDataDialogView_Exit_ErrorMessage;
            }

            // Blocks until the dialog closes and returns the operator's choice to the caller.
            return ShowModal();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes and creates the local commands on this ViewModel.
        /// </summary>
        private void CreateLocalCommands()
        {
        }

        #endregion

        #region Protected methode

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion
    }
}
