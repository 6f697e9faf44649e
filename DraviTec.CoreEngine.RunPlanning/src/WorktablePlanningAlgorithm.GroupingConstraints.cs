/*
 * Checks whether a set of liquids can be grouped on the worktable, and tries to make their tube
 * types uniform. Each method removes duplicate liquids, collects their LiquidIDs and picks the
 * matching entries from adapterGraph.Key.PositionPlusList. The adapter, order and tube-type checks
 * only read those positions. ArrangeWithSameTubeType also consults
 * runConfiguration.TubeTypePreferences and inventoryManagement, and may rewrite the tube fields of
 * some positions. IsWithUserOrder also calls IsOnSameSegment, which is defined elsewhere in the
 * class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using Tube = DraviTec.CoreEngine.ObjectModel.Worktable.Tube;

namespace DraviTec.CoreEngine.RunPlanning
{
    /// <summary>
    /// This class is all about method for combination of all worktables.
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        protected bool IsOnSameAdapter(List<Liquid> liquids)
        {
            bool isOnSameAdapter = true;
            liquids = liquids.Distinct().ToList();
            // The set gives fast membership tests for the position filter; an empty liquid list
            // matches no positions, so the check returns true.
            HashSet<string> liquidList = new HashSet<string>(liquids.Select(x => x.LiquidID));
            List<PositionPlus> posList = adapterGraph.Key.PositionPlusList.Where((position) => liquidList.Contains(position.LiquidID)).ToList();
            // Positions on adapters 3, 3 and 5 form two groups, so the result is false; positions
            // on one adapter, or none at all, give true.
            if (posList.GroupBy(t => t.Segment.ParentAdapter.Id).Count() > 1)
            {
                isOnSameAdapter = false;
            }
            return isOnSameAdapter;
        }

        protected bool IsWithUserOrder(List<Liquid> liquids)
        {
            bool isWithUserOrder = true;
            // Holds the adapter position id expected next; zero means no expectation has been set
            // yet.
            int firstAdapterId = 0;
            int adapterId = 0;
            if (IsOnSameAdapter(liquids) && IsOnSameSegment(liquids))
            {
                liquids = liquids.Distinct().ToList();
                HashSet<string> liquidList = new HashSet<string>(liquids.Select(x => x.LiquidID));
                List<PositionPlus> posList = adapterGraph.Key.PositionPlusList.Where((position) => liquidList.Contains(position.LiquidID)).ToList();
                foreach (var pos in posList)
                {
                    // Finds the adapter position in the segment whose Id equals the position's
                    // AdapterPositionID, so adapterId ends up as that id.
                    adapterId = pos.Segment.AdapterPositionList.Where(x => x.Id == pos.AdapterPositionID).SingleOrDefault().Id;
                    if (firstAdapterId != 0 && firstAdapterId != adapterId)
                    {
                        isWithUserOrder = false;
                        break;
                    }
                    else
                    {
                        // The next position must have the following id: for ids 4, 5, 6 the
                        // expected values are 5 and then 6, so the result is true. For ids 4, 6
                        // the check expects 5, gets 6 and returns false. The result depends on the
                        // order of PositionPlusList.
                        firstAdapterId = adapterId + 1;
                    }
                }
            }
            return isWithUserOrder;
        }

        protected bool IsWithSameTubeType(List<Liquid> liquids)
        {
            bool isWithSameTubeType = true;
            liquids = liquids.Distinct().ToList();
            HashSet<string> liquidList = new HashSet<string>(liquids.Select(x => x.LiquidID));
            List<PositionPlus> posList = adapterGraph.Key.PositionPlusList.Where((position) => liquidList.Contains(position.LiquidID)).ToList();
            // Positions with a capacity of zero or less are left out of the tube-type comparison.
            IEnumerable<PositionPlus> posListWithOutVial = posList.Where(x => x.TubeCapacity > 0);
            if (posListWithOutVial.GroupBy(t => t.TubeId).Count() > 1)
            {
                isWithSameTubeType = false;
            }
            return isWithSameTubeType;
        }

        private bool IsFixTubeType(string liquidID)
        {
            bool isFixed = false;
            if (runConfiguration.TubeTypePreferences != null)
            {
                // A liquid counts as fixed when the preferences contain an entry keyed by its ID;
                // null preferences mean no liquid is fixed.
                if (runConfiguration.TubeTypePreferences.Where(x => x.Key == liquidID).ToList().Count > 0)
                {
                    isFixed = true;
                }
            }
            return isFixed;
        }

        private bool IsTubeAvailable(string tubeID)
        {
            // A tube missing from the database, or one not currently available, is reported as
            // unavailable.
            Tube tube = inventoryManagement.GetTubeFromDB(tubeID, string.Empty);
            if (tube == null || tube.IsCurrentlyAvailable == false)
            {
                return false;
            }
            return true;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "N.A")]
        private bool ArrangeWithSameTubeType(List<Liquid> liquids)
        {
            int counter = 0;
            bool checkFixTubeTypes = false;
            bool isWithSameTubeType = true;
            // Holds the target tube's id, name, capacity and dead volume that other tube types are
            // converted to.
            PositionPlus tempPositionPlus = new PositionPlus();
            liquids = liquids.Distinct().ToList();
            HashSet<string> liquidList = new HashSet<string>(liquids.Select(x => x.LiquidID));
            List<PositionPlus> positionPlusesChanged = new List<PositionPlus>();
            List<PositionPlus> posList = adapterGraph.Key.PositionPlusList.Where((position) => liquidList.Contains(position.LiquidID)).ToList();
            IEnumerable<PositionPlus> posListWithOutVial = posList.Where(x => x.TubeCapacity > 0);
            // Groups are ordered by size, largest first, so the most-used tube type becomes the
            // default target.
            IOrderedEnumerable<IGrouping<string, PositionPlus>> tubeTypeGroup = posListWithOutVial.GroupBy(t => t.TubeId).OrderByDescending(x => x.Count());

            // Zero or one tube type means the positions are already uniform.
            if (tubeTypeGroup.Count() <= 1)
            {
                return true;
            }
            else
            {
                //Check with user fixed tube type
                foreach (var result in tubeTypeGroup)
                {
                    checkFixTubeTypes = false;
                    foreach (var p in result)
                    {
                        // Only the first fixed liquid of each group sets the target; two groups
                        // that each contain a fixed liquid make the counter 2, and the method
                        // returns false.
                        if (IsFixTubeType(p.LiquidID))
                        {
                            tempPositionPlus.TubeId = p.TubeId;
                            tempPositionPlus.DeadVolume = (QGVolume)(double)p.DeadVolume.Value;
                            tempPositionPlus.TubeName = p.TubeName;
                            tempPositionPlus.TubeCapacity = p.TubeCapacity;
                            checkFixTubeTypes = true;
                            break;
                        }
                    }
                    if (checkFixTubeTypes)
                    {
                        counter++;
                    }
                }
                if (counter > 1)
                {
                    return false;
                }

            }

            //check tube Availiblity
            foreach (var result in tubeTypeGroup)
            {
                foreach (var p in result)
                {
                    if (IsFixTubeType(p.LiquidID))
                    {
                        // Every fixed liquid's tube must be available, or no arrangement is made.
                        if (!IsTubeAvailable(p.TubeId))
                        {
                            return false;
                        }
                    }
                }
            }

            counter = 0;
            foreach (var result in tubeTypeGroup)
            {
                // The largest group supplies the target only when no fixed tube type was found;
                // otherwise even the first group is checked against the fixed target.
                if (counter == 0 && string.IsNullOrEmpty(tempPositionPlus.TubeId))
                {
                    tempPositionPlus.TubeId = result.FirstOrDefault().TubeId;
                    tempPositionPlus.DeadVolume = (QGVolume)(double)result.FirstOrDefault().DeadVolume.Value;
                    tempPositionPlus.TubeName = result.FirstOrDefault().TubeName;
                    tempPositionPlus.TubeCapacity = result.FirstOrDefault().TubeCapacity;
                }
                else
                {
                    foreach (var r in result)
                    {
                        // For example, with groups A (3 positions, dead volume 50) and B (1
                        // position, dead volume 50), B's position is queued to take A's tube. If
                        // B's dead volume were 100, the result becomes false.
                        if (tempPositionPlus.DeadVolume == r.DeadVolume.Value && tempPositionPlus.TubeId != r.TubeId)
                        {
                            positionPlusesChanged.Add(r);
                        }
                        else if (tempPositionPlus.DeadVolume != r.DeadVolume.Value)
                        {
                            isWithSameTubeType = false;
                            // Only the inner loop stops, but the result is already false, so
                            // nothing is saved.
                            break;
                        }
                    }
                }
                counter++;
            }
            //save the changes
            if (isWithSameTubeType)
            {
                // Positions are rewritten only when every group matched, so a failed arrangement
                // leaves all positions unchanged. Dead volume is not copied because it already
                // equals the target's.
                foreach (var p in positionPlusesChanged)
                {
                    p.TubeId = tempPositionPlus.TubeId;
                    p.TubeName = tempPositionPlus.TubeName;
                    p.TubeCapacity = tempPositionPlus.TubeCapacity;
                }
            }
            return isWithSameTubeType;
        }
    }
}
