/*
 * Nested helper classes, each holding one or more public fields plus instance predicates that test
 * a single candidate against them. The caller must set the fields before calling a predicate,
 * because the predicates read them on every call. Positions are matched by socket, adapter,
 * segment, label and tube. Graph nodes, containers and commands are matched by liquid ID, and most
 * of those comparisons ignore case by upper-casing both sides with ToUpperInvariant.
 */
namespace DraviTec.CoreEngine.RunPlanning
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.Common.ObjectModel.Worktable.LiquidGrouping;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using DraviTec.CoreEngine.RunProcessing.Commands;

    /// <summary>
    /// Workatable planning algorithm implementing interface <see cref=" IWorktablePlanningAlgorithm "/>.
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        private sealed partial class GroupOrderHolder
        {
            /// <summary>
            /// True only when the group's OrderIndex equals the groupOrderIndex held by this
            /// instance.
            /// </summary>
            public bool MatchesOrderIndex(LiquidGroup x)
            {
                return x.OrderIndex == groupOrderIndex;
            }
        }

        /// <summary>
        /// Keeps the ID of the segment being filled so that positions can be tested against it.
        /// </summary>
        private sealed class SegmentAssignmentContext
        {
            public int availableSegmentID;

            /// <summary>
            /// Compares segment IDs only, so every position on that segment matches, whatever its
            /// adapter, label or contents.
            /// </summary>
            public bool MatchesAvailableSegment(PositionPlus x)
            {
                return x.Segment.Id == availableSegmentID;
            }
        }

        /// <summary>
        /// Keeps a tube ID for looking up the segment-to-tube mappings of a position.
        /// </summary>
        private sealed class TubeMappingSelector
        {
            public string tubeID;

            /// <summary>
            /// Yields every mapping on the position's segment whose tube has tubeID, so the result
            /// can hold several items or none.
            /// </summary>
            public IEnumerable<SegmentTubeMapping> GetSegmentTubeMappings(PositionPlus x)
            {
                return x.Segment.SegmentTubeMappingList.Where(y => y.Tube.TubeId == tubeID);
            }
        }

        /// <summary>
        /// Holds the reference row and tube used to judge candidate positions; rowCount indexes
        /// availalePositionPlusList.
        /// </summary>
        private sealed class PositionAssignmentState
        {
            /// <summary>
            /// Must be a valid index into availalePositionPlusList, or the list indexer throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public int rowCount;
            public string tubeID;
            public List<PositionPlus> availalePositionPlusList;

            /// <summary>
            /// A position matches when its socket, adapter, segment and label all equal those of
            /// entry rowCount and it holds no liquid. For example, with rowCount 2 the third entry
            /// is the reference, and only its own still-empty slot passes.
            /// </summary>
            public bool MatchesReferenceWellEmpty(PositionPlus x)
            {
                return x.SocketName == availalePositionPlusList[rowCount].SocketName
                    && x.AdapterId == availalePositionPlusList[rowCount].AdapterId
                    && x.Segment.Id == availalePositionPlusList[rowCount].Segment.Id
                    && x.PositionLabel == availalePositionPlusList[rowCount].PositionLabel
                    && string.IsNullOrEmpty(x.LiquidID);
            }

            /// <summary>
            /// Needs all three conditions: the segment maps to tubeID, the adapter matches the
            /// reference row, and no tube ID has been set on the position yet.
            /// </summary>
            public bool MatchesTubeOnAdapterWithoutTubeId(PositionPlus m)
            {
                return m.Segment.SegmentTubeMappingList.Any(k => k.Tube.TubeId == tubeID)
                    && m.AdapterId == availalePositionPlusList[rowCount].AdapterId
                    && string.IsNullOrEmpty(m.TubeId);
            }

            /// <summary>
            /// Uses the same three conditions as the check above: segment maps tubeID, same adapter
            /// as row rowCount, and TubeId is null or empty.
            /// </summary>
            public bool MatchesTubeOnAdapterEmptyTube(PositionPlus m)
            {
                return m.Segment.SegmentTubeMappingList.Any(k => k.Tube.TubeId == tubeID)
                    && m.AdapterId == availalePositionPlusList[rowCount].AdapterId
                    && string.IsNullOrEmpty(m.TubeId);
            }

            /// <summary>
            /// Leaves out the adapter condition, so any free position on any segment that maps
            /// tubeID qualifies.
            /// </summary>
            public bool HasTubeAndNoTubeId(PositionPlus m)
            {
                return m.Segment.SegmentTubeMappingList.Any(k => k.Tube.TubeId == tubeID)
                    && string.IsNullOrEmpty(m.TubeId);
            }
        }

        /// <summary>
        /// Selects mappings whose tube ID equals tubeID exactly; the comparison is case-sensitive.
        /// </summary>
        private sealed class TubeIdMatcher
        {
            public string tubeID;

            public bool MatchesTubeId(SegmentTubeMapping x)
            {
                return x.Tube.TubeId == tubeID;
            }
        }

        /// <summary>
        /// Keeps a requested position whose TubeId is the tube being placed.
        /// </summary>
        private sealed class ReqPositionHolder
        {
            public PositionPlus reqPosition;

            /// <summary>
            /// The single &amp; evaluates both operands, so the TubeId emptiness check always runs,
            /// but the result is the same as a logical AND.
            /// </summary>
            public bool HasRequestedTubeAndEmptyTube(PositionPlus m)
            {
                return m.Segment.SegmentTubeMappingList.Any(k => reqPosition.TubeId == k.Tube.TubeId)
                    & string.IsNullOrEmpty(m.TubeId);
            }
        }

        /// <summary>
        /// Keeps the same row, tube and list state as PositionAssignmentState; rowCount must index
        /// into availalePositionPlusList.
        /// </summary>
        private sealed class UpdatePositionState
        {
            public int rowCount;
            public string tubeID;
            public List<PositionPlus> availalePositionPlusList;

            /// <summary>
            /// Finds the empty well whose socket, adapter, segment and label equal those of entry
            /// rowCount.
            /// </summary>
            public bool MatchesEmptyWellAtRow(PositionPlus x)
            {
                return x.SocketName == availalePositionPlusList[rowCount].SocketName
                    && x.AdapterId == availalePositionPlusList[rowCount].AdapterId
                    && x.Segment.Id == availalePositionPlusList[rowCount].Segment.Id
                    && x.PositionLabel == availalePositionPlusList[rowCount].PositionLabel
                    && string.IsNullOrEmpty(x.LiquidID);
            }

            /// <summary>
            /// Needs a segment that maps tubeID, the adapter of row rowCount, and an unset TubeId.
            /// </summary>
            public bool HasTubeOnAdapterWithoutTubeId(PositionPlus m)
            {
                return m.Segment.SegmentTubeMappingList.Any(k => k.Tube.TubeId == tubeID)
                    && m.AdapterId == availalePositionPlusList[rowCount].AdapterId
                    && string.IsNullOrEmpty(m.TubeId);
            }

            /// <summary>
            /// Ignores the adapter, so it matches any untubed position whose segment maps tubeID.
            /// </summary>
            public bool HasTubeWithoutTubeId(PositionPlus m)
            {
                return m.Segment.SegmentTubeMappingList.Any(k => k.Tube.TubeId == tubeID)
                    && string.IsNullOrEmpty(m.TubeId);
            }
        }

        /// <summary>
        /// Keeps an edge whose destination liquid is being searched for.
        /// </summary>
        private sealed class FinalDestinationFilter
        {
            public GozintographEdge outBoundEdge;

            /// <summary>
            /// Uses case-sensitive string Equals, so "abc" and "ABC" do not match here. A liquid
            /// with a null LiquidID throws NullReferenceException.
            /// </summary>
            public bool MatchesOutboundLiquid(Liquid m)
            {
                return m.LiquidID.Equals(outBoundEdge.DestinationNode.Liquid.LiquidID);
            }
        }

        /// <summary>
        /// Keeps a node so that wrapped nodes with the same liquid can be found.
        /// </summary>
        private sealed class GozintoNodeFilter
        {
            public GozintographNode outBoundGozintoNode;

            /// <summary>
            /// Upper-casing both IDs makes "abc" match "ABC"; a null LiquidID on either side
            /// throws.
            /// </summary>
            public bool MatchesOutboundNodeLiquid(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(outBoundGozintoNode.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        /// <summary>
        /// Keeps a wrapped node whose liquid ID is compared against containers.
        /// </summary>
        private sealed class AssayPointFilter
        {
            public GozintoGraphNodePlus nodePlus;

            /// <summary>
            /// Casting to object makes the null test a reference comparison that skips any
            /// overloaded == on Liquid. Containers with no liquid or an empty ID are rejected
            /// instead of throwing.
            /// </summary>
            public bool MatchesNodeLiquidContainer(LiquidContainer m)
            {
                return (object)m.Liquid != null
                    && !string.IsNullOrEmpty(m.Liquid.LiquidID)
                    && m.Liquid.LiquidID.ToUpperInvariant().Equals(nodePlus.Node.Liquid.LiquidID.ToUpperInvariant());
            }

            public bool MatchesNodeLiquidBySource(LiquidContainer m)
            {
                return (object)m.Liquid != null
                    && !string.IsNullOrEmpty(m.Liquid.LiquidID)
                    && m.Liquid.LiquidID.ToUpperInvariant().Equals(nodePlus.Node.Liquid.LiquidID.ToUpperInvariant());
            }

            public bool MatchesNodeLiquidByTarget(LiquidContainer m)
            {
                return (object)m.Liquid != null
                    && !string.IsNullOrEmpty(m.Liquid.LiquidID)
                    && m.Liquid.LiquidID.ToUpperInvariant().Equals(nodePlus.Node.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        /// <summary>
        /// Keeps an edge so that the wrapped nodes at either end can be looked up by liquid ID.
        /// </summary>
        private sealed class EdgeContext
        {
            public GozintographEdge edge;

            /// <summary>
            /// Matches wrapped nodes whose liquid equals the edge's source liquid, ignoring case.
            /// </summary>
            public bool MatchesEdgeSource(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(edge.SourceNode.Liquid.LiquidID.ToUpperInvariant());
            }

            /// <summary>
            /// Matches the destination end of the edge in the same case-insensitive way.
            /// </summary>
            public bool MatchesEdgeDestination(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(edge.DestinationNode.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        /// <summary>
        /// Each of the container contexts below keeps one container and matches wrapped nodes
        /// against its liquid ID, ignoring case.
        /// </summary>
        private sealed class WellContext
        {
            public LiquidContainer well;

            /// <summary>
            /// The container's Liquid must be non-null, because there is no guard before LiquidID
            /// is read.
            /// </summary>
            public bool MatchesWellLiquid(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(well.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        private sealed class TubeContext
        {
            public LiquidContainer tube;

            /// <summary>
            /// Like the well match, a tube with no Liquid throws rather than returning false.
            /// </summary>
            public bool MatchesTubeLiquid(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(tube.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        private sealed class PlateWellContext
        {
            public LiquidContainer well;

            public bool MatchesWellNodeLiquid(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(well.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        private sealed class PlateWellFilter
        {
            public LiquidContainer well;

            public bool MatchesWellNodeLiquidOf(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(well.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        private sealed class AdapterPlateWellFilter
        {
            public LiquidContainer well;

            public bool MatchesWellLiquidNode(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(well.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        private sealed class AdapterTubeFilter
        {
            public LiquidContainer tube;

            public bool MatchesTubeLiquidNode(GozintoGraphNodePlus m)
            {
                return m.Node.Liquid.LiquidID.ToUpperInvariant().Equals(tube.Liquid.LiquidID.ToUpperInvariant());
            }
        }

        private sealed partial class CommandContext
        {
            /// <summary>
            /// The transfer command whose SourceLiquid is looked up among the well-to-container
            /// entries.
            /// </summary>
            public TransferLiquidCommand command;

            /// <summary>
            /// Entries with a null container or a null liquid are skipped. The container's LiquidID
            /// and the command's SourceLiquid must be non-null, and the IDs are compared ignoring
            /// case.
            /// </summary>
            public bool MatchesSourceLiquid(KeyValuePair<WellIdentifier, LiquidContainer> m)
            {
                return (object)m.Value != null
                    && (object)m.Value.Liquid != null
                    && m.Value.Liquid.LiquidID.ToUpperInvariant() == command.SourceLiquid.LiquidID.ToUpperInvariant();
            }
        }
    }
}
