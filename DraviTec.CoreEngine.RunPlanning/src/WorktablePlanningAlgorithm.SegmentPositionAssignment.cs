/*
 * Matches required tube positions to free positions on the adapter blocks and copies each
 * requirement's tube and liquid data onto the chosen position. UpdateNewPositionList handles a
 * list of requirements, and UpdateNewPosition handles a single one reached through
 * CheckAndAssignPosition. Both narrow adapterBlocks.PositionPlusList with predicate objects that
 * carry the current tube id, ask GetSuitablePosition for the first candidate whose segment maps
 * that tube, and commit it through SetPosition. Because SetPosition changes the shared positions
 * in place, each later filter runs against the updated positions. IsFitsOnSameSegment separately
 * tests whether one segment can hold a whole set of tubes, and GetAdapterCombination selects the
 * adapter combination matching the current adapter graph and builds its positions.
 */
namespace DraviTec.CoreEngine.RunPlanning
{
    #region Using Directives

#pragma warning disable
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using CommonServiceLocator;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Worktable;

#pragma warning restore

    #endregion

    /// <summary>
    /// Default implementation of IWorktablePlanningAlgorithm.
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {

        #region | Private Members |

        #region | Methods |


        /// <summary>
        /// To perform ISSA algorithm
        /// </summary>
        /// <param name="availablePositionPlusList"></param>
        /// <param name="tubeIDs">Required Tube ids, for which the positions are checked</param>
        /// <param name="reqPositionPlusList">Required position, For this 'postitions' are checked</param>
        /// <returns></returns>
        /// <param name="availableSegmentID"></param>
        private bool IsFitsOnSameSegment(List<PositionPlus> availablePositionPlusList, HashSet<string> tubeIDs, List<PositionPlus> reqPositionPlusList, ref int availableSegmentID)
        {
            var fitSameSegment = false;
            // Reset to 0 so the caller sees 0 whenever no segment qualifies; it is set again only
            // when a group both covers all tubes and has enough positions.
            availableSegmentID = 0;

            List<PositionPlus> newlist = new List<PositionPlus>();

            // Positions are grouped by segment id and visited in ascending id order, so the
            // lowest-numbered segment that covers every tube wins; for example, if segments 3 and
            // 7 both cover the tubes, 3 is chosen.
            var segmentGroupList = availablePositionPlusList.GroupBy(p => p.Segment.Id).OrderBy(x => x.Key);
            foreach (var groupedSegments in segmentGroupList)
            {
                // newlist is reused across groups; after the loop it holds the matching group, or
                // the last group tried when none matched, which is why the result below is also
                // guarded by fitSameSegment.
                newlist.Clear();

                newlist.AddRange(groupedSegments);
                // fitSameSegment ends true only if every tube id passes; with an empty tubeIDs set
                // the loop body never runs, the flag stays false and the method returns false.
                foreach (var tubeID in tubeIDs)
                {
                    // A tube counts as present when any position in the group has a segment whose
                    // SegmentTubeMappingList holds a mapping for that tube id; one missing tube
                    // rejects the whole segment.
                    if (newlist.SelectMany(p => p.Segment.SegmentTubeMappingList.Where(q => q.Tube.TubeId == tubeID)).ToList().Count <= 0)
                    {
                        fitSameSegment = false;
                        break;
                    }

                    fitSameSegment = true;
                }

                if (fitSameSegment)
                {
                    break;
                }
            }


            if (fitSameSegment)
            {
                // The matching segment must also offer at least as many positions as are required:
                // a segment with 4 positions covering all tubes still fails for 5 required
                // positions.
                if (newlist.Count >= reqPositionPlusList.Count)
                {
                    // All positions in newlist share one segment id, so the first position
                    // supplies it.
                    availableSegmentID = newlist.FirstOrDefault().Segment.Id;
                    fitSameSegment = true;
                }
                else
                {
                    fitSameSegment = false;
                }
            }

            return fitSameSegment;
        }

        /// <summary>
        /// To check availble position with required position List and update availablePositionPlus with required tube IDs 
        /// </summary>
        /// <param name="reqPositionPlusList">Required position List</param>
        /// <param name="availalePositionPlusList">available positions</param>
        /// <param name="groupOrderIndex">To differentiate grouping</param>
        /// <param name="isOptionlOnSameAdapter">if same adapter has no position</param>
        /// <returns>true-if all required positions are assigned</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Needed")]
        private bool UpdateNewPositionList(List<PositionPlus> reqPositionPlusList, List<PositionPlus> availalePositionPlusList, int groupOrderIndex, bool isOptionlOnSameAdapter)
        {
            // positionState carries the row index and tube id read by the filter predicates, so
            // these fields must be set before each Where call below.
            var positionState = new PositionAssignmentState();
            positionState.availalePositionPlusList = availalePositionPlusList;

            var isSuccess = true;
            List<PositionPlus> uptodateAvailalePositionPlusList = new List<PositionPlus>();

            PositionPlus currentPositionPlus = null;
            uptodateAvailalePositionPlusList = new List<PositionPlus>();

            positionState.rowCount = 0;
            positionState.tubeID = string.Empty;

            // Required positions are handled in list order; an empty list returns true with
            // nothing assigned.
            for (positionState.rowCount = 0; positionState.rowCount < reqPositionPlusList.Count; positionState.rowCount++)
            {
                positionState.tubeID = ((WellIdentifier)reqPositionPlusList[positionState.rowCount]).TubeId;

                // The candidate list is rebuilt for every row from the shared adapter positions,
                // so it reflects the tube ids written by SetPosition for earlier rows.
                uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(positionState.MatchesReferenceWellEmpty).ToList();

                // First choice is a position passing this filter whose segment maps the tube; on
                // success the row is assigned and the fallbacks below are skipped.
                currentPositionPlus = this.GetSuitablePosition(uptodateAvailalePositionPlusList, positionState.tubeID);
                if (currentPositionPlus != null)
                {
                    this.SetPosition(currentPositionPlus, reqPositionPlusList[positionState.rowCount], groupOrderIndex);
                    continue;
                }

                // When isOptionlOnSameAdapter is false there is only one fallback filter, and a
                // miss ends the method with false; positions already assigned for earlier rows
                // keep their new values.
                if (!isOptionlOnSameAdapter)
                {
                    uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(positionState.MatchesTubeOnAdapterWithoutTubeId).ToList();

                    currentPositionPlus = this.GetSuitablePosition(uptodateAvailalePositionPlusList, positionState.tubeID);
                    if (currentPositionPlus == null)
                    {
                        isSuccess = false;
                        break;
                    }

                    this.SetPosition(currentPositionPlus, reqPositionPlusList[positionState.rowCount], groupOrderIndex);
                    continue;
                }

                // Otherwise up to three fallbacks are tried in order: this filter with a tube
                // mapping, then HasTubeAndNoTubeId with a tube mapping, then any position from the
                // HasTubeAndNoTubeId list.
                uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(positionState.MatchesTubeOnAdapterEmptyTube).ToList();
                currentPositionPlus = this.GetSuitablePosition(uptodateAvailalePositionPlusList, positionState.tubeID);
                if (currentPositionPlus == null)
                {
                    uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(positionState.HasTubeAndNoTubeId).ToList();
                    currentPositionPlus = this.GetSuitablePosition(uptodateAvailalePositionPlusList, positionState.tubeID);
                }

                if (currentPositionPlus == null)
                {
                    // Reaching this line means the HasTubeAndNoTubeId list was built, so its first
                    // entry is taken whether or not its segment maps the tube.
                    currentPositionPlus = uptodateAvailalePositionPlusList.FirstOrDefault();
                }

                // Only when every list is empty for this row does the method stop and return
                // false; later rows are not attempted.
                if (currentPositionPlus == null)
                {
                    isSuccess = false;
                    break;
                }

                this.SetPosition(currentPositionPlus, reqPositionPlusList[positionState.rowCount], groupOrderIndex);
            }

            return isSuccess;
        }

        /// <summary>
        /// To set position with new position
        /// </summary>
        /// <param name="newPosition">one of the available position</param>
        /// <param name="reqPosition">required position</param>
        /// <param name="groupOrderIndex">group order</param>
        private void SetPosition(PositionPlus newPosition, PositionPlus reqPosition, int groupOrderIndex)
        {
            ((WellIdentifier)newPosition).TubeId = ((WellIdentifier)reqPosition).TubeId;
            // Tube and liquid data are copied field by field from the requirement onto the chosen
            // available position, which is changed in place; the requirement object itself is not
            // modified.
            newPosition.TubeName = reqPosition.TubeName;
            newPosition.TubeCapacity = reqPosition.TubeCapacity;
            newPosition.DeadVolume = reqPosition.DeadVolume;
            newPosition.LiquidID = reqPosition.LiquidID;
            newPosition.LiquidName = reqPosition.LiquidName;
            newPosition.Volume = reqPosition.Volume;

            // IsProcessed and GroupOrderIndex mark the position as taken by this group, so
            // positions assigned under different group indexes can be told apart.
            newPosition.IsProcessed = true;
            newPosition.GroupOrderIndex = groupOrderIndex;
        }

        /// <summary>
        ///  to return matching Position for the given tube ID
        /// </summary>
        /// <param name="positions">Available position list</param>
        /// <param name="tubeID">Tube Id to get matching position</param>
        /// <returns></returns>
        private PositionPlus GetSuitablePosition(List<PositionPlus> positions, string tubeID)
        {
            PositionPlus newPosition;

            newPosition = null;
            // A null list yields null, as does an empty list or one in which no position
            // qualifies.
            if (positions != null)
            {
                foreach (PositionPlus availablePosition in positions)
                {
                    // The first position in list order whose segment has any mapping to the tube
                    // id is returned, so list order decides between several matches.
                    if (availablePosition.Segment.SegmentTubeMappingList.Where(p => p.Tube.TubeId == tubeID).ToList().Count > 0)
                    {
                        newPosition = availablePosition;
                        break;
                    }
                }
            }

            return newPosition;
        }

        /// <summary>
        /// Execute ISSA algorithm after checking required conditions
        /// </summary>
        /// <param name="reqPosition">Required Position, to check available positions</param>
        /// <param name="groupOrderIndex">Specify the group used for segment</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "N.A")]
        private bool CheckAndAssignPosition(PositionPlus reqPosition, int groupOrderIndex)
        {
            // ReqPositionHolder exposes the required position to the filter predicate below.
            var reqPositionHolder = new ReqPositionHolder();
            reqPositionHolder.reqPosition = reqPosition;

            bool status = false;
            var uptodateAvailalePositionPlusList = new List<PositionPlus>();

            uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(reqPositionHolder.HasRequestedTubeAndEmptyTube).ToList();

            // UpdateNewPosition is called only when at least one shared position passes
            // HasRequestedTubeAndEmptyTube; otherwise the method returns false and no position
            // changes.
            if (uptodateAvailalePositionPlusList.Count > 0)
            {
                // The filtered list is passed on, but UpdateNewPosition runs its own filters over
                // adapterBlocks.PositionPlusList.
                status = this.UpdateNewPosition(reqPositionHolder.reqPosition, uptodateAvailalePositionPlusList, groupOrderIndex);
                status = true;
            }

            return status;
        }

        /// <summary>
        /// To find matching position from available position list and assign it to the required position List
        /// </summary>
        /// <param name="reqPosition">Required Position</param>
        /// <param name="availalePositionPlusList">All avaliable Positions</param>
        /// <param name="groupOrderIndex">used to differentiate personal reagents</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Needed")]
        private bool UpdateNewPosition(PositionPlus reqPosition, List<PositionPlus> availalePositionPlusList, int groupOrderIndex)
        {
            var positionState = new UpdatePositionState();
            positionState.availalePositionPlusList = availalePositionPlusList;

            bool issuccess = false;
            PositionPlus currentPositionPlus = null;
            List<PositionPlus> uptodateAvailalePositionPlusList = new List<PositionPlus>();

            // rowCount stays 0 because only one requirement is handled; the predicates read it
            // together with tubeID.
            positionState.rowCount = 0;
            positionState.tubeID = string.Empty;
            positionState.tubeID = ((WellIdentifier)reqPosition).TubeId;

            // The single-requirement form of the optional branch in UpdateNewPositionList starts
            // with an empty well whose segment maps the tube, returning at once on success.
            uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(positionState.MatchesEmptyWellAtRow).ToList();
            currentPositionPlus = this.GetSuitablePosition(uptodateAvailalePositionPlusList, positionState.tubeID);
            if (currentPositionPlus != null)
            {
                this.SetPosition(currentPositionPlus, reqPosition, groupOrderIndex);
                issuccess = true;

                return issuccess;
            }

            // Next come positions passing HasTubeOnAdapterWithoutTubeId with a mapping, then
            // positions passing HasTubeWithoutTubeId with a mapping.
            uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(positionState.HasTubeOnAdapterWithoutTubeId).ToList();
            currentPositionPlus = this.GetSuitablePosition(uptodateAvailalePositionPlusList, positionState.tubeID);
            if (currentPositionPlus == null)
            {
                uptodateAvailalePositionPlusList = adapterBlocks.PositionPlusList.Where(positionState.HasTubeWithoutTubeId).ToList();
                currentPositionPlus = this.GetSuitablePosition(uptodateAvailalePositionPlusList, positionState.tubeID);
            }

            if (currentPositionPlus == null)
            {
                // Reaching this line means the HasTubeWithoutTubeId list was built, so its first
                // entry is used without checking the tube mapping.
                currentPositionPlus = uptodateAvailalePositionPlusList.FirstOrDefault();
            }

            // False is returned only when that list is empty as well, and in that case no position
            // has been changed.
            if (currentPositionPlus == null)
            {
                issuccess = false;
                return issuccess;
            }

            this.SetPosition(currentPositionPlus, reqPosition, groupOrderIndex);
            issuccess = true;

            return issuccess;
        }

        /// <summary>
        /// Builds the available adapter combinations inside a unit of work, picks the one whose mix
        /// block and reagent block ids equal those of adapterGraph.Key, creates its positions and
        /// returns it; returns null when no combinations are built.
        /// </summary>
        private AdapterCombination GetAdapterCombination()
        {
            List<AdapterCombination> availableAdapterCombinations;
            AdapterCombination availableAdpaterCombination;

            availableAdapterCombinations = new List<AdapterCombination>();
            availableAdpaterCombination = null;

            // The unit of work created by the service locator's factory is disposed when the block
            // ends, after the combinations are built and positions created.
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWorkFactory>().Create())
            {
                availableAdapterCombinations = CreatAdapterCombination();


                if (availableAdapterCombinations.Count > 0)
                {
                    // FirstOrDefault yields null when no combination matches both ids; the result
                    // is passed as is to CreatePositionsForCombination and then returned.
                    availableAdpaterCombination = availableAdapterCombinations.Where(x => x.MixBlock.Id == this.adapterGraph.Key.MixBlock.Id && x.ReagentBlock.Id == this.adapterGraph.Key.ReagentBlock.Id).FirstOrDefault();
                    this.CreatePositionsForCombination(availableAdpaterCombination);
                }
              }

            return availableAdpaterCombination;
        }



        #endregion | Methods |

        #endregion | Private Members |
    }
}
