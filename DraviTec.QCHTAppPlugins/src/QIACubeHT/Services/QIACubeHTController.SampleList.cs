/*
 * Moves sample and plate data between the assay held in _qiacubeHTAssay and the transfer objects
 * used by the plate selection and assignment pages. Loading reads the stored input and output
 * plates and the QGAssay sample list into a PlateSelectionTO, building samples from the input
 * plate's wells only when the stored list is empty. Updating and undo go the other way: they clear
 * QGAssay.SampleList and rebuild it from the page's worklist, and undo also rebuilds ReactionList
 * from the output plate items. Reactions are matched to samples by LiquidID, so sample lists and
 * their liquid IDs must be in place before reactions are built.
 */
using LabwareTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.LabwareTO;
using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
using InputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.InputPlateAssignmentTO;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using InterceptionExtension = Microsoft.Practices.Unity.InterceptionExtension;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreApp.Controls;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Methods

        /// <summary>
        /// Load the sample list into SampleTO for Input Plate details 
        /// </summary>
        /// <param name="plate">Selected InputPlate selection</param>
        /// <returns>Loaded SampleTO List</returns>
        [Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
        public IRalsatraObservableList<SampleTO> LoadSampleTOList(Plate plate)
        {
            // Wells become samples only when the stored list exists and is empty, so samples
            // already held by the assay are kept as they are; a null SampleList makes the
            // comparison false and skips this step.
            if (_qiacubeHTAssay.QGAssay.SampleList?.Count == 0 && plate.Wells != null)
            {
                foreach (LiquidContainer item in plate.Wells)
                {
                    // Each well becomes one sample. The well notation character is stripped from
                    // the label and row and column are narrowed to Int16. A well without liquid
                    // gets an empty name and a null concentration; Volume and LiquidID are not set
                    // here.
                    _qiacubeHTAssay.QGAssay.SampleList.Add(new Sample()
                    {
                        Position = new Position()
                        {
                            Label = item.Position.Label.Replace(Properties.Resources.WELL_NOTATION_CHARACTER, string.Empty),
                            Column = Convert.ToInt16(item.Position.Column),
                            Row = Convert.ToInt16(item.Position.Row),
                            PosX = item.Position.PosX,
                            PosY = item.Position.PosY,
                        },
                        Concentration = item.Liquid?.Concentration,
                        Description = string.Empty,
                        Name = item.Liquid != null ? item.Liquid.Name : string.Empty,
                    });
                }
            }

            // Initlialize sample's liquid Id
            this.InitializeSamplesLiquidId();

            // Every stored sample is mapped, whether it was just built from wells or was already
            // present.
            RalsatraObservableList<SampleTO> samplesList = new RalsatraObservableList<SampleTO>();
            foreach (Sample sample in _qiacubeHTAssay.QGAssay.SampleList)
            {
                // The notation character is stripped again, so labels stored with it are shown
                // without it as well.
                SampleTO item = new SampleTO()
                {
                    Name = sample.Name,
                    Volume = sample.Volume,
                    LiquidID = sample.LiquidID,
                    WellPosition = new Position()
                    {
                        Label = sample.Position.Label.Replace(Properties.Resources.WELL_NOTATION_CHARACTER, string.Empty),
                        Column = sample.Position.Column,
                        Row = sample.Position.Row,
                        PosX = sample.Position.PosX,
                        PosY = sample.Position.PosY,
                    },
                    Concentration = sample.Concentration,
                    Description = sample.Description
                };

                // Output columns are added to the collection the new TO already holds rather than
                // replacing it.
                item.OutputColumn.AddRange(sample.OutputColumn);
                samplesList.Add(item);
            }

            return samplesList;
        }

        /// <summary>
        /// Update the sample list to global variable when Assignment page will load
        /// </summary>
        /// <param name="inputPlateAssignmentTO">updated input plate details</param>
        public void UpdateSampleList(InputPlateAssignmentTO inputPlateAssignmentTO)
        {
            // Inside the designer the method returns before any stored state is changed.
            if (DesignMode.DesignModeEnabled)
            {
                return;
            }

            //// Backup the Sample List in Temporary Sample List object.

            IRalsatraObservableList<Sample> tempSampleList = new RalsatraObservableList<Sample>();

            foreach (Sample sample in _qiacubeHTAssay.QGAssay.SampleList)
            {
                Sample item = new Sample()
                {
                    Concentration = sample.Concentration,
                    Position = new Position()
                    {
                        Label = sample.Position.Label,
                        Column = sample.Position.Column,
                        Row = sample.Position.Row,
                        PosX = sample.Position.PosX,
                        PosY = sample.Position.PosY,
                    },
                    Description = sample.Description,
                    Name = sample.Name,
                    LiquidID = sample.LiquidID
                };

                item.OutputColumn.AddRange(sample.OutputColumn);
                tempSampleList.Add(item);
            }

            //// Clear the Sample List in Global SampleList object.
            _qiacubeHTAssay.QGAssay.SampleList.Clear();

            //// Initlialize sample's liquid Id
            this.InitializeSamplesLiquidIdForTO(inputPlateAssignmentTO);

            // Liquid IDs were computed on these TO items just above, so each rebuilt sample takes
            // the ID set there. The stored list is replaced wholesale by the page's worklist, in
            // the same order.
            foreach (var item in inputPlateAssignmentTO.WorklistSampleList)
            {
                Sample sample = new Sample()
                {
                    Concentration = item.Concentration,
                    Position = new Position()
                    {
                        Label = item.WellPosition.Label,
                        Column = item.WellPosition.Column,
                        Row = item.WellPosition.Row,
                        PosX = item.WellPosition.PosX,
                        PosY = item.WellPosition.PosY
                    },
                    Description = item.Description,
                    Name = item.Name,
                    LiquidID = item.LiquidID
                };

                sample.OutputColumn.AddRange(item.OutputColumn);
                _qiacubeHTAssay.QGAssay.SampleList.Add(sample);
            }

            // Runs only after the list is rebuilt, so the input plate is filled from the new
            // samples.
            this.PopulateInputPlateFromSampleList();
        }



        /// <summary>
        /// Update the sample list to global variable when Assignment page will load
        /// </summary>
        /// <param name="inputPlateTO">updated input plate details</param>
        /// <param name="outputPlateTO">updated output plate details</param>
        public void PopulatePlateObjectsAfterUndo(InputPlateAssignmentTO inputPlateTO, OutputPlateAssignmentTO outputPlateTO)
        {
            // Inside the designer the method returns before the sample or reaction lists are
            // cleared.
            if (DesignMode.DesignModeEnabled)
            {
                return;
            }

            //// Clear the Sample List in AssayInfo object.
            _qiacubeHTAssay.QGAssay.SampleList.Clear();

            // Unlike UpdateSampleList, no liquid IDs are recomputed here, so samples keep exactly
            // the IDs the TO items carry.
            foreach (var item in inputPlateTO.WorklistSampleList)
            {
                Sample sample = new Sample()
                {
                    Concentration = item.Concentration,
                    Position = new Position()
                    {
                        Label = item.WellPosition.Label,
                        Column = item.WellPosition.Column,
                        Row = item.WellPosition.Row,
                        PosX = item.WellPosition.PosX,
                        PosY = item.WellPosition.PosY
                    },
                    Description = item.Description,
                    Name = item.Name,
                    LiquidID = item.LiquidID
                };

                sample.OutputColumn.AddRange(item.OutputColumn);
                _qiacubeHTAssay.QGAssay.SampleList.Add(sample);
            }

            //// Clear the Reaction List in AssayInfo object.
            _qiacubeHTAssay.QGAssay.ReactionList.Clear();

            Ralsatra.ApplicationFramework.Foundation.Utility.Collections.RalsatraObservableList<OutputPlateItemTO> outputPlateListTOClone = outputPlateTO.OutputPlateItemLists;

            //// Filter items those are non recursive target samples

            foreach (OutputPlateItemTO item in outputPlateListTOClone.Where(t => t.IsNonRecursiveTargetSample == false))
            {
                // Only output items whose IsNonRecursiveTargetSample is false get a reaction. Each
                // one starts in LiquidState.InvalidData and also copies the well Diameter, which
                // the sample positions above do not.
                Reaction reaction = new Reaction
                {
                    LiquidID = item.LiquidID,
                    OriginColumn = item.OriginColumn,
                    Position = new Position()
                    {
                        Label = item.WellPosition.Label,
                        Row = item.WellPosition.Row,
                        Column = item.WellPosition.Column,
                        PosX = item.WellPosition.PosX,
                        PosY = item.WellPosition.PosY,
                        Diameter = item.WellPosition.Diameter
                    },
                    State = LiquidState.InvalidData
                };

                // The lookup relies on the sample list rebuilt above, so that loop must run first.
                // When several samples share an ID, the first in list order is used. When none
                // matches, Content stays unset but the reaction is still added.
                Sample sample = _qiacubeHTAssay.QGAssay.SampleList.Where(t => t.LiquidID == item.LiquidID).FirstOrDefault();

                if (sample != null)
                {
                    reaction.Content = sample;
                }

                _qiacubeHTAssay.QGAssay.ReactionList.Add(reaction);
            }
        }

        /// <summary>
        /// Gives worklist items liquid IDs in two passes. First, blank-named items take their name
        /// as the ID. Then items whose names repeat, compared without case, get numbered IDs. Items
        /// with a unique, non-blank name keep whatever LiquidID they already had.
        /// </summary>
        private void InitializeSamplesLiquidIdForTO(InputPlateAssignmentTO inputTO)
        {
            // Inside the designer no IDs are assigned.
            if (DesignMode.DesignModeEnabled)
            {
                return;
            }

            // Items whose name is empty, whitespace or the blank label (matched without case) take
            // their own name as the liquid ID.
            foreach (SampleTO item in inputTO.WorklistSampleList.Where(w => string.IsNullOrWhiteSpace(w.Name) || string.Compare(w.Name, Properties.Resources.BLANK_LABEL, StringComparison.OrdinalIgnoreCase) == 0))
            {
                item.LiquidID = item.Name;
            }

            // Blank-label items are left out of the grouping, but empty or whitespace names are
            // not. Two samples with an empty name therefore form a group too, and the next pass
            // overwrites the IDs set just above.
            var duplicateItems = inputTO.WorklistSampleList.Where(w => string.Compare(w.Name, Properties.Resources.BLANK_LABEL, StringComparison.OrdinalIgnoreCase) != 0).GroupBy(s => s.Name, StringComparer.OrdinalIgnoreCase);

            // Only names that occur more than once get numbered; a group of one keeps its existing
            // ID.
            List<IGrouping<string, SampleTO>> duplicateItemsList = duplicateItems.Where(g => g.Count() > 1).ToList();

            foreach (var item in duplicateItemsList)
            {
                IList<SampleTO> samples = item.ToList();

                for (int i = 0; i < samples.Count; i++)
                {
                    // The number is the 1-based position inside the group, in list order. For
                    // example, samples named "S1", "s1", "S1" get "S1", "s1" and "S1" followed by
                    // the separator and 1, 2 and 3. The original casing of each name is kept.
                    samples[i].LiquidID = samples[i].Name + Properties.Resources.LIQUID_ID_SEPARATOR + (i + 1);
                }
            }
        }
        /// <summary>
        /// Load the plate selection on page load
        /// </summary>
        /// <returns>PlateSelectionTO which contain selected plate information</returns>
        [Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
        public PlateSelectionTO LoadPlateSelection()
        {
            // Builds the page TO from the stored input and output plate details. Missing plates
            // are replaced with defaults, which are saved back into the assay.
            PlateSelectionTO plateSelectionTO = new PlateSelectionTO();

            // Covers the case where the new TO does not create its own input labware.
            if (plateSelectionTO.SelectedInputPlate == null)
            {
                plateSelectionTO.SelectedInputPlate = new LabwareTO();
            }

            // A missing input plate is replaced by an empty Plate so the property reads below have
            // an object to work on.
            if (_qiacubeHTAssay.InputPlateDetails.Plate == null)
            {
                _qiacubeHTAssay.InputPlateDetails.Plate = new Plate();
            }

            plateSelectionTO.SelectedInputPlate.LabwareId = _qiacubeHTAssay.InputPlateDetails.Plate.PlateId;
            plateSelectionTO.SelectedInputPlate.SelectedTube = _qiacubeHTAssay.InputPlateDetails.Tube;

            plateSelectionTO.SelectedInputPlate.Shape = _qiacubeHTAssay.InputPlateDetails.Plate.Shape;
            plateSelectionTO.SelectedInputPlate.SelectedAdapter = _qiacubeHTAssay.InputPlateDetails.PlateAdapter;
            plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapter = _qiacubeHTAssay.InputPlateDetails.Plate.NeedsAdapter;
            plateSelectionTO.SelectedInputPlate.RalsatraMaterialNumber = _qiacubeHTAssay.InputPlateDetails.Plate.RalsatraMaterialNumber;
            plateSelectionTO.IsAutoDefineSamples = _qiacubeHTAssay.InputPlateDetails.IsAutoDefineSamples;
            plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapterForTube = _qiacubeHTAssay.InputPlateDetails.IsAdapter;

            // A selected tube needs a selected adapter here: the labware name is taken from the
            // adapter, and the display name joins tube and adapter names with the product/adapter
            // separator.
            if (plateSelectionTO.SelectedInputPlate.SelectedTube != null)
            {
                plateSelectionTO.SelectedInputPlate.LabwareName = plateSelectionTO.SelectedInputPlate.SelectedAdapter.Name;
                plateSelectionTO.SelectedInputPlate.DisplayName = plateSelectionTO.SelectedInputPlate.SelectedTube.Name + Properties.Resources.PRODUCT_ADAPTER_SEPERATOR +
                                                                    plateSelectionTO.SelectedInputPlate.SelectedAdapter.Name;
            }
            else if (plateSelectionTO.SelectedInputPlate.SelectedAdapter != null)
            {
                plateSelectionTO.SelectedInputPlate.LabwareName = _qiacubeHTAssay.InputPlateDetails.Plate.Name;
                plateSelectionTO.SelectedInputPlate.DisplayName = _qiacubeHTAssay.InputPlateDetails.Plate.Name + Properties.Resources.PRODUCT_ADAPTER_SEPERATOR +
                                                                    plateSelectionTO.SelectedInputPlate.SelectedAdapter.Name;
            }
            else
            {
                // With neither tube nor adapter, the plate name is used alone.
                plateSelectionTO.SelectedInputPlate.LabwareName = _qiacubeHTAssay.InputPlateDetails.Plate.Name;
                plateSelectionTO.SelectedInputPlate.DisplayName = _qiacubeHTAssay.InputPlateDetails.Plate.Name;
            }

            // Every well is added as a position. Capacity is overwritten on each pass, so it ends
            // as the last well's capacity and stays unchanged if the plate has no wells.
            foreach (LiquidContainer well in _qiacubeHTAssay.InputPlateDetails.Plate.Wells)
            {
                plateSelectionTO.SelectedInputPlate.Positions.Add(well);
                plateSelectionTO.SelectedInputPlate.Capacity = (double)well.Capacity;
            }

            // SelectedInputPlate is never null at this point. The branch therefore turns only on
            // whether a labware name was resolved above.
            if (plateSelectionTO.SelectedInputPlate != null && plateSelectionTO.SelectedInputPlate.LabwareName != null)
            {
                // The selected input labware is handed to LoadSampleTOList, which builds samples
                // from its wells only if the assay has none yet.
                IRalsatraObservableList<SampleTO> sampleTOItemsSource = this.LoadSampleTOList(plateSelectionTO.SelectedInputPlate);

                plateSelectionTO.SampleList.AddRange(sampleTOItemsSource);
            }
            else
            {
                // Order matters: defaults are filled into the TO first, then saved into the assay,
                // and only then are samples loaded from the defaulted labware.
                this.PopulateDefaultInputPlate(plateSelectionTO);
                this.SaveInputPlateInAssaySetup(plateSelectionTO);

                IRalsatraObservableList<SampleTO> sampleTOItemsSource = this.LoadSampleTOList(plateSelectionTO.SelectedInputPlate);
                plateSelectionTO.SampleList.AddRange(sampleTOItemsSource);
            }

            // An output plate with no PlateId is treated like a missing one. A fresh Plate is
            // stored, defaults are filled in, and the result is saved back to the assay.
            if (_qiacubeHTAssay.OutputPlateDetails.Plate == null || string.IsNullOrEmpty(_qiacubeHTAssay.OutputPlateDetails.Plate.PlateId))
            {
                _qiacubeHTAssay.OutputPlateDetails.Plate = new Plate();
                this.PopulateDefaultOutputPlate(plateSelectionTO);
                this.SaveOutputPlateInAssaySetup(plateSelectionTO);
            }
            else
            {
                // A stored output plate is mapped the same way as the input plate, except that no
                // material number or auto-define flag is copied.
                plateSelectionTO.SelectedOutputPlate = new LabwareTO();
                plateSelectionTO.SelectedOutputPlate.LabwareId = _qiacubeHTAssay.OutputPlateDetails.Plate.PlateId;
                plateSelectionTO.SelectedOutputPlate.SelectedTube = _qiacubeHTAssay.OutputPlateDetails.Tube;

                plateSelectionTO.SelectedOutputPlate.Shape = _qiacubeHTAssay.OutputPlateDetails.Plate.Shape;
                plateSelectionTO.SelectedOutputPlate.SelectedAdapter = _qiacubeHTAssay.OutputPlateDetails.PlateAdapter;
                plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapter = _qiacubeHTAssay.OutputPlateDetails.Plate.NeedsAdapter;
                plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapterForTube = _qiacubeHTAssay.OutputPlateDetails.IsAdapter;

                // As for the input plate, a selected tube needs a selected adapter for these names
                // to be built.
                if (plateSelectionTO.SelectedOutputPlate.SelectedTube != null)
                {
                    plateSelectionTO.SelectedOutputPlate.LabwareName = plateSelectionTO.SelectedOutputPlate.SelectedAdapter.Name;
                    plateSelectionTO.SelectedOutputPlate.DisplayName = plateSelectionTO.SelectedOutputPlate.SelectedTube.Name + Properties.Resources.PRODUCT_ADAPTER_SEPERATOR +
                                                                        plateSelectionTO.SelectedOutputPlate.SelectedAdapter.Name;
                }
                else if (plateSelectionTO.SelectedOutputPlate.SelectedAdapter != null)
                {
                    plateSelectionTO.SelectedOutputPlate.LabwareName = _qiacubeHTAssay.OutputPlateDetails.Plate.Name;
                    plateSelectionTO.SelectedOutputPlate.DisplayName = _qiacubeHTAssay.OutputPlateDetails.Plate.Name + Properties.Resources.PRODUCT_ADAPTER_SEPERATOR +
                                                                        plateSelectionTO.SelectedOutputPlate.SelectedAdapter.Name;
                }
                else
                {
                    plateSelectionTO.SelectedOutputPlate.LabwareName = _qiacubeHTAssay.OutputPlateDetails.Plate.Name;
                    plateSelectionTO.SelectedOutputPlate.DisplayName = _qiacubeHTAssay.OutputPlateDetails.Plate.Name;
                }

                // As above, Capacity ends as the last output well's capacity.
                foreach (LiquidContainer well in _qiacubeHTAssay.OutputPlateDetails.Plate.Wells)
                {
                    plateSelectionTO.SelectedOutputPlate.Positions.Add(well);
                    plateSelectionTO.SelectedOutputPlate.Capacity = (double)well.Capacity;
                }
            }

            // Runs after both plates are resolved and saved into the assay, just before the TO is
            // returned.
            this.GeneratePlateId();

            return plateSelectionTO;
        }
        #endregion
    }
}
