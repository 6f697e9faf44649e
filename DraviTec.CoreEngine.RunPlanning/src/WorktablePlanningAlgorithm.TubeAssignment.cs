/*
 * Places the liquid of one planning-graph node into free positions of an adapter combination,
 * writing the tube, liquid, tube capacity, dead volume and fill volume onto each position.
 * AssignTubeAndPosition is the entry point. A node with a TubeId goes to
 * AssignPositionsForFixedTubeType, which sizes the tube from the run configuration's tube type
 * preferences. Other nodes get the smallest tube that holds the whole remainder or, if they have
 * no inbound edges, are split over the largest tube. Each tube's dead volume is added to the
 * liquid volume and pushed upstream through UpdateInboundEdges. A false result leaves any changes
 * already made to positions and the node in place.
 */
namespace DraviTec.CoreEngine.RunPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text;

    using Common;
    using Unity;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;

    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using Tube = DraviTec.CoreEngine.ObjectModel.Worktable.Tube;

    /// <summary>
    /// Class for Worktable Planning algorithm
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        #region Private Methods

        /// <summary>
        /// Assigns the positions for fixed tube type.
        /// </summary>
        /// <param name="nodePlus">The node plus.</param>
        /// <param name="combination">The combination.</param>
        /// <returns>Returns true or false.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP: Can't avoid")]
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "PP:Can't avoid.")]
        private bool AssignPositionsForFixedTubeType(GozintoGraphNodePlus nodePlus, AdapterCombination combination)
        {
            // The unit of work spans the whole method, so it is disposed on every exit path,
            // including each early return.
            using (var unitOfWork = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // The tube is looked up by the node's fixed TubeId; a null result makes the
                // condition below false.
                var selectedTube = this.inventoryManagement.GetTubeFromDB(nodePlus.TubeId, string.Empty);

                // Placement needs both a preference entry for this TubeId and a tube that exists
                // and is currently available; otherwise the method returns false without touching
                // any position.
                if (this.runConfiguration.TubeTypePreferences.Any(tubeType => tubeType.Value.TubeId == nodePlus.TubeId)
                    && (selectedTube != null
                    && selectedTube.IsCurrentlyAvailable))
                {
                    // If several preferences carry the same TubeId, the first one in enumeration
                    // order supplies the volume.
                    var selectedTubeType =
                        this.runConfiguration.TubeTypePreferences.Where(
                            tubeType => tubeType.Value.TubeId == nodePlus.TubeId).FirstOrDefault();

                    QGVolume tubeVolumetoBeUsed = selectedTubeType.Value.VolumeInTube;
                    // A zero volume on the preference falls back to the capacity of the first
                    // known tube of the liquid's container class. If no such tube exists the
                    // volume is unknown and the liquid cannot be placed.
                    if (tubeVolumetoBeUsed == 0)
                    {
                        if (this.tubes.Where(tube => tube.LiquidContainerSpec.ContainerClassID ==
                            nodePlus.Node.Liquid.ContainerClassId).Count() > 0)
                        {
                            tubeVolumetoBeUsed = this.tubes.Where(tube => tube.LiquidContainerSpec.ContainerClassID ==
                            nodePlus.Node.Liquid.ContainerClassId).FirstOrDefault().LiquidContainerSpec.Capacity;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // The fetched tube's capacity is overwritten with the chosen volume, so the
                    // rest of this method works with the preference volume rather than the stored
                    // capacity.
                    selectedTube.LiquidContainerSpec.Capacity = tubeVolumetoBeUsed.Value;

                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionsForFixedTubeType, nodePlus.Node.Liquid.LiquidID, selectedTube.TubeId));

                    // Usable space per tube is the chosen volume minus the tube's dead volume; a
                    // remainder larger than that needs more than one tube.
                    if (nodePlus.RemainingVolumeToBeAssigned > tubeVolumetoBeUsed - selectedTube.DeadVolume)
                    {
                        // Split the Liquid
                        this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionsForFixedTubeType_LiquidNeedsToSplit));
                        // A liquid fed by inbound edges is not spread over several tubes, so the
                        // split case fails here before any position is changed.
                        if (nodePlus.Node.InboundEdges.Count > 0)
                        {
                            this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_LiquidCannotBeSplit, nodePlus.Node.Liquid.LiquidID));
                            return false;
                        }

                        // Example: a remainder of 2500 with a volume of 1000 and a dead volume of
                        // 100 gives 2500 / 900 ≈ 2.78.
                        QGVolume nTubesRequired = nodePlus.RemainingVolumeToBeAssigned / (tubeVolumetoBeUsed - selectedTube.DeadVolume);
                        // Rounding up turns 2.78 into 3 tubes, so a partial remainder still gets
                        // its own tube.
                        double intnTubesRequired = Math.Ceiling(nTubesRequired.Value);

                        // Free positions are those whose AssignedLiquidId is empty, taken in the
                        // combination's list order.
                        var positionRequired = combination.PositionPlusList.Where(position => position.AssignedLiquidId == string.Empty).ToList();

                        // All or nothing: if fewer free positions exist than tubes are needed,
                        // nothing is assigned and false is returned below.
                        if (positionRequired.Count >= intnTubesRequired)
                        {
                            QGVolume extraVolumeForDeadVolume = 0;
                            // Positions receive their tube and liquid data before their fill
                            // volume, because the UsableVolume check below reads the position
                            // itself.
                            for (int positionIndex = 0; positionIndex < intnTubesRequired; positionIndex++)
                            {
                                positionRequired[positionIndex].TubeId = selectedTube.TubeId;
                                positionRequired[positionIndex].TubeName = selectedTube.Name;
                                positionRequired[positionIndex].LiquidID = nodePlus.Node.Liquid.LiquidID;
                                positionRequired[positionIndex].LiquidName = nodePlus.Node.Liquid.Name;
                                positionRequired[positionIndex].TubeCapacity = tubeVolumetoBeUsed;
                                positionRequired[positionIndex].DeadVolume = selectedTube.DeadVolume;

                                // Every position except the one where the remainder fits is filled
                                // to the full tube volume and reduces the remainder by its
                                // UsableVolume. The fitting position gets only the remainder plus
                                // dead volume and marks the node assigned.
                                if (nodePlus.RemainingVolumeToBeAssigned > positionRequired[positionIndex].UsableVolume)
                                {
                                    positionRequired[positionIndex].Volume = tubeVolumetoBeUsed;
                                    nodePlus.RemainingVolumeToBeAssigned -= positionRequired[positionIndex].UsableVolume;
                                }
                                else
                                {
                                    positionRequired[positionIndex].Volume = nodePlus.RemainingVolumeToBeAssigned + positionRequired[positionIndex].DeadVolume;
                                    nodePlus.RemainingVolumeToBeAssigned = 0;
                                    nodePlus.IsAssigned = true;
                                }

                                // Dead volume is summed per tube, so three tubes with a dead
                                // volume of 100 add 300 in total.
                                extraVolumeForDeadVolume = extraVolumeForDeadVolume + selectedTube.DeadVolume;
                                nodePlus.PositionPlusList.Add(positionRequired[positionIndex]);
                            }

                            // Upstream edges must also deliver the extra dead volume. If they
                            // cannot be updated, the method fails and the positions filled above
                            // stay as they are.
                            if (extraVolumeForDeadVolume != 0)
                            {
                                if (!this.UpdateInboundEdges(nodePlus, extraVolumeForDeadVolume))
                                {
                                    return false;
                                }
                            }

                            // The liquid volume grows by the same total, so it matches what the
                            // tubes actually hold.
                            nodePlus.Node.Liquid.Volume += extraVolumeForDeadVolume;

                            // The log text lists every position in the node's list as
                            // [adapter-label], including any added before this call.
                            var assignedPositions = new StringBuilder();
                            foreach (WellIdentifier assignedPosition in nodePlus.PositionPlusList)
                            {
                                var position = "[" + assignedPosition.AdapterId + "-" + assignedPosition.PositionLabel + "]";
                                assignedPositions.Append(position);
                            }

                            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_PositionAssigned, nodePlus.Node.Liquid.LiquidID, assignedPositions.ToString()));
                        }
                        else
                        {
                            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_NotEnoughSuitablePositionForFixedTubeType, nodePlus.Node.Liquid.LiquidID, selectedTube.TubeId));
                            return false;
                        }
                    }
                    else
                    {
                        // Single-tube case: the first free position receives the whole remainder.
                        var suitablePositionforNode = combination.PositionPlusList.Where(position => position.AssignedLiquidId == string.Empty).ToList();
                        if (suitablePositionforNode.Count > 0)
                        {
                            // The position takes the node's TubeId directly, which equals
                            // selectedTube's id because of the lookup above.
                            suitablePositionforNode[0].TubeId = nodePlus.TubeId;
                            // The tube is fetched a second time only to copy its name; a null
                            // result leaves TubeName unchanged.
                            var newTube = this.inventoryManagement.GetTubeFromDB(nodePlus.TubeId, string.Empty);
                            if (newTube != null)
                            {
                                suitablePositionforNode[0].TubeName = newTube.Name;
                            }

                            suitablePositionforNode[0].LiquidID = nodePlus.Node.Liquid.LiquidID;
                            suitablePositionforNode[0].LiquidName = nodePlus.Node.Liquid.Name;
                            suitablePositionforNode[0].TubeCapacity = tubeVolumetoBeUsed;
                            suitablePositionforNode[0].DeadVolume = selectedTube.DeadVolume;
                            // A zero dead volume needs no upstream change. Otherwise, a failed
                            // edge update returns false after the position already carries tube
                            // and liquid data.
                            if (selectedTube.DeadVolume != 0)
                            {
                                if (!this.UpdateInboundEdges(nodePlus, selectedTube.DeadVolume))
                                {
                                    return false;
                                }
                            }

                            // Example: a remainder of 400 with a dead volume of 100 fills the
                            // position with 500.
                            suitablePositionforNode[0].Volume = nodePlus.RemainingVolumeToBeAssigned + suitablePositionforNode[0].DeadVolume;
                            nodePlus.Node.Liquid.Volume += selectedTube.DeadVolume;
                            nodePlus.RemainingVolumeToBeAssigned = 0;
                            nodePlus.PositionPlusList.Add(suitablePositionforNode[0]);
                            nodePlus.IsAssigned = true;

                            var capturedPosition = "[" + suitablePositionforNode[0].AdapterId + "-" + suitablePositionforNode[0].PositionLabel + "]";
                            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_PositionAssigned, nodePlus.Node.Liquid.LiquidID, capturedPosition));

                        }
                        else
                        {
                            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_NotEnoughSuitablePositionForFixedTubeType, nodePlus.Node.Liquid.LiquidID, selectedTube.TubeId));
                            return false;
                        }
                    }
                }
                else
                {
                    // Reached when the tube is not among the preferences, or is missing or
                    // unavailable.
                    return false;
                }
            }

            // Reached only when one of the branches above has placed the node's whole remainder.
            return true;
        }

        /// <summary>
        /// Assigns the tube and  position.
        /// </summary>
        /// <param name="nodePlus">The node plus.</param>
        /// <param name="combination">The combination.</param>
        /// <param name="tubeList">The tube list.</param>
        /// <returns>Returns boolean value indicating success.</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Needed.")]
        private bool AssignTubeAndPosition(GozintoGraphNodePlus nodePlus, AdapterCombination combination, List<Tube> tubeList)
        {
            Tube tube;
            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignTubeAndPosition, nodePlus.Node.Liquid.LiquidID, nodePlus.RemainingVolumeToBeAssigned));
            // A fixed tube type bypasses tubeList entirely.
            if (!string.IsNullOrEmpty(nodePlus.TubeId))
            {
                return this.AssignPositionsForFixedTubeType(nodePlus, combination);
            }

            // Without a fixed tube type the smallest available tube that holds the remainder
            // besides its dead volume is used first. If no free position exists the loop drops
            // that tube and tries the next larger one, which again finds no free position, so the
            // result is false.
            var orderedtubeList = tubeList.Where(curTube => curTube.IsCurrentlyAvailable && nodePlus.RemainingVolumeToBeAssigned <= curTube.LiquidContainerSpec.Capacity - curTube.DeadVolume).OrderBy(curTube => curTube.LiquidContainerSpec.Capacity).ToList();

            // An empty list means no available tube can take the remainder in one piece, which
            // leads to the split path further down.
            if (orderedtubeList.Count > 0)
            {
                do
                {
                    // The list is already sorted ascending, so this picks the smallest remaining
                    // capacity, i.e. the tightest fit.
                    tube = orderedtubeList.OrderBy(curTube => curTube.LiquidContainerSpec.Capacity).First();
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignTubeAndPositionTubeSelected, tube.TubeId, nodePlus.Node.Liquid.LiquidID));
                    // The free position is chosen independently of the tube: it is always the
                    // first free one in list order.
                    var position = combination.PositionPlusList.Where(i => i.AssignedLiquidId == string.Empty).FirstOrDefault();
                    if (position != null)
                    {
                        position.TubeId = tube.TubeId;
                        position.TubeName = tube.Name;
                        position.TubeCapacity = tube.LiquidContainerSpec.Capacity;
                        position.DeadVolume = tube.DeadVolume;
                        position.LiquidID = nodePlus.Node.Liquid.LiquidID;
                        position.LiquidName = nodePlus.Node.Liquid.Name;
                        if (tube.DeadVolume != 0)
                        {
                            // A failed upstream update returns false after the position has
                            // already been given tube and liquid data.
                            if (!this.UpdateInboundEdges(nodePlus, tube.DeadVolume))
                            {
                                return false;
                            }
                        }

                        // The liquid volume grows by the tube's dead volume so the tube still
                        // delivers the full remainder.
                        nodePlus.Node.Liquid.Volume += tube.DeadVolume;

                        // The one tube holds the whole remainder plus its dead volume.
                        position.Volume = nodePlus.RemainingVolumeToBeAssigned + position.DeadVolume;
                        nodePlus.RemainingVolumeToBeAssigned = 0;

                        nodePlus.PositionPlusList.Add(position);
                        nodePlus.IsAssigned = true;

                        this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignTubeAndPositionSuccessfull, nodePlus.Node.Liquid.LiquidID, position.SocketName, position.AdapterId, position.PositionLabel, position.TubeId, 0));

                        return true;
                    }

                    orderedtubeList.Remove(tube);
                }
                while (!nodePlus.IsAssigned && orderedtubeList.Count > 0);

                this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignTubeAndPositionUnsuccessfull, nodePlus.Node.Liquid.LiquidID));
                return false;
            }

            // This point is reached only when no available tube holds the whole remainder. A
            // liquid that is fed by upstream transfers is not spread over tubes.
            if (nodePlus.Node.InboundEdges.Count > 0)
            {
                this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_LiquidCannotBeSplit, nodePlus.Node.Liquid.LiquidID));
                return false;
            }

            // Every tube in tubeList is a candidate here, from the largest capacity down, without
            // the availability or size filter used above.
            var selectedtubeList = tubeList.OrderByDescending(curTube => curTube.LiquidContainerSpec.Capacity).ToList();
            do
            {
                // The largest tube stays at the head for as long as free positions exist. It is
                // removed only when no free position is found.
                tube = selectedtubeList.FirstOrDefault();
                if (tube == null)
                {
                    break;
                }

                // The loop relies on a filled position no longer having an empty AssignedLiquidId;
                // otherwise the same position would be returned on each pass.
                var position = combination.PositionPlusList.Where(i => i.AssignedLiquidId == string.Empty).FirstOrDefault();
                if (position != null)
                {
                    position.TubeId = tube.TubeId;
                    position.TubeName = tube.Name;
                    position.TubeCapacity = tube.LiquidContainerSpec.Capacity;
                    position.DeadVolume = tube.DeadVolume;
                    position.LiquidID = nodePlus.Node.Liquid.LiquidID;
                    position.LiquidName = nodePlus.Node.Liquid.Name;
                    if (tube.DeadVolume != 0)
                    {
                        if (!this.UpdateInboundEdges(nodePlus, tube.DeadVolume))
                        {
                            return false;
                        }
                    }

                    nodePlus.Node.Liquid.Volume += tube.DeadVolume;

                    // Every position here is filled to full capacity, including the last, so the
                    // remainder can fall below zero.
                    position.Volume = tube.LiquidContainerSpec.Capacity;
                    // Example: if each filled position reports a UsableVolume of 900, a remainder
                    // of 2000 takes three positions and ends at -700. That stops the loop and
                    // counts as success.
                    nodePlus.RemainingVolumeToBeAssigned -= position.UsableVolume;

                    nodePlus.PositionPlusList.Add(position);
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignTubeAndPositionSuccessfull, nodePlus.Node.Liquid.LiquidID, position.SocketName, position.AdapterId, position.PositionLabel, position.TubeId, nodePlus.RemainingVolumeToBeAssigned));
                }
                else
                {
                    // No position becomes free during the loop, so removing tubes one by one ends
                    // it once the list is empty.
                    selectedtubeList.Remove(tube);
                }
            }
            while (selectedtubeList.Count > 0 && nodePlus.RemainingVolumeToBeAssigned > 0);

            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Miscellaneous, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignTubeAndPositionUnsuccessfull, nodePlus.Node.Liquid.LiquidID));
            // Free positions ran out before the remainder was covered; the positions filled so far
            // stay assigned to this liquid.
            if (nodePlus.RemainingVolumeToBeAssigned > 0)
            {
                return false;
            }

            // A zero or negative remainder means the liquid is fully placed across the filled
            // positions.
            nodePlus.IsAssigned = true;
            return true;
        }
        #endregion
    }
}
