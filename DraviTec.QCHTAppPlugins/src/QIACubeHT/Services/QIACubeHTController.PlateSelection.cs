/*
 * Turns a plate selection from the UI transfer object into the assay's input and output plate
 * setup, and keeps the assay's sample list in step with it. SaveOrUpdatePlateSelection copies the
 * current samples into _blockedSampleList and rebuilds both PlateDetails from the chosen labware,
 * adapter and tube. It then fills missing plate ids, places samples as liquids in the input wells
 * and stores the result of LoadPlateSelection. RefreshSampleList rebuilds the sample list from the
 * transfer object and takes liquid ids and output columns back from that copied list by well row
 * and column. The copied list and _qiacubeHTAssay are state held on the controller and used by
 * these methods.
 */
using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;
using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using DraviTec.QCHTCorePlugins.ObjectModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Service Calls
        /// <summary>
        /// Saves a plate selection into the assay; the order of steps matters, because later steps
        /// read what earlier ones wrote.
        /// </summary>
        [Tag("ServiceCall")]
        public void SaveOrUpdatePlateSelection(PlateSelectionTO plateSelectionTO)
        {
            // The snapshot is rebuilt on every save, so it holds only the samples present at this
            // call; liquid ids are settled first so the copies carry them.
            _blockedSampleList.Clear();
            InitializeSamplesLiquidId();
            foreach (var item in _qiacubeHTAssay.QGAssay.SampleList)
            {
                // Position is copied into a new object, so the snapshot does not follow later
                // changes to a live sample's position fields.
                var blockedSample = new Sample()
                {
                    Concentration = item.Concentration,
                    Position = new Position()
                    {
                        Label = item.Position.Label,
                        Column = item.Position.Column,
                        Row = item.Position.Row,
                        PosX = item.Position.PosX,
                        PosY = item.Position.PosY
                    },
                    Description = item.Description,
                    Name = item.Name,
                    Volume = item.Volume,
                    LiquidID = item.LiquidID
                };
                blockedSample.OutputColumn.AddRange(item.OutputColumn);
                _blockedSampleList.Add(blockedSample);
            }

            // Input details are replaced on every save, so wells, adapter and tube from an earlier
            // selection are dropped; the null check supplies a Plate when the new PlateDetails has
            // none.
            _qiacubeHTAssay.InputPlateDetails = new PlateDetails();
            if (_qiacubeHTAssay.InputPlateDetails.Plate == null)
                _qiacubeHTAssay.InputPlateDetails.Plate = new Plate();

            // With no input plate selected, the input Plate keeps no wells and
            // PopulateInputPlateFromSampleList finds nothing to fill.
            if (plateSelectionTO.SelectedInputPlate != null)
            {
                SaveInputPlateInAssaySetup(plateSelectionTO);
            }

            // Read before OutputPlateDetails is replaced, because the socket flag is the one
            // output setting carried over from the old details.
            var isOutputSocketA1 = _qiacubeHTAssay.OutputPlateDetails.IsOutputSocketA1;

            _qiacubeHTAssay.OutputPlateDetails = new PlateDetails();
            if (_qiacubeHTAssay.OutputPlateDetails.Plate == null)
                _qiacubeHTAssay.OutputPlateDetails.Plate = new Plate();


            _qiacubeHTAssay.OutputPlateDetails.PlateFile = plateSelectionTO.OutputPlateFile;
            _qiacubeHTAssay.OutputPlateDetails.IsOutputSocketA1 = isOutputSocketA1;

            if (plateSelectionTO.SelectedOutputPlate != null)
            {
                SaveOutputPlateInAssaySetup(plateSelectionTO);
            }

            // These must be set before GeneratePlateId, which reads PlateFile to choose the plate
            // id.
            _qiacubeHTAssay.InputPlateDetails.InputPlateFileName = plateSelectionTO.InputPlateFileName;
            _qiacubeHTAssay.InputPlateDetails.PlateFile = plateSelectionTO.InputPlateFile;

            // Runs after both PlateFile values are in place, so a file's PlateId takes precedence
            // over a generated one.
            GeneratePlateId();

            // Needs the wells added by SaveInputPlateInAssaySetup; it also replaces the single
            // tube that method put on the input adapter with one tube per filled well.
            PopulateInputPlateFromSampleList();

            // LoadPlateSelection runs after every saving step, so the stored transfer object is
            // built from the updated assay.
            var loadedPlateSelectionTO = LoadPlateSelection();
            LoadedPlateSelectionTO = loadedPlateSelectionTO;
        }

        /// <summary>
        /// Sets PlateIdForQDef on each side from its PlateFile when one exists. When that leaves it
        /// null or empty and an instrument is known, it builds
        /// "&lt;serial&gt;_&lt;yyyyMMddHHmmss&gt;" from local time. The output id uses a time one
        /// second later, so two ids generated in one call differ even when both reads of the clock
        /// fall in the same second. Without a file PlateId and without an instrument, the id stays
        /// as the PlateDetails had it.
        /// </summary>
        void GeneratePlateId()
        {
            if (_qiacubeHTAssay.InputPlateDetails.PlateFile != null)
            {
                _qiacubeHTAssay.InputPlateDetails.PlateIdForQDef = _qiacubeHTAssay.InputPlateDetails.PlateFile.PlateId;
            }
            if (_qiacubeHTAssay.OutputPlateDetails.PlateFile != null)
            {
                _qiacubeHTAssay.OutputPlateDetails.PlateIdForQDef = _qiacubeHTAssay.OutputPlateDetails.PlateFile.PlateId;
            }

            if (string.IsNullOrEmpty(_qiacubeHTAssay.InputPlateDetails.PlateIdForQDef) && _globalVariableService.Instrument != null)
            {
                _qiacubeHTAssay.InputPlateDetails.PlateIdForQDef = _globalVariableService.Instrument.SerialNumber + "_" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            }

            if (string.IsNullOrEmpty(_qiacubeHTAssay.OutputPlateDetails.PlateIdForQDef) && _globalVariableService.Instrument != null)
            {
                _qiacubeHTAssay.OutputPlateDetails.PlateIdForQDef = _globalVariableService.Instrument.SerialNumber + "_" + DateTime.Now.AddSeconds(1).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Rebuilds the assay's sample list from the transfer object; name, description,
        /// concentration, volume and position come from the transfer object. A sample whose row and
        /// column match a snapshot entry takes that entry's LiquidID and output columns. Otherwise
        /// LiquidID is left to InitializeSamplesLiquidId at the end, which sets it to the name when
        /// there are no output columns. Example: a sample renamed in the UI but still at row 2,
        /// column 3 keeps the liquid id the snapshot holds for row 2, column 3.
        /// </summary>
        public void RefreshSampleList(PlateSelectionTO plateSelectionTO)
        {
            _qiacubeHTAssay.QGAssay.SampleList.Clear();

            foreach (var item in plateSelectionTO.SampleList)
            {
                // Matching uses row and column, not the label; with several snapshot entries at
                // one position the first one wins.
                var sample = _blockedSampleList.Where(x => x.Position.Row == item.WellPosition.Row && x.Position.Column == item.WellPosition.Column).FirstOrDefault();

                var selectedSample = new Sample()
                {
                    Concentration = item.Concentration,
                    Description = item.Description,
                    Position = new Position()
                    {
                        Label = item.WellPosition.Label,
                        Column = item.WellPosition.Column,
                        Row = item.WellPosition.Row,
                        PosX = item.WellPosition.PosX,
                        PosY = item.WellPosition.PosY
                    },
                    Name = item.Name,
                    Volume = item.Volume,
                };

                if (sample != null)
                {
                    selectedSample.LiquidID = sample.LiquidID;
                    selectedSample.OutputColumn.AddRange(sample.OutputColumn);
                }
                _qiacubeHTAssay.QGAssay.SampleList.Add(selectedSample);
            }
            InitializeSamplesLiquidId();
        }
        /// <summary>
        /// Resets the input plate's liquids and adapter tubes, then places each sample not found in
        /// _blockedSampleList into the well whose label equals the sample's position label.
        /// </summary>
        private void PopulateInputPlateFromSampleList()
        {
            if (_qiacubeHTAssay.InputPlateDetails.Plate == null)
                return;

            foreach (var well in _qiacubeHTAssay.InputPlateDetails.Plate.Wells.Where(p => p.Liquid != null))
            {
                well.Liquid = null;
            }

            if (_qiacubeHTAssay.InputPlateDetails.PlateAdapter != null)
            {
                _qiacubeHTAssay.InputPlateDetails.PlateAdapter.Tubes.Clear();
            }

            // Volume comes from the kit runscript whose name matches the assay's runscript; with
            // no match each liquid gets volume 0.0.
            var configurations = KitConfiguration.Runscript.Where(r => r.Name == _qiacubeHTAssay.Runscript).FirstOrDefault();
            var liquidVolume = 0.0;

            var sampleList = _qiacubeHTAssay.QGAssay.SampleList;

            if (configurations != null)
                liquidVolume = configurations.SampleInputVolume;

            // Samples that the snapshot list reports as contained are skipped; ToList evaluates
            // the filter once, before any well is changed.
            foreach (var sample in sampleList.Where(x => !_blockedSampleList.Contains(x)).ToList())
            {
                var labwareWell = _qiacubeHTAssay.InputPlateDetails.Plate.Wells.Where(x => x.Position.Label == sample.Position.Label).FirstOrDefault();
                // A sample whose label matches no well is left off the plate without an error.
                if (labwareWell != null)
                {

                    labwareWell.Liquid = new Liquid()
                    {
                        Id = sample.Id,
                        Name = sample.Name,
                        LiquidID = sample.LiquidID,
                        Volume = liquidVolume
                    };

                    // When a tube type is chosen, each filled well also gets a tube entry on the
                    // adapter that shares the well's position, liquid and capacity.
                    if (_qiacubeHTAssay.InputPlateDetails.Tube != null)
                    {
                        _qiacubeHTAssay.InputPlateDetails.PlateAdapter.Tubes.Add(new Tube()
                        {
                            Position = labwareWell.Position,
                            TubeId = _qiacubeHTAssay.InputPlateDetails.Tube.TubeId,
                            Name = _qiacubeHTAssay.InputPlateDetails.Tube.Name,
                            Liquid = labwareWell.Liquid,
                            Capacity = labwareWell.Capacity
                        });
                    }

                }
            }

        }


        #endregion

        #region Private Methods
        /// <summary>
        /// Copies the selected output labware's id, name, shape and adapter flags onto the fresh
        /// output details, adds its position wells and sets every well's capacity to the labware
        /// capacity. Unlike the input side, it sets no material number or auto-define flag, and it
        /// leaves the adapter's tube list unchanged.
        /// </summary>
        private void SaveOutputPlateInAssaySetup(PlateSelectionTO plateSelectionTO)
        {
            _qiacubeHTAssay.OutputPlateDetails.Plate.PlateId = plateSelectionTO.SelectedOutputPlate.LabwareId;
            _qiacubeHTAssay.OutputPlateDetails.Plate.Name = plateSelectionTO.SelectedOutputPlate.LabwareName;
            _qiacubeHTAssay.OutputPlateDetails.Plate.Shape = plateSelectionTO.SelectedOutputPlate.Shape;
            _qiacubeHTAssay.OutputPlateDetails.Plate.NeedsAdapter = plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapter;
            _qiacubeHTAssay.OutputPlateDetails.Accessory = plateSelectionTO.SelectedOutputPlate.Accessory;
            _qiacubeHTAssay.OutputPlateDetails.IsAdapter = plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapterForTube;

            // The Well objects from the selection are added as they are, so the capacity set here
            // is also seen through the transfer object.
            foreach (Well item in plateSelectionTO.SelectedOutputPlate.Positions)
            {
                _qiacubeHTAssay.OutputPlateDetails.Plate.Wells.Add(item);
                item.Capacity = plateSelectionTO.SelectedOutputPlate.Capacity;
            }
            // This second pass also covers any wells the plate held before this call.
            foreach (var item in _qiacubeHTAssay.OutputPlateDetails.Plate.Wells)
            {
                item.Capacity = plateSelectionTO.SelectedOutputPlate.Capacity;
            }
            // Adapter without a tube: only the adapter is stored, and images are cleared on it and
            // on each of its compatible tubes.
            if (plateSelectionTO.SelectedOutputPlate.SelectedAdapter != null && plateSelectionTO.SelectedOutputPlate.SelectedTube == null)
            {
                _qiacubeHTAssay.OutputPlateDetails.PlateAdapter = plateSelectionTO.SelectedOutputPlate.SelectedAdapter;

                _qiacubeHTAssay.OutputPlateDetails.PlateAdapter.Image.Clear();
                plateSelectionTO.SelectedOutputPlate.SelectedAdapter.Image.Clear();

                if (plateSelectionTO.SelectedOutputPlate.SelectedAdapter != null && plateSelectionTO.SelectedOutputPlate.SelectedAdapter.CompatibleTubes.Count > 0)
                {
                    for (int i = 0; i < plateSelectionTO.SelectedOutputPlate.SelectedAdapter.CompatibleTubes.Count(); i++)
                    {
                        plateSelectionTO.SelectedOutputPlate.SelectedAdapter.CompatibleTubes[i].Image.Clear();
                    }
                }
            }
            // When a tube is chosen, the adapter is stored with it, and images are cleared on the
            // adapter, the tube and each adapter the tube lists as compatible.
            if (plateSelectionTO.SelectedOutputPlate.SelectedTube != null)
            {
                _qiacubeHTAssay.OutputPlateDetails.PlateAdapter = plateSelectionTO.SelectedOutputPlate.SelectedAdapter;
                _qiacubeHTAssay.OutputPlateDetails.Tube = plateSelectionTO.SelectedOutputPlate.SelectedTube;
                _qiacubeHTAssay.OutputPlateDetails.PlateAdapter.Image.Clear();
                plateSelectionTO.SelectedOutputPlate.SelectedTube.Image.Clear();

                if (_qiacubeHTAssay.OutputPlateDetails.Tube != null)
                {
                    foreach (var item in _qiacubeHTAssay.OutputPlateDetails.Tube.CompatibleAdapter)
                    {
                        item.Image.Clear();
                    }
                }

            }
        }

        /// <summary>
        /// Input counterpart of SaveOutputPlateInAssaySetup; it also copies the material number and
        /// the auto-define samples flag, and returns without changes when no input plate is
        /// selected.
        /// </summary>
        private void SaveInputPlateInAssaySetup(PlateSelectionTO plateSelectionTO)
        {
            if (plateSelectionTO.SelectedInputPlate == null)
                return;

            _qiacubeHTAssay.InputPlateDetails.Plate.PlateId = plateSelectionTO.SelectedInputPlate.LabwareId;
            _qiacubeHTAssay.InputPlateDetails.Plate.Name = plateSelectionTO.SelectedInputPlate.LabwareName;
            _qiacubeHTAssay.InputPlateDetails.Plate.RalsatraMaterialNumber = plateSelectionTO.SelectedInputPlate.RalsatraMaterialNumber;
            _qiacubeHTAssay.InputPlateDetails.Plate.Shape = plateSelectionTO.SelectedInputPlate.Shape;
            _qiacubeHTAssay.InputPlateDetails.Plate.NeedsAdapter = plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapter;
            _qiacubeHTAssay.InputPlateDetails.Accessory = plateSelectionTO.SelectedInputPlate.Accessory;
            _qiacubeHTAssay.InputPlateDetails.IsAdapter = plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapterForTube;
            _qiacubeHTAssay.InputPlateDetails.IsAutoDefineSamples = plateSelectionTO.IsAutoDefineSamples;

            foreach (Well item in plateSelectionTO.SelectedInputPlate.Positions)
            {
                _qiacubeHTAssay.InputPlateDetails.Plate.Wells.Add(item);
                item.Capacity = plateSelectionTO.SelectedInputPlate.Capacity;
            }
            foreach (var item in _qiacubeHTAssay.InputPlateDetails.Plate.Wells)
            {
                item.Capacity = plateSelectionTO.SelectedInputPlate.Capacity;
            }
            if (plateSelectionTO.SelectedInputPlate.SelectedAdapter != null && plateSelectionTO.SelectedInputPlate.SelectedTube == null)
            {
                _qiacubeHTAssay.InputPlateDetails.PlateAdapter = plateSelectionTO.SelectedInputPlate.SelectedAdapter;
                _qiacubeHTAssay.InputPlateDetails.PlateAdapter.Image.Clear();
                plateSelectionTO.SelectedInputPlate.SelectedAdapter.Image.Clear();

                if (plateSelectionTO.SelectedInputPlate.SelectedAdapter != null && plateSelectionTO.SelectedInputPlate.SelectedAdapter.CompatibleTubes.Count > 0)
                {
                    for (int i = 0; i < plateSelectionTO.SelectedInputPlate.SelectedAdapter.CompatibleTubes.Count(); i++)
                    {
                        plateSelectionTO.SelectedInputPlate.SelectedAdapter.CompatibleTubes[i].Image.Clear();
                    }
                }
            }

            // The adapter's tube list is set to the selected tube alone;
            // PopulateInputPlateFromSampleList later clears it and adds one tube per filled well.
            if (plateSelectionTO.SelectedInputPlate.SelectedTube != null)
            {
                _qiacubeHTAssay.InputPlateDetails.PlateAdapter = plateSelectionTO.SelectedInputPlate.SelectedAdapter;
                _qiacubeHTAssay.InputPlateDetails.Tube = plateSelectionTO.SelectedInputPlate.SelectedTube;
                _qiacubeHTAssay.InputPlateDetails.PlateAdapter.Tubes.Clear();
                _qiacubeHTAssay.InputPlateDetails.PlateAdapter.Tubes.Add(plateSelectionTO.SelectedInputPlate.SelectedTube);
                _qiacubeHTAssay.InputPlateDetails.PlateAdapter.Image.Clear();
                plateSelectionTO.SelectedInputPlate.SelectedTube.Image.Clear();

                if (_qiacubeHTAssay.InputPlateDetails.Tube != null)
                {
                    foreach (var item in _qiacubeHTAssay.InputPlateDetails.Tube.CompatibleAdapter)
                    {
                        item.Image.Clear();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Empties the assay's sample and reaction lists; the _blockedSampleList snapshot is kept,
        /// so RefreshSampleList can still restore liquid ids from it.
        /// </summary>
        public void ClearPlateAssignmentForInput()
        {
            _qiacubeHTAssay.QGAssay.SampleList.Clear();

            _qiacubeHTAssay.QGAssay.ReactionList.Clear();
        }

        /// <summary>
        /// Clears the assay's own BlockedSampleList, which is a different list from the
        /// controller's _blockedSampleList snapshot.
        /// </summary>
        public void ClearBlockedSampleListOfCSV()
        {
            _qiacubeHTAssay.QGAssay.BlockedSampleList.Clear();
        }

        /// <summary>
        /// Gives each non-null sample that has a non-blank name and no output columns its name as
        /// LiquidID; samples with output columns keep their current LiquidID.
        /// AssignUniqueIdsForSamples runs after this over the updated list.
        /// </summary>
        void InitializeSamplesLiquidId()
        {
            foreach (var item in _qiacubeHTAssay.QGAssay.SampleList.Where(x => x != null && !string.IsNullOrWhiteSpace(x.Name)))
            {
                if (item.OutputColumn.Count == 0)
                {
                    item.LiquidID = item.Name;
                }
            }
            AssignUniqueIdsForSamples();
        }

    }
}
