/*
 * Keeps the assay's plate assignment (its reaction list and each sample's output columns and
 * liquid ids) in step with the transfer objects used to show the input and output plates.
 * AddSampleTO rebuilds the reaction list. It takes the columns of assignable samples, places each
 * assay sample from such a column into an output well (the row counts up within that column),
 * records the output column on both the assay sample and the input worklist item, and then
 * refreshes the input and output plate details. LoadInputPlateTO and LoadOutputPlateTO copy the
 * current state into transfer objects. The output view marks each well as empty, sample or liquid,
 * and adds blocked positions afterwards. ClearPlateAssignment resets the state that
 * IsInputPlateUsedByAssignment and IsPlateAssignmentValid read.
 */
using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
using InputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.InputPlateAssignmentTO;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// QIACubeHT controller
    /// </summary>
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Private Methods

        /// <summary>
        /// Assigns unique liquid ids to samples sharing a name that have no output column
        /// </summary>
        private void AssignUniqueIdsForSamples()
        {
            var samples = _qiaCubeHTAssay.QGAssay.SampleList.Where(sample => sample != null);
            // Groups by name ignoring case and keeps only names that occur more than once, so a
            // unique name never gets a suffix.
            var sampleGroups = samples.GroupBy(x => x.Name, StringComparer.OrdinalIgnoreCase).Where(x => x.Count() > 1).ToList();
            foreach (var item in sampleGroups)
            {
                var sampleList = item.ToList();
                // The suffix is the sample's place in its group, not a count of changed samples.
                // For "A", "a", "A" where the second already has an output column, the first
                // becomes "A_1", the second is skipped and the third becomes "A_3".
                for (int i = 0; i < sampleList.Count; i++)
                {
                    if (sampleList[i].OutputColumn.Count == 0)
                    {
                        // Built from each sample's own Name, so case differences within a group
                        // are kept in the ids.
                        sampleList[i].LiquidID = sampleList[i].Name + "_" + (i + 1);
                    }
                }
            }
        }

        #endregion Private Methods

        #region IQIACubeHTController methods

        /// <summary>
        /// Clears the existing plate assignment
        /// </summary>
        public void ClearPlateAssignment()
        {
            // With the reaction list empty, IsPlateAssignmentValid and
            // IsInputPlateUsedByAssignment both return false afterwards.
            _qiaCubeHTAssay.QGAssay.ReactionList.Clear();
            _qiaCubeHTAssay.QGAssay.SampleList.ToList().ForEach(sample =>
            {
                sample.OutputColumn.Clear();
                sample.LiquidID = string.Empty;
            });
        }

        /// <summary>
        /// To check whether input plate is part of the assignment
        /// </summary>
        /// <returns></returns>
        public bool IsInputPlateUsedByAssignment()
        {
            bool isUsed = false;
            if (_qiaCubeHTAssay != null)
            {
                // The input plate counts as used as soon as at least one reaction exists. When no
                // assay is set, it returns false.
                isUsed = _qiaCubeHTAssay.QGAssay.ReactionList.Count > 0;
            }
            return isUsed;
        }

        /// <summary>
        /// To check whether plate assignment is valid
        /// </summary>
        public bool IsPlateAssignmentValid()
        {
            bool isValid = false;
            // Valid means at least one reaction exists, whatever wells or samples they use.
            if (_qiaCubeHTAssay.QGAssay.ReactionList.Count > 0)
                isValid = true;
            return isValid;
        }

        /// <summary>
        /// Copies output columns by index, so plateSelectionTO.SampleList must be in the same order
        /// as the assay sample list and at least as long.
        /// </summary>
        public void PopulateAssignedSamplesInfo(PlateSelectionTO plateSelectionTO)
        {
            for (int i = 0; i < _qiaCubeHTAssay.QGAssay.SampleList.Count; i++)
            {
                plateSelectionTO.SampleList[i].OutputColumn.Clear();
                plateSelectionTO.SampleList[i].OutputColumn.AddRange(_qiaCubeHTAssay.QGAssay.SampleList[i].OutputColumn);                
            }
        }

        /// <summary>
        /// Returns true if the output plate file is loaded or samples are blocked
        /// </summary>
        public bool IsPlateFileLoaded
        {
            get
            {
                // The same test LoadOutputPlateTO uses to decide whether blocked positions are
                // filled in.
                if (_qiaCubeHTAssay.OutputPlateDetails.PlateFile != null || _qiaCubeHTAssay.QGAssay.BlockedSampleList.Count > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Load Input Plate TO in Controller
        /// </summary>
        /// <param name="inputPlateTO"></param>
        [Tag("ServiceCall")]
        public void LoadInputPlateTO(InputPlateAssignmentTO inputPlateTO)
        {
            // The plate is assigned directly here, whereas the output plate is passed through
            // DeepClone.
            inputPlateTO.Plate = _qiaCubeHTAssay.InputPlateDetails.Plate;

            // Cleared first so repeated calls do not add the same samples twice. With no input
            // plate the list stays empty.
            inputPlateTO.WorklistSampleList.Clear();
            if (_qiaCubeHTAssay.InputPlateDetails.Plate != null)
                inputPlateTO.WorklistSampleList.AddRange(LoadSampleTOList(_qiaCubeHTAssay.InputPlateDetails.Plate));

        }
        /// <summary>
        /// Load Reaction Plate TO in Controller
        /// </summary>
        /// <param name="outputPlateTO"></param>
        [Tag("ServiceCall")]
        public void LoadOutputPlateTO(OutputPlateAssignmentTO outputPlateTO)
        {
            outputPlateTO.Plate = _qiaCubeHTAssay.OutputPlateDetails.Plate.DeepClone();

            outputPlateTO.OutputPlateItemLists.Clear();            
            //Load all wells
            foreach (var item in outputPlateTO.Plate.Wells)
            {
                // Only the first well at a given position produces an item.
                if (!outputPlateTO.OutputPlateItemLists.Where(x => x.WellPosition.IsPositionEqual(item.Position)).Any())
                {
                    // Strips the ERROR resource text from the label and takes the diameter from
                    // the well itself.
                    var oTO = new OutputPlateItemTO { WellPosition = new Position() { Label = item.Position.Label.Replace(Properties.Resources.ERROR, string.Empty), Row = item.Position.Row, Column = item.Position.Column, PosX = item.Position.PosX, PosY = item.Position.PosY, Diameter = item.Diameter } };
                    oTO.OrderType = OrderType.Empty;
                    // Uses the first reaction whose origin column matches this well; reactions
                    // without an origin column are ignored.
                    var reaction = _qiaCubeHTAssay.QGAssay.ReactionList.Where(x => x.OriginColumn.HasValue && item.Position.IsPositionEqual(x.OriginColumn.Value)).FirstOrDefault();
                    if(reaction != null)
                    {
                        oTO.OriginColumn = reaction.OriginColumn;
                        oTO.LiquidID = reaction.Content.LiquidID;
                        oTO.Name = reaction.Content.Name;
                        oTO.OrderType = OrderType.Sample;
                        // A sample whose output columns include this position overrides the name
                        // from the reaction content and supplies the description.
                        var sample = _qiaCubeHTAssay.QGAssay.SampleList.Where(x => x.OutputColumn.Cast<int>().ToArray().Any(y => item.Position.IsPositionEqual(y))).FirstOrDefault();
                        if (sample != null)
                        {
                            oTO.Description = sample.Description;
                            oTO.Name = sample.Name;
                        }
                    }
                    outputPlateTO.OutputPlateItemLists.Add(oTO);
                }
            }

            //Load all liquids
            var pos = _qiaCubeHTAssay.OutputPlateDetails.Plate.Wells.Where(IsLiquidPresent).ToList();
            
            // This pass runs after the sample pass, so a well with liquid present ends as Liquid
            // even if it was marked Sample.
            foreach (var item in pos)
            {
                var oTO = outputPlateTO.OutputPlateItemLists.Where(x => x.WellPosition.IsPositionEqual(item.Position)).FirstOrDefault();
                if (oTO != null)
                {
                    oTO.OrderType = OrderType.Liquid;
                }
            }
            //blocked and unblocked wells loading

            if (_qiaCubeHTAssay.OutputPlateDetails.PlateFile != null || _qiaCubeHTAssay.QGAssay.BlockedSampleList.Count > 0)
            {
                // Blocked positions are applied last, on top of the empty, sample and liquid
                // marking.
                PopulateBlockedPositions(outputPlateTO);
            }

        }

        /// <summary>
        /// Maps the Sampling Plate TO
        /// </summary>
        /// <param name="outputPlateTO"></param>
        /// <param name="inputPlateTO"></param>
        /// <param name="samples"></param>
        /// <returns></returns>
        public bool AddSampleTO(OutputPlateAssignmentTO outputPlateTO, InputPlateAssignmentTO inputPlateTO, List<SampleTO> samples)
        {
            
            // The assignment is rebuilt from scratch on every call rather than added to.
            _qiaCubeHTAssay.QGAssay.ReactionList.Clear();
            // Distinct input columns of assignable samples, in the order they first appear in the
            // list passed in.
            var columns = samples.Where(x=>x.IsUnassignable==false).Select(x => x.Position.Column).Distinct();
            int index = 1;
            foreach (int column in columns)
            {
                var assaySampleList = _qiaCubeHTAssay.QGAssay.SampleList.Where(x => x.Position.Column == column);
                // Index is the output row and restarts at 1 for each input column. Three samples
                // in one input column go to rows 1, 2 and 3 of the columns returned for them.
                index = 1;
                foreach (var assaySample in assaySampleList)
                {
                    var position = GetNextAvailableOutputColumn(outputPlateTO);
                    // The item is looked up by the returned column and the current row, and its
                    // WellPosition is used right away.
                    var oPlateItem = outputPlateTO.OutputPlateItemLists.Where(x => x.WellPosition.Column == position && x.WellPosition.Row == index).FirstOrDefault();
                    ProcessForOutputTO(outputPlateTO, oPlateItem.WellPosition, assaySample);                    
                    ProcessReactionForOutputPlate(oPlateItem, assaySample);
                    // Adds the column only once, so calling this again does not repeat it on the
                    // sample.
                    if (!assaySample.OutputColumn.Contains(position))
                    {
                        assaySample.OutputColumn.Add(position);
                    }
                    

                    // Matches the worklist item to the assay sample by well label, then records
                    // the same output column there.
                    var sampleTO = inputPlateTO.WorklistSampleList.Where(x => x.WellPosition.Label == assaySample.Position.Label).FirstOrDefault();
                    if (!sampleTO.OutputColumn.Contains(position))
                    {
                        sampleTO.OutputColumn.Add(position);
                    }
                    index++;
                }

            }

            
            // Both refreshes run only after every sample has been placed. The method then returns
            // true in every case.
            PopulateInputPlateFromSampleList();
            PopulateOutputPlateDetails();
            return true;
        }

        #endregion IQIACubeHTController methods
    }
}
