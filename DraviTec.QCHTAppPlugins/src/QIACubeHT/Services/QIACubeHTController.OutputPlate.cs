/*
 * Assigns input-plate sample columns to output-plate columns and keeps the assay's reactions,
 * output-plate wells, adapter tubes and filter plate in step with that assignment.
 * PopulateOutputPlateAfterRemove first clears every earlier assignment. For each input column in
 * the requested order, it takes the first free output column from the runscript's column order and
 * fills that column row by row from the matching assay samples, adding a reaction for each well
 * that has none. It then rebuilds the input and output plate details. The shared state is the
 * controller's assay object and the runscript found by the assay's runscript name in
 * KitConfiguration.
 */
using Constants = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants;
using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.QCHTCorePlugins.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Methods
        /// <summary>
        /// Populates the output Plate after remove.
        /// </summary>
        /// <param name="outputPlateTO">The output plate to.</param>
        /// <param name="samples">The samples.</param>
        /// <param name="assignmentOrder">The assignment order.</param>
        public void PopulateOutputPlateAfterRemove(OutputPlateAssignmentTO outputPlateTO, List<SampleTO> samples, List<int> assignmentOrder)
        {
            {
                // Output columns are wiped from every transfer-object sample, so after the loop
                // each one lists only the columns from this new assignment.
                samples.ForEach(
                    sampleTO =>
                    {
                        sampleTO.OutputColumn.Clear();
                    });

                // Clearing OriginColumn on every item makes every column free for
                // GetNextAvailableOutputColumn; without this, columns taken by the previous
                // assignment would be skipped.
                foreach (var output in outputPlateTO.OutputPlateItemLists)
                {
                    output.OriginColumn = null;
                }

                Sample qgSample = null;
                OutputPlateItemTO outputTo;
                foreach (int order in assignmentOrder)
                {
                    // The query is lazy and yields samples in list order, and the row used below
                    // is a running count rather than the sample's own row: the third matching
                    // sample fills row 3 of the output column and takes the assay sample in row 3
                    // of this input column.
                    IEnumerable<SampleTO> filteredSamples = samples.Where(x => x.Position.Column == order);
                    // Picked once per input column, before any of its wells are filled, so all of
                    // the column's samples land in one output column; setting OriginColumn in the
                    // inner loop then makes the next call move on to a later column.
                    int position = this.GetNextAvailableOutputColumn(outputPlateTO);
                    int index = 1;
                    foreach (var sampleTO in filteredSamples)
                    {
                        // Finds the assay sample at this input column and the current row count.
                        qgSample =
                            this._qiacubeHTAssay.QGAssay.SampleList.Where(
                                item =>
                                item.Position.Column == order && item.Position.Row == index)
                                .FirstOrDefault();
                        // Finds the output item in the same row of the chosen output column.
                        outputTo =
                            outputPlateTO.OutputPlateItemLists.Where(
                                output => output.WellPosition.Row == index &&
                                output.WellPosition.Column == position).FirstOrDefault();
                        // Copies the sample's name and description and marks the item as a sample,
                        // before the reaction step that may derive a liquid ID for it.
                        this.ProcessForOutputTO(outputPlateTO, outputTo.WellPosition, qgSample);

                        // Process the Reaction
                        this.ProcessReactionForOutputPlate(outputTo, qgSample);

                        // Set Origin column
                        outputTo.OriginColumn = order;

                        // Records the output column on the transfer-object sample so the view can
                        // see where this sample went.
                        sampleTO.OutputColumn.Add(position);

                        // This happens after ProcessReactionForOutputPlate, which uses the assay
                        // sample's OutputColumn count to number a new reaction, so the count it
                        // sees excludes the current column.
                        qgSample.OutputColumn.Add(position);
                        index++;
                    }
                }

                // Both plates are rebuilt from the assay's sample and reaction lists, which now
                // reflect the new assignment.
                this.PopulateInputPlateFromSampleList();
                this.PopulateOutputPlateDetails();
            }
        }

        /// <summary>
        /// Updates the blocked positions to assay setup.
        /// </summary>
        /// <param name="outputPlateTO">The output plate to.</param>
        /// <returns>True if operation is performed without any exception else returns False</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "da:All other exceptions are handled the same way.")]
        public bool UpdateBlockedPositionsToAssaySetup(OutputPlateAssignmentTO outputPlateTO)
        {
            bool status;
            try
            {
                foreach (OutputPlateItemTO output in outputPlateTO.OutputPlateItemLists)
                {
                    // Finds the assay output-plate well at the same row and column as the
                    // transfer-object item.
                    var well =
                        this._qiacubeHTAssay.OutputPlateDetails.Plate.Wells.Where(item => item.Position.Column == output.WellPosition.Column && item.Position.Row == output.WellPosition.Row)
                            .FirstOrDefault();

                    if (well != null)
                    {
                        // Only the Empty and Available types change the blocked flag; any other
                        // order type, such as Sample, leaves the well's flag unchanged.
                        if (output.OrderType == OrderType.Empty)
                        {
                            well.Position.IsBlocked = true;
                        }
                        else if (output.OrderType == OrderType.Available)
                        {
                            well.Position.IsBlocked = false;
                        }
                    }
                }

                status = true;
            }
            catch
            {
                // Any exception gives false, but wells already updated before the exception keep
                // their new flag.
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Populates the output plate details.
        /// </summary>
        private void PopulateOutputPlateDetails()
        {
            // Tubes are rebuilt only when a plate adapter exists, and they are cleared first so
            // that repeated calls do not add duplicates.
            if (this._qiacubeHTAssay.OutputPlateDetails.PlateAdapter != null)
            {
                this._qiacubeHTAssay.OutputPlateDetails.PlateAdapter.Tubes.Clear();
                foreach (Reaction reaction in this._qiacubeHTAssay.QGAssay.ReactionList)
                {
                    var well =
                    this._qiacubeHTAssay.OutputPlateDetails.Plate.Wells.Where(item => item.Position.Column == reaction.Position.Column && item.Position.Row == reaction.Position.Row)
                        .FirstOrDefault();

                    if (well != null)
                    {
                        // Each reaction replaces its well's liquid. A tube is added only when a
                        // tube template is set, and it shares the well's Position and Liquid
                        // objects.
                        well.Liquid = new Liquid { Id = reaction.Id, LiquidID = reaction.LiquidID };
                        if (this._qiacubeHTAssay.OutputPlateDetails.Tube != null)
                        {
                            this._qiacubeHTAssay.OutputPlateDetails.PlateAdapter.Tubes.Add(
                                new Tube
                                {
                                    Position = well.Position,
                                    TubeId = this._qiacubeHTAssay.OutputPlateDetails.Tube.TubeId,
                                    Name = this._qiacubeHTAssay.OutputPlateDetails.Tube.Name,
                                    Liquid = well.Liquid,
                                    Capacity = well.Capacity
                                });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Process the reaction for output plate.
        /// </summary>
        /// <param name="outputItemTO">The output plate item to.</param>
        /// <param name="sample">The sample.</param>
        private void ProcessReactionForOutputPlate(OutputPlateItemTO outputItemTO, Sample sample)
        {
            {
                // A reaction already at this output position is left unchanged, so only positions
                // without a reaction get a new one, and only they update the item's LiquidID.
                Reaction reaction = this._qiacubeHTAssay.QGAssay.ReactionList.Where(
                    r =>
                    r.Position.Column == outputItemTO.WellPosition.Column && r.Position.Row == outputItemTO.WellPosition.Row).FirstOrDefault();

                if (reaction == null)
                {
                    // The liquid ID is the reaction prefix, the sample's liquid ID, the separator,
                    // and the sample's output-column count plus one. A sample with no recorded
                    // output columns gets suffix 1, and one with two recorded columns gets suffix
                    // 3.
                    reaction = new Reaction
                    {
                        LiquidID = Constants.DEFAULT_REACTION_LIQUID_ID_PREFIX
                            + sample.LiquidID + Constants.REACTION_LIQUID_ID_SEPARATOR + (sample.OutputColumn.Count + 1),
                        Content = sample,
                        OriginColumn = sample.Position.Column,
                        Position = new Position
                        {
                            Label = outputItemTO.WellPosition.Label.Replace(Constants.REACTION_PREFIX, string.Empty),
                            Row = outputItemTO.WellPosition.Row,
                            Column = outputItemTO.WellPosition.Column,
                            PosX = outputItemTO.WellPosition.PosX,
                            PosY = outputItemTO.WellPosition.PosY,
                            Diameter = outputItemTO.WellPosition.Diameter,
                        },
                        State = LiquidState.Input
                    };
                    // The transfer-object item shows the same liquid ID as the new reaction.
                    outputItemTO.LiquidID = reaction.LiquidID;

                    this._qiacubeHTAssay.QGAssay.ReactionList.Add(reaction);
                }
            }
        }

        /// <summary>
        /// Populates the output plate from reaction list.
        /// </summary>
        private void PopulateOutputPlateFromReactionList()
        {
            {
                // Only unblocked wells are emptied; blocked wells keep whatever liquid they
                // already hold.
                foreach (LiquidContainer lc in this._qiacubeHTAssay.OutputPlateDetails.Plate.Wells.Where(resultWell => resultWell.Position.IsBlocked == false))
                {
                    lc.Liquid = null;
                }

                // Looks up the runscript named by the assay.
                Runscript runscript = KitConfiguration.Runscript.Where(r => r.Name == this._qiacubeHTAssay.Runscript).FirstOrDefault();
                // When any worktable entry of the runscript is in the Used state, well liquid IDs
                // below get the cartridge prefix.
                bool passFailReagents = runscript.Worktable.Any(worktable => worktable.ConfigState == ConfigurationState.Used);
                foreach (Reaction reaction in this._qiacubeHTAssay.QGAssay.ReactionList)
                {
                    var well =
                    this._qiacubeHTAssay.OutputPlateDetails.Plate.Wells.Where(item => item.Position.Column == reaction.Position.Column && item.Position.Row == reaction.Position.Row)
                        .FirstOrDefault();

                    if (well != null)
                    {
                        if (passFailReagents)
                        {
                            // With the cartridge prefix, the well's liquid ID differs from the
                            // reaction's own LiquidID, while Id still matches the reaction.
                            well.Liquid = new Liquid { Id = reaction.Id, LiquidID = Constants.CARTRIDGE_LIQUID_ID_PREFIX + reaction.LiquidID };
                        }
                        else
                        {
                            well.Liquid = new Liquid { Id = reaction.Id, LiquidID = reaction.LiquidID };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Populates the filter plate from reaction list.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "lst", Justification = "Test")]
        private void PopulateFilterPlateFromReactionList()
        {
            // Filter-plate wells are not cleared first, so wells without a reaction keep their
            // earlier liquid.
            foreach (Reaction reaction in this._qiacubeHTAssay.QGAssay.ReactionList)
            {
                var well =
                 this._filterPlate.Wells.Where(item => item.Position.Column == reaction.Position.Column && item.Position.Row == reaction.Position.Row)
                     .FirstOrDefault();

                if (well != null)
                {
                    well.Liquid = new Liquid { Id = reaction.Id, LiquidID = reaction.LiquidID };
                }
            }
        }

        /// <summary>
        /// Processes for output to.
        /// </summary>
        /// <param name="outputPlateTO">The output plate to.</param>
        /// <param name="position">The pposition.</param>
        /// <param name="sample">The sample.</param>
        private void ProcessForOutputTO(OutputPlateAssignmentTO outputPlateTO, Position position, Sample sample)
        {
            // Looks the item up again by column and row of the given position.
            OutputPlateItemTO outputItem = outputPlateTO.OutputPlateItemLists.Where(item => item.WellPosition.Column == position.Column && item.WellPosition.Row == position.Row).FirstOrDefault();
            if (outputItem != null)
            {
                // The origin is the assay sample's input column, which the caller then sets again
                // to the same assignment-order value.
                outputItem.OriginColumn = sample.Position.Column;
                outputItem.Name = sample.Name;
                outputItem.OrderType = OrderType.Sample;
                outputItem.Description = sample.Description;
            }
        }

        /// <summary>
        /// Gets the next available output column.
        /// </summary>
        /// <param name="outputPlateTO">The output plate to.</param>
        /// <returns>The next available column.</returns>
        public int GetNextAvailableOutputColumn(OutputPlateAssignmentTO outputPlateTO)
        {
            // The runscript's column order lists output columns as strings, so the search goes in
            // the runscript's order rather than in numeric order.
            List<string> colOrder =
                KitConfiguration.Runscript.Where(x => x.Name == this._qiacubeHTAssay.Runscript).FirstOrDefault().
                OutputPlateColumnOrder;
            foreach (string s in colOrder)
            {
                // The current culture is used to parse each entry, and an entry that is not a
                // number throws a FormatException.
                int currentColumn = Convert.ToInt32(s, CultureInfo.CurrentCulture);
                IEnumerable<OutputPlateItemTO> filterList = outputPlateTO.OutputPlateItemLists.Where(item => item.WellPosition.Column == currentColumn);
                // A column qualifies only if it has items in the transfer object and none of them
                // has an OriginColumn; a partly assigned column is skipped.
                if (filterList.Count() > 0)
                {
                    if (filterList.All(wellpos => wellpos.OriginColumn == null))
                    {
                        return currentColumn;
                    }
                }
            }

            // 0 signals that no column listed in the runscript is free.
            return 0;
        }

        #endregion
    }
}
