/*
 * Loads a rack file chosen for the input or output plate of the plate selection step, checks it
 * against the selected labware and applies it. Both loaders first call CheckRackFileValidations,
 * which reads the file through the rack file service and shows any error or information messages.
 * Each then calls its own validator, IsLoadedInputPlateFileValid or IsLoadedPlateFileValid, which
 * compares the file with the selected plate or looks the plate up on the instrument and selects
 * it. The validators set the shared IsLoadedLabwareUnavailable flag, and the loaders read it to
 * choose which error dialog to show. Every loader path ends by activating the undo manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.ServiceModel;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

using QiaUI = Ralsatra.ApplicationFramework.Presentation;
using CommonObjects = DraviTec.Common.ObjectModel;
using System.Collections;
using DraviTec.Common.Infrastructure;
using CoreEngineCommonObjects = DraviTec.Common.Infrastructure;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.CoreApp.ObjectModel;
using Ralsatra.ApplicationFramework.Internationalization;
using IInformationDialogViewModel = Ralsatra.ApplicationFramework.Presentation.Dialogs.IInformationDialogViewModel;
using IErrorDialogViewModel = Ralsatra.ApplicationFramework.Presentation.Dialogs.IErrorDialogViewModel;


namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// View model for the Plate Selection Step
    /// </summary>
    public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, IPlateSelectionViewModel
    {
        /// <summary>
        /// LoadRackFileForInputPlate
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TR : required for loading and validating rack file")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = " TR : Required for implementation.")]
        private void LoadRackFileForInputPlate(string filePath)
        {
            // CheckRackFileValidations has already shown any load errors or information. The
            // result may be null, and the check below allows for that.
            PlateFile plateFile = CheckRackFileValidations(filePath);
            // The file name is recorded before validation, so it is kept even when the file is
            // rejected.
            PlateSelectionTO.InputPlateFileName = Path.GetFileNameWithoutExtension(filePath);
            // The internal transfer object gets the file whether or not it passes validation, and
            // gets null when loading failed.
            _internalTransferObject.InputPlateFile = plateFile;
            // The && short-circuits, so a null file never reaches the validator. In that case
            // IsLoadedLabwareUnavailable keeps whatever value it was last given.
            if (plateFile != null && IsLoadedInputPlateFileValid(plateFile))
            {
                // On success the plate's positions are rebuilt from the file first. Then the
                // sample list and plate assignment are cleared, DefineSamples rebuilds the
                // samples, and the page is flagged for an enability update.
                this.PlateSelectionTO.InputPlateFile = plateFile;
                PopulateLiquidContainerFromFile(plateFile);
                this.Controller.ClearSampleList(this.PlateSelectionTO, false);
                this.Controller.ClearPlateAssignment();
                DefineSamples();
                CallUpdatePageEnability = true;
            }
            else if (IsLoadedLabwareUnavailable)
            {
                // This branch runs only when the validator found that the plate named in the file
                // is not among the instrument's available labware. Input selection is switched
                // back on so the user can pick again.
                IErrorDialogViewModel errorVm = Container.Resolve<IErrorDialogViewModel>();
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.PlateSelection_InvalidInputPlate));
                errorVm.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.LoadedLabwareUnavailable_msg), Messages.Error);
                IsInputSelectionEnabled = true;
            }
            else
            {
                // This branch covers a file that did not load, a labware mismatch, and a failed
                // instrument lookup. The shared not-available message is filled in with "Input".
                IErrorDialogViewModel errorVm = Container.Resolve<IErrorDialogViewModel>();
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.PlateSelection_InvalidInputPlate));
                errorVm.ShowError(new RalsatraMessage(
                    ErrorMessages.MessageKeys.LoadedPlateNotAvailable, "Input"),
                    Messages.Error);
            }

            // This runs on all three paths, and also after the activations inside
            // CheckRackFileValidations.
            Controller.ActivateUndoManager();
        }

        /// <summary>
        /// Resets every position of the selected input plate, then writes liquids from the file's
        /// positions that carry an OSP maximum volume. The plate must already be selected: a
        /// validator may have just swapped in the looked-up plate.
        /// </summary>
        private void PopulateLiquidContainerFromFile(PlateFile plateFile)
        {
            // The first pass clears the liquid, sample flag and sample state on each position,
            // then calls ActivateSample on it.
            List<CommonObjects.Worktable.LiquidContainer> availableWells = PlateSelectionTO.SelectedInputPlate.Positions.ToList();
            availableWells.ForEach(wl =>
            {
                wl.Liquid = null;
                wl.IsSample = false;
                wl.SampleState = null;
                wl.ActivateSample();
            });
            // The second pass walks the same positions and copies LiquidID from Liq wherever Liq
            // is set.
            List<CommonObjects.Worktable.LiquidContainer> containersWithPlateFileModification = PlateSelectionTO.SelectedInputPlate.Positions.ToList();
            containersWithPlateFileModification.ForEach(wl =>
            {
                if (wl.Liq != null)
                {
                    wl.LiquidID = wl.Liq.LiquidID;
                }
            });

            // OSP layout modification
            List<Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position> ospPositions = plateFile.PlateContent.Positions.Where(x => x.OSPMaxVolumeSpecified).ToList();
            // A file position is matched to a plate position by equal row and column, and the
            // first match is used. A file position with no match on the selected plate is skipped
            // without notice.
            foreach (var pos in ospPositions)
            {
                CommonObjects.Worktable.LiquidContainer lc = PlateSelectionTO.SelectedInputPlate.Positions.Where(wl => (wl.Position.Row.Equals(pos.Row) && wl.Position.Column.Equals(pos.Column))).FirstOrDefault();
                if (lc != null)
                {
                    // The file's ContentId serves as both the name and the LiquidID of the new
                    // liquid.
                    lc.Liquid = new CommonObjects.Worktable.Liquid { Name = pos.Content.ContentId, LiquidID = pos.Content.ContentId };
                    if (pos.Content.Concentration != null)
                    {
                        // The conversion uses the invariant culture, so the result does not depend
                        // on the machine's regional settings.
                        lc.Liquid.Concentration = Convert.ToDecimal((pos.Content.Concentration.Value), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    lc.SampleState = pos.Content.StateValue;
                }
            }
        }
        /// <summary>
        /// Decides whether a loaded file fits the selected input plate. If the file has no
        /// modification whose parameter ends in SAMPLE_OVERAGE_VOLUME, it is accepted when either
        /// the material numbers match or the file's LabwareType equals the selected LabwareName.
        /// For example, differing material numbers with a LabwareType of "X" and a selected name of
        /// "X" still return true.
        /// </summary>
        private bool IsLoadedInputPlateFileValid(PlateFile plateFile)
        {
            if (plateFile.Modifications.Any(md => md.Parameter.EndsWith("SAMPLE_OVERAGE_VOLUME")))
            {
                // With the overage modification, the instrument lookup runs only while the
                // selection still shows the placeholder "select input plate" label. Otherwise the
                // file's LabwareType is compared with the selected LabwareName.
                if (PlateSelectionTO.SelectedInputPlate.LabwareName == Labels.PlateSelection_SelectInputPlate_lbl)
                {
                    // The flag is cleared here so that only a failed availability check below sets
                    // it for this call.
                    IsLoadedLabwareUnavailable = false;
                    bool isLoadedPlateFileValid = false;
                    RalsatraMessage connectionErrorMessage = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                    try
                    {
                        // Only labware of the plate filter is requested, and the file's
                        // LabwareName is looked for among the LabwareId values.
                        IList<CommonObjects.Labware.LabwareAvailability> availableLabware =
                            this.InstrumentConfigurationProxy.GetAvailableLabware(CommonObjects.Labware.FilterOption.plate);

                        // Here the file's LabwareName (the plate id) is compared with the available LabwareId.
                        // The other branches compare the file's LabwareType with the selected
                        // LabwareName.
                        if (availableLabware.Where(pl => pl.LabwareId.Equals(plateFile.PhysicalLayout.LabwareName)).Count() > 0)
                        {
                            // The plate is read from the database under the same name and copied
                            // into a new LabwareTO for the input list.
                            CommonObjects.Worktable.Plate plate = this.InstrumentConfigurationProxy.GetPlateFromDB(plateFile.PhysicalLayout.LabwareName);
                            var plateTO = new LabwareTO()
                            {
                                LabwareId = plate.PlateId,
                                LabwareName = plate.Name,
                                DisplayName = plate.Name,
                                Shape = plate.Shape,
                                RalsatraMaterialNumber = plate.RalsatraMaterialNumber
                            };
                            plateTO.Positions.AddRange(plate.Wells.ToList());
                            // Capacity is the smallest well capacity. For wells of 200, 200 and
                            // 150 it is 150. An empty well list makes Min throw.
                            plateTO.Capacity = plate.Wells.Min(w => (double)w.Capacity);
                            // Whether the new entry counts as already present depends on
                            // LabwareTO's equality. A new entry goes to the front of the list.
                            if (!PlateSelectionTO.InputPlate.Contains(plateTO))
                            {
                                PlateSelectionTO.InputPlate.Insert(0, plateTO);
                            }
                            // The selection is made by LabwareName, taking the first entry with
                            // that name, which may be an existing entry rather than the new one.
                            PlateSelectionTO.SelectedInputPlate = PlateSelectionTO.InputPlate.Where(x => x.LabwareName == plateTO.LabwareName).FirstOrDefault();
                            isLoadedPlateFileValid = true;
                        }
                        else
                        {
                            // This is the only place the flag becomes true. The caller reads it to
                            // show the labware-unavailable message.
                            IsLoadedLabwareUnavailable = true;
                            isLoadedPlateFileValid = false;
                        }
                    }
                    catch (EndpointNotFoundException exception)
                    {
                        // In all three catches the result stays false and the flag stays cleared,
                        // so after the error handled here the caller also shows its
                        // plate-not-available dialog.
                        GetLogger().Log(RalsatraLogCategory.UI, exception);
                        this.CoreEngineUnavailabilityError();
                    }
                    catch (CommunicationException exception)
                    {
                        GetLogger().Log(RalsatraLogCategory.UI, exception);
                        this.HandleWcfException(exception, connectionErrorMessage);
                    }
                    catch (TimeoutException exception)
                    {
                        GetLogger().Log(RalsatraLogCategory.UI, exception);
                        this.HandleWcfException(exception, connectionErrorMessage);
                    }
                    finally
                    {
                        // This runs after success, after a miss and after any caught exception, so
                        // the proxy connection is closed on each of those paths before returning.
                        this.CloseConnection(this.InstrumentConfigurationProxy);
                        _coreEngineLabwareManagementProxy = null;
                    }
                    return isLoadedPlateFileValid;
                }
                else
                {
                    // No lookup happens here: the result is a plain name comparison against the
                    // already selected plate.
                    return plateFile.PhysicalLayout.LabwareType == PlateSelectionTO.SelectedInputPlate.LabwareName;
                }

            }
            else
            {
                // A material number match decides the result without looking at the labware type.
                bool isMatchedValid = plateFile.PhysicalLayout.RalsatraMaterialNumber == PlateSelectionTO.SelectedInputPlate.RalsatraMaterialNumber;
                if (isMatchedValid == false)
                {
                    return plateFile.PhysicalLayout.LabwareType == PlateSelectionTO.SelectedInputPlate.LabwareName;
                }
                return isMatchedValid;
            }

        }

        /// <summary>
        /// Does for the output plate what IsLoadedInputPlateFileValid does for the input plate: the
        /// same three cases, the same flag handling and the same lookup. It reads and updates
        /// OutputPlate and SelectedOutputPlate instead.
        /// </summary>
        private bool IsLoadedPlateFileValid(PlateFile plateFile)
        {
            if (plateFile.Modifications.Any(md => md.Parameter.EndsWith("SAMPLE_OVERAGE_VOLUME")))
            {
                // The placeholder test compares the selected output plate's name with the input
                // placeholder label.
                if (PlateSelectionTO.SelectedOutputPlate.LabwareName == Labels.PlateSelection_SelectInputPlate_lbl)
                {
                    IsLoadedLabwareUnavailable = false;
                    bool isLoadedPlateFileValid = false;
                    RalsatraMessage connectionErrorMessage = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                    try
                    {
                        IList<CommonObjects.Labware.LabwareAvailability> availableLabware =
                            this.InstrumentConfigurationProxy.GetAvailableLabware(CommonObjects.Labware.FilterOption.plate);

                        if (availableLabware.Where(pl => pl.LabwareId.Equals(plateFile.PhysicalLayout.LabwareName)).Count() > 0)
                        {
                            CommonObjects.Worktable.Plate plate = this.InstrumentConfigurationProxy.GetPlateFromDB(plateFile.PhysicalLayout.LabwareName);
                            var plateTO = new LabwareTO()
                            {
                                LabwareId = plate.PlateId,
                                LabwareName = plate.Name,
                                DisplayName = plate.Name,
                                Shape = plate.Shape,
                                RalsatraMaterialNumber = plate.RalsatraMaterialNumber
                            };
                            plateTO.Positions.AddRange(plate.Wells.ToList());
                            // As on the input side, the smallest well capacity becomes the plate
                            // capacity.
                            plateTO.Capacity = plate.Wells.Min(w => (double)w.Capacity);
                            if (!PlateSelectionTO.OutputPlate.Contains(plateTO))
                            {
                                // An unmatched plate is added at the front of the output list and
                                // then selected by name below.
                                PlateSelectionTO.OutputPlate.Insert(0, plateTO);
                            }
                            PlateSelectionTO.SelectedOutputPlate = PlateSelectionTO.OutputPlate.Where(x => x.LabwareName == plateTO.LabwareName).FirstOrDefault();
                            isLoadedPlateFileValid = true;

                        }
                        else
                        {
                            // This sets the shared flag that LoadRackFileForOutput reads to choose
                            // its error dialog.
                            IsLoadedLabwareUnavailable = true;
                            isLoadedPlateFileValid = false;
                        }
                    }
                    catch (EndpointNotFoundException exception)
                    {
                        GetLogger().Log(RalsatraLogCategory.UI, exception);
                        this.CoreEngineUnavailabilityError();
                    }
                    catch (CommunicationException exception)
                    {
                        GetLogger().Log(RalsatraLogCategory.UI, exception);
                        this.HandleWcfException(exception, connectionErrorMessage);
                    }
                    catch (TimeoutException exception)
                    {
                        GetLogger().Log(RalsatraLogCategory.UI, exception);
                        this.HandleWcfException(exception, connectionErrorMessage);
                    }
                    finally
                    {
                        // Closing here matches the input validator, so each lookup opens and ends
                        // its own use of the proxy.
                        this.CloseConnection(this.InstrumentConfigurationProxy);
                        _coreEngineLabwareManagementProxy = null;
                    }
                    return isLoadedPlateFileValid;
                }
                else
                {
                    return plateFile.PhysicalLayout.LabwareType == PlateSelectionTO.SelectedOutputPlate.LabwareName;
                }
            }
            else
            {
                bool isMatchedValid = plateFile.PhysicalLayout.RalsatraMaterialNumber == PlateSelectionTO.SelectedOutputPlate.RalsatraMaterialNumber;
                if (isMatchedValid == false)
                {
                    return plateFile.PhysicalLayout.LabwareType == PlateSelectionTO.SelectedOutputPlate.LabwareName;
                }
                return isMatchedValid;
            }
        }

        /// <summary>
        /// Output counterpart of LoadRackFileForInputPlate. It records neither a file name nor the
        /// internal transfer object and does not touch samples. On success it stores the file and
        /// has the controller save the plate selection.
        /// </summary>
        private void LoadRackFileForOutput(string fileName)
        {
            PlateFile plateFile = CheckRackFileValidations(fileName);

            if (plateFile != null && IsLoadedPlateFileValid(plateFile))
            {
                // The file is stored only after validation, so an accepted file never leaves the
                // selection unsaved.
                this.PlateSelectionTO.OutputPlateFile = plateFile;
                this.Controller.SaveOrUpdatePlateSelection(this.PlateSelectionTO);
            }
            else if (IsLoadedLabwareUnavailable)
            {
                // This shows the labware-unavailable message, but input selection is not
                // re-enabled here, unlike the input path.
                IErrorDialogViewModel errorVm = Container.Resolve<IErrorDialogViewModel>();
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.PlateSelection_InvalidInputPlate));
                errorVm.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.LoadedLabwareUnavailable_msg), Messages.Error);
            }
            else
            {
                // This path also covers a file that failed to load, in which case the user sees
                // the load errors first and then this message with "Output".
                IErrorDialogViewModel errorVm = Container.Resolve<IErrorDialogViewModel>();
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UI, new RalsatraMessage(ErrorMessages.MessageKeys.PlateSelection_InvalidOutputPlate));
                errorVm.ShowError(new RalsatraMessage(
                    ErrorMessages.MessageKeys.LoadedPlateNotAvailable, "Output"),
                    Messages.Error);
            }

            Controller.ActivateUndoManager();
        }

        /// <summary>
        /// Loads a plate file through the container's IRackFileService, which fills separate lists
        /// of error and information messages. Each non-empty list is joined into one composite
        /// message, logged, and shown in its own dialog. The undo manager is activated after each
        /// dialog.
        /// </summary>
        private PlateFile CheckRackFileValidations(string fileName)
        {
            List<RalsatraMessageBase> informationMsgs = new List<RalsatraMessageBase>();
            List<RalsatraMessageBase> errorMsgs = new List<RalsatraMessageBase>();
            CompositeRalsatraMessage infoMessage = new CompositeRalsatraMessage();
            CompositeRalsatraMessage errMessage = new CompositeRalsatraMessage();
            // The file is returned as the service produced it, even when errors were reported, so
            // callers must check it for null.
            PlateFile plateFile = Container.Resolve<Ralsatra.ApplicationFramework.DataExchange.Interfaces.IRackFileService>().LoadPlateFile(fileName, informationMsgs, errorMsgs);
            // Errors are handled first, so when both lists have entries the error dialog appears
            // before the information dialog.
            if (errorMsgs.Count > 0)
            {
                IErrorDialogViewModel vm = Container.Resolve<IErrorDialogViewModel>();
                foreach (RalsatraMessageBase err in errorMsgs)
                {
                    errMessage.AppendMessage(err);
                }
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UI, errMessage);
                vm.ShowError(errMessage, Messages.Error);
                Controller.ActivateUndoManager();
            }
            if (informationMsgs.Count > 0)
            {
                IInformationDialogViewModel vmInformationDialogViewModel = Container.Resolve<IInformationDialogViewModel>();
                foreach (RalsatraMessageBase err in informationMsgs)
                {
                    infoMessage.AppendMessage(err);
                }
                GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, infoMessage);
                // Information messages are logged at information level but shown under the warning
                // caption.
                vmInformationDialogViewModel.ShowInformation(infoMessage, Messages.Warning);
                Controller.ActivateUndoManager();
            }
            // Callers decide validity themselves: errors shown here do not by themselves stop them
            // from passing a non-null file to their validators.
            return plateFile;
        }
    }
}
