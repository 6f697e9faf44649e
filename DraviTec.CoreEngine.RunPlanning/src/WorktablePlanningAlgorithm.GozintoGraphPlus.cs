/*
 * Builds per-liquid planning state from the run's graph and the worktable, and checks an adapter
 * combination against it. CreateGozintoGraphPlus replaces this.gozintoGraph with one wrapper per
 * ordered top-level node. Each wrapper gets a volume taken from succeeded mix-block transfers or
 * from its edge target volumes, and its remaining volume starts equal to that.
 * MarkFixedTubeTypeAndIsAssigned copies tube-type preferences onto matching wrappers, then calls
 * MarkIsAssigned. That walks the occupied sockets and, for each plate well or adapter tube whose
 * liquid matches a wrapper, zeroes its remaining volume, records a PositionPlus and may add dead
 * volume. CheckVolumeConstraint reads whatever remaining volume that marking left.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.RunProcessing.Commands;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using static DraviTec.CoreEngine.RunPlanning.Resources.LogMessages;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Command = DraviTec.CoreEngine.RunProcessing.Commands.Command;
using Segment = DraviTec.CoreEngine.ObjectModel.Worktable.Segment;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
using Accessory = DraviTec.Common.ObjectModel.Worktable.Accessory;
using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;

namespace DraviTec.CoreEngine.RunPlanning
{
    public partial class WorktablePlanningAlgorithm
    {
        /// <summary>
        /// Creates the positions of the mixing block and the reagent block of the adapter combination.
        /// </summary>
        /// <param name="combination">The combination.</param>
        [TagAttribute("ServiceCall")]
        private void CreatePositionsForCombination(
            AdapterCombination combination)
        {
            this.monitoringManager.Log(
            RalsatraLogLevel.Trace,
            CoreEngineLogCategory.RunPlanning,
            new RalsatraMessage(
                MessageKeys.RunPlanning_AdapterCombinationPositions));
            // Mixing-block entries are appended before reagent-block entries, so PositionPlusList
            // lists all mix-block segments' positions first. Each entry carries only the segment,
            // label and block marker, with no tube or liquid yet.
            foreach (var segment in combination.MixBlock.SegmentList)
            {
                foreach (var position in segment.AdapterPositionList)
                {
                    var positionPlus = new PositionPlus();

                    positionPlus.AdapterId = combination.MixBlock.AdapterId;
                    positionPlus.Segment = segment;
                    positionPlus.PositionLabel = position.Label;
                    // The socket name is set to a block constant rather than taken from a
                    // worktable socket; it records which of the two blocks the position belongs
                    // to.
                    positionPlus.SocketName = Constants.MIXINGBLOCK;
                    combination.PositionPlusList.Add(positionPlus);
                }
            }

            foreach (var segment in combination.ReagentBlock.SegmentList)
            {
                foreach (var position in segment.AdapterPositionList)
                {
                    var positionPlus = new PositionPlus();

                    positionPlus.AdapterId = combination.ReagentBlock.AdapterId;
                    positionPlus.Segment = segment;
                    positionPlus.PositionLabel = position.Label;
                    positionPlus.SocketName = Constants.REAGENTBLOCK;
                    combination.PositionPlusList.Add(positionPlus);
                }
            }
        }

        /// <summary>
        /// Checks the volume constraints of the adapter combination.
        /// </summary>
        /// <param name="combination">The combination.</param>
        /// <returns>
        /// true, if the combination satisfies the constraints; otherwise, false.
        /// </returns>
        [TagAttribute("ServiceCall")]
        private bool CheckVolumeConstraint(
            AdapterCombination combination)
        {
            #region Volume error handling

            var gozintoGraphNodePlusList = this.gozintoGraph.GozintoGraphNodePlusList;
            // Only wrappers still waiting for volume count here: marked wrappers have
            // RemainingVolumeToBeAssigned zeroed. Wrappers whose LiquidID is "SPL" are excluded
            // whatever their volume.
            IEnumerable<GozintoGraphNodePlus> source = gozintoGraphNodePlusList.Where(x => x.RemainingVolumeToBeAssigned > 0 && x.Node.Liquid.LiquidID != "SPL");
            var totalVolume = source.Sum(x => x.RemainingVolumeToBeAssigned);
            var volume1 = (QGVolume)0;//Volume of target in mixing block
            var volume2 = (QGVolume)0;//Volume of target in reagent block
            foreach (var segment in combination.MixBlock.SegmentList)
            {
                // Empty segments are skipped because Max over an empty sequence throws. A
                // segment's capacity is its largest mapped target volume times its position count,
                // e.g. max 200 with 8 positions gives 1600.
                if (segment.SegmentTubeMappingList.Count > 0)
                    volume1 += segment.SegmentTubeMappingList.Max(s => s.TargetVolumeInSegment) * segment.AdapterPositionList.Count();
            }
            foreach (var segment in combination.ReagentBlock.SegmentList)
            {
                if (segment.SegmentTubeMappingList.Count > 0)
                    volume2 += segment.SegmentTubeMappingList.Max(s => s.TargetVolumeInSegment) * segment.AdapterPositionList.Count();
            }
            // The check is strict, so a total exactly equal to the capacity passes. Example: total
            // 3000 against 1600 in the mixing block plus 1200 in the reagent block (2800) fails.
            if (totalVolume > volume1 + volume2)
            {
                this.monitoringManager.Log(
                    RalsatraLogLevel.Warning,
                    CoreEngineLogCategory.RunPlanning,
                    new RalsatraMessage(
                        MessageKeys.RunPlanning_VolumeConstraintsFailed, combination.MixBlock.AdapterId, combination.ReagentBlock.AdapterId));
                // On failure a warning naming both adapter ids is logged before returning, and no
                // success trace is written.
                return false;
            }
            this.monitoringManager.Log(
                RalsatraLogLevel.Trace,
                CoreEngineLogCategory.RunPlanning,
                new RalsatraMessage(
                    MessageKeys.RunPlanning_VolumeConstraintsSuccessful));
            #endregion

            return true;
        }

        /// <summary>
        /// Create the Gozinto GraphPlus from Gozinto Graph
        /// Copy information from gozinto graph Instance 
        /// Calculate volume for each node and set it is as assigned.
        /// </summary>
        /// <param name="commandList">Run Plan Command list.</param>
        [SuppressMessage(
             "Microsoft.Performance",
             "CA1800",
             Justification = "PP: The new instance variable is created as an object and type-checked multiple times on purpose.")]
        [TagAttribute("ServiceCall")]
        private void CreateGozintoGraphPlus(List<Command> commandList)
        {
            this.monitoringManager.Log(
                RalsatraLogLevel.Trace,
                CoreEngineLogCategory.RunPlanning,
                new RalsatraMessage(
                    MessageKeys.RunPlanning_GozintoGraphPlusCreation));
            // Any earlier graph and its wrappers are discarded, so marks and positions from a
            // previous call do not carry over.
            this.gozintoGraph = new GozintoGraphPlus();

            // top level    
            var topLevelNodes = (this.runConfiguration.Gozintograph.OrderedTopLevelNodes);
            // Only the ordered top-level nodes are wrapped, in that order; lower-level nodes get
            // no wrapper.
            foreach (var node in topLevelNodes)
            {
                var gozintoGraphNodePlus = new GozintoGraphNodePlus();
                gozintoGraphNodePlus.Node = node;
                // The wrapper holds the same node object, so this resets the liquid volume on the
                // run configuration's graph itself. The reset also keeps repeated calls from
                // adding transfers on top of an old total.
                gozintoGraphNodePlus.Node.Liquid.Volume = 0;

                // With a null command list no transfers are counted and the edge-based fallback
                // below always applies.
                if (commandList != null)
                {
                    // Counts only succeeded TransferLiquidCommand instances on the mix-block layer
                    // whose target liquid id equals this node's id, compared exactly.
                    var transferCommands = commandList.Where(tc => tc is TransferLiquidCommand && tc.ExecutionState == CommandExecutionState.Succeeded && (tc as TransferLiquidCommand).Layer.Index == (int)Layers.MixBlock && (tc as TransferLiquidCommand).TargetLiquid.LiquidID == node.Liquid.LiquidID);
                    foreach (var command in transferCommands)
                    {
                        // Source volumes of matching transfers are summed, e.g. transfers of 50
                        // and 30 give a volume of 80.
                        gozintoGraphNodePlus.Node.Liquid.Volume += (command as TransferLiquidCommand).SourceLiquid.Volume;
                    }
                }

                // With no matching successful transfer, the volume falls back to the sum of the
                // target volumes on the inbound edges; a liquid provided (no inbound edges) needs
                // what its outbound edges take.
                if (gozintoGraphNodePlus.Node.Liquid.Volume == 0)
                {
                    // Example: a leaf with outbound edges of 40 and 60 gets 100.
                    gozintoGraphNodePlus.Node.Liquid.Volume = node.IsLeaf() ? node.OutboundEdges.Sum(e => e.TargetVolume) : node.InboundEdges.Sum(e => e.TargetVolume);
                }

                // The remaining volume starts equal to the full node volume; TubeId stays empty
                // until a tube-type preference fills it.
                gozintoGraphNodePlus.RemainingVolumeToBeAssigned = gozintoGraphNodePlus.Node.Liquid.Volume;
                gozintoGraphNodePlus.IsAssigned = false;
                gozintoGraphNodePlus.TubeId = string.Empty;
                this.gozintoGraph.GozintoGraphNodePlusList.Add(gozintoGraphNodePlus);
            }
        }

        /// <summary>
        /// MArk assigned to true for GozintoGraphPlus node and fixed tube types
        /// </summary>
        /// <param name="worktableSetup"></param>
        [TagAttribute("ServiceCall")]
        private void MarkFixedTubeTypeAndIsAssigned(WorktableSetup worktableSetup)
        {
            // Preference keys match liquid ids ignoring case, and only the first matching wrapper
            // receives the preferred TubeId; keys with no match are ignored.
            foreach (var preference in this.runConfiguration.TubeTypePreferences)
            {
                var gozintoGraphNodePlus = this.gozintoGraph.GozintoGraphNodePlusList.Where(g => g.Node.Liquid.LiquidID.Equals(preference.Key, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (gozintoGraphNodePlus != null)
                {
                    gozintoGraphNodePlus.TubeId = preference.Value.TubeId;
                }
            }
            // Marking runs after the preferences are applied and runs even if no preference
            // matched.
            MarkIsAssigned(worktableSetup);
        }

        /// <summary>
        /// MArk GozintoGraph node as assigned to true
        /// </summary>
        /// <param name="worktableSetup"></param>
        [SuppressMessage(
             "Microsoft.Maintainability",
             "CA1502:AvoidExcessiveComplexity",
             Justification = "PP:required")]
        [TagAttribute("ServiceCall")]
        public void MarkIsAssigned(
            WorktableSetup worktableSetup)
        {
            this.monitoringManager.Log(
                RalsatraLogLevel.Trace,
                CoreEngineLogCategory.RunPlanning,
                new RalsatraMessage(
                    MessageKeys.RunPlanning_MarkIsAssigned));

            // Add only available inventory for deadvolume calculation, 
            // so the holder sockets will be already removed
            var allSockets = worktableSetup.GetAllSockets();
            // Empty sockets are dropped before any type checks.
            var inventoryItemList = allSockets.Where(socket => socket.SocketContent != null).ToList();

            foreach (var socket in inventoryItemList)
            {
                // The as-casts leave null for any other content type, so a socket holding
                // something else is passed over.
                var plate = socket.SocketContent as Plate;
                var adapter = socket.SocketContent as Adapter;
                var accessory = socket.SocketContent as Accessory;

                // For an accessory, its own content replaces the direct casts. An accessory
                // holding neither a plate nor an adapter therefore contributes nothing.
                if (accessory != null)
                {
                    plate = accessory.SocketContent as Plate;
                    adapter = accessory.SocketContent as Adapter;
                }

                if (plate != null)
                {
                    MarkPlateIsAssigned(plate, socket);
                }

                else if (adapter != null)
                {
                    // On a level-2 socket both the adapter tubes and the adapter plate, if any, are marked.
                    // Elsewhere the plate is marked if there is one, and the tubes only if there
                    // is none.
                    if (socket.SocketType == SocketType.Level2Socket)
                    {
                        MarkAdapterIsAssigned(adapter, socket);
                        // A level-2 adapter whose Plate is not a Plate instance gets only its
                        // tubes marked.
                        var adapterPlate = adapter.Plate as Plate;
                        if (adapterPlate != null)
                            MarkPlateIsAssigned(adapterPlate, socket);
                    }
                    else if (adapter.Plate == null)
                    {
                        MarkAdapterIsAssigned(adapter, socket);
                    }
                    else
                    {
                        var adapterPlate = adapter.Plate as Plate;
                        MarkPlateIsAssigned(adapterPlate, socket);
                    }

                }
            }
        }

        /// <summary>
        /// MArk adapter as assigned in GozintoGraph Node
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="socket"></param>
        private void MarkAdapterIsAssigned(Adapter adapter, WorktableSocket socket)
        {
            foreach (var tube in adapter.Tubes)
            {
                // A tube is matched by comparing its TubeId with the liquid id after upper-casing
                // both, i.e. ignoring case. Only the first matching wrapper is updated, and tubes
                // with no match are skipped.
                var gozintoGraphNodePlus = this.gozintoGraph.GozintoGraphNodePlusList.Where(n => (n.Node.Liquid.LiquidID.ToUpperInvariant() == tube.TubeId.ToUpperInvariant())).FirstOrDefault();
                if (gozintoGraphNodePlus != null)
                {
                    gozintoGraphNodePlus.IsAssigned = true;
                    // Zeroing the remaining volume removes this liquid from the total that
                    // CheckVolumeConstraint tests.
                    gozintoGraphNodePlus.RemainingVolumeToBeAssigned = 0;

                    var positionPlus = new PositionPlus();
                    positionPlus.AdapterId = adapter.AdapterId;
                    positionPlus.TubeId = tube.TubeId;
                    positionPlus.LiquidID = gozintoGraphNodePlus.Node.Liquid.LiquidID;
                    positionPlus.SocketName = socket.SocketName;
                    positionPlus.PositionLabel = tube.Position.Label;
                    // The recorded volume is the net node volume; dead volume is stored separately
                    // on DeadVolume.
                    positionPlus.Volume = gozintoGraphNodePlus.Node.Liquid.Volume;
                    // Any volume already on the tube's liquid is overwritten with the node volume.
                    tube.Liquid.Volume = gozintoGraphNodePlus.Node.Liquid.Volume;
                    // Tubes on both level-1 and level-2 sockets get dead volume, whereas plate
                    // wells get it only on level-1 sockets.
                    if (socket.SocketType == SocketType.Level1Socket || socket.SocketType == SocketType.Level2Socket)
                    {
                        var deadVolume = this.inventoryManagement.GetDeadVolume(new WellIdentifier { TubeId = tube.TubeId });
                        // The edge update is called before the dead volume is added, so it
                        // receives the tube's liquid at its net volume.
                        this.UpdateDeltaVolumeOnGozintoGrpahEdges(tube.Liquid, deadVolume);
                        // Example: a net volume of 100 with a dead volume of 20 leaves the tube
                        // liquid at 120, while the PositionPlus keeps Volume 100 and DeadVolume
                        // 20.
                        tube.Liquid.Volume += deadVolume;
                        positionPlus.DeadVolume = deadVolume;
                    }

                    gozintoGraphNodePlus.PositionPlusList.Add(positionPlus);
                }
            }

        }

        /// <summary>
        /// MArk plate as assigned in GozintoGraph Node
        /// </summary>
        /// <param name="plate"></param>
        /// <param name="socket"></param>
        private void MarkPlateIsAssigned(Plate plate, WorktableSocket socket)
        {
            // Dead volume is looked up once per plate and the same value is applied to every
            // matched well.
            var deadVolume = this.inventoryManagement.GetDeadVolume(new WellIdentifier { PlateId = plate.PlateId });
            // Wells without a liquid are skipped; the others are matched against the graph by
            // liquid id.
            foreach (LiquidContainer well in plate.Wells.Where(wells => wells.Liquid != null))
            {
                // Unlike tubes, wells match liquid ids exactly and case-sensitively, and only the
                // first matching wrapper is updated.
                var gozintoGraphNodePlus = this.gozintoGraph.GozintoGraphNodePlusList.Where(n => n.Node.Liquid.LiquidID == well.Liquid.LiquidID).FirstOrDefault();
                if (gozintoGraphNodePlus != null)
                {
                    gozintoGraphNodePlus.IsAssigned = true;
                    gozintoGraphNodePlus.RemainingVolumeToBeAssigned = 0;
                    var positionPlus = new PositionPlus();
                    positionPlus.PlateId = plate.PlateId;
                    positionPlus.LiquidID = gozintoGraphNodePlus.Node.Liquid.LiquidID;
                    positionPlus.SocketName = socket.SocketName;
                    positionPlus.PositionLabel = well.Position.Label;
                    positionPlus.Volume = gozintoGraphNodePlus.Node.Liquid.Volume;
                    // The well's liquid volume is overwritten with the node's net volume,
                    // replacing whatever it held.
                    well.Liquid.Volume =gozintoGraphNodePlus.Node.Liquid.Volume;

                    // Only level-1 sockets add dead volume here, so a plate on an adapter in a
                    // level-2 socket is recorded at its net volume only.
                    if (socket.SocketType == SocketType.Level1Socket)
                    {

                        this.UpdateDeltaVolumeOnGozintoGrpahEdges(well.Liquid, deadVolume);
                        well.Liquid.Volume += deadVolume;
                        positionPlus.DeadVolume = deadVolume;
                    }

                    // Each matched well adds its own entry, so a liquid found in several wells or
                    // tubes collects several positions.
                    gozintoGraphNodePlus.PositionPlusList.Add(positionPlus);
                }
            }
        }
    }
}
