using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using LogMessages = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys;
using ValidationResults = Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// Contract for instances that can act as the view model for 'Plate Selection' dialog containing collection of
    /// Plate Selection Selection Type which consist of Test Tube Racks and Plate.
    /// </summary>
    public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, IPlateSelectionViewModel
    {
        #region private methods

        /// <summary>
        /// CheckCSVFileValidations.
        /// </summary>
        private bool CheckCSVFileValidations()
        {
            CompositeRalsatraMessage compositemessage = new CompositeRalsatraMessage();
            // An empty error list returns true and shows no dialog. Otherwise all CSV errors are
            // merged into one message, logged to the audit log and shown once. The list is not
            // cleared here.
            if (this.Controller.CsvFileErrorMsg.Count > 0)
            {
                // The dialog is resolved from the container only when there are errors to show.
                IErrorDialogViewModel errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
                foreach (RalsatraMessageBase message in this.Controller.CsvFileErrorMsg)
                {
                    compositemessage.AppendMessage(message);
                }
                this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Audit, compositemessage);
                errorDialog.ShowError(compositemessage, Messages.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Selects the outputplate.
        /// </summary>
        /// <param name="selectedOutputPlate">The selected output plate.</param>
        /// <returns></returns>
        private LabwareTO SelectOutputplate(LabwareTO selectedOutputPlate)
        {
            // Only when 'None' is missing from the list and the caller passes a plate without a
            // name. 'None' is put at index 0 and becomes the selection, so a plate with a null
            // name is never added.
            if (!PlateSelectionTO.OutputPlate.Any(p => p.LabwareName == this.emptyOutputPlate.LabwareName) &&
                selectedOutputPlate != null && selectedOutputPlate.LabwareName == null)
            {
                // e.g., when you select a selectionType in the walkup, it will then copy the emptyLabware to the output-positions
                //       the output-plate is not null, but its labware-name is not equal to 'None'.
                // if labware-name == null => this is the step where we want to copy 'None' into the output positions
                PlateSelectionTO.OutputPlate.Insert(0, this.emptyOutputPlate);
                selectedOutputPlate = PlateSelectionTO.OutputPlate[0];
            }

            if (selectedOutputPlate != null)
            {
                // add the new selected plate to the list, e.g., when you scan-in or load a file.
                if (!PlateSelectionTO.OutputPlate.Any(p => p.LabwareName == selectedOutputPlate.LabwareName))
                {
                    PlateSelectionTO.OutputPlate.Insert(0, selectedOutputPlate);
                }

                // First() cannot throw here, because a plate with this name was ensured above. The
                // selection is the list entry with that name, which may be a different instance
                // from the argument.
                this.PlateSelectionTO.SelectedOutputPlate = PlateSelectionTO.OutputPlate.Where(
                    s => s.LabwareName == selectedOutputPlate.LabwareName).First();
            }
            else
            {
                // if all plates are present the we select the none plate
                PlateSelectionTO.OutputPlate.Insert(0, this.emptyOutputPlate);

                // assign it for new plate selection
                selectedOutputPlate = PlateSelectionTO.OutputPlate[0];
            }
            
            // we always add a qiapure-option in the output list, so that it will always be available.
            PlateSelectionTO.OutputPlate.Insert(PlateSelectionTO.OutputPlate.Count, this.qiaPureSample);

            return selectedOutputPlate;
        }

        /// <summary>
        /// PlateSelectionTO property changed event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        [SuppressMessage(
            "Microsoft.Globalization",
            "CA1309:UseOrdinalStringComparison",
            MessageId = "System.String.Compare(System.String,System.String,System.Globalization.CultureInfo,System.Globalization.CompareOptions)", Justification = "XY : required for comparing latin1 string.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "XY : Required.")]
        private void PlateSelectionTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Returns before the handler is detached. While a new output plate is being selected,
            // changes are not saved or validated here.
            if (this.isNewOutputPlateSelected == true)
            {
                return;
            }

            // Detach the handler while this method changes the transfer object, so setters such as
            // IsAutoDefineSamples or IsFileSelected do not call it again. It is attached again
            // only in SaveAndValidatePlateSelection, so every path after this line must reach the
            // call at the end.
            this.UnSubscribePlateSelectionTOPropertyChangedEvent();

            if (e.PropertyName == PropertyHelper.GetPropertyName<PlateSelectionTO>(t => t.IsNewOutputPlateSelected))
            {
                // clear all samples and pipetting data from the controller
                PlateSelectionTO.OutputPlateFile = null;
                // Output file changes drop the current assignments before the blocked CSV sample
                // list is reset.
                this.Controller.ClearPlateAssignment();

                //this will reset the blocked already sample csv file 
                this.Controller.ClearBlockedSampleListOfCSV();
                // Asks the page to recompute which controls are enabled.
                this.CallUpdatePageEnability = true;
            }

            if (e.PropertyName == PropertyHelper.GetPropertyName<PlateSelectionTO>(t => t.IsInputLoadSampleSelected) ||
                e.PropertyName == PropertyHelper.GetPropertyName<PlateSelectionTO>(t => t.IsInputSampleChecked))
            {
                // The input selection stays disabled while default input labware is used or the
                // input plate type is disabled.
                if (this.Controller.IsDefaultInputLabware || !this.PlateSelectionTO.IsInputPlateTypeEnabled)
                {
                    this.IsInputSelectionEnabled = false;
                }
                else
                {
                    this.IsInputSelectionEnabled = true;
                }
            }

            // remove the empty input plate once another plate is selected
            if (this.PlateSelectionTO.InputPlate.Contains(this.emptyInputPlate) &&
                (this.PlateSelectionTO.SelectedInputPlate != this.emptyInputPlate))
            {
                // The empty input plate is a placeholder. It is removed once a real plate is
                // selected, so it cannot be picked again.
                this.PlateSelectionTO.InputPlate.Remove(this.emptyInputPlate);
            }

            if (e.PropertyName == PropertyHelper.GetPropertyName<PlateSelectionTO>(t => t.SelectedInputPlate) &&
                this.PlateSelectionTO.SelectedInputPlate != null)
            {
                // Auto-define is switched off whenever a new input plate is chosen.
                this.PlateSelectionTO.IsAutoDefineSamples = false;

                // if multiple samples are present
                if (this.plateSelectionTO.IsFileSelected &&
                    this.PlateSelectionTO.SelectedInputPlate.DisplayName != this.emptyInputPlate.DisplayName &&
                    this.PlateSelectionTO.SelectedInputPlate.DisplayName != this.qiaPureSample.DisplayName)
                {
                    // create local sample list for defining
                    List<SampleTO> tempSampleList = new List<SampleTO>();
                    // Copy the samples before the list is cleared. The list is then rebuilt with
                    // one entry per plate position, and names come from this copy.
                    tempSampleList.AddRange(this.PlateSelectionTO.SampleList);

                    // Clear previous entries
                    this.PlateSelectionTO.SampleList.Clear();

                    // get samples from csv file and setisassigned properties for all samples
                    // from sample generation wizard
                    foreach (var pos in this.PlateSelectionTO.SelectedInputPlate.Positions)
                    {
                        SampleTO sample = new SampleTO
                        {
                            Name = string.Empty,
                            WellPosition = new Position
                            {
                                Label = pos.Position.Label.Replace(Messages.PlusSymbol, string.Empty),
                                Column = pos.Position.Column,
                                Row = pos.Position.Row,
                                PosX = pos.Position.PosX,
                                PosY = pos.Position.PosY
                            },
                            Description = string.Empty
                        };
                        // Old samples are matched on pos.ToString(), while the new label strips
                        // the plus symbol from the position label. If several samples share a
                        // label, the first one wins. A position with no match keeps an empty name
                        // and description.
                        var sampleTo = tempSampleList.Where(s => s.WellPosition.Label == pos.ToString()).FirstOrDefault();
                        if (sampleTo != null)
                        {
                            pos.Liquid = new Liquid { Name = sampleTo.Name, Concentration = sampleTo.Concentration };
                            sample.LiquidID = sampleTo.Name.Trim(new char[] { '"' });
                            sample.Name = sampleTo.Name.Trim(new char[] { '"' });
                            sample.Concentration = sampleTo.Concentration;
                            sample.Description = !string.IsNullOrEmpty(sampleTo.Description) ? sampleTo.Description : string.Empty;
                        }

                        this.PlateSelectionTO.SampleList.Add(sample);
                    }

                    // Reset the flag so the next input plate change does not map the file samples
                    // again. The handler is detached, so this setter does not call it.
                    this.plateSelectionTO.IsFileSelected = false;
                    //this will disable the IsinputSelectionEnabled property
                    this.IsInputSelectionEnabled = false;
                    //this will save the currenlty loaded csv sample display names
                    this.SetCurrentSampleList();
                }
                else if (!this.plateSelectionTO.IsFileSelected)
                {
                    // Samples are cleared only when isInputPlateChanged is set.
                    this.ClearSamples(e);
                }

                // Since there is no similar event handler to capture an event 'New tube rack positions selected'
                // here we are using 'For Reassigning the tuberacks while changing selected selection type' method
                this.Controller.ClearPlateAssignmentForInput();

                this.IsOutputPlateChanged = true;

                // and then validate the new tube-rack.
                this.Controller.RefreshSampleList(this.PlateSelectionTO);
            }

            if (e.PropertyName == PropertyHelper.GetPropertyName<PlateSelectionTO>(t => t.OutputPlateFile))
            {
                // A new output plate file makes the current plate assignment invalid.
                this.Controller.ClearPlateAssignment();
                this.IsOutputPlateChanged = true;
            }

            this.SaveAndValidatePlateSelection();
        }
        
        /// <summary>
        /// Subscribes the plate selection property chanegd event.
        /// </summary>
        private void SubscribePlateSelectionTOPropertyChangedEvent()
        {
            // The flag stops the handler from being attached twice, which would run each change
            // twice.
            if (!this.isPlateSelectionTOPropertyChangedEventSubscribed && this.PlateSelectionTO != null)
            {
                this.PlateSelectionTO.PropertyChanged += this.PlateSelectionTO_PropertyChanged;
                this.isPlateSelectionTOPropertyChangedEventSubscribed = true;
            }
        }

        /// <summary>
        /// Unsubscribes the plate selection property chanegd event.
        /// </summary>
        private void UnSubscribePlateSelectionTOPropertyChangedEvent()
        {
            if (this.PlateSelectionTO != null)
            {
                // Removing a handler that is not attached does nothing, so this can run at any
                // time. The flag is always reset here, so the next subscribe attaches it again.
                this.PlateSelectionTO.PropertyChanged -= this.PlateSelectionTO_PropertyChanged;
                this.isPlateSelectionTOPropertyChangedEventSubscribed = false;
            }
        }

        /// <summary>
        /// Clears the samples.
        /// </summary>
        /// <param name="e">Event argument.</param>
        private void ClearSamples(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertyHelper.GetPropertyName<PlateSelectionTO>(s => s.SelectedInputPlate) &&
                this.isInputPlateChanged)
            {
                this.Controller.ClearSampleList(this.PlateSelectionTO, this.isNewOutputPlateSelected);
            }
        }

        /// <summary>
        /// Saves and validates the plate selection.
        /// </summary>
        private void SaveAndValidatePlateSelection()
        {
            // Save first so that Validate checks the stored selection. Attach the handler only
            // after saving, so changes made while saving do not call it.
            this.Controller.SaveOrUpdatePlateSelection(this.PlateSelectionTO);
            this.SubscribePlateSelectionTOPropertyChangedEvent();
            this.Validate();
        }

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // Commands must exist before the view binds to them.
            this.DefineSampleCommand = new RalsatraCommand(this, this.OnDefineSampleCommandExecute, this.OnDefineSampleCommandCanExecute);
            this.LoadInputSampleFileCommand = new RalsatraCommand(this, this.OnLoadInputSampleFileCommandExecute, this.OnLoadInputSampleFileCommandCanExecute);
            this.ScanInInputPlateFileCommand = new RalsatraCommand(this, this.OnScanInInputPlateFileCommandExecute, this.OnScanInInputPlateFileCommandCanExecute);
            this.LoadOutputFileCommand = new RalsatraCommand(this, this.OnLoadOutputFileCommandExecute, this.OnLoadOutputFileCommandCanExecute);
            this.ScanOutputPlateFileCommand = new RalsatraCommand(this, this.OnScanOutputPlateFileCommandExecute, this.OnScanOutputPlateFileCommandCanExecute);
            this.SelectedPlateAutoDefineCommand = new RalsatraCommand(
                this,
                this.SelectedPlateAutoDefineCommandExecute,
                this.SelectedPlateAutoDefineCommandCanExecute);

            this.NewInputSampleSelectedCommand = new RalsatraCommand(this, this.OnNewInputSampleSelectedCommandExecute, this.OnNewInputSampleSelectedCommandCanExecute);
        }
        #endregion

        #region public methods

        /// <summary>
        /// Called when [define sample command execute].
        /// </summary>
        /// <param name="argument">The argument.</param>
        public void OnDefineSampleCommandExecute(EmptyCommandArgument argument)
        {
            // Create DefineSample File Dialog viewmodel and open
            var message = new RalsatraMessage(LogMessages.ButtonClicked_log, Labels.CreateNewSampleFile_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Audit, message);

            this.DefineSamples();
        }

        /// <summary>
        /// Called when [define sample command can execute].
        /// </summary>
        /// <param name="argument">The argument.</param>
        /// <returns></returns>
        public bool OnDefineSampleCommandCanExecute(EmptyCommandArgument argument)
        {
            // Defining samples is always allowed.
            return true;
        }

        #endregion
    }
}
