/*
 * Handles the two "load file" commands of the plate selection step, one for the sample input plate
 * and one for the output plate. Each command picks a start folder, logs the click, shows a
 * single-select open-file dialog and sends the chosen file by extension: files matching the rack
 * XML extension go to the rack loaders, and all others take the CSV path. For the input plate, the
 * CSV is added through the Controller into the shared plate selection object. After validation
 * passes, the chosen plate is relabelled and put back into the InputPlate list, and sample lists
 * and plate assignments are reset and saved. For the output plate, a CSV clears OutputPlateFile,
 * saves the selection and registers blocked samples. Both CanExecute handlers return true.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Common.ObjectModel.Worktable;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using DraviTec.CoreApp.ObjectModel.Settings.User;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using VIEW = DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
    using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;
    using TO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using MessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys;

    /// <summary>
    /// Defines the <see cref="PlateSelectionViewModel" /> class to handle Plate selection for sample and output
    /// </summary>
    public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, IPlateSelectionViewModel
    {
        #region Command Handlers

        /// <summary>
        /// Called when [load sample file] view command is executed
        /// </summary>
        /// <param name="argument">argument for command</param>
        public void OnLoadInputSampleFileCommandExecute(EmptyCommandArgument argument)
        {
            string defaultDirPath = string.Empty;
            // Finds the standard directory whose Name equals the InputPlate enum name;
            // FirstOrDefault gives null when none is configured.
            StandardDirectory inputPlateDirPath = this.Controller.PluginSettings.StandardDirectoryList.Where(directory => directory.Name == QIAutomationDirectorySelection.InputPlate.ToString()).FirstOrDefault();
            // The configured folder is used only if it is set and still exists on disk; otherwise
            // a fallback is worked out.
            if (inputPlateDirPath != null && Directory.Exists(inputPlateDirPath.DirectoryPath))
            {
                defaultDirPath = inputPlateDirPath.DirectoryPath;
            }
            else
            {
                // The AppSettings indexer returns null for a missing key, and
                // Path.IsPathRooted(null) is false, so a missing setting leads to the relative
                // branch.
                string appDirectory = ConfigurationManager.AppSettings[LastAccessedPath.DefaultDirectory.ToString()];
                if (Path.IsPathRooted(appDirectory))
                {
                    // Path.Combine with one argument returns that path unchanged, so the rooted
                    // app setting is used as is.
                    defaultDirPath = Path.Combine(appDirectory);
                }
                else
                {
                    // In this branch the app setting value is not used; the folder is the enum
                    // name RelativeInputPlateDirectory placed under the process's current
                    // directory.
                    defaultDirPath = Path.Combine(Directory.GetCurrentDirectory(), LastAccessedPath.RelativeInputPlateDirectory.ToString());
                }
            }
            RalsatraMessage fileOpenClickedMessage = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels.LoadSampleFile_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInteraction, fileOpenClickedMessage);
            // A new dialog view model is resolved for each click, and MultiSelect is false, so
            // SelectedPath holds a single file.
            IOpenFileDialogViewModel openSampleFileDialog = this.Container.Resolve<IOpenFileDialogViewModel>();
            openSampleFileDialog.MultiSelect = false;
            MessageBoxResult selectedDialogResult = openSampleFileDialog.ShowDialog(ImportSample_File, defaultDirPath, QCHTAppConstants.RackDefinitionExtensionFilter);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.UserInteraction, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, selectedDialogResult));
            // Any result other than OK, such as a cancel, leaves all plate selection state
            // unchanged.
            if (selectedDialogResult == MessageBoxResult.OK)
            {
                // Uses plain string equality, so an extension that differs from the constant only
                // in letter case goes to the CSV branch.
                if (Path.GetExtension(openSampleFileDialog.SelectedPath) == QCHTAppConstants.RackXMLExtension)
                {
                    this.LoadRackFileForInputPlate(openSampleFileDialog.SelectedPath);
                }
                else
                {
                    // AddSampleTO receives the plateSelectionTO field; the lines below read the
                    // resulting plate back through the PlateSelectionTO property.
                    this.Controller.AddSampleTO(openSampleFileDialog.SelectedPath, this.plateSelectionTO);
                    // If the CSV validation fails, nothing after this point runs and the loaded
                    // data is left as AddSampleTO set it.
                    if (this.CheckCSVFileValidations())
                    {
                        // Clears any rack-file input so that the CSV is the only input source kept
                        // in the selection.
                        this.PlateSelectionTO.InputPlateFile = null;
                        this.PlateSelectionTO.InputPlateFileName = null;
                        // ToList takes a snapshot of Positions so that List.ForEach can set each
                        // Label to its DisplayName; the next line marks every position as a sample
                        // input plate.
                        this.PlateSelectionTO.SelectedInputPlate.Positions.ToList().ForEach(positions => positions.Label = positions.DisplayName);
                        this.PlateSelectionTO.SelectedInputPlate.Positions.ToList().ForEach(positions => positions.IsSampleInputPlate = true);
                        // The plate built from the CSV either matches the default input labware by
                        // LabwareName or is treated as a new plate that replaces an existing
                        // entry.
                        if (this.PlateSelectionTO.SelectedInputPlate.LabwareName == this.defaultInputSelection.LabwareName)
                        {
                            // The default selection is inserted at the front only when no entry
                            // with its LabwareName exists, which keeps duplicates out of the list.
                            if (!this.PlateSelectionTO.InputPlate.Any(p => p.LabwareName == this.defaultInputSelection.LabwareName))
                            {
                                this.PlateSelectionTO.InputPlate.Insert(0, this.defaultInputSelection);
                            }

                            this.plateSelectionTO.IsFileSelected = true;
                            // First cannot fail here, because the block above made sure an entry
                            // with the default LabwareName is in the list.
                            this.PlateSelectionTO.SelectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => p.LabwareName == this.defaultInputSelection.LabwareName).First();
                            this.Controller.IsDefaultInputLabware = false;
                            this.IsInputSelectionEnabled = true;
                        }
                        else
                        {
                            // Holds a reference to the CSV plate so that it can be appended again
                            // after an older entry with the same DisplayName is removed.
                            TO.LabwareTO selectedInputPlate = this.PlateSelectionTO.SelectedInputPlate;
                            if (this.PlateSelectionTO.InputPlate.Any(l => l.DisplayName == this.PlateSelectionTO.SelectedInputPlate.DisplayName))
                            {
                                // Only the first entry whose DisplayName matches is removed; any
                                // further duplicates stay in the list.
                                this.PlateSelectionTO.InputPlate.Remove(this.PlateSelectionTO.InputPlate.Where(l => l.DisplayName == this.PlateSelectionTO.SelectedInputPlate.DisplayName).First());
                            }
                            this.PlateSelectionTO.InputPlate.Add(selectedInputPlate);
                            this.plateSelectionTO.IsFileSelected = true;
                            // Selects the first entry with this LabwareName, which may be an older
                            // entry and not the plate just appended if the two share a
                            // LabwareName.
                            this.PlateSelectionTO.SelectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => p.LabwareName == selectedInputPlate.LabwareName).First();
                            // Order matters: samples and the input plate assignment are cleared
                            // before DefineSamples rebuilds them, then the list is refreshed, the
                            // designer mapping is cleared, and the selection is saved last so that
                            // it holds the reset state.
                            this.Controller.ClearSampleList(PlateSelectionTO, false);
                            this.Controller.ClearPlateAssignmentForInput();
                            this.DefineSamples();
                            this.Controller.RefreshSampleList(this.PlateSelectionTO);  ////clear sample position list once input sample selection changes
                            this.Controller.ClearPlateAssignment(); ////Clear plate designer mapping
                            this.Controller.SaveOrUpdatePlateSelection(this.PlateSelectionTO);
                            this.Validate(); ////Calling this method due to an issue in Property level validation in this instance where only when you call the below method the error holder is clearing and we are not getting the error.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when [load sample file] view command is executed CanExecute
        /// </summary>
        /// <param name="argument">argument for command</param>
        /// <returns>true- [required for xaml binding]</returns>
        public bool OnLoadInputSampleFileCommandCanExecute(EmptyCommandArgument argument)
        {
            // Always returns true, so the input load command is never disabled.
            return true;
        }

        /// <summary>
        /// Executes the ‘OnLoadOutputFileCommandExecute’.
        /// </summary>
        /// <param name="argument">The argument</param>
        public void OnLoadOutputFileCommandExecute(EmptyCommandArgument argument)
        {
            string defaultDirPath = string.Empty;
            // Same folder lookup as for the input plate, but keyed by the OutputPlate enum name.
            StandardDirectory outputPlateDirPath = this.Controller.PluginSettings.StandardDirectoryList.Where(directory => directory.Name == QIAutomationDirectorySelection.OutputPlate.ToString()).FirstOrDefault();
            if (outputPlateDirPath != null && Directory.Exists(outputPlateDirPath.DirectoryPath))
            {
                defaultDirPath = outputPlateDirPath.DirectoryPath;
            }
            else
            {
                string appDirectory = ConfigurationManager.AppSettings[LastAccessedPath.DefaultDirectory.ToString()];
                if (Path.IsPathRooted(appDirectory))
                {
                    defaultDirPath = Path.Combine(appDirectory);
                }
                else
                {
                    // The relative fallback uses RelativeInputPlateDirectory here as well, so
                    // output files start in the same folder as input files.
                    defaultDirPath = Path.Combine(Directory.GetCurrentDirectory(), LastAccessedPath.RelativeInputPlateDirectory.ToString());
                }
            }
            RalsatraMessage fileOpenClickedMessage = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels.LoadOutputPlateFile_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInteraction, fileOpenClickedMessage);
            PlateSelectionTO.IsNewOutputPlateSelected = false; ////IsNewOutputPlateSelected will be set to true before creating new output plate. It is set to false when user selects either existing output plate or file.
            IOpenFileDialogViewModel openOutputFileDialog = this.Container.Resolve<IOpenFileDialogViewModel>();
            openOutputFileDialog.MultiSelect = false;
            // Uses the same ImportSample_File title and rack definition filter as the input
            // dialog.
            MessageBoxResult selectedDialogResult = openOutputFileDialog.ShowDialog(ImportSample_File, defaultDirPath, QCHTAppConstants.RackDefinitionExtensionFilter);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.UserInteraction, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, selectedDialogResult));
            // On cancel, only the IsNewOutputPlateSelected reset above remains in effect.
            if (selectedDialogResult == MessageBoxResult.OK)
            {
                // The same case-sensitive extension check sends rack XML files to
                // LoadRackFileForOutput and every other file to LoadCSVFileForOutput.
                if (Path.GetExtension(openOutputFileDialog.SelectedPath) == QCHTAppConstants.RackXMLExtension)
                {
                    this.LoadRackFileForOutput(openOutputFileDialog.SelectedPath);
                }
                else
                {
                    this.LoadCSVFileForOutput(openOutputFileDialog.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Privates the load CSV file for output.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private void LoadCSVFileForOutput(string fileName)
        {
            //// This is done b'cs when csv file is selected the objects are assigned and this will interfere with the 
            //// next functionalities `like generating the selected rack or selecting the output file` and corrupts the app.
            PlateSelectionTO.OutputPlateFile = null;
            // Saves right after OutputPlateFile is cleared, so the stored selection no longer
            // points to an earlier output rack file.
            this.Controller.SaveOrUpdatePlateSelection(PlateSelectionTO);
            // The chosen CSV path is passed to the Controller to build the blocked sample list.
            this.Controller.AddBlockedSampleList(fileName);
            // The flag is set before validation runs, so the page enablement update is requested
            // whatever the validation result.
            this.CallUpdatePageEnability = true;
            // The validation result is discarded here, unlike the input path, which uses it to
            // decide whether to continue.
            this.CheckCSVFileValidations();
        }

        /// <summary>
        /// Executes the ‘OnLoadOutputFileCommandCanExecute’.
        /// </summary>
        /// <param name="argument">The argument</param>
        /// <returns>intermediate method for XAML binding</returns>
        public bool OnLoadOutputFileCommandCanExecute(EmptyCommandArgument argument)
        {
            // Always returns true, so the output load command is never disabled.
            return true;
        }

        #endregion Command Handlers
    }
}
