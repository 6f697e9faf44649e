/*
 * Resets and auto-names samples, ties the plate selection step into undo, and validates the page.
 * DefineAutoSamples fills the sample list from the controller when it is empty, clears every
 * sample's fields, and can give each one a numbered name. OnUndoStart sets _isUndoInProcess when a
 * PlateSelectionTO undo begins, and ChangeComplete records no undo items while that flag is set.
 * OnUndoEnd re-links the selected plates, saves, clears the flag, notifies listeners and validates
 * again. CheckValidation, run by the validation framework, sets IsPageValid and IsSamplesValid
 * from the controller's loaded plate selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Undo;
using DraviTec.CoreApp.Infrastructure.Undo.Events;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreApp.ObjectModel;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, IPlateSelectionViewModel
    {
        #region Methods

        /// 
        /// Clears the sample data and optionally assigns automatic sample names.
        ///
        /// 
        /// Loads the samples of the selected input plate when no samples are defined yet.
        /// 
        private void DefineAutoSamples(bool isAutoDefineSamples)
        {
            // Numbers already given out; each one stops the while loop below from reusing it, so
            // three samples get 1, 2 and 3.
            List<int> samplesName = new List<int>();
            // Samples are loaded from the selected input plate only when none exist; existing
            // samples are kept and reset below.
            if (PlateSelectionTO.SampleList.Count == 0)
            {
                PlateSelectionTO.SampleList.Clear();

                IRalsatraObservableList<SampleTO> objSampleTOList = Controller.LoadSampleTOList(PlateSelectionTO.SelectedInputPlate);

                PlateSelectionTO.SampleList.AddRange(objSampleTOList);
            }

            // Every sample loses its concentration, description and name, so with auto-define off
            // all names end up empty.
            List<SampleTO> allSamples = PlateSelectionTO.SampleList.ToList();
            int sampleName = 1;
            for (int index = 0; index < allSamples.Count(); index++)
            {
                SampleTO objSampletTO = allSamples.ElementAt(index);
                objSampletTO.Concentration = null;
                objSampletTO.Description = string.Empty;
                objSampletTO.Name = string.Empty;
        
                if (isAutoDefineSamples)
                {
                    while (samplesName.Contains(sampleName))
                    {
                        sampleName++;
                    }
                    samplesName.Add(sampleName);
                    // The name comes from a localized label format with the number as its
                    // argument, using the current culture.
                    objSampletTO.Name = StringFormatter.Format(CultureInfo.CurrentCulture, Labels.PlateSelection_AutoDefineSampleName, sampleName);
                }
            }
            // The controller is handed the changed list so it can refresh the samples.
            Controller.RefreshSampleList(PlateSelectionTO);
        }

        /// 
        /// Implement CanExecute method for ScanOutputPlateFileCommand.
        ///
        /// 
        /// Returns true to enable the ScanOutputPlateFileCommand.
        /// 
        public bool OnScanOutputPlateFileCommandCanExecute(EmptyCommandArgument obj)
        {
            // Always enabled.
            return true;
        }

        private bool SelectedPlateAutoDefineCommandCanExecute(EmptyCommandArgument args)
        {
            // Always enabled.
            return true;
        }

        /// 
        /// Re evaluate all commands
        /// 
        /// 
        /// Re evaluate all commands
        /// 
        protected override void ReevaluateCommandsCanExecute()
        {
            // Adds nothing to the base re-evaluation.
            base.ReevaluateCommandsCanExecute();
        }

        /// 
        /// When undo opertion is going to perform  this event is been handled.
        /// 
        /// event arguments
        private void OnUndoStart(StartUndoEventArgs args)
        {
            // Undo events are ignored while no experiment is active.
            if (!Controller.IsActiveExperiment)
            {
                return;
            }

            // Only undo of a PlateSelectionTO sets the flag, which keeps ChangeComplete from
            // recording the changes the undo itself makes.
            if (args.UndoType == typeof(UndoItem<PlateSelectionTO>))
            {
                _isUndoInProcess = true;
            }
        }

        /// 
        /// When undo opertion finished  this event is been handled.
        /// 
        /// event arguments
        private void OnUndoEnd(EndUndoEventArgs args)
        {
            if (!Controller.IsActiveExperiment)
            {
                return;
            }

            if (args.UndoType == typeof(UndoItem<PlateSelectionTO>))
            {
                // Set the IsValidationRequired true. When we undo, all the data has to be validated like a fresh new plateselection step
                _currentPlateSelectionTO.IsValidationRequired = true;
                this.ReevaluateCommandsCanExecute();
                // The restored state becomes the new baseline, so the next ChangeComplete compares
                // against it and not against the state before the undo.
                _oldPlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();

                //Assigning new instance to avoid cloning.
                if (_currentPlateSelectionTO.SelectedInputPlate != null)
                {
                    // First needs InputPlate to hold a plate with the same LabwareName, otherwise
                    // it throws.
                    PlateSelectionTO.SelectedInputPlate = PlateSelectionTO.InputPlate.Where(t => t.LabwareName == PlateSelectionTO.SelectedInputPlate.LabwareName).First();
                }

                // Assigning new instance to avoid cloning.
                if (PlateSelectionTO.SelectedOutputPlate != null)
                {
                    PlateSelectionTO.SelectedOutputPlate = PlateSelectionTO.OutputPlate.Where(t => t.LabwareName == PlateSelectionTO.SelectedOutputPlate.LabwareName).First();
                }

                // The restored selection is saved while the undo flag is still set.
                Controller.SaveOrUpdatePlateSelection(PlateSelectionTO);
                // From here on, changes are recorded as undo items again.
                _isUndoInProcess = false;
                OnPropertyChanged("PlateSelectionTO");
                // Announces this step as the active one.
                _eventAggregator.GetEvent<ActivateStepEvent>().Publish(new ActivateStepEventArgs(this));
                // Input selection is enabled when the controller does not use the default input
                // labware, or when the selected input plate has the default plate's display name.
                IsInputSelectionEnabled = ((!Controller.IsDefaultInputLabware) || (PlateSelectionTO.SelectedInputPlate != null && PlateSelectionTO.SelectedInputPlate.DisplayName == _defaultInputPlateLabwareTO.DisplayName));
                Validate();
            }
        }

        /// 
        /// See if PlateSelectionTO has changed
        /// if it has -> create Undo item
        /// 
        public void ChangeComplete()
        {
            // A new undo item is recorded only if the current state differs in depth from the last
            // snapshot and no undo is running; the item holds both states, this view's name and
            // the container.
            if (!_currentPlateSelectionTO.DeepEquals(_oldPlateSelectionTO) && !_isUndoInProcess)
            {
                UndoItem<PlateSelectionTO> undoItem = new UndoItem<PlateSelectionTO>(_currentPlateSelectionTO, _oldPlateSelectionTO, ViewNames.PlateSelectionView, Container);

                Controller.UndoManager.AddUndoItem(undoItem);

                // The snapshot moves forward so each undo item covers one change.
                _oldPlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// 
        /// Checks samples validation
        /// This method is triggered automatic by validation framework
        /// Code validation is not used as samples are dynamically added
        /// 
        /// 
        /// result of validation executing
        ///  
        [SelfValidation]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "results", Justification = "RB : Validation results not required ")]
        public void CheckValidation(ValidationResults results)
        {
            // A disabled view or page counts as valid, and the samples are not checked.
            if (!IsViewEnabled || !IsPageEnabled)
            {
                IsPageValid = true;
                return;
            }

            // The outcome is not reported through results; it is given only through IsPageValid
            // and IsSamplesValid.
            results = new ValidationResults();
            // With no loaded plate selection, isValid stays false, the page is invalid, and
            // IsSamplesValid keeps its old value.
            bool isValid = false;
            if (IsPageEnabled)
            {
                if (Controller.LoadedPlateSelectionTO != null)
                {
                    isValid = Controller.LoadedPlateSelectionTO.IsValid();
                    UpdateLoadedPlateSelectionTO();
                    // Checked again after UpdateLoadedPlateSelectionTO, before the samples are
                    // read.
                    if (Controller.LoadedPlateSelectionTO != null)
                    {
                        // Samples fail if every name is empty, which includes an empty list, if
                        // any sample fails its own validation, or if any current sample has no
                        // name.
                        if (Controller.LoadedPlateSelectionTO.SampleList.All(s => string.IsNullOrEmpty(s.Name)) ||
                            Controller.LoadedPlateSelectionTO.SampleList.Any(s => !s.IsValid()) ||
                            Controller.LoadedPlateSelectionTO.CurrentSampleList.Any(s => string.IsNullOrEmpty(s.Name)))
                        {
                            IsSamplesValid = false;
                            isValid = false;
                        }
                        else
                        {
                            // The samples pass, but isValid keeps the result of the plate
                            // selection's own IsValid.
                            IsSamplesValid = true;
                        }
                    }
                    else
                    {
                        IsSamplesValid = false;
                        isValid = false;
                    }
                }
            }
            IsPageValid = isValid;
        }

        /// <summary>
        /// Validation stays on whatever the page state.
        /// </summary>
        protected override bool IsValidationActive()
        {
            // Validation should always be active.
            return true;
        }
        #endregion

        #region Overriden Properties

        ///  Allows navigating directly to this page of the wizard.
        /// 
        /// true
        /// 
        public override bool CanNavigateDirectlyToPage
        {
            // The wizard may jump straight to this page.
            get
            {
                return true;
            }
        }

        /// Override asbtract property
        /// 
        /// Override asbtract property
        ///
        public override string StepLabel
        {
            // The step label is the display name.
            get
            {
                return this.DisplayName;
            }
        }

        #endregion
    }
}
