namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel.Experiments;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.Events;

    /// <summary>
    /// The members the wizard's pieces use for the experiment, its file dialogs and its step pages
    /// that none of them declares. The step pages go by further names: setup (tablet page),
    /// plate selection (plate setup), plate assignment (sample setup), worktable (result page).
    /// </summary>
    public partial class ExperimentWizardViewModel
    {
        #region The step pages under further names

        private SetupViewModel TabletPageViewModel
        {
            get { return this.setupVM as SetupViewModel; }
        }

        private PlateSelectionViewModel PlateSetupPageViewModel
        {
            get { return this.plateSelectionVM as PlateSelectionViewModel; }
        }

        private PlateSelectionViewModel _saveWorkTableViewModel
        {
            get { return this.plateSelectionVM as PlateSelectionViewModel; }
        }

        private PlateAssignmentViewModel SampleSetupPageViewModel
        {
            get { return this.plateAssignmentVM as PlateAssignmentViewModel; }
        }

        private PlateAssignmentViewModel _chemistryWorktableViewModel
        {
            get { return this.plateAssignmentVM as PlateAssignmentViewModel; }
        }

        private WorkTableViewModel ResultPageViewModel
        {
            get { return this.workTableVM as WorkTableViewModel; }
        }

        private RunViewModel _runManager
        {
            get { return this.runVM as RunViewModel; }
        }

        #endregion

        #region The services under further names

        private IGlobalVariableService RunState
        {
            get { return this.instrumentService; }
        }

        /// <summary>
        /// Gets the dialog the user chose the file to save in (the save dialog of Save and Save As).
        /// </summary>
        private IExtendedSaveFileDialogViewModel SelectFileDialog
        {
            get { return this.saveFileDialogViewModel; }
        }

        #endregion

        #region The experiment

        /// <summary>
        /// Gets or sets the name of an experiment that has not been saved yet.
        /// </summary>
        public string ExperimentName
        {
            get
            {
                return this.experimentName;
            }

            set
            {
                this.experimentName = value;
                OnPropertyChanged("ExperimentName");
            }
        }

        /// <summary>
        /// Gets the instrument the core engine reported connected when the experiment was loaded.
        /// </summary>
        public Instrument InstrumentConnectionStatus
        {
            get { return this.instrument; }
            private set { this.instrument = value; }
        }

        /// <summary>
        /// Gets the experiment of the controller, whose description is saved with it.
        /// </summary>
        private Experiment ExperimentDescription
        {
            get { return this.qcht.CurrentExperiment; }
        }

        /// <summary>
        /// Gets a value indicating whether the experiment may still be edited and run: a new one,
        /// or one created from a file or a template (not one reopened to resume a run).
        /// </summary>
        private bool newExperimentFromExisting
        {
            get { return this.IsEditExperimentMiscellaneous; }
        }

        #endregion

        #region Saving through the file dialogs

        /// <summary>
        /// Prepares the save dialog's path validation: before the dialog opens
        /// (<paramref name="isPathValidationEnabled"/> false) no path has been chosen yet; once it
        /// closes with OK the chosen path stands validated.
        /// </summary>
        private void SetSaveViewModelProperties(bool isPathValidationEnabled)
        {
            this.IsFilePathValidated = isPathValidationEnabled;
            if (!isPathValidationEnabled)
            {
                this.FileDialogValidationArgs = null;
            }
        }

        /// <summary>
        /// Records whether the Save As dialog closed with a file chosen.
        /// </summary>
        private void UpdateSaveAsFileSelection(bool isFileSelected)
        {
            this.IsFilePathValidated = isFileSelected;
        }

        /// <summary>
        /// Returns whether the Save As dialog closed with a file chosen.
        /// </summary>
        private bool IsSaveAsValidated()
        {
            return this.IsFilePathValidated;
        }

        /// <summary>
        /// Returns whether the save comes from the Save As dialog, whose selected filter tells
        /// an experiment from a template.
        /// </summary>
        private bool IsSaveAs()
        {
            return this.extendedSaveFileDialogViewModel is FileDialogViewModel;
        }

        /// <summary>
        /// Returns whether the experiment has a file: it was saved before, or the path chosen in
        /// the save dialog has not been marked invalid by a failed save.
        /// </summary>
        private bool ReviewCompleted()
        {
            return this.IsSaved || (this.FileDialogValidationArgs != null && this.FileDialogValidationArgs.IsPathValid);
        }

        /// <summary>
        /// Hands the path the user chose in a save dialog on to the save that follows: its
        /// validation arguments are kept, so that a failed save can keep the dialog open.
        /// </summary>
        private void PublishAuditTrailMessage(ValidateFileDialogSelectedPathEventArgs args)
        {
            this.FileDialogValidationArgs = args;
        }

        /// <summary>
        /// Returns the validation arguments of the path chosen in the save dialog.
        /// </summary>
        private ValidateFileDialogSelectedPathEventArgs GetSaveFileDialogViewModel()
        {
            return this.FileDialogValidationArgs;
        }

        /// <summary>
        /// Returns the validation arguments of the path chosen in the Save As dialog.
        /// </summary>
        private ValidateFileDialogSelectedPathEventArgs GetValidatablePath()
        {
            return this.FileDialogValidationArgs;
        }

        #endregion

        #region State no piece declares

        private bool DeckSetupFinished;
        private bool EluenCartFinished;
        private bool EluenCartSkipped;

        #endregion
    }
}
