namespace DraviTec.CoreEngine.RunPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Unity;
    using CommonServiceLocator;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.Common.ObjectModel.Worktable.LiquidGrouping;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.RunPlanning;
    using DraviTec.CoreEngine.RunProcessing;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using DraviTec.CoreEngine.ObjectModel;
    using DraviTec.CoreEngine.Infrastructure;
    using Tip = DraviTec.Common.ObjectModel.Worktable.Tip;
    using Tube = DraviTec.CoreEngine.ObjectModel.Worktable.Tube;
    using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
    using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
    using Accessory = DraviTec.Common.ObjectModel.Worktable.Accessory;

    public partial class WorktablePlanningAlgorithm :  IWorktablePlanningAlgorithm
		{ 
		#region Methods

        /// <summary>
        /// Checks if all required labware is installed on the worktable.
        /// </summary>
        /// <param name="runConfigurationArgs">The run configuration.</param>
        /// <exception cref="LabwareNotAvailableException">Required tubes, adapters or plates are not available.</exception>
        public void CheckLabwareAvailability(RunConfiguration runConfigurationArgs)
        {
            // The configuration is kept in a field before any check runs, so everything later in
            // this call reads the worktable setup from it.
            this.runConfiguration = runConfigurationArgs;
            List<WorktableSocket> allSockets = this.runConfiguration.WorktableSetup.GetAllSockets();
            // Only sockets with something installed are inspected, so an empty socket is never
            // reported as missing labware.
            List<WorktableSocket> plateAdapterAccessorySockets = allSockets.Where(allSocketsEntry => allSocketsEntry.SocketContent != null).ToList();
            StringBuilder missingPlateBuilder = new StringBuilder();
            StringBuilder missingAdapterBuilder = new StringBuilder();
            StringBuilder missingAccessoryBuilder = new StringBuilder();

            // Each report starts with a fixed header text; missing items are appended after it,
            // and the header is only emitted when the matching flag is set.
            missingPlateBuilder.Append("CoreEngine.RunPlanning.Worktable.MissingPlates");
            missingAdapterBuilder.Append("CoreEngine.RunPlanning.Worktable.MissingAdapters");
            missingAccessoryBuilder.Append("CoreEngine.RunPlanning.Worktable.MissingAccessories");

            // These flags, not the builder contents, decide whether a section appears, because the
            // builders are never empty once the headers are written.
            bool isPlateMissing = false;
            bool isAdapterMissing = false;
            bool isAccessoryMissing = false;

            // The unit of work is disposed when the block exits, including when a check throws
            // part-way through the sockets.
            using (IUnitOfWork unitOfWork = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                foreach (WorktableSocket currentSocket in plateAdapterAccessorySockets)
                {
                    // Each "as" cast yields null when the content is not of that type, so only the
                    // branches matching the real content type go on to be checked.
                    Plate plate = currentSocket.SocketContent as Plate;
                    Adapter adapter = currentSocket.SocketContent as Adapter;
                    Accessory accessory = currentSocket.SocketContent as Accessory;
                    // For an accessory, the plate or adapter it carries replaces the direct casts.
                    // The accessory object itself is not passed to any check here.
                    if (accessory != null)
                    {
                        // If the accessory holds nothing of either type, both stay null and this
                        // socket adds nothing to the report.
                        plate = accessory.SocketContent as Plate;
                        adapter = accessory.SocketContent as Adapter;
                    }

                    if (plate != null)
                    {
                        // The plate check may append to the plate report and set the plate flag;
                        // both are passed by ref so findings collect across all sockets.
                        CheckPlateAvailability(plate, ref missingPlateBuilder, ref isPlateMissing);
                    }

                    if (adapter != null)
                    {
                        // The adapter check receives all three reports and flags, so a missing
                        // adapter can also mark plates or accessories as missing.
                        this.CheckAdapterAvailability(adapter, ref missingAdapterBuilder, ref missingPlateBuilder, ref missingAccessoryBuilder, ref isAdapterMissing, ref isPlateMissing, ref isAccessoryMissing);
                    }
                }
            }

            // The method returns normally when nothing is missing; otherwise it throws instead of
            // returning.
            if (isPlateMissing || isAdapterMissing || isAccessoryMissing)
            {
                List<String> errrorMessage = new List<string>();
                StringBuilder missingLabware = new StringBuilder();
                if (isPlateMissing)
                {
                    // AppendLine ends each section with a newline, so the sections never run
                    // together on one line.
                    missingLabware.AppendLine(missingPlateBuilder.ToString());
                }

                if (isAdapterMissing)
                {
                    if (isPlateMissing)
                    {
                        // The extra empty line leaves a blank line between the plate and adapter
                        // sections.
                        missingLabware.AppendLine("");
                    }
                    missingLabware.AppendLine(missingAdapterBuilder.ToString());
                }

                if (isAccessoryMissing)
                {
                    // The blank line before the accessory section depends only on whether the
                    // adapter section was written.
                    if (isAdapterMissing)
                    {
                        missingLabware.AppendLine("");
                    }
                    missingLabware.AppendLine(missingAccessoryBuilder.ToString());
                }

                // The whole report goes in as one message entry rather than one entry per missing
                // item.
                errrorMessage.Add(missingLabware.ToString());
                // Callers receive every missing plate, adapter and accessory in a single exception
                // rather than failing on the first one found.
                throw new LabwareNotAvailableException(null, errrorMessage, null);
            }
		    }

        /// <summary>
        /// Gets the order index of a liquid group.
        /// </summary>
        private static int GetGroupOrderIndex(LiquidGroup group)
        {
            return group.OrderIndex;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidId(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Checks whether a position has not been processed yet.
        /// </summary>
        private static bool IsNotProcessed(PositionPlus position)
        {
            return !position.IsProcessed;
        }

        /// <summary>
        /// Checks whether a constraint has no weight factor.
        /// </summary>
        private static bool IsZeroWeightConstraint(Constraint constraint)
        {
            return constraint.WeightFactor == WeightFactor.None;
        }

        /// <summary>
        /// Gets the order index of a liquid group.
        /// </summary>
        private static int GetGroupOrder(LiquidGroup group)
        {
            return group.OrderIndex;
        }

        /// <summary>
        /// Checks whether a constraint has no weight factor.
        /// </summary>
        private static bool IsUnweightedConstraint(Constraint constraint)
        {
            return constraint.WeightFactor == WeightFactor.None;
        }

        /// <summary>
        /// Gets the order index of a liquid group.
        /// </summary>
        private static int GetGroupSortIndex(LiquidGroup group)
        {
            return group.OrderIndex;
        }

        /// <summary>
        /// Checks whether a constraint has no weight factor.
        /// </summary>
        private static bool IsWeightlessConstraint(Constraint constraint)
        {
            return constraint.WeightFactor == WeightFactor.None;
        }

        /// <summary>
        /// Gets the order index of a liquid group.
        /// </summary>
        private static int GetGroupRank(LiquidGroup group)
        {
            return group.OrderIndex;
        }

        /// <summary>
        /// Checks whether a liquid group contains liquids.
        /// </summary>
        private static bool HasLiquids(LiquidGroup group)
        {
            return group.Liquids.Count > 0;
        }

        /// <summary>
        /// Checks whether a position is not processed and holds a liquid.
        /// </summary>
        private static bool IsUnprocessedWithLiquid(PositionPlus position)
        {
            // A null or empty liquid ID both count as "no liquid", so only unprocessed positions
            // with a real ID pass.
            return !position.IsProcessed && !string.IsNullOrEmpty(position.LiquidID);
        }

        /// <summary>
        /// Gets the tube ID of a position.
        /// </summary>
        private static string GetTubeIdOfPosition(PositionPlus position)
        {
            // The tube ID is read through the WellIdentifier view of the position, so the position
            // must convert to WellIdentifier.
            return ((WellIdentifier)position).TubeId;
        }

        /// <summary>
        /// Checks whether a position has not been processed yet.
        /// </summary>
        private static bool IsNotProcessedPosition(PositionPlus position)
        {
            return !position.IsProcessed;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidIdKey(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Gets the segment ID of a position.
        /// </summary>
        private static int GetSegmentId(PositionPlus position)
        {
            // Segment must be non-null, or this throws.
            return position.Segment.Id;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidIdValue(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Gets the adapter ID of a position.
        /// </summary>
        private static string GetAdapterIdOfPosition(PositionPlus position)
        {
            return ((WellIdentifier)position).AdapterId;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidIdSource(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidIdTarget(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Checks whether a position has a tube ID.
        /// </summary>
        private static bool HasTubeId(PositionPlus position)
        {
            // A null and an empty tube ID are treated alike as "no tube".
            return !string.IsNullOrEmpty(((WellIdentifier)position).TubeId);
        }

        /// <summary>
        /// Gets the tube ID of a position.
        /// </summary>
        private static string GetTubeIdValue(PositionPlus position)
        {
            return ((WellIdentifier)position).TubeId;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidIdLookup(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Checks whether a position has a tube ID.
        /// </summary>
        private static bool HasNonEmptyTubeId(PositionPlus position)
        {
            return !string.IsNullOrEmpty(((WellIdentifier)position).TubeId);
        }

        /// <summary>
        /// Gets the tube ID of a position.
        /// </summary>
        private static string GetTubeIdLookup(PositionPlus position)
        {
            return ((WellIdentifier)position).TubeId;
        }

        /// <summary>
        /// Counts the positions of a group.
        /// </summary>
        private static int CountPositionsInGroup(IGrouping<string, PositionPlus> group)
        {
            return group.Count();
        }

        /// <summary>
        /// Checks whether a position has a tube ID.
        /// </summary>
        private static bool HasTubeIdMatch(PositionPlus position)
        {
            return !string.IsNullOrEmpty(((WellIdentifier)position).TubeId);
        }

        /// <summary>
        /// Gets the volume of an edge.
        /// </summary>
        private static double GetEdgeVolume(GozintographEdge edge)
        {
            // Reads the numeric value of the edge volume; the caller works with plain doubles from
            // here on.
            return edge.Volume.Value;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidIdFromLiquid(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Checks whether a position has not been processed yet.
        /// </summary>
        private static bool IsPositionUnprocessed(PositionPlus position)
        {
            return !position.IsProcessed;
        }

        /// <summary>
        /// Gets the tube ID of a position.
        /// </summary>
        private static string GetTubeIdFromPosition(PositionPlus position)
        {
            return ((WellIdentifier)position).TubeId;
        }

        /// <summary>
        /// Gets the liquid ID of a liquid.
        /// </summary>
        private static string GetLiquidIdFromSource(Liquid liquid)
        {
            return liquid.LiquidID;
        }

        /// <summary>
        /// Gets the segment ID of a position.
        /// </summary>
        private static int GetSegmentIdOf(PositionPlus position)
        {
            return position.Segment.Id;
        }

        /// <summary>
        /// Counts the positions of a group.
        /// </summary>
        private static int CountGroupMembers(IGrouping<int, PositionPlus> group)
        {
            return group.Count();
        }

        /// <summary>
        /// Gets the segment ID of a position.
        /// </summary>
        private static int GetSegmentIdIndex(PositionPlus position)
        {
            return position.Segment.Id;
        }

        /// <summary>
        /// Counts the positions of a group.
        /// </summary>
        private static int CountGroupEntries(IGrouping<int, PositionPlus> group)
        {
            return group.Count();
        }

        /// <summary>
        /// Checks whether a position has a group order index.
        /// </summary>
        private static bool HasGroupOrder(PositionPlus position)
        {
            // Zero and negative indices both count as "no group order"; only strictly positive
            // values pass.
            return position.GroupOrderIndex > 0;
        }

        /// <summary>
        /// Gets the group order index of a position.
        /// </summary>
        private static int GetGroupOrderIndexValue(PositionPlus position)
        {
            return position.GroupOrderIndex;
        }

        /// <summary>
        /// Checks whether a position holds a liquid.
        /// </summary>
        private static bool HasLiquidId(PositionPlus position)
        {
            // Empty and null IDs both fail this test.
            return !string.IsNullOrEmpty(position.LiquidID);
        }

        /// <summary>
        /// Checks whether the liquid ID of a position is set.
        /// </summary>
        private static bool HasLiquidIdNotNull(PositionPlus position)
        {
            // Unlike HasLiquidId, an empty string counts as set here; only null fails.
            return position.LiquidID != null;
        }

        /// <summary>
        /// Gets the tube ID of a position.
        /// </summary>
        private static string GetTubeIdOf(PositionPlus position)
        {
            return ((WellIdentifier)position).TubeId;
        }

        /// <summary>
        /// Gets the segment ID of a position.
        /// </summary>
        private static int GetSegmentIdKey(PositionPlus position)
        {
            return position.Segment.Id;
        }

        /// <summary>
        /// Counts the positions of a group.
        /// </summary>
        private static int CountSegmentGroup(IGrouping<int, PositionPlus> group)
        {
            return group.Count();
        }

        /// <summary>
        /// Checks whether the liquid of a node has no volume.
        /// </summary>
        private static bool IsNodeVolumeZero(GozintographNode node)
        {
            // This is an exact floating-point comparison, so a tiny leftover volume such as 1e-12
            // is not treated as zero.
            return node.Liquid.Volume == 0d;
        }

        /// <summary>
        /// Gets the liquid ID of a node.
        /// </summary>
        private static string GetNodeLiquidId(GozintographNode node)
        {
            return node.Liquid.LiquidID;
        }

        /// <summary>
        /// Sorts the edges of a task group by their index.
        /// </summary>
        private static void SortGozintographEdges(TaskGroup task)
        {
            List<GozintographEdge> edges = task.GozintographEdges;
            // The comparison delegate is created once, on first use, and kept in a static field so
            // later sorts reuse it instead of allocating a new one.
            if (GozintographEdgeComparer == null)
            {
                GozintographEdgeComparer = new Comparison<GozintographEdge>(CompareEdgeIndex);
            }

            // List.Sort is not stable, so edges with equal Index values may end up in any relative
            // order. The list is sorted in place, which changes the task's own edge list.
            edges.Sort(GozintographEdgeComparer);
        }

        /// <summary>
        /// Gets the volume of a node that remains to be assigned.
        /// </summary>
        private static double GetRemainingVolume(GozintoGraphNodePlus node)
        {
            return node.RemainingVolumeToBeAssigned.Value;
        }

        /// <summary>
        /// Checks whether a node has extra volume.
        /// </summary>
        private static bool HasExtraVolume(GozintoGraphNodePlus node)
        {
            // Only strictly positive extra volume counts; zero does not.
            return node.Node.ExtraVolume > (QGVolume)0d;
        }

        /// <summary>
        /// Counts the positions with a tube of an adapter combination.
        /// </summary>
        private static int CountTubedPositions(KeyValuePair<AdapterCombination, GozintoGraphPlus> entry)
        {
            List<PositionPlus> positions = entry.Key.PositionPlusList;
            // The predicate delegate is cached in a static field on first use so later calls reuse
            // it.
            if (PositionPlusIsBoundary == null)
            {
                PositionPlusIsBoundary = new Func<PositionPlus, bool>(IsTubedPosition);
            }

            // Counts positions that carry a tube ID. An empty position list gives 0.
            return positions.Where(PositionPlusIsBoundary).ToList().Count;
        }

        /// <summary>
        /// Sums the dead volumes of the positions of an adapter combination.
        /// </summary>
        private static double SumDeadVolumes(KeyValuePair<AdapterCombination, GozintoGraphPlus> entry)
        {
            List<PositionPlus> positions = entry.Key.PositionPlusList;
            // The selector delegate is cached on first use in the same way as the other cached
            // delegates.
            if (PositionPlusCostSelector == null)
            {
                PositionPlusCostSelector = new Func<PositionPlus, double>(GetDeadVolume);
            }

            // Adds up dead volumes over all positions, for example 50 + 50 + 100 = 200. An empty
            // list sums to 0.
            return positions.Sum(PositionPlusCostSelector);
        }

        /// <summary>
        /// Compares two edges by their index.
        /// </summary>
        private static int CompareEdgeIndex(GozintographEdge x, GozintographEdge y)
        {
            // Sorts ascending by Index; negating this result would reverse the order.
            return x.Index.CompareTo(y.Index);
        }

        /// <summary>
        /// Checks whether a position has a tube ID.
        /// </summary>
        private static bool IsTubedPosition(PositionPlus position)
        {
            return !string.IsNullOrEmpty(((WellIdentifier)position).TubeId);
        }

        /// <summary>
        /// Gets the dead volume of a position.
        /// </summary>
        private static double GetDeadVolume(PositionPlus position)
        {
            return position.DeadVolume.Value;
        }

        /// <summary>
        /// Checks whether a node has no inbound edges and is not assigned.
        /// </summary>
        private static bool IsUnassignedRoot(GozintoGraphNodePlus node)
        {
            // A root is a node with no inbound edges. Assigned roots are excluded, so each root is
            // picked at most once.
            return node.Node.InboundEdges.Count == 0 && !node.IsAssigned;
        }

        /// <summary>
        /// Gets the destination node of an edge.
        /// </summary>
        private static GozintographNode GetDestinationNode(GozintographEdge edge)
        {
            return edge.DestinationNode;
        }

        /// <summary>
        /// Checks whether a socket holds a plate, an adapter or an accessory.
        /// </summary>
        private static bool IsSocketUsable(WorktableSocket socket)
        {
            // The null check comes first and short-circuits, so a socket with no content is
            // rejected regardless of its type. Huber sockets count alongside plate and adapter
            // sockets.
            return socket.SocketContent != null && (socket.SocketType == SocketType.Plate || socket.SocketType == SocketType.Adapter || socket.SocketType == SocketType.Huber);
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasContainerLiquid(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasLiquidPresent(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Checks whether a node has no outbound edges.
        /// </summary>
        private static bool HasNoOutboundEdges(GozintoGraphNodePlus node)
        {
            // A node with no outbound edges has nothing downstream of it in the graph.
            return node.Node.OutboundEdges.Count == 0;
        }

        /// <summary>
        /// Checks whether a socket is an adapter or accessory socket.
        /// </summary>
        private static bool IsSocketTypeTwoOrSix(WorktableSocket socket)
        {
            // Huber sockets are grouped with adapter sockets here.
            return socket.SocketType == SocketType.Adapter || socket.SocketType == SocketType.Huber;
        }

        /// <summary>
        /// Gets the dead volume of a position.
        /// </summary>
        private static double GetDeadVolumeOfPosition(PositionPlus position)
        {
            return position.DeadVolume.Value;
        }

        /// <summary>
        /// Gets the dead volume of a position.
        /// </summary>
        private static double GetDeadVolumeValue(PositionPlus position)
        {
            return position.DeadVolume.Value;
        }

        /// <summary>
        /// Checks whether a socket is a plate or accessory socket.
        /// </summary>
        private static bool IsSocketTypeOneOrSix(WorktableSocket socket)
        {
            // Huber sockets are grouped with plate sockets here.
            return socket.SocketType == SocketType.Plate || socket.SocketType == SocketType.Huber;
        }

        /// <summary>
        /// Checks whether a socket is an adapter or accessory socket.
        /// </summary>
        private static bool IsSocketTypeTwoOrSixAlt(WorktableSocket socket)
        {
            return socket.SocketType == SocketType.Adapter || socket.SocketType == SocketType.Huber;
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasContainerLiquidA(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasContainerLiquidB(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasContainerLiquidC(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasContainerLiquidD(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasContainerLiquidE(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasContainerLiquidF(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Gets the well of a well entry.
        /// </summary>
        private static WellIdentifier GetWellKey(KeyValuePair<WellIdentifier, LiquidContainer> entry)
        {
            return entry.Key;
        }

        /// <summary>
        /// Gets the liquid volume of a well entry.
        /// </summary>
        private static QGVolume GetWellVolume(KeyValuePair<WellIdentifier, LiquidContainer> entry)
        {
            // The container's Liquid must be non-null, or reading its volume throws.
            return entry.Value.Liquid.Volume;
        }

        /// <summary>
        /// Gets the well of a well entry.
        /// </summary>
        private static WellIdentifier GetWellKeyAlt(KeyValuePair<WellIdentifier, LiquidContainer> entry)
        {
            return entry.Key;
        }

        /// <summary>
        /// Gets the liquid volume of a well entry.
        /// </summary>
        private static QGVolume GetWellVolumeAlt(KeyValuePair<WellIdentifier, LiquidContainer> entry)
        {
            return entry.Value.Liquid.Volume;
        }

        /// <summary>
        /// Gets the capacity of a tip.
        /// </summary>
        private static double GetTipCapacity(Tip tip)
        {
            // Returns the tip capacity as a plain double for numeric comparisons and sums.
            return tip.Capacity.Value;
        }

        /// <summary>
        /// Checks whether a socket has content.
        /// </summary>
        private static bool HasSocketContent(WorktableSocket socket)
        {
            return socket.SocketContent != null;
        }

        /// <summary>
        /// Checks whether a plate socket has content.
        /// </summary>
        private static bool IsSocketTypeOneWithContent(WorktableSocket socket)
        {
            // Both conditions must hold: the socket has content and it is a plate socket.
            return socket.SocketContent != null && socket.SocketType == SocketType.Plate;
        }

        /// <summary>
        /// Checks whether a plate socket has content.
        /// </summary>
        private static bool IsSocketTypeOneFilled(WorktableSocket socket)
        {
            return socket.SocketContent != null && socket.SocketType == SocketType.Plate;
        }

        /// <summary>
        /// Checks whether an adapter socket has content.
        /// </summary>
        private static bool IsSocketTypeTwoWithContent(WorktableSocket socket)
        {
            // Both conditions must hold: the socket has content and it is an adapter socket.
            return socket.SocketContent != null && socket.SocketType == SocketType.Adapter;
        }

        /// <summary>
        /// Checks whether an adapter socket has content.
        /// </summary>
        private static bool IsSocketTypeTwoFilled(WorktableSocket socket)
        {
            return socket.SocketContent != null && socket.SocketType == SocketType.Adapter;
        }

        /// <summary>
        /// Checks whether an accessory socket has content.
        /// </summary>
        private static bool IsSocketTypeSixWithContent(WorktableSocket socket)
        {
            // Both conditions must hold: the socket has content and it is a Huber socket.
            return socket.SocketContent != null && socket.SocketType == SocketType.Huber;
        }

        /// <summary>
        /// Checks whether an accessory socket has content.
        /// </summary>
        private static bool IsSocketTypeSixFilled(WorktableSocket socket)
        {
            return socket.SocketContent != null && socket.SocketType == SocketType.Huber;
        }

        /// <summary>
        /// Gets the Y extension of the content of a socket.
        /// </summary>
        private static double GetSocketExtensionY(WorktableSocket socket)
        {
            // SocketContent must be non-null; pair this with a content check before projecting.
            return socket.SocketContent.SocketExtensionY;
        }

        /// <summary>
        /// Checks whether a position has a tube ID.
        /// </summary>
        private static bool HasTubeIdPosition(PositionPlus position)
        {
            return !string.IsNullOrEmpty(((WellIdentifier)position).TubeId);
        }

        /// <summary>
        /// Gets the volume of an edge.
        /// </summary>
        private static double GetEdgeVolumeValue(GozintographEdge edge)
        {
            return edge.Volume.Value;
        }

        /// <summary>
        /// Checks whether a node is not assigned.
        /// </summary>
        private static bool IsNotAssigned(GozintoGraphNodePlus node)
        {
            // Used to skip nodes that have already been assigned.
            return !node.IsAssigned;
        }

        /// <summary>
        /// Gets the volume of a node that remains to be assigned.
        /// </summary>
        private static double GetRemainingVolumeValue(GozintoGraphNodePlus node)
        {
            // Reads the volume a node still needs; it is taken from RemainingVolumeToBeAssigned,
            // not from the node's total volume.
            return node.RemainingVolumeToBeAssigned.Value;
        }

        /// <summary>
        /// Gets the capacity of the tube of a mapping.
        /// </summary>
        private static double GetTubeCapacity(SegmentTubeMapping mapping)
        {
            // Capacity comes from the tube's container specification, not from the mapping itself.
            return mapping.Tube.LiquidContainerSpec.Capacity;
        }

        /// <summary>
        /// Gets the capacity of the tube of a mapping.
        /// </summary>
        private static double GetTubeCapacityAlt(SegmentTubeMapping mapping)
        {
            return mapping.Tube.LiquidContainerSpec.Capacity;
        }

        /// <summary>
        /// Gets the volume of an edge.
        /// </summary>
        private static double GetEdgeVolumeAlt(GozintographEdge edge)
        {
            return edge.Volume.Value;
        }

        /// <summary>
        /// Checks whether a socket holds a plate, an adapter or an accessory.
        /// </summary>
        private static bool IsUsableSocket(WorktableSocket socket)
        {
            return socket.SocketContent != null && (socket.SocketType == SocketType.Plate || socket.SocketType == SocketType.Adapter || socket.SocketType == SocketType.Huber);
        }

        /// <summary>
        /// Checks whether a container holds a liquid.
        /// </summary>
        private static bool HasLiquidPresentAlt(LiquidContainer container)
        {
            return container.Liquid != null;
        }

        /// <summary>
        /// Gets the capacity of a tube.
        /// </summary>
        private static double GetTubeCapacityOf(Tube tube)
        {
            // This is the nominal capacity, which still includes the dead volume.
            return tube.LiquidContainerSpec.Capacity;
        }

        /// <summary>
        /// Gets the dead volume of a tube.
        /// </summary>
        private static double GetTubeDeadVolume(Tube tube)
        {
            // Dead volume is the part of a tube's content that cannot be aspirated.
            return tube.DeadVolume;
        }

        /// <summary>
        /// Gets the usable volume of a tube.
        /// </summary>
        private static double GetTubeWorkingVolume(Tube tube)
        {
            // Usable volume is capacity minus dead volume; for example 1500 - 100 = 1400. The
            // result is negative if the dead volume exceeds the capacity.
            return tube.LiquidContainerSpec.Capacity - tube.DeadVolume;
        }

        /// <summary>
        /// Checks whether a socket has content.
        /// </summary>
        private static bool HasSocketContentPresent(WorktableSocket socket)
        {
            return socket.SocketContent != null;
        }

		#endregion
    }
}
