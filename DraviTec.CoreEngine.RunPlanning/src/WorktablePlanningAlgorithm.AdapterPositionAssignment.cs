/*
 * Places the tube positions a liquid group needs onto the mixing or reagent block held in
 * adapterBlocks, preferring a single block and a single segment. CheckAndAssignPositionOnAdapter
 * picks candidate positions and passes them to segment fitting and then to UpdateNewPositionList.
 * When no block alone can take the group, SwapPositions frees one already placed group, re-places
 * it on the opposite block by calling back into CheckAndAssignPositionOnAdapter, and the original
 * placement is then retried. All of these methods read and mutate the shared
 * adapterBlocks.PositionPlusList, and failures leave a text in lastErrorMessage.
 */
namespace DraviTec.CoreEngine.RunPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Resources;

    using Ralsatra.ApplicationFramework.Internationalization;

    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.Common.ObjectModel.Worktable.LiquidGrouping;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using DraviTec.CoreEngine.RunPlanning.Resources;
    using Adapter = DraviTec.CoreEngine.ObjectModel.Worktable.Adapter;

    public partial class WorktablePlanningAlgorithm : DraviTec.CoreEngine.Infrastructure.Interfaces.IWorktablePlanningAlgorithm
    {
        #region IWorktablePlanningAlgorithm Methods
        /// <summary>
        /// Returns true when the required positions were assigned, and isOnSameAdapterSucceded
        /// reports whether the assignment step succeeded. A position is a candidate only when its
        /// NumberOfUniqTubeIDs equals the number of required entries that carry its TubeId.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "N.A")]
        private bool CheckAndAssignPositionOnAdapter(Adapter adapter, bool isMixAdapter, List<PositionPlus> reqPositionPlusList, HashSet<string> tubeIDs, bool isOptionalOnSameSegment, int groupOrderIndex, bool isOptionlOnSameAdapter, ref bool isOnSameAdapterSucceded)
        {
            bool returnValue = false, retuenValue2 = false;
            List<PositionPlus> mixbay = new List<PositionPlus>();
            List<PositionPlus> reagentbay = new List<PositionPlus>();
            List<PositionPlus> selectedPositionPlusList = new List<PositionPlus>();
            int availableSegmenID = 0;
            // A given adapter limits the search to the mixing block (isMixAdapter) or to the
            // reagent block, while a null adapter searches each block that exists.
            if (adapter != null && isMixAdapter)
            {
                mixbay = this.adapterBlocks.PositionPlusList.Where(x => x.SocketName == Constants.MIXINGBLOCK && x.NumberOfUniqTubeIDs == reqPositionPlusList.Count(id => id.TubeId == x.TubeId)).ToList();
            }
            else if (adapter != null)
            {
                reagentbay = this.adapterBlocks.PositionPlusList.Where(x => x.SocketName == Constants.REAGENTBLOCK && x.NumberOfUniqTubeIDs == reqPositionPlusList.Count(id => id.TubeId == x.TubeId)).ToList();
            }
            else
            {
                if (this.adapterBlocks.MixBlock != null)
                {
                    mixbay = this.adapterBlocks.PositionPlusList.Where(x => x.SocketName == Constants.MIXINGBLOCK && x.NumberOfUniqTubeIDs == reqPositionPlusList.Count(id => id.TubeId == x.TubeId)).ToList();
                }

                if (this.adapterBlocks.ReagentBlock != null)
                {
                    reagentbay = this.adapterBlocks.PositionPlusList.Where(x => x.SocketName == Constants.REAGENTBLOCK && x.NumberOfUniqTubeIDs == reqPositionPlusList.Count(id => id.TubeId == x.TubeId)).ToList();
                }
            }

            // Even both blocks together cannot hold the group, for example 2 mixing plus 1 reagent
            // candidate for 4 required entries, so no swap is tried.
            if ((mixbay.Count + reagentbay.Count) < reqPositionPlusList.Count)
            {
                return false;
            }

            // With 3 required, mix 4 and reagent 4 picks mixing because ties favour it, and mix 2
            // with reagent 5 picks reagent. Mix 2 with reagent 2 reaches the combined case, which
            // is allowed only when same-adapter is optional and lists reagent positions first.
            if (mixbay.Count >= reqPositionPlusList.Count && mixbay.Count >= reagentbay.Count)
            {
                selectedPositionPlusList = mixbay;
                returnValue = true;
            }
            else if (reagentbay.Count >= reqPositionPlusList.Count && reagentbay.Count > mixbay.Count)
            {
                selectedPositionPlusList = reagentbay;
                returnValue = true;
            }
            else if (isOptionlOnSameAdapter)
            {
                selectedPositionPlusList.AddRange(reagentbay);
                selectedPositionPlusList.AddRange(mixbay);
                returnValue = true;
            }

            if (returnValue)
            {
                // IsFitsOnSameSegment reports through availableSegmenID the segment that
                // CheckAndAssignPositionOnSameSegment then filters on.
                retuenValue2 = this.IsFitsOnSameSegment(selectedPositionPlusList, tubeIDs, reqPositionPlusList, ref availableSegmenID);

                if (retuenValue2)
                {
                    retuenValue2 = this.CheckAndAssignPositionOnSameSegment(ref selectedPositionPlusList, reqPositionPlusList, groupOrderIndex, availableSegmenID, isOptionlOnSameAdapter);
                }

                // A required same-segment constraint that could not be met leaves an error message
                // and fails the call.
                if (!isOptionalOnSameSegment && !retuenValue2)
                {
                    this.lastErrorMessage = new RalsatraMessage(LogMessages.MessageKeys.RunPlanning_FailedOnSameSegment, this.contextName).ToString();
                    isOnSameAdapterSucceded = false;
                    return false;
                }

                // With the same-segment constraint optional, the group may spread over the
                // selected positions regardless of segment.
                if (isOptionalOnSameSegment && !retuenValue2)
                {
                    retuenValue2 = this.UpdateNewPositionList(reqPositionPlusList, selectedPositionPlusList, groupOrderIndex, isOptionlOnSameAdapter);

                    if (!retuenValue2)
                    {
                        this.lastErrorMessage = new RalsatraMessage(LogMessages.MessageKeys.RunPlanning_FailedOnSameAdapter, this.contextName).ToString();
                        isOnSameAdapterSucceded = false;
                        return false;
                    }
                }

                isOnSameAdapterSucceded = retuenValue2;
            }
            else
            {
                // No single block was chosen. If more than one segment in a bay could already take
                // the whole group, the call fails instead of moving another group.
                if (mixbay != null)
                {
                    if (mixbay.GroupBy(GetSegmentIdOf).OrderBy(CountGroupMembers).Where(g => g.Count() >= reqPositionPlusList.Count).Count() > 1)
                    {
                        return false;
                    }
                }

                if (reagentbay != null)
                {
                    if (reagentbay.GroupBy(GetSegmentIdIndex).OrderBy(CountGroupEntries).Where(g => g.Count() >= reqPositionPlusList.Count).Count() > 1)
                    {
                        return false;
                    }
                }

                // A successful swap changes PositionPlusList, so the recursive call filters the
                // bays again from scratch with the same arguments. When the swap fails, false is
                // returned below.
                if (this.SwapPositions(tubeIDs, reqPositionPlusList, ref isOnSameAdapterSucceded))
                {
                    return this.CheckAndAssignPositionOnAdapter(adapter, isMixAdapter, reqPositionPlusList, tubeIDs, isOptionalOnSameSegment, groupOrderIndex, isOptionlOnSameAdapter, ref isOnSameAdapterSucceded);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Tries to make room by moving one already placed group to the other block. Returns false
        /// when no candidate list covers the required count, when the target positions hold more
        /// than one group, or when none carries a liquid id, since returnValue stays false.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "N.A")]
        private bool SwapPositions(HashSet<string> tubeIDs, List<PositionPlus> reqPositionPlusList, ref bool isOnSameAdapterSucceded)
        {
            bool retuenValue = false, returnValue = false;
            List<PositionPlus> mixbay = new List<PositionPlus>();
            List<PositionPlus> reagentbay = new List<PositionPlus>();
            List<PositionPlus> targetPositionPlusList = new List<PositionPlus>();
            Adapter targetAdapter = new Adapter();
            // Candidates over both blocks are the positions whose NumberOfUniqTubeIDs equals the
            // number of required entries whose TubeId is in tubeIDs.
            mixbay = this.adapterBlocks.PositionPlusList.Where(x => x.NumberOfUniqTubeIDs == reqPositionPlusList.Count(id => tubeIDs.Contains(id.TubeId))).ToList();
            // Keeps positions whose TubeId is the first id in tubeIDs that occurs at a position
            // sharing their OrderIndexTelis.
            reagentbay = this.adapterBlocks.PositionPlusList.Where(x => x.TubeId == tubeIDs.FirstOrDefault(x1 => this.adapterBlocks.PositionPlusList.Find(y => x1 == y.TubeId && x.OrderIndexTelis == y.OrderIndexTelis) != null)).ToList();

            // This test and the next exclude each other, since one needs mixbay at most reagentbay
            // and the other reagentbay strictly less. The flag passed later must match
            // targetAdapter: false makes the recursion search the reagent block, true the mixing
            // block.
            if (mixbay.Count >= reqPositionPlusList.Count && mixbay.Count <= reagentbay.Count)
            {
                targetPositionPlusList = mixbay;
                targetAdapter = this.adapterBlocks.ReagentBlock;
                retuenValue = false;
            }

            if (reagentbay.Count >= reqPositionPlusList.Count && reagentbay.Count < mixbay.Count)
            {
                targetPositionPlusList = reagentbay;
                targetAdapter = this.adapterBlocks.MixBlock;
                retuenValue = true;
            }

            // If neither earlier test matched, targetPositionPlusList stays empty and the method
            // reaches its final false.
            if (reqPositionPlusList.Count > mixbay.Count && reqPositionPlusList.Count > reagentbay.Count)
            {
                return false;
            }

            List<PositionPlus> tempPositionPlusList = targetPositionPlusList.Where(HasGroupOrder).ToList();

            // Only one occupying group can be relocated per swap.
            if (tempPositionPlusList.GroupBy(GetGroupOrderIndexValue).ToList().Count() > 1)
            {
                return false;
            }

            if (targetPositionPlusList.Where(HasLiquidId).Count() > 0)
            {
                // GetLiquidGroup returns null when no group has that OrderIndex.
                LiquidGroup assignedLiquidGroup = this.GetLiquidGroup(targetPositionPlusList.FirstOrDefault(HasLiquidIdNotNull).GroupOrderIndex);

                List<Liquid> assignedLiquidList = assignedLiquidGroup.Liquids.ToList();
                // The clone is taken before UnAssignedPossition clears the shared positions,
                // otherwise the tube ids collected next would be empty. Sorting by the group's
                // liquid list makes the re-placement follow that liquid order.
                List<PositionPlus> tempPlusList = this.SortPositionListBasedOnLiquidListOrder(this.GetPositionPlusListDeepClone(this.adapterBlocks.PositionPlusList.Where(x => x.GroupOrderIndex == assignedLiquidGroup.OrderIndex).ToList()), assignedLiquidList).ToList();
                HashSet<string> tempTubeIDs = new HashSet<string>(tempPlusList.Select(GetTubeIdOf));

                this.UnAssignedPossition(assignedLiquidGroup.OrderIndex);

                // The moved group is placed again with its own SameBlock and
                // SameAdapterAndSameBlock optionality and its own order index.
                return this.CheckAndAssignPositionOnAdapter(targetAdapter, retuenValue, tempPlusList, tempTubeIDs, this.IsConstraintOptional(assignedLiquidGroup, ConstraintType.SameBlock), assignedLiquidGroup.OrderIndex, this.IsConstraintOptional(assignedLiquidGroup, ConstraintType.SameAdapterAndSameBlock), ref isOnSameAdapterSucceded);
            }

            return returnValue;
        }

        /// <summary>
        /// Copies only TubeId, IsProcessed, LiquidID, LiquidName and GroupOrderIndex into new
        /// objects. Segment, SocketName and other members keep their defaults, so the copies
        /// describe requirements rather than slots.
        /// </summary>
        private List<PositionPlus> GetPositionPlusListDeepClone(List<PositionPlus> positionPlusList)
        {
            List<PositionPlus> tempList = new List<PositionPlus>();
            foreach (PositionPlus plus in positionPlusList)
            {
                tempList.Add(new PositionPlus
                {
                    TubeId = plus.TubeId,
                    IsProcessed = plus.IsProcessed,
                    LiquidID = plus.LiquidID,
                    LiquidName = plus.LiquidName,
                    GroupOrderIndex = plus.GroupOrderIndex
                });
            }

            return tempList;
        }

        /// <summary>
        /// Clears every position of the group in place: texts become empty, IsProcessed false and
        /// GroupOrderIndex 0.
        /// </summary>
        private void UnAssignedPossition(int groupOrderIndex)
        {
            foreach (PositionPlus plus in this.adapterBlocks.PositionPlusList.Where(x => x.GroupOrderIndex == groupOrderIndex))
            {
                plus.TubeId = string.Empty;
                plus.IsProcessed = false;
                plus.LiquidID = string.Empty;
                plus.LiquidName = string.Empty;
                plus.GroupOrderIndex = 0;
            }
        }

        /// <summary>
        /// Yields the first group with the given OrderIndex, or null.
        /// </summary>
        private LiquidGroup GetLiquidGroup(int groupOrderIndex)
        {
            return this.liquidGroups.Where(lg => lg.OrderIndex == groupOrderIndex).FirstOrDefault();
        }

        /// <summary>
        /// Narrows the available positions to the segment chosen by IsFitsOnSameSegment and assigns
        /// the group there. The ref list itself is not replaced.
        /// </summary>
        private bool CheckAndAssignPositionOnSameSegment(ref List<PositionPlus> availablePositionPlusList, List<PositionPlus> reqPositionPlusList, int groupOrderIndex, int availableSegmentID, bool isOptionlOnSameAdapter)
        {
            bool retuenValue = false;
            List<PositionPlus> assignedPositionPlusList = new List<PositionPlus>();

            assignedPositionPlusList = availablePositionPlusList.Where(x => x.Segment.Id == availableSegmentID).ToList();
            retuenValue = this.UpdateNewPositionList(reqPositionPlusList, assignedPositionPlusList, groupOrderIndex, isOptionlOnSameAdapter);
            return retuenValue;
        }
        #endregion
    }
}
