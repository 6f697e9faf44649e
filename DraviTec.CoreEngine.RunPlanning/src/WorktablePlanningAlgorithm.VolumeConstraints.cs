/*
 * Checks that the liquid volumes planned in the gozinto graph fit into the containers placed on
 * the worktable, and can write a text listing of the graph to a file.
 * CheckInputPlateVolumeConstraints filters the non-empty sockets of runConfiguration's worktable
 * setup with IsSocketTypeOneOrSix and hands each one to CheckVolumeConstraintForInput. That method
 * resolves the socket's content to a plate or an adapter and matches each liquid-holding container
 * to a graph node by LiquidID. The output check filters with IsSocketTypeTwoOrSixAlt and delegates
 * to CheckVolumeConstraintForOutput. Both checks read the runConfiguration and gozintoGraph
 * fields, so these must be populated before either is called.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.Common.Infrastructure.Constants;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreEngine.ObjectModel;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using System.Configuration;

namespace DraviTec.CoreEngine.RunPlanning
{
    /// <summary>
    /// This class is responsible of applying the algorithmic logic needed for the Worktable Planning.
    /// It is the reference of Worktable Planning business layer entry, and there should be only one for the whole Software.
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        #region Public Methods
        /// <summary>
        /// Save the gozintograph into file.
        /// </summary>
        /// <param name="gozintograph">the gozintograph object.</param>
        /// <param name="name">the saved file name.</param>
        public void TestGozintoGraph(GozintoGraphPlus gozintograph, string name)
        {
            if (0 == 1)
            {
                // The IsolateGozintoGraph app setting picks the dump root, but only when it is an
                // absolute path; a relative value is not used at all.
                string gozintoGraphDir = ConfigurationManager.AppSettings["IsolateGozintoGraph"];
                string directory;
                if (Path.IsPathRooted(gozintoGraphDir))
                {
                    directory = Path.Combine(gozintoGraphDir, "TestGroupMerging");
                }
                else
                {
                    // The fallback is a Dump\TestGroupMerging folder under the process's current
                    // working directory, so the location depends on where the process was started.
                    directory = Path.Combine(Directory.GetCurrentDirectory(), "Dump", "TestGroupMerging");
                }

                // Directory.CreateDirectory also builds any missing parent folders.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // File.CreateText replaces any existing file with the same name, so reusing a name
                // overwrites the earlier dump.
                using (StreamWriter sw = File.CreateText(Path.Combine(directory, name)))
                {
                    sw.WriteLine("[Gozinto Graph Information]");
                    foreach (GozintoGraphNodePlus node in gozintograph.GozintoGraphNodePlusList)
                    {
                        GozintographNode gozintoGraphNode = node.Node;
                        // Each node gets one header line with its liquid name and volume, followed
                        // by one line per outbound edge.
                        sw.WriteLine("Node: " + gozintoGraphNode.Liquid.Name + " - Volume: " + gozintoGraphNode.Liquid.Volume);

                        foreach (GozintographEdge edge in gozintoGraphNode.OutboundEdges)
                        {
                            // Both edge ends are looked up in the graph's node list by node
                            // equality; FirstOrDefault gives null when no wrapper matches.
                            GozintoGraphNodePlus verticesSotPlus = gozintoGraph.GozintoGraphNodePlusList.Where(n => n.Node.Equals(edge.SourceNode)).FirstOrDefault();
                            GozintoGraphNodePlus verticesTarPlus = gozintoGraph.GozintoGraphNodePlusList.Where(n => n.Node.Equals(edge.DestinationNode)).FirstOrDefault();

                            if (gozintoGraphNode.Liquid == null)
                            {
                                continue;
                            }

                            if (edge.DestinationNode == null)
                            {
                                continue;
                            }

                            if (edge.DestinationNode.Liquid == null)
                            {
                                continue;
                            }

                            if (edge.DestinationNode.Liquid.LiquidID == null)
                            {
                                continue;
                            }

                            // The source label is the liquid name with the location prefix and
                            // boat indicator removed. It is followed by "-extra" only when
                            // ExtraVolume is positive, then the volume, then the dead volume
                            // summed over the node's positions. Each Dc constant in the numbers is
                            // replaced by Dot.
                            string verticesSot = edge.SourceNode.Liquid.Name.Replace(DraviTecConstants.LiquidLocationPrefix, string.Empty).Replace(DraviTecConstants.LiquidBoatIndicator, string.Empty)
                                + (verticesSotPlus.Node.ExtraVolume > (QGVolume)0 ? "-" + Convert.ToString(verticesSotPlus.Node.ExtraVolume, CultureInfo.InvariantCulture).Replace(DraviTecConstants.Dc, DraviTecConstants.Dot) : string.Empty) + "(Volume: " + Convert.ToString(edge.SourceNode.Liquid.Volume, CultureInfo.InvariantCulture).Replace(DraviTecConstants.Dc, DraviTecConstants.Dot) + ", Position: "
                                + verticesSotPlus.PositionPlusList.Sum(p => GetDeadVolumeOfPosition(p)).ToString(CultureInfo.InvariantCulture).Replace(DraviTecConstants.Dc, DraviTecConstants.Dot);
                            // The target label is built the same way, but it sums its positions
                            // with GetDeadVolumeValue.
                            string verticesTar = edge.DestinationNode.Liquid.Name.Replace(DraviTecConstants.LiquidLocationPrefix, string.Empty).Replace(DraviTecConstants.LiquidBoatIndicator, string.Empty)
                                + (verticesTarPlus.Node.ExtraVolume > (QGVolume)0 ? "-" + Convert.ToString(verticesTarPlus.Node.ExtraVolume, CultureInfo.InvariantCulture).Replace(DraviTecConstants.Dc, DraviTecConstants.Dot) : string.Empty) + "(Volume: " + Convert.ToString(edge.DestinationNode.Liquid.Volume, CultureInfo.InvariantCulture).Replace(DraviTecConstants.Dc, DraviTecConstants.Dot) + ", Position: "
                                + verticesTarPlus.PositionPlusList.Sum(p => GetDeadVolumeValue(p)).ToString(CultureInfo.InvariantCulture).Replace(DraviTecConstants.Dc, DraviTecConstants.Dot);

                            // Gives lines like "A(Volume: 50, Position: 10) -> B(Volume: 20,
                            // Position: 5); Volume: 20 Oa: 2 Sb:1". Oa is the over-aspiration
                            // volume and Sb is the spitback volume from the edge's pipetting
                            // parameters.
                            string edgeInfo = verticesSot + ") -> " + verticesTar + "); Volume: " + edge.Volume + " Oa: " + edge.PipettingParameters.OverAspirationVolume + " Sb:" + edge.PipettingParameters.SpitbackVolume + " ";

                            sw.WriteLine(edgeInfo);
                        }
                    }

                    sw.WriteLine("[End]");
                    // Flushing before the using block disposes the writer pushes any buffered
                    // lines to the file.
                    sw.Flush();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Check volume constraint(s) for input plate(s).
        /// </summary>
        /// <returns> True if all the input plates are ok. False if at least one input plate to overflow.</returns>
        private bool CheckInputPlateVolumeConstraints(out QGVolume neededCapacity)
        {
            // Every non-empty socket that IsSocketTypeOneOrSix accepts is checked; the first
            // overflowing socket ends the check. With no match the check passes.
            neededCapacity = (QGVolume)0;
            // Each call to CheckVolumeConstraintForInput overwrites neededCapacity. On failure it
            // holds that socket's largest overflowing volume; on success it stays 0, since the
            // callee returns true only when it found nothing above zero.
            foreach (WorktableSocket fullSocket in runConfiguration.WorktableSetup.GetAllNonemptySockets().Where(
                ws => IsSocketTypeOneOrSix(ws)))
            {
                if (!CheckVolumeConstraintForInput(fullSocket, out neededCapacity))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check volume constraint(s) for output plate(s).
        /// </summary>
        /// <returns>True if all the output plates are OK</returns>
        private bool CheckOutputPlateVolumeConstraints(out QGVolume neededCapacity)
        {
            // As with the input check, every matching socket is checked; none matching
            // yields a passing result.
            neededCapacity = (QGVolume)0;
            // neededCapacity reflects only the socket from the latest
            // CheckVolumeConstraintForOutput call.
            foreach (WorktableSocket fullSocket in runConfiguration.WorktableSetup.GetAllNonemptySockets().Where(
                ws => IsSocketTypeTwoOrSixAlt(ws)))
            {
                if (!CheckVolumeConstraintForOutput(fullSocket, out neededCapacity))
                {
                    // Stops at the first failing output socket, so later sockets are not examined.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check the volume when fetching from the socket.
        /// </summary>
        /// <param name="socket">Worktable socket</param>
        /// <param name="neededCapacity">Needed capacity.</param>
        /// <returns>True if fetching from the socket.</returns>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "PP:Need this design.")]
        [Tag("ServiceCall")]
        private bool CheckVolumeConstraintForInput(WorktableSocket socket, out QGVolume neededCapacity)
        {
            // neededCapacity starts at zero and only grows, so any positive value at the end means
            // at least one container overflows.
            neededCapacity = (QGVolume)0;
            // A null socket passes with a needed capacity of zero.
            if (socket != null)
            {
                Plate plate = socket.SocketContent as Plate;
                Adapter adapter = socket.SocketContent as Adapter;

                // When the socket holds an accessory, the plate or adapter inside it replaces
                // whatever the direct casts produced. Content that is neither a plate nor an
                // adapter passes unchecked.
                Accessory accessory = socket.SocketContent as Accessory;
                if (accessory != null)
                {
                    plate = accessory.SocketContent as Plate;
                    adapter = accessory.SocketContent as Adapter;
                }

                if (plate != null)
                {
                    // Only wells that HasContainerLiquidA accepts are compared with the graph.
                    foreach (LiquidContainer well in plate.Wells.Where(w => HasContainerLiquidA(w)))
                    {
                        // The first node whose liquid ID equals the well's File value is used;
                        // wells with no matching node are skipped.
                        GozintoGraphNodePlus node = gozintoGraph.GozintoGraphNodePlusList.FirstOrDefault(n => n.Node.Liquid.LiquidID == well.File);
                        // The well's volume is recorded when it overflows its capacity and is
                        // larger than the volume recorded so far. For example, with a capacity of
                        // 200 and volumes of 150, 300 and 250, only 300 is kept.
                        if (node != null && well.Capacity < node.Node.Liquid.Volume && node.Node.Liquid.Volume > neededCapacity)
                        {
                            neededCapacity = node.Node.Liquid.Volume;
                        }
                    }

                    // The method reports the largest overflowing volume, not the first one, and
                    // not the amount by which a container overflows.
                    if (neededCapacity > (QGVolume)0)
                    {
                        return false;
                    }
                }
                else if (adapter != null)
                {
                    // The tubes are checked when the adapter carries no plate, and also on a
                    // Multitube socket even when a plate is present.
                    if (adapter.Plate == null || socket.SocketType == SocketType.Multitube)
                    {
                        // Tubes are filtered with HasContainerLiquidB and use the same
                        // largest-overflow rule as the wells.
                        foreach (LiquidContainer tube in adapter.Tubes.Where(t => HasContainerLiquidB(t)))
                        {
                            GozintoGraphNodePlus node = gozintoGraph.GozintoGraphNodePlusList.FirstOrDefault(n => n.Node.Liquid.LiquidID == tube.File);
                            if (node != null && tube.Capacity < node.Node.Liquid.Volume && node.Node.Liquid.Volume > neededCapacity)
                            {
                                neededCapacity = node.Node.Liquid.Volume;
                            }
                        }

                        if (neededCapacity > (QGVolume)0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // When the adapter carries a plate on a socket that is not Multitube, that
                        // plate's wells are checked instead of the tubes.
                        Plate ap = (adapter.Plate as Plate);
                        // Here HasContainerLiquidC decides which wells take part.
                        foreach (LiquidContainer well in ap.Wells.Where(w => HasContainerLiquidC(w)))
                        {
                            GozintoGraphNodePlus node = gozintoGraph.GozintoGraphNodePlusList.FirstOrDefault(n => n.Node.Liquid.LiquidID == well.File);
                            if (node != null && well.Capacity < node.Node.Liquid.Volume && node.Node.Liquid.Volume > neededCapacity)
                            {
                                neededCapacity = node.Node.Liquid.Volume;
                            }
                        }

                        if (neededCapacity > (QGVolume)0)
                        {
                            return false;
                        }
                    }
                }
            }

            // This is reached when there is no socket, no plate or adapter, or no container whose
            // planned volume exceeds its capacity.
            return true;
        }
        #endregion
    }
}
