/*
 * Keeps the plate selection step's lists of input and output labware in step with what the user
 * picks in a labware browser dialog, and builds the list of samples that belong to the chosen
 * input plate. When the entry held in addingAdapterInput is selected, the two public methods
 * resolve a fresh browser view model from the container, show it modally, and turn its chosen
 * plate, or adapter plus tube, into a LabwareTO. The new entry is inserted before the last item of
 * the list, recorded in addedInputLabwares or addedOutputLabwares, and made the selection. On
 * cancel, the input and output paths each restore an earlier selection from their history list.
 */
using DraviTec.CoreApp.Configuration.Dialogs.LabwareBrowser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// A view model for the object model "PlateSelectionTO".
    /// This will be shown in the View for User Input.
    /// Selection of Input Plates and Output Plates is Done in This View.
    /// </summary>
    public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, IPlateSelectionViewModel
    {
		#region Method

        /// <summary>
        /// Sets currentSampleList to SampleList with SelectedInputPlate
        /// </summary>
        private void SetCurrentSampleList()
        {
            LiquidContainer wellLocation;

            // Each position of the selected input plate is visited, and only those holding a
            // liquid with a non-empty name count as filled; a liquid with a null Name would throw
            // here.
            for (int counter = 0; counter < PlateSelectionTO.SelectedInputPlate.Positions.Count; counter++)
            {
                wellLocation = PlateSelectionTO.SelectedInputPlate.Positions[counter];
                if (wellLocation != null && wellLocation.Liquid != null && wellLocation.Liquid.Name.Length > 0)
                {
                    // Matching is by column only, so one filled well pulls in every sample of its
                    // column. For example, a filled well in column 3 adds every sample whose
                    // WellPosition.Column is 3, whatever its row.
                    int wellColumn = wellLocation.Position.Column;
                    foreach (SampleTO sample in PlateSelectionTO.SampleList)
                    {
                        if (sample.WellPosition.Column == wellColumn)
                        {
                            // Samples already present under the same SampleName are skipped, so
                            // filled wells sharing a column, or repeated calls, add each sample
                            // name at most once; entries already in CurrentSampleList are never
                            // removed here.
                            if (PlateSelectionTO.CurrentSampleList
                                .Where(_ => _.SampleName == sample.SampleName).FirstOrDefault() == null)
                            {
                                PlateSelectionTO.CurrentSampleList.Add(sample);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Show the labwaremanagement plugin when other is chosen for input
        /// </summary>
        public void GetOtherLabwareForInput()
        {
            // Acts only when the entry held in addingAdapterInput is both listed and currently
            // selected; any other selection leaves the list and selection untouched.
            if (PlateSelectionTO.InputPlate.Contains(this.addingAdapterInput) && PlateSelectionTO.SelectedInputPlate == this.addingAdapterInput)
            {
                // A new browser view model is resolved for each opening, so no choice carries over
                // from an earlier dialog.
                ILabwareBrowserViewModel labware = Container.Resolve<ILabwareBrowserViewModel>();

                MessageBoxResult result = labware.ShowDialog(Labels.LabwareBrowserPopup_Caption_lbl);
                if (result == MessageBoxResult.OK)
                {
                    if (labware.SelectedPlate != null)
                    {
                        // Duplicates are judged by plate name, so choosing a plate that is already
                        // listed just reselects it.
                        if (!PlateSelectionTO.InputPlate.Any(p => p.LabwareName == labware.SelectedPlate.Name))
                        {
                            LabwareTO labwareTO;
                            labwareTO = GetLabwarePlate(labware);

                            // Inserting at Count - 1 keeps the current last entry at the end of
                            // the list; this needs the list to hold at least one entry.
                            this.PlateSelectionTO.InputPlate.Insert(PlateSelectionTO.InputPlate.Count - 1, labwareTO);
                            this.addedInputLabwares.Add(labwareTO);
                        }

                        // Selection is looked up by LabwareId against the browser's PlateId; First
                        // throws if no listed entry carries that id.
                        this.PlateSelectionTO.SelectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => p.LabwareId == labware.SelectedPlate.PlateId).First();
                    }

                    // Both a tube and an adapter must be chosen; if a plate was chosen as well,
                    // this runs after it and the adapter ends up selected.
                    if (labware.SelectedTube != null && labware.SelectedAdapter != null)
                    {
                        // As for the output: an entry of the same adapter with another tube is
                        // taken out first, so the adapter is listed again with the tube now chosen.
                        LabwareTO listedWithOtherTube = PlateSelectionTO.InputPlate.FirstOrDefault(p => p.LabwareName == labware.SelectedAdapter.Name && p.SelectedTube != null && p.SelectedTube.TubeId != labware.SelectedTube.TubeId);
                        this.PlateSelectionTO.InputPlate.Remove(listedWithOtherTube);
                        this.addedInputLabwares.Remove(listedWithOtherTube);
                        // After the removal above, an adapter still listed by name is one with the
                        // same tube, or one without a tube, and is reused instead of added.
                        if (!PlateSelectionTO.InputPlate.Any(p => p.LabwareName == labware.SelectedAdapter.Name))
                        {
                            LabwareTO labwareTO;
                            labwareTO = GetLabwareAdapter(labware);

                            // Marks the entry as an adapter carrying tubes, set only here and in
                            // AddLabwareAdapter.
                            labwareTO.LabwareNeedsAdapterForTube = true;

                            this.PlateSelectionTO.InputPlate.Insert(PlateSelectionTO.InputPlate.Count - 1, labwareTO);
                            this.addedInputLabwares.Add(labwareTO);
                        }

                        this.PlateSelectionTO.SelectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => p.LabwareId == labware.SelectedAdapter.AdapterId).First();
                    }
                }
                else
                {
                    // On cancel, the entry held in addingPlateInput is put back before the last
                    // item if it had been taken out.
                    if (!this.PlateSelectionTO.InputPlate.Contains(this.addingPlateInput))
                    {
                        this.PlateSelectionTO.InputPlate.Insert(PlateSelectionTO.InputPlate.Count - 1, this.addingPlateInput);
                    }

                    this.GetPreviousSelectedInputPlate();
                }
            }
        }

        /// <summary>
        /// Get previous selected input plate to highlight as a workaround to not show the highlight
        /// with browser selection
        /// </summary>
        private void GetPreviousSelectedInputPlate()
        {
            // Needs at least two records, because the last record is skipped and the one before it
            // is restored. For example, with history [A, B, C] the entry named B is selected
            // again; with fewer than two records the selection stays as it is.
            if (this.PlateSelectionTO.PreviousSelectedInputPlates.Count > 1)
            {
                if (!this.PlateSelectionTO.InputPlate.Contains(this.addingPlateInput))
                {
                    // Unlike the cancel path in GetOtherLabwareForInput, the entry is restored at
                    // the front of the list rather than before the last item.
                    this.PlateSelectionTO.InputPlate.Insert(0, this.addingPlateInput);
                }

                // The record is matched to a listed entry by LabwareName; First throws if no entry
                // of that name is listed any more.
                this.PlateSelectionTO.SelectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => p.LabwareName == this.PlateSelectionTO.PreviousSelectedInputPlates[this.PlateSelectionTO.PreviousSelectedInputPlates.Count - 2].LabwareName).First();
            }
        }

        /// <summary>
        /// Show the labwaremanagement plugin when other is chosen for output
        /// </summary>
        public void GetOtherLabwareForOutput()
        {
            if (this.PlateSelectionTO.OutputPlate.Contains(this.addingAdapterInput) && this.PlateSelectionTO.SelectedOutputPlate == this.addingAdapterInput)
            {
                ILabwareBrowserViewModel labware = Container.Resolve<ILabwareBrowserViewModel>();

                MessageBoxResult result = labware.ShowDialog(Labels.LabwareBrowserPopup_Caption_lbl);
                if (result == MessageBoxResult.OK)
                {
                    // A chosen plate takes precedence: the return ensures a tube and adapter
                    // chosen in the same dialog are then ignored.
                    if (labware.SelectedPlate != null)
                    {
                        this.AddLabwarePlate(labware);
                        return;
                    }

                    if (labware.SelectedTube != null && labware.SelectedAdapter != null)
                    {
                        this.AddLabwareAdapter(labware);
                    }
                }
                else
                {
                    if (!this.PlateSelectionTO.OutputPlate.Contains(this.addingPlateOutput))
                    {
                        this.PlateSelectionTO.OutputPlate.Insert(PlateSelectionTO.OutputPlate.Count - 1, this.addingPlateOutput);
                    }

                    // Unlike the input path, this restores the most recent record (Count - 1). No
                    // output selection is recorded in the history, so while it is empty the
                    // current selection is left unchanged.
                    if (this.PlateSelectionTO.PreviousSelectedOutputPlates.Count > 0)
                    {
                        this.PlateSelectionTO.SelectedOutputPlate = this.PlateSelectionTO.OutputPlate.Where(p => p.LabwareName == this.PlateSelectionTO.PreviousSelectedOutputPlates[this.PlateSelectionTO.PreviousSelectedOutputPlates.Count - 1].LabwareName).First();
                    }
                }
            }
        }

        /// <summary>
        /// Adds labware adapter
        /// </summary>
        /// <param name="labware">labware</param>
        private void AddLabwareAdapter(ILabwareBrowserViewModel labware)
        {
            LabwareTO labwareTO;

            // The entry is built before any lookup, so its LabwareName and SelectedTube drive both
            // the removal and the duplicate check below.
            labwareTO = GetLabwareAdapter(labware);
            labwareTO.LabwareNeedsAdapterForTube = true;

            // LabwareName is the adapter name only, so an entry of the same adapter with another
            // tube is taken out first and the adapter is listed again with the tube now chosen.
            this.PlateSelectionTO.OutputPlate.Remove(this.PlateSelectionTO.OutputPlate.FirstOrDefault(p => p.LabwareName == labwareTO.LabwareName && p.SelectedTube != null && p.SelectedTube.TubeId != labwareTO.SelectedTube.TubeId));
            // An entry with the same adapter name that is still listed, same tube or no tube, is
            // kept as is, and the newly built one is discarded without being recorded.
            if (!this.PlateSelectionTO.OutputPlate.Any(p => p.LabwareName == labwareTO.LabwareName))
            {
                this.PlateSelectionTO.OutputPlate.Insert(PlateSelectionTO.OutputPlate.Count - 1, labwareTO);
                this.addedOutputLabwares.Add(labwareTO);
            }

            // Selection is by adapter name, which after the steps above matches exactly one kind
            // of entry; First picks the earliest if several share the name.
            PlateSelectionTO.SelectedOutputPlate = this.PlateSelectionTO.OutputPlate.Where(p => p.LabwareName == labwareTO.LabwareName).First();
        }

        /// <summary>
        /// Adds labware plate
        /// </summary>
        /// <param name="labware">labware</param>
        private void AddLabwarePlate(ILabwareBrowserViewModel labware)
        {
            // The new instance is replaced on both branches, so it only serves as an initial
            // value.
            LabwareTO labwareTO = new LabwareTO();
            bool isLabwareAddable = false;

            // A plate name not yet listed yields a new entry; otherwise the existing entry is
            // reused and nothing is inserted or recorded.
            if (!this.PlateSelectionTO.OutputPlate.Any(p => p.LabwareName == labware.SelectedPlate.Name))
            {
                labwareTO = GetLabwarePlate(labware);
                isLabwareAddable = true;
            }
            else
            {
                labwareTO = this.PlateSelectionTO.OutputPlate.Where(p => p.LabwareName == labware.SelectedPlate.Name).FirstOrDefault();
            }

            if (isLabwareAddable)
            {
                this.PlateSelectionTO.OutputPlate.Insert(PlateSelectionTO.OutputPlate.Count - 1, labwareTO);
                this.addedOutputLabwares.Add(labwareTO);

                // A newly added plate is selected by id, while an existing one is selected by name
                // in the branch below.
                this.PlateSelectionTO.SelectedOutputPlate = this.PlateSelectionTO.OutputPlate.Where(p => p.LabwareId == labwareTO.LabwareId).First();
            }
            else
            {
                this.PlateSelectionTO.SelectedOutputPlate = this.PlateSelectionTO.OutputPlate.Where(p => p.LabwareName == labware.SelectedPlate.Name).First();
            }
        }

        /// <summary>
        /// Gets LabwareAdapter
        /// </summary>
        /// <param name="labware">labware</param>
        /// <returns>labwareTO LabwareTO</returns>
        private static LabwareTO GetLabwareAdapter(ILabwareBrowserViewModel labware)
        {
            Adapter adapter;
            LabwareTO labwareTO;

            // A detached Adapter copy gathers name, id and shape; the LabwareTO below also keeps
            // references to the browser's own adapter and tube objects.
            adapter = new Adapter();
            adapter.Name = labware.SelectedAdapter.Name;
            adapter.AdapterId = labware.SelectedAdapter.AdapterId;
            adapter.Shape = labware.SelectedAdapter.Shape;

            labwareTO = new LabwareTO();
            labwareTO.LabwareId = adapter.AdapterId;
            labwareTO.LabwareName = adapter.Name;
            // DisplayName joins tube and adapter names with a comma, so a tube "T1" in adapter
            // "A2" shows as "T1,A2", while LabwareName stays "A2".
            labwareTO.DisplayName = labware.SelectedTube.Name + "," + adapter.Name;

            labwareTO.AdapterName = labware.SelectedAdapter.Name;
            labwareTO.SelectedAdapter = labware.SelectedAdapter;
            labwareTO.Shape = adapter.Shape;
            labwareTO.SelectedTube = labware.SelectedTube;
            labwareTO.RalsatraMaterialNumber = labware.SelectedTube.RalsatraMaterialNumber;

            // The adapter's tube slots become the entry's positions, and capacity is taken from
            // the selected tube.
            labwareTO.Positions.AddRange(labware.SelectedAdapter.Tubes);
            labwareTO.Capacity = labware.SelectedTube.Capacity.Value;

            return labwareTO;
        }

        /// <summary>
        /// Gets LabwarePlate
        /// </summary>
        /// <param name="labware">labware</param>
        /// <returns>labwareTO LabwareTO</returns>
        private static LabwareTO GetLabwarePlate(ILabwareBrowserViewModel labware)
        {
            LabwareTO labwareTO;
            Plate plate;

            // A detached Plate copy is filled from the browser's selection, and its wells are what
            // the entry's positions and capacity are read from.
            plate = new Plate();
            plate.Name = labware.SelectedPlate.Name;
            plate.PlateId = labware.SelectedPlate.PlateId;
            plate.IsCoolingBlockSupported = labware.SelectedPlate.IsCoolingBlockSupported;
            plate.NeedsAdapter = labware.SelectedPlate.NeedsAdapter;
            plate.Shape = labware.SelectedPlate.Shape;
            plate.RalsatraMaterialNumber = labware.SelectedPlate.RalsatraMaterialNumber;
            plate.Wells.AddRange(labware.SelectedPlate.Wells);

            // With an adapter chosen, the display name gets the adapter appended, as "P1,A2" for
            // plate "P1" in adapter "A2", and AdapterName is set; without one, both names are the
            // plate name.
            if (labware.SelectedAdapter != null)
            {
                labwareTO = new LabwareTO();
                labwareTO.LabwareId = plate.PlateId;
                labwareTO.DisplayName = plate.Name + "," + labware.SelectedAdapter.Name;
                labwareTO.LabwareName = plate.Name;
                labwareTO.AdapterName = labware.SelectedAdapter.Name;
                labwareTO.Shape = plate.Shape;
                labwareTO.SelectedAdapter = labware.SelectedAdapter;
                labwareTO.LabwareNeedsAdapter = plate.NeedsAdapter;
                labwareTO.RalsatraMaterialNumber = plate.RalsatraMaterialNumber;
            }
            else
            {
                labwareTO = new LabwareTO();
                labwareTO.LabwareId = plate.PlateId; ;
                labwareTO.LabwareName = plate.Name;
                labwareTO.DisplayName = plate.Name;
                labwareTO.Shape = plate.Shape;
                // On this branch SelectedAdapter is always null, since this is the no-adapter
                // case.
                labwareTO.SelectedAdapter = labware.SelectedAdapter;
                labwareTO.LabwareNeedsAdapter = plate.NeedsAdapter;
                labwareTO.RalsatraMaterialNumber = plate.RalsatraMaterialNumber;
            }

            labwareTO.Positions.AddRange(plate.Wells);

            // Each well overwrites Capacity, so the entry ends with the last well's capacity; with
            // wells of 200, 200 and 300 it becomes 300, and with no wells Capacity keeps its
            // default.
            foreach (LiquidContainer well in plate.Wells)
            {
                labwareTO.Capacity = well.Capacity.Value;
            }

            return labwareTO;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets InstrumentConfigurationProxy. InstrumentConfigurationProxy is used to manipulate System objects
        /// </summary>
        public ICoreEngineLabwareManagementProxy InstrumentConfigurationProxy
        {
            get
            {
                // Resolved from the container on first read and cached in the field, so later
                // reads return the same proxy instance.
                this.instrumentConfigurationProxy = this.instrumentConfigurationProxy ?? Container.Resolve<ICoreEngineLabwareManagementProxy>();
                return this.instrumentConfigurationProxy;
            }
        }
        #endregion
    }
}
