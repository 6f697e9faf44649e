/*
 * Checks whether output containers can hold the volumes the gozinto graph requires, spreads extra
 * volume from transfer commands down the graph's inbound edges, pairs available mix and reagent
 * blocks, and builds per-task time estimates. CheckVolumeConstraintForOutput and
 * UpdateDeltaVolumeOnGozintoGrpahEdges both work on the shared gozintoGraph field, so graph
 * volumes raised by one are seen by the other. UpdateSourceVolume first fills the command's well
 * identifier and container spec lists from inventory, then asks the command for its total volume
 * and passes the surplus to the graph update. CalculateEstimatedTime appends one Task per task
 * group to runConfiguration.TaskList, numbered from 1 in dictionary enumeration order.
 */
#region Using Directives

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.RunProcessing;
using DraviTec.CoreEngine.RunProcessing.Commands;
using Ralsatra.ApplicationFramework.Foundation;
using DraviTec.Common.Infrastructure;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using CommonServiceLocator;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreEngine.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ralsatra.ApplicationFramework.Internationalization;
using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using Accessory = DraviTec.Common.ObjectModel.Worktable.Accessory;

#endregion

namespace DraviTec.CoreEngine.RunPlanning
{
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        /// <summary>
        /// Check if the container has enough volume for output
        /// </summary>
        /// <param name="socket">adapter or plate at socket</param>
        /// <param name="neededCapacity">needed capacity</param>
        /// <returns>if the container has enough volume</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP:Need this design.")]
        private bool CheckVolumeConstraintForOutput(WorktableSocket socket, out QGVolume neededCapacity)
        {
            // The output container can not be filled over max capacity
            neededCapacity = (QGVolume)0;
            // A null socket skips every check, so the method returns true with neededCapacity
            // still zero.
            if (socket != null)
            {
                // Each "as" cast yields null unless the content is that type, so at most one of
                // the three is set here.
                var plate = socket.SocketContent as Plate;
                var adapter = socket.SocketContent as Adapter;
                var accessory = socket.SocketContent as Accessory;

                // When an accessory sits in the socket, the plate or adapter is looked up on the
                // accessory's own content instead.
                if (accessory != null)
                {
                    plate = accessory.SocketContent as Plate;
                    adapter = accessory.SocketContent as Adapter;
                }

                // A plate is checked before an adapter; the adapter branches run only when no
                // plate was found.
                if (plate != null)
                {
                    // Only wells with no liquid assigned yet are checked, since these are the ones
                    // that will receive output.
                    foreach (var well in plate.Wells.Where(l => Equals(l.Liquid, null)))
                    {
                        // Takes the first graph node that has any inbound edge whose destination
                        // liquid type matches the well's liquid type; wells with no match are not
                        // checked.
                        var gozintoGraphNodePlus = gozintoGraph.GozintoGraphNodePlusList.FirstOrDefault(glp => glp.Node.InboundEdges.Any(e => e.DestinationNode.Liquid.LiquidTypeSymbolName == well.LiquidTypeSymbolName));
                        if (gozintoGraphNodePlus != null)
                        {
                            // neededCapacity holds the largest required volume over all too-small
                            // wells, not a shortfall: with capacities 200 and 100 and node volumes
                            // 250 and 150, it ends as 250.
                            if (well.Capacity < gozintoGraphNodePlus.Node.Liquid.Volume)
                            {
                                if (gozintoGraphNodePlus.Node.Liquid.Volume > neededCapacity)
                                {
                                    neededCapacity = gozintoGraphNodePlus.Node.Liquid.Volume;
                                }
                            }
                        }
                    }

                    // One too-small well is enough to fail the socket; the caller reads the
                    // largest needed volume through the out parameter.
                    if (neededCapacity > (QGVolume)0)
                    {
                        return false;
                    }
                }
                else if (adapter != null)
                {
                    if (adapter.Plate != null)
                    {
                        var confirmedPlate = adapter.Plate as Plate;
                        // The adapter's plate is checked with the same rule as a plate placed
                        // directly in the socket.
                        foreach (var well in confirmedPlate.Wells.Where(l => Equals(l.Liquid, null)))
                        {
                            var gozintoGraphNodePlus = gozintoGraph.GozintoGraphNodePlusList.FirstOrDefault(glp => glp.Node.InboundEdges.Any(e => e.DestinationNode.Liquid.LiquidTypeSymbolName == well.LiquidTypeSymbolName));
                            if (gozintoGraphNodePlus != null)
                            {
                                if (well.Capacity < gozintoGraphNodePlus.Node.Liquid.Volume)
                                {
                                    if (gozintoGraphNodePlus.Node.Liquid.Volume > neededCapacity)
                                    {
                                        neededCapacity = gozintoGraphNodePlus.Node.Liquid.Volume;
                                    }
                                }
                            }
                        }

                        if (neededCapacity > (QGVolume)0)
                        {
                            return false;
                        }
                    }
                    else if (adapter.Plate == null || socket.SocketType == SocketType.AfterChillingBlock)
                    {
                        // Without a plate, the adapter's empty tubes are checked against tube
                        // capacity in the same way.
                        foreach (var tube in adapter.Tubes.Where(l => Equals(l.Liquid, null)))
                        {
                            var gozintoGraphNodePlus = gozintoGraph.GozintoGraphNodePlusList.FirstOrDefault(glp => glp.Node.InboundEdges.Any(e => e.DestinationNode.Liquid.LiquidTypeSymbolName == tube.LiquidTypeSymbolName));
                            if (gozintoGraphNodePlus != null)
                            {
                                if (tube.Capacity < gozintoGraphNodePlus.Node.Liquid.Volume)
                                {
                                    if (gozintoGraphNodePlus.Node.Liquid.Volume > neededCapacity)
                                    {
                                        neededCapacity = gozintoGraphNodePlus.Node.Liquid.Volume;
                                    }
                                }
                            }
                        }

                        if (neededCapacity > (QGVolume)0)
                        {
                            return false;
                        }
                    }
                }
            }

            // Reached when no checked container is too small, or when the content is neither a
            // plate nor an adapter.
            return true;
        }

        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP:Need this design.")]
        private void UpdateSourceVolume(TransferLiquidCommand command, ref QGVolume tipCapacity, ref int tipUsageCount)
        {
            try
            {
                // Each destination liquid is mapped to at most one inventory entry, the first
                // match in LiquidMap enumeration order.
                foreach (var destinationLiquid in command.DestinationLiquids)
                {
                    var possibleWellIdentifiers = inventoryManagement.Inventory.LiquidMap.Where(w => w.Value.LiquidTypeSymbolName == destinationLiquid.LiquidTypeSymbolName).
                                                ToDictionary(w => w.Key, w => w.Value.Volume);

                    // With no match the dictionary is empty and FirstOrDefault gives a default
                    // pair with a null key, so such liquids get no destination identifier.
                    if (possibleWellIdentifiers.FirstOrDefault().Key != null)
                    {
                        command.DestinationWellIdentifiers.Add(destinationLiquid, possibleWellIdentifiers.FirstOrDefault().Key);
                    }
                }

                // Unlike destinations, every inventory entry with the source liquid type is kept
                // as a possible source.
                var possibleSourceWellIdentifiers = inventoryManagement.Inventory.LiquidMap.Where(w => w.Value.LiquidTypeSymbolName == command.SourceLiquid.LiquidTypeSymbolName).
                                                    ToDictionary(w => w.Key, w => w.Value.Volume);

                command.PossibleSourceWellIdentifiers.AddRange(possibleSourceWellIdentifiers.Keys);

                if (command.PossibleSourceWellIdentifiers.Count > 0)
                {
                    foreach (var wellIdentifier in command.PossibleSourceWellIdentifiers)
                    {
                        // Specs are appended in the same order as the identifiers they come from.
                        command.PossibleSourceLiquidContainerSpecs.Add(inventoryManagement.GetLiquidContainerSpec(wellIdentifier));
                    }
                }

                if (command.DestinationWellIdentifiers.Count > 0)
                {
                    foreach (var destinationWellIdentifier in command.DestinationWellIdentifiers)
                    {
                        command.DestinationLiquidContainerSpecs.Add(inventoryManagement.GetLiquidContainerSpec(destinationWellIdentifier.Value));
                    }
                }

                // If inventory gave any container spec, the spec-restricted calculation is used;
                // otherwise the unrestricted one. Both advance tipCapacity and tipUsageCount
                // through ref.
                if (command.PossibleSourceLiquidContainerSpecs.Count > 0 || command.DestinationLiquidContainerSpecs.Count > 0)
                {
                    // The delta is total needed minus the nominal volume: with 3 destinations,
                    // Volume 50 and 170 needed, 20 is passed on to the graph.
                    QGVolume deltaVolume = command.GetTotalVolumeNeeded_WithRestrictionForLiquidContainerSpecs(ref tipCapacity, ref tipUsageCount, command.PossibleSourceLiquidContainerSpecs, command.DestinationLiquidContainerSpecs)
                                           - (QGVolume)command.DestinationLiquids.Count * command.Volume; // just add changed value to the edges

                    UpdateDeltaVolumeOnGozintoGrpahEdges(command.SourceLiquid, deltaVolume);
                }
                else
                {
                    QGVolume deltaVolume = command.GetTotalVolumeNeeded_WithoutTipTypeRestriction(ref tipCapacity, ref tipUsageCount)
                                           - (QGVolume)command.DestinationLiquids.Count * command.Volume; // just add changed value to the edges

                    UpdateDeltaVolumeOnGozintoGrpahEdges(command.SourceLiquid, deltaVolume);
                }
            }
            catch (DraviTecException exception)
            {
                // For the liquid container volume constraint category, InformationForUser is used
                // as a resource key and replaced by its text formatted with the current protocol
                // name.
                if (exception.Category == ErrorCategory.MixSequenceAlgorithmExceptionLiquidContainerVolumeConstraint)
                {
                    exception.InformationForUser = String.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(exception.InformationForUser), new[] { runConfiguration.CurrentProtocolName });
                }

                // A bare throw rethrows the same exception object, so the changed
                // InformationForUser reaches the caller with the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Changing the volume needed of the productWell which can be on an Gozinto edge or directly on a node.
        /// This function is recursively called if more than one edge follows. 
        /// </summary>
        /// <param name="liquid">
        /// A product which has to be prepared on the worktable into a well. For
        /// products this well is defined by the product itself. The products in the well directly on the product
        /// (GozintoEdge.SourceNode.Product) are used in the prcocess.
        /// </param>
        /// <param name="deltaVolume">The change of volume.</param>
        [Tag("ServiceCall")]
        private void UpdateDeltaVolumeOnGozintoGrpahEdges(Liquid liquid, QGVolume deltaVolume)
        {
            // Zero or negative deltas change nothing, which also ends the recursion.
            if (deltaVolume > (QGVolume)0)
            {
                // Only the first node whose liquid type matches is updated.
                var gozintoGraphNodePlus = gozintoGraph.GozintoGraphNodePlusList.Where(i => i.Node.Liquid.LiquidTypeSymbolName == liquid.LiquidTypeSymbolName).FirstOrDefault();

                if (gozintoGraphNodePlus != null)
                {
                    foreach (GozintographEdge edge in gozintoGraphNodePlus.Node.InboundEdges)
                    {
                        // Each edge gets a share in proportion to its part of the node volume:
                        // node 100, edge 40, delta 10 gives 4, which is then passed on to that
                        // edge's source node. The old node volume is used because the node is
                        // raised only after the loop.
                        QGVolume gozinto_deltaVolume = edge.Volume / gozintoGraphNodePlus.Node.Liquid.Volume * deltaVolume;
                        edge.Volume = edge.Volume + gozinto_deltaVolume;

                        // go to the nex lower level
                        UpdateDeltaVolumeOnGozintoGrpahEdges(edge.SourceNode.Liquid, gozinto_deltaVolume);
                    }

                    // The node's volume and its remaining volume to be assigned both grow by the
                    // full delta, after all edges have taken their shares.
                    gozintoGraphNodePlus.Node.Liquid.Volume = gozintoGraphNodePlus.Node.Liquid.Volume + deltaVolume;
                    gozintoGraphNodePlus.RemainingVolumeToBeAssigned = gozintoGraphNodePlus.RemainingVolumeToBeAssigned + deltaVolume;
                }
            }
        }

        /// <summary>
        /// Creat all the adapter combination containing mixblock and reagent block
        /// </summary>
        /// <returns>all the combinations</returns>
        [Tag("ServiceCall")]
        private List<AdapterCombination> CreatAdapterCombination()
        {
            // Both lists come from the calibration repository for the monitored instrument, one
            // for the mix shaker socket and one for the reagent block position.
            var mixBlocks = unityContainer.Resolve<ICalibrationDataRepository>().CompatibleAdapterForSocket(monitoringManager.Instrument, SocketName.MixShaker.ToString());
            var reagentBlocks = unityContainer.Resolve<ICalibrationDataRepository>().CompatibleAdapterForSocket(monitoringManager.Instrument, SocketName.ReagentBlockPosition.ToString());

            var entryList = new List<AdapterCombination>();

            // Builds every pairing of available mix block and available reagent block: 2 and 3
            // available give 6 entries, and none available on either side gives an empty list.
            foreach (var mixBlock in mixBlocks)
            {
                if (mixBlock.IsCurrentlyAvailable)
                {
                    foreach (var reagentBlock in reagentBlocks)
                    {
                        if (reagentBlock.IsCurrentlyAvailable)
                        {
                            // Each combination starts with its own empty PositionPlusList.
                            entryList.Add(new AdapterCombination
                            {
                                MixBlock = mixBlock,
                                ReagentBlock = reagentBlock,
                                PositionPlusList = new List<PositionPlus>()
                            });
                        }
                    }
                }
            }

            return entryList;
        }

        /// <summary>
        /// Calculate the estimated time for task and command
        /// </summary>
        /// <param name="taskCommandList">all the taskgroup information with command inside</param>
        [Tag("ServiceCall")]
        private void CalculateEstimatedTime(Dictionary<TaskGroup, List<Command>> taskCommandList)
        {
            double estimatedTimeForTask = 0;
            // The public static properties of MessageKeys are read once so that each task group's
            // message id can be matched by property name.
            var type = typeof(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys);
            List<PropertyInfo> properties = new List<PropertyInfo>();
            properties.AddRange(type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static));

            int taskId = 1;
            
            // Task ids start at 1 and follow the dictionary's enumeration order.
            foreach (var entry in taskCommandList)
            {
                Task estimatedTaskDetail = new Task();
                estimatedTimeForTask = 0;
                foreach (Command command in entry.Value)
                {
                    // The command's own EstimatedTime is used, keyed by command id in
                    // CommandIdList.
                    double estimatedTimeForCommand = command.EstimatedTime;
                    estimatedTaskDetail.CommandIdList.Add(command.CommandId, estimatedTimeForCommand);
                    estimatedTimeForTask = estimatedTimeForTask + estimatedTimeForCommand;
                }

                estimatedTaskDetail.TaskId = taskId;
                estimatedTaskDetail.TaskName = entry.Key.MessageIdForRunScreen;
                // RemainingTime starts as the sum of the command estimates, for example 30 and 45
                // give 75.
                estimatedTaskDetail.RemainingTime = estimatedTimeForTask;
                // SingleOrDefault gives the property whose name equals MessageIdForRunScreen, or
                // null when none matches.
                var property = properties.Where(t => t.Name == entry.Key.MessageIdForRunScreen).SingleOrDefault();
                // For a static property the target instance passed to GetValue is ignored; the
                // "as" cast yields null if the value is not a MessageKey.
                var itemValue = property.GetValue(new DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys(), null) as MessageKey;
                estimatedTaskDetail.AddDescription(itemValue.Key);

                // Tasks are appended to runConfiguration.TaskList; entries already in the list are
                // kept.
                runConfiguration.TaskList.Add(estimatedTaskDetail);
                taskId++;
            }
        }
    }
}
