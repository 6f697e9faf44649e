/*
 * Lets the user scan a plate barcode for the input or output plate, then loads the matching plate
 * file from a plate directory. A rack file whose plate ID equals the barcode is preferred;
 * otherwise a CSV file named after the barcode is used. For the input plate, a valid CSV also
 * rebuilds the labware list, samples and plate assignments, then saves and validates the
 * selection. The file also toggles auto-defined samples, asking for confirmation when assignments
 * depend on the input plate, and resets input state when a new input sample is chosen. Each path
 * that shows the file-not-found error also calls ActivateUndoManager.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.Configuration;
using System.Text.RegularExpressions;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.DataExchange.Interfaces;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.ObjectModel.Settings.User;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, PlateSelection.IPlateSelectionViewModel
    {
        /// <summary>
        /// Implements Command binding for Input Plate Scanner
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "AB:Needed")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "cd:Needed")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "EF:Needed")]
        public void OnScanInInputPlateFileCommandExecute(EmptyCommandArgument argument)
        {
            // Logs the button click with the scan label before any dialog opens, so the log shows
            // the attempt even if the user cancels.
            RalsatraMessage ralsatraMessage = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.PlateSelection_InputPlate_ScanLabware_lbl);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, ralsatraMessage);

            // External sample is not Selected now
            PlateSelectionTO.IsInputNewSampleSelected = false;

            // A new barcode dialog view model is resolved from the container on every click; if
            // the user cancels, nothing below runs and the page state is left as it was, apart
            // from the flag reset above.
            IPlateBarcodeDialogViewModel dialogViewModel = Container.Resolve<IPlateBarcodeDialogViewModel>();

            //get plate file name (rackId) from user
            if (dialogViewModel.ShowDialog(Labels.PlateSelection_ScanPlate_TitleScanPlateBarcode_lbl) == MessageBoxResult.OK)
            {
                // The scanned barcode is used three ways: as a regex for the file search, as the
                // exact plate ID to match, and as the base name of the fallback CSV file.
                InputFileName = dialogViewModel.FileName;
                List<PlateFileInfo> fileList = new List<PlateFileInfo>();
                string directoryPath = string.Empty;
                // Takes the first configured directory of type Input, or null if none is
                // configured.
                var inputDirectory = Controller.PluginSettings.StandardDirectoryList.Where(p => p.DirectoryType == DraviTec.CoreApp.ObjectModel.Settings.User.DirectoryType.Input).FirstOrDefault();

                // If the Input directory is missing or does not exist, directoryPath stays empty.
                // Unlike the output scan, there is no fallback directory here.
                if (inputDirectory != null && Directory.Exists(inputDirectory.DirectoryPath))
                {
                    directoryPath = inputDirectory.DirectoryPath;
                }

                // Directory.Exists returns false for an empty string, so a missing Input directory
                // ends up in the error branch at the bottom.
                if (Directory.Exists(directoryPath))
                {
                    try
                    {
                        IRackFileService rackFileService = Container.Resolve<IRackFileService>();
                        // The barcode text is passed as a regex pattern. An invalid pattern
                        // throws, and the catch below reports it as file not found.
                        fileList = rackFileService.FindPlateFiles(new Regex(InputFileName), directoryPath, Constants.PLATE_FILE_SEARCH_PATTERN);
                        // For a barcode "P01" this is the full path of "P01" plus the CSV
                        // extension constant inside directoryPath.
                        string csvInputFileName = Path.GetFullPath(Path.Combine(directoryPath, InputFileName + Constants.CSV_FILE_EXTENTION));
                        // The regex search only narrows the candidates; the helper below requires
                        // exact plate ID equality. If it finds a file, the rack file wins over any
                        // CSV file with the same name.
                        string rackFileName = GetPlateFileFromPlateID(fileList, InputFileName);

                        //check if the file with rackId required is available in the path.
                        if (!string.IsNullOrEmpty(rackFileName))
                        {
                            LoadRackFileForInputPlate(Path.Combine(directoryPath, rackFileName));
                        }
                        else if (File.Exists(csvInputFileName))
                        {
                            // Loads the CSV samples into the selection object before validating
                            // them. If CheckCSVFileValidations fails, nothing else happens and no
                            // error is shown here.
                            Controller.AddSampleTO(Path.Combine(directoryPath, InputFileName + Constants.CSV_FILE_EXTENTION), plateSelectionTO);
                            if (CheckCSVFileValidations())
                            {
                                // A CSV load replaces any rack file, so the rack file references
                                // are cleared and each position's padding and identity are reset.
                                PlateSelectionTO.InputPlateFile = null;
                                PlateSelectionTO.InputPlateFileName = null;
                                PlateSelectionTO.SelectedInputPlate.Positions.ToList().ForEach(p => p.Padding = new Xceed.Wpf.Toolkit.PropertyGrid.PaddingInfo());
                                PlateSelectionTO.SelectedInputPlate.Positions.ToList().ForEach(p => p.Identity = string.Empty);
                                // Two branches: the CSV was loaded onto the default input labware,
                                // or onto some other labware.
                                if (this.PlateSelectionTO.SelectedInputPlate.LabwareName == this.defaultInputSelection.LabwareName)
                                {
                                    // Puts the default labware back at the head of the list if it
                                    // is missing, so the First() call below finds a match.
                                    if (!this.PlateSelectionTO.InputPlate.Any(p => p.LabwareName == this.defaultInputSelection.LabwareName))
                                    {
                                        this.PlateSelectionTO.InputPlate.Insert(0, this.defaultInputSelection);
                                    }
                                    this.plateSelectionTO.IsFileSelected = true;
                                    // Reselects the default entry from the list by LabwareName,
                                    // which makes the list entry itself the selected item.
                                    this.PlateSelectionTO.SelectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => (p.LabwareName == this.defaultInputSelection.LabwareName)).First();
                                    this.Controller.IsDefaultInputLabware = false;
                                    IsInputSelectionEnabled = true;
                                }
                                else
                                {
                                    // Keeps a reference to the selected labware before the list is
                                    // changed, because the removal below may take out the selected
                                    // entry.
                                    var selectedLabware = PlateSelectionTO.SelectedInputPlate;
                                    if (PlateSelectionTO.InputPlate.Any(p => p.LabwareName == defaultInputSelection.LabwareName))
                                    {
                                        // Only runs when the default labware is in the list. It
                                        // removes the first entry whose display name equals the
                                        // selected one, and the selected labware is then appended
                                        // again.
                                        PlateSelectionTO.InputPlate.Remove(PlateSelectionTO.InputPlate.Where(l => l.DisplayName == PlateSelectionTO.SelectedInputPlate.DisplayName).First());
                                    }
                                    this.PlateSelectionTO.InputPlate.Add(selectedLabware);
                                    this.plateSelectionTO.IsFileSelected = true;
                                    // add the selected labware at the end of list.
                                    this.PlateSelectionTO.SelectedInputPlate = PlateSelectionTO.InputPlate.Where((LabwareTO l) => { return l.LabwareName == selectedLabware.LabwareName; }).First();
                                    // Order matters here. Old samples and input assignments are
                                    // cleared before DefineSamples builds new ones, and the list
                                    // is refreshed and downstream assignments cleared before the
                                    // selection is saved and validated.
                                    Controller.ClearSampleList(PlateSelectionTO, false);
                                    Controller.ClearPlateAssignmentForInput();
                                    DefineSamples();
                                    Controller.RefreshSampleList(PlateSelectionTO);
                                    Controller.ClearPlateAssignment();
                                    Controller.SaveOrUpdatePlateSelection(PlateSelectionTO);
                                    Validate();
                                }
                            }
                        }
                        else
                        {
                            // Neither a matching rack file nor a CSV file was found.
                            RalsatraMessage fileNotFoundMessage = new RalsatraMessage(ErrorMessages.MessageKeys.FileNotFound);
                            this.Container.Resolve<IErrorDialogViewModel>().ShowError(fileNotFoundMessage, Messages.Error);
                            this.Controller.ActivateUndoManager();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from resolving the service, searching, or loading is
                        // logged and shown as file not found, followed by ActivateUndoManager as
                        // on the other error paths.
                        this.GetLogger().Log(RalsatraLogCategory.User, ex);
                        RalsatraMessage fileNotFoundMessage = new RalsatraMessage(ErrorMessages.MessageKeys.FileNotFound);
                        this.Container.Resolve<IErrorDialogViewModel>().ShowError(fileNotFoundMessage, Messages.Error);
                        this.Controller.ActivateUndoManager();
                    }
                }
                else
                {
                    // return error as directory doesn't exist
                    RalsatraMessage fileNotFoundMessage = new RalsatraMessage(ErrorMessages.MessageKeys.FileNotFound);
                    this.Container.Resolve<IErrorDialogViewModel>().ShowError(fileNotFoundMessage, Messages.Error);
                    this.Controller.ActivateUndoManager();
                }
            }
            // User canceled plate scan
        }

        /// <summary>
        /// Returns the FileName of the first entry whose PlateId equals plateId exactly
        /// (case-sensitive string equality), or an empty string if none matches. For example,
        /// entries with IDs "P01" and "P012" and a plateId of "P01" yield the first entry's file
        /// name. Callers treat the empty string as "no rack file".
        /// </summary>
        private string GetPlateFileFromPlateID(List<PlateFileInfo> fileList, string plateId)
        {
            var matchfile = fileList.Where(rackFile => rackFile.PlateId == plateId).FirstOrDefault();
            if (matchfile != null)
            {
                return matchfile.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Input Plate Scanner
        /// </summary>
        public bool OnScanInInputPlateFileCommandCanExecute(EmptyCommandArgument argument)
        {
            // The input scan command is always enabled; the checks happen inside the execute
            // handler.
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "cd:Needed")]
        public void OnScanOutputPlateFileCommandExecute(EmptyCommandArgument argument)
        {
            // Mirrors the input scan for the output plate. The differences are a fallback
            // directory chain and loading through the output rack and CSV helpers.
            RalsatraMessage ralsatraMessage = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.PlateSelection_OutputPlate_ScanLabware_lbl);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, ralsatraMessage);

            // External sample is not Selected now
            PlateSelectionTO.IsNewOutputPlateSelected = false;
            
            IPlateBarcodeDialogViewModel plateBarcodeDlgViewModel = Container.Resolve<IPlateBarcodeDialogViewModel>();

            // Get plate file name(rackId) from user
            if (plateBarcodeDlgViewModel.ShowDialog(Labels.PlateSelection_ScanPlate_TitleScanPlateBarcode_lbl) == MessageBoxResult.OK)
            {
                OutputFileName = plateBarcodeDlgViewModel.FileName;
                // The AppSettings value is read here but only used when the Input directory is
                // unavailable.
                string configDir = ConfigurationManager.AppSettings[Constants.SCAN_RESULT_DEFAULT_DIRECTORY];

                List<PlateFileInfo> fileList = new List<PlateFileInfo>();
                string directoryPath = string.Empty;
                var inputDirectory = Controller.PluginSettings.StandardDirectoryList.Where(p => p.DirectoryType == DraviTec.CoreApp.ObjectModel.Settings.User.DirectoryType.Input).FirstOrDefault();

                // Directory choice, in order: the existing Input directory, then a rooted
                // configured path, then a default folder under the current working directory.
                // Path.IsPathRooted returns false for a missing (null) setting, so that case uses
                // the last option.
                if (inputDirectory != null && Directory.Exists(inputDirectory.DirectoryPath))
                {
                    directoryPath = inputDirectory.DirectoryPath;
                }
                else if (Path.IsPathRooted(configDir))
                {
                    // Path.Combine with a single argument returns that path unchanged.
                    directoryPath = Path.Combine(configDir);
                }
                else
                {
                    directoryPath = Path.Combine(Directory.GetCurrentDirectory(), Constants.SCAN_RESULT_DEFAULT_FOLDER_NAME);
                }

                // The rooted configured path and the working-directory folder are not checked for
                // existence above, so this check can still send the user to the directory error.
                if (Directory.Exists(directoryPath))
                {
                    try
                    {
                        IRackFileService rackFileService = Container.Resolve<IRackFileService>();
                        fileList = rackFileService.FindPlateFiles(new Regex(OutputFileName), directoryPath, Constants.PLATE_FILE_SEARCH_PATTERN);
                        string csvOutputFileName = Path.GetFullPath(Path.Combine(directoryPath, OutputFileName + Constants.CSV_FILE_EXTENTION));
                        string plateFileName = GetPlateFileFromPlateID(fileList, OutputFileName);

                        //check if the file with rackId required is available in the path.
                        if (!string.IsNullOrEmpty(plateFileName))
                        {
                            // The output rack file takes priority over a CSV file, as with the
                            // input scan.
                            LoadRackFileForOutput(Path.Combine(directoryPath, plateFileName));
                        }
                        else if (File.Exists(csvOutputFileName))
                        {
                            LoadCSVFileForOutput(Path.Combine(directoryPath, OutputFileName + Constants.CSV_FILE_EXTENTION));
                        }
                        else
                        {
                            // return error as file doesn't exist
                            RalsatraMessage fileNotFoundMessage = new RalsatraMessage(ErrorMessages.MessageKeys.FileNotFound);
                            this.Container.Resolve<IErrorDialogViewModel>().ShowError(fileNotFoundMessage, Messages.Error);
                            this.Controller.ActivateUndoManager();
                        }
                    }
                    catch (Exception ex)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.User, ex);
                        RalsatraMessage fileNotFoundMessage = new RalsatraMessage(ErrorMessages.MessageKeys.FileNotFound);
                        this.Container.Resolve<IErrorDialogViewModel>().ShowError(fileNotFoundMessage, Messages.Error);
                        this.Controller.ActivateUndoManager();
                    }
                }
                else
                {
                    // return error as directory doesn't exist
                    RalsatraMessage fileNotFoundMessage = new RalsatraMessage(ErrorMessages.MessageKeys.FileNotFound);
                    this.Container.Resolve<IErrorDialogViewModel>().ShowError(fileNotFoundMessage, Messages.Error);
                    this.Controller.ActivateUndoManager();
                }
            }
            //User canceled plate selection
        }

        /// <summary>
        /// Applies the current auto-define flag to the selected input plate. It does nothing when
        /// no input plate is selected.
        /// </summary>
        private void SelectedPlateAutoDefineCommandExecute(EmptyCommandArgument args)
        {
            if (PlateSelectionTO.SelectedInputPlate != null)
            {
                //If upstream assignment, get confirmation from user to remove downstream assignments
                if (this.Controller.IsInputPlateUsedByAssignment())
                {
                    // The flag is inverted before asking. If the user declines, it stays inverted
                    // and the undo manager is activated. On OK it is inverted back: for example,
                    // true on entry becomes false during the dialog and true again before
                    // DefineAutoSamples.
                    PlateSelectionTO.IsAutoDefineSamples = !PlateSelectionTO.IsAutoDefineSamples;
                    RalsatraMessage message = new RalsatraMessage(Resources.Messages.MessageKeys.PlateSelection_AssignmentRemove_wrn, PlateSelectionTO.SelectedInputPlate.LabwareName);
                    if (GetConfirmationResult(message) != MessageBoxResult.OK)
                    {
                        Controller.ActivateUndoManager();
                        return;
                    }
                    // Downstream assignments are removed only after the user confirms. Only this
                    // branch marks the output plate as changed.
                    Controller.ClearPlateAssignment();
                    PlateSelectionTO.IsAutoDefineSamples = !PlateSelectionTO.IsAutoDefineSamples;
                    IsOutputPlateChanged = true;
                    DefineAutoSamples(PlateSelectionTO.IsAutoDefineSamples);
                    Controller.SaveOrUpdatePlateSelection(PlateSelectionTO);
                    Validate();
                    ChangeComplete();
                }
                else
                {
                    // When no assignment uses the input plate, the flag is applied without
                    // confirmation, followed by the same save, validate and ChangeComplete
                    // sequence.
                    DefineAutoSamples(PlateSelectionTO.IsAutoDefineSamples);
                    Controller.SaveOrUpdatePlateSelection(PlateSelectionTO);
                    Validate();
                    ChangeComplete();
                }
            }
        }

        /// <summary>
        /// Switches the input to a newly entered sample set. It drops input assignments and any
        /// loaded input file, and clears position identities.
        /// </summary>
        public void OnNewInputSampleSelectedCommandExecute(EmptyCommandArgument argument)
        {
            if (PlateSelectionTO.SelectedInputPlate != null)
            {
                // Input assignments are cleared only when an input plate is selected; the sample
                // list is refreshed in either case.
                Controller.ClearPlateAssignmentForInput();
            }
            Controller.RefreshSampleList(PlateSelectionTO);
            // ClearSamples may do nothing; see its guard.
            ClearSamples();
            PlateSelectionTO.InputPlateFile = null;
            // Marks that the input no longer comes from a file, the opposite of what the CSV scan
            // path sets.
            plateSelectionTO.IsFileSelected = false;
            if (PlateSelectionTO.SelectedInputPlate != null)
            {
                PlateSelectionTO.SelectedInputPlate.Positions.ToList().ForEach(p => p.Identity = string.Empty);
            }
            // Input selection is enabled only when the current input is not the default labware.
            if (Controller.IsDefaultInputLabware)
            {
                IsInputSelectionEnabled = false;
            }
            else
            {
                IsInputSelectionEnabled = true;
            }
            SaveAndValidatePlateSelection();
        }

        public bool OnNewInputSampleSelectedCommandCanExecute(EmptyCommandArgument argument)
        {
            return true;
        }

        private void ClearSamples()
        {
            // Samples and the auto define flag are cleared only when
            // isClearSamplesEnabled is true. Otherwise this method changes nothing.
            if (isClearSamplesEnabled)
            {
                // Passes the undo flag through so the controller can tell whether this clear comes
                // from an undo operation.
                Controller.ClearSampleList(PlateSelectionTO, _isUndoInProcess);
                plateSelectionTO.IsAutoDefineSamples = false;
            }
        }

        /// <summary>
        /// Get confirmation from user
        /// </summary>
        /// <param name="message">ralsatra message</param>
        /// <returns>messagebox result</returns>
        private MessageBoxResult GetConfirmationResult(RalsatraMessage message)
        {
            // Blocks until the user answers the confirmation dialog, which carries the shared
            // warning title.
            IConfirmationDialogViewModel confirmationDialogViewModel = Container.Resolve<IConfirmationDialogViewModel>();
            MessageBoxResult result = confirmationDialogViewModel.ShowConfirmation(message, DraviTec.CoreApp.Controls.Resources.Labels.Warning_lbl);

            // The message and then the user's choice are logged after the dialog closes, so the
            // log records both the question and the answer.
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, message);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, result));

            return result;
        }
    }
}
