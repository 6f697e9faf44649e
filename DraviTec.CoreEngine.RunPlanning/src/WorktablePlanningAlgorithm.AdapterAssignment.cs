/*
 * Moves adapters onto worktable sockets, builds the mix and reagent adapters with their tubes from
 * a chosen adapter combination, and spreads extra dead volume upstream through the liquid graph.
 * AssignPositionForAdapter takes the adapter (or an accessory holding one) out of a cloned
 * input/output socket and places it on the mix plate socket or on a socket from the adapter's
 * database mappings. FillWorktableSetupWithAdapterCombinationPositions turns the combination's
 * positions into tubes and puts them on M1 and R1. UpdateInboundEdges calls itself to push a
 * node's dead volume onto its source liquids and their tubes. All three change shared state in
 * place: runConfiguration.WorktableSetup, the gozintoGraph nodes and their positions. The define
 * keeps the SuppressMessage attribute, which the compiler only emits when CODE_ANALYSIS is
 * defined.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using GozintographEdge = DraviTec.Common.ObjectModel.Worktable.GozintographEdge;
using Liquid = DraviTec.Common.ObjectModel.Worktable.Liquid;
using SocketAdapterMapping = DraviTec.CoreEngine.ObjectModel.Worktable.SocketAdapterMapping;
using SocketType = DraviTec.Common.ObjectModel.Worktable.SocketType;
using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;
using WorktableSocket = DraviTec.Common.ObjectModel.Worktable.WorktableSocket;

namespace DraviTec.CoreEngine.RunPlanning
{
    /// <summary>
    /// Performs planning of Worktable layout according to the inputs
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        /// <summary>
        /// This method assigns a position for adapter
        /// </summary>
        /// <param name="clonedInputOutputSocket">Input output socket</param>
        /// <returns>A Boolean</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP:Can't avoid.")]
        [TagAttribute("ServiceCall")]
        private bool AssignPositionForAdapter(WorktableSocket clonedInputOutputSocket)
        {
            // in case of mix ESE, there will be adaptor + accessory
            DraviTec.Common.ObjectModel.Worktable.Accessory accessory = null;
            // When the socket holds an accessory, the adapter is the accessory's own content, so
            // the pair can be moved together and stay nested.
            DraviTec.Common.ObjectModel.Worktable.Adapter adapter = null;
            if (clonedInputOutputSocket.SocketContent is DraviTec.Common.ObjectModel.Worktable.Accessory)
            {
                accessory = clonedInputOutputSocket.SocketContent as DraviTec.Common.ObjectModel.Worktable.Accessory;
                adapter = accessory.SocketContent as DraviTec.Common.ObjectModel.Worktable.Adapter;
            }
            else
            {
                adapter = clonedInputOutputSocket.SocketContent as DraviTec.Common.ObjectModel.Worktable.Adapter;
            }
            // The cloned adapter gives only its id. The database record supplies the socket
            // mappings and extension sizes used by both branches below.
            DraviTec.CoreEngine.ObjectModel.Worktable.Adapter adapterFromDb = inventoryManagement.GetAdapterFromDB(adapter.AdapterId);

            // Either branch sets this on success. If it is still false afterwards, the method
            // throws, so it never returns false.
            bool isSuitableSocketFound = false;
            // find out the mix ese socket 
            WorktableSocket worktableSplSocket = runConfiguration.WorktableSetup.GetAllSockets().Where(socket => socket.SocketType == SocketType.MixPlate).SingleOrDefault();
            // The mix plate is used only when some mapping points to a socket flagged IsSplIF and
            // the mix plate is neither filled nor covered by a neighbour's extension.
            // SingleOrDefault throws if more than one MixPlate socket exists.
            if (adapterFromDb.SocketAdapterMappingList.Any(socketAdapterMapping => socketAdapterMapping.Socket.IsSplIF) && worktableSplSocket.SocketContent == null && !worktableSplSocket.IsExtended)
            {
                // if there is accessory, assign it to the input output socket content, and compare adapter with socket plate
                if (accessory != null)
                {
                    // The accessory goes into the socket and the adapter is set back inside it, so
                    // the nesting matches the source socket.
                    worktableSplSocket.SocketContent = accessory;
                    accessory.SocketContent = adapter;
                }
                else
                {
                    worktableSplSocket.SocketContent = adapter;
                }
                // The mix plate socket takes over the input/output socket type. In this branch the
                // input/output socket is freed and reset to General.
                worktableSplSocket.SocketType = clonedInputOutputSocket.SocketType;
                clonedInputOutputSocket.SocketType = SocketType.General;
                clonedInputOutputSocket.SocketContent = null;
                // Extension sizes from the database are copied onto whatever was placed, which is
                // the accessory when there is one. No neighbouring socket is marked as extended in
                // this branch.
                worktableSplSocket.SocketContent.SocketExtensionX = adapterFromDb.SocketExtensionX;
                worktableSplSocket.SocketContent.SocketExtensionY = adapterFromDb.SocketExtensionY;
                isSuitableSocketFound = true;
            }
            else
            {
                // find if the adapter can be accommodated on any other socket
                // reverse sorting 
                foreach (SocketAdapterMapping socketPlateMapping in adapterFromDb.SocketAdapterMappingList.AsEnumerable().Reverse())
                {
                    // check if the current worktable has instrument
                    if (socketPlateMapping.Socket.Instrument.InstrumentType == (int)monitoringManager.Instrument.InstrumentType)
                    {
                        // Mappings are walked from the end of the list, and only those for the
                        // current instrument type are tried. The first free matching socket wins,
                        // and the socket is found by name among all worktable sockets.
                        WorktableSocket suitableSocket = runConfiguration.WorktableSetup.GetAllSockets().Where(socket => socket.SocketName == socketPlateMapping.Socket.SocketName).FirstOrDefault();
                        // M2 and R2 are never chosen here, nor a socket that holds labware or is
                        // taken by an extension.
                        if (suitableSocket != null && suitableSocket.SocketName.ToUpperInvariant() != DraviTec.Common.ObjectModel.Worktable.SocketName.M2.ToString().ToUpperInvariant() && suitableSocket.SocketName.ToUpperInvariant() != DraviTec.Common.ObjectModel.Worktable.SocketName.R2.ToString().ToUpperInvariant()
                            && suitableSocket.SocketContent == null && !suitableSocket.IsExtended)
                        {
                            // An adapter that overhangs also needs its neighbour. X takes
                            // precedence: with X = 2 and Y = 1 the X-extension neighbour is
                            // checked, and with X = 0 and Y = 1 the Y one.
                            if (adapterFromDb.SocketExtensionX > 0 || adapterFromDb.SocketExtensionY > 0)
                            {
                                string socketName = adapterFromDb.SocketExtensionX > 0 ? suitableSocket.SocketExtensionXName : suitableSocket.SocketExtensionYName;
                                WorktableSocket extendedSocket = runConfiguration.WorktableSetup.GetAllSockets().Where(socket => socket.SocketName == socketName).FirstOrDefault();
                                // An occupied or already extended neighbour rules this socket out,
                                // and the loop tries the next mapping instead of failing.
                                if (extendedSocket.IsExtended || extendedSocket.SocketContent != null)
                                {
                                    continue;
                                }
                                else
                                {
                                    // The neighbour is reserved only here, right before placement,
                                    // and nothing after this point can reject the socket. So a
                                    // skipped candidate never leaves a reservation behind.
                                    extendedSocket.IsExtended = true;
                                }
                            }

                            // Same placement as in the mix plate branch: the accessory with the
                            // adapter nested inside, or the bare adapter.
                            if (accessory != null)
                            {
                                suitableSocket.SocketContent = accessory;
                                accessory.SocketContent = adapter;
                            }
                            else
                            {
                                suitableSocket.SocketContent = adapter;
                            }
                            suitableSocket.SocketContent.SocketExtensionX = adapterFromDb.SocketExtensionX;
                            suitableSocket.SocketContent.SocketExtensionY = adapterFromDb.SocketExtensionY;
                            // The order matters. The input/output socket's type must be read
                            // before the next line resets it to General, or the target would
                            // inherit General.
                            suitableSocket.SocketType = clonedInputOutputSocket.SocketType;
                            clonedInputOutputSocket.SocketType = SocketType.General;
                            clonedInputOutputSocket.SocketContent = null;
                            isSuitableSocketFound = true;
                            monitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForAdapter, adapter.AdapterId, suitableSocket.SocketName));
                            // Stops at the first socket that fits, so the adapter is placed once.
                            break;
                        }
                    }                   
                }
            }

            if (!isSuitableSocketFound)
            {
                List<String> adapterIds = new List<string>();
                adapterIds.Add(adapter.AdapterId);
                // The exception carries a one-element list with the adapter id that could not be
                // placed.
                throw new NotSuitablePositionFoundForInputOutputPlateException(null, adapterIds, null);
            }
            return true;
        }

        /// <summary>
        /// Configures the worktable setup to include the potentially mixed adapters
        /// and sets the tube and liquid assignments for the with fill volume for all tubes.
        /// </summary>
        /// <param name="selectedAdapterCombination">Gozintograph solution for Runconfiguration.</param>
        [TagAttribute("ServiceCall")]
        private void FillWorktableSetupWithAdapterCombinationPositions(KeyValuePair<AdapterCombination, GozintoGraphPlus> selectedAdapterCombination)
        {
            // A null combination leaves the worktable setup untouched.
            if (selectedAdapterCombination.Key != null)
            {
                // An empty TubeId (the well identifier's default) marks a position with no tube,
                // and it is skipped.
                List<PositionPlus> positionList = selectedAdapterCombination.Key.PositionPlusList.Where(p => p.TubeId != string.Empty).ToList();

                // The mix adapter copies only identity, origin, images and description from
                // MixBlock. Its tubes are added from the positions below.
                Adapter mixAdapter = new Adapter();
                mixAdapter.AdapterId = selectedAdapterCombination.Key.MixBlock.AdapterId;
                mixAdapter.Name = selectedAdapterCombination.Key.MixBlock.Name;
                mixAdapter.PartNo = selectedAdapterCombination.Key.MixBlock.PartNo;
                mixAdapter.OriginX = selectedAdapterCombination.Key.MixBlock.OriginX;
                mixAdapter.OriginY = selectedAdapterCombination.Key.MixBlock.OriginY;
                mixAdapter.Image.AddRange(selectedAdapterCombination.Key.MixBlock.InstrumentImage.Image.ToList());
                mixAdapter.Description = selectedAdapterCombination.Key.MixBlock.Description;

                // The reagent adapter is built the same way from ReagentBlock.
                Adapter reagentAdapter = new Adapter();
                reagentAdapter.AdapterId = selectedAdapterCombination.Key.ReagentBlock.AdapterId;
                reagentAdapter.Name = selectedAdapterCombination.Key.ReagentBlock.Name;
                reagentAdapter.PartNo = selectedAdapterCombination.Key.ReagentBlock.PartNo;
                reagentAdapter.OriginX = selectedAdapterCombination.Key.ReagentBlock.OriginX;
                reagentAdapter.OriginY = selectedAdapterCombination.Key.ReagentBlock.OriginY;
                reagentAdapter.Image.AddRange(selectedAdapterCombination.Key.ReagentBlock.InstrumentImage.Image.ToList());
                reagentAdapter.Description = selectedAdapterCombination.Key.ReagentBlock.Description;

                foreach (PositionPlus position in positionList)
                {
                    Tube newTube = new Tube();
                    newTube.TubeId = position.TubeId;
                    newTube.Name = position.TubeName;
                    // Capacity and dead volume come straight from the position, so each tube keeps
                    // the geometry chosen by the combination.
                    newTube.Capacity = position.TubeCapacity.Value;
                    newTube.DeadVolume = position.DeadVolume.Value;
                    newTube.Position = new Common.ObjectModel.Worktable.Position() { Label = position.PositionLabel };
                    // The graph node is matched by liquid id. SingleOrDefault throws if two nodes
                    // share a liquid id.
                    GozintoGraphNodePlus gozintoNodePlus = selectedAdapterCombination.Value.GozintoGraphNodePlusList.Where(node => node.Node.Liquid.LiquidID == position.LiquidID).SingleOrDefault();
                    // Excluded liquids still get a tube, but with a starting volume of 0.
                    if (excludedLiquidIds.Contains(gozintoNodePlus.Node.Liquid.LiquidID))
                    {
                        newTube.Liquid = new Common.ObjectModel.Worktable.Liquid() { LiquidID = position.LiquidID, Volume = 0.0f, Name = position.LiquidName };
                    }
                    else
                    {
                        // The tube is filled only with what is not delivered by transfers from
                        // other liquids. For example, a position volume of 100 with inbound edges
                        // of 30 and 20 gives a starting volume of 50. The edge volumes are summed
                        // as double and cast back.
                        newTube.Liquid = new Liquid() { LiquidID = position.LiquidID, Volume = position.Volume - (QGVolume)gozintoNodePlus.Node.InboundEdges.Sum(edge => (double)edge.Volume), Name = position.LiquidName };
                    }

                    // MCT - Mixtube, RT - Reagent tube
                    // MT - Mixtube, RT - Reagenttube
                    if (position.SocketName.ToUpperInvariant().Equals(DraviTec.Common.ObjectModel.Worktable.SocketName.M1.ToString().ToUpperInvariant()))
                    {
                        // Positions on M1, compared case-insensitively, go to the mix adapter.
                        // Every other socket name goes to the reagent adapter.
                        mixAdapter.Tubes.Add(newTube);
                    }
                    else
                    {
                        reagentAdapter.Tubes.Add(newTube);
                    }
                }
                // An adapter is set only if it received tubes, so an unused block leaves the
                // current M1 or R1 content as it was.
                if (mixAdapter.Tubes != null && mixAdapter.Tubes.Count > 0)
                {
                    runConfiguration.WorktableSetup.SocketM1.SocketContent = mixAdapter;
                }

                if (reagentAdapter.Tubes != null && reagentAdapter.Tubes.Count > 0)
                {
                    runConfiguration.WorktableSetup.SocketR1.SocketContent = reagentAdapter;
                }
            }
        }

        /// <summary>
        /// Updates the inbound edges of the node.
        /// </summary>
        /// <param name="nodePlus">The node whose inbound edges gets to be updated of the node.</param>
        [TagAttribute("ServiceCall")]
        private bool UpdateInboundEdges(GozintoGraphNodePlus nodePlus, QGVolume deadVolume)
        {
            // Returns false when some source tube cannot take its share. Changes made to earlier
            // edges stay in place, because nothing is rolled back.
            monitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdateInboundEdges, nodePlus.Node.Liquid.LiquidID, deadVolume));
            foreach (GozintographEdge edge in nodePlus.Node.InboundEdges)
            {
                // Each inbound edge takes a share of the dead volume in proportion to its part of
                // the node's volume. For example, with a node volume of 200, an edge of 50 and a
                // dead volume of 20, the share is 50 / 200 * 20 = 5, and the edge becomes 55.
                QGVolume relativeDeadVolume = edge.Volume / nodePlus.Node.Liquid.Volume * deadVolume;
                edge.Volume += relativeDeadVolume;
                monitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdateInboundEdgesSourceNode, nodePlus.Node.Liquid.LiquidID, relativeDeadVolume, edge.SourceNode.Liquid.LiquidID));
                // The source node is looked up in the planner's gozintoGraph field by liquid id,
                // not reached through the edge, so that its positions and assignment state can be
                // updated.
                GozintoGraphNodePlus sourceNodePlus = gozintoGraph.GozintoGraphNodePlusList.Where(node => node.Node.Liquid.LiquidID == edge.SourceNode.Liquid.LiquidID).FirstOrDefault();
                // A source that already has tube positions takes the share into a tube. A source
                // without positions passes the share further upstream and records it as remaining
                // volume.
                if (sourceNodePlus.PositionPlusList.Count > 0)
                {
                    // A source that is itself a mixture uses only its first position and cannot be
                    // split. If the share would overflow that tube, planning of this node fails.
                    if (sourceNodePlus.Node.InboundEdges.Count > 0)
                    {
                        if (sourceNodePlus.PositionPlusList.First().Volume + relativeDeadVolume > sourceNodePlus.PositionPlusList.First().TubeCapacity)
                        {
                            monitoringManager.Log(RalsatraLogLevel.Warning, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdateInboudEgde_LiquidCannotBeSplit, nodePlus.Node.Liquid.LiquidID, edge.SourceNode.Liquid.LiquidID, relativeDeadVolume));
                            return false;
                        }
                        sourceNodePlus.PositionPlusList.First().Volume += relativeDeadVolume;
                        sourceNodePlus.IsAssigned = true;
                        sourceNodePlus.RemainingVolumeToBeAssigned = 0.0f;
                        monitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdateInboundEdgesSourceNodeSuccessful, nodePlus.Node.Liquid.LiquidID, relativeDeadVolume, edge.SourceNode.Liquid.LiquidID, sourceNodePlus.PositionPlusList.First().AdapterId, sourceNodePlus.PositionPlusList.First().PositionLabel, 0));
                        // The share is then pushed onto the mixture's own sources. This call sees
                        // the source's liquid volume before the increase further down is applied.
                        if (!UpdateInboundEdges(sourceNodePlus, relativeDeadVolume))
                        {
                            return false;
                        }
                    }
                    else if (sourceNodePlus.PositionPlusList.Any(position => position.Volume + relativeDeadVolume <= position.TubeCapacity))
                    {
                        // The first position with enough room takes the whole share, and nothing
                        // remains to assign.
                        PositionPlus position = sourceNodePlus.PositionPlusList.Where(pos => pos.Volume + relativeDeadVolume <= pos.TubeCapacity).FirstOrDefault();
                        position.Volume += relativeDeadVolume;
                        sourceNodePlus.RemainingVolumeToBeAssigned = 0.0f;
                        sourceNodePlus.IsAssigned = true;
                        monitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdateInboundEdgesSourceNodeSuccessful, nodePlus.Node.Liquid.LiquidID, relativeDeadVolume, edge.SourceNode.Liquid.LiquidID, position.AdapterId, position.PositionLabel, 0));
                    }
                    else
                    {
                        // No position has room, so every position overflows and the first one is
                        // filled to capacity, with the rest recorded. For example, with a capacity
                        // of 100, a volume of 90 and a share of 15, the tube becomes 100 and 5
                        // remains.
                        PositionPlus positionPlus = sourceNodePlus.PositionPlusList.Where(pos => pos.Volume + relativeDeadVolume > pos.TubeCapacity).FirstOrDefault();
                        sourceNodePlus.RemainingVolumeToBeAssigned = relativeDeadVolume - (positionPlus.TubeCapacity - positionPlus.Volume);
                        positionPlus.Volume = positionPlus.TubeCapacity;
                        sourceNodePlus.IsAssigned = false;
                        monitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdateInboundEdgesSourceNodeSuccessful, nodePlus.Node.Liquid.LiquidID, relativeDeadVolume, edge.SourceNode.Liquid.LiquidID, positionPlus.AdapterId, positionPlus.PositionLabel, sourceNodePlus.RemainingVolumeToBeAssigned));
                    }
                }
                else
                {
                    // For a source without positions, the share first propagates upstream, and
                    // then it is added to the volume still to be assigned.
                    if (!UpdateInboundEdges(sourceNodePlus, relativeDeadVolume))
                    {
                        return false;
                    }
                    sourceNodePlus.RemainingVolumeToBeAssigned += relativeDeadVolume;
                    sourceNodePlus.IsAssigned = false;
                    monitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.ProcessLogic, new RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdateInboundEdgesSourceNodeSuccessfulWithRemainingVolume, edge.SourceNode.Liquid.LiquidID, relativeDeadVolume, nodePlus.Node.Liquid.LiquidID));
                }
                // Every path that does not return false grows the source liquid by its share.
                // Later proportions computed on this source therefore use the larger volume.
                sourceNodePlus.Node.Liquid.Volume += relativeDeadVolume;
            }
            // True only after every inbound edge has been handled without an overflow.
            return true;
        }
    }
}
