/*
 * Gathers the top-level liquids a node feeds into, assigns worktable tubes to gozinto graph nodes,
 * checks that labware on the worktable is still available in the database, and sets volumes of
 * top-level nodes and their matching containers to zero. Assignment first collects the currently
 * available tubes of an adapter combination's mix and reagent blocks and appends them to the
 * shared tubes field. It then walks the graph depth first, so each node gets its tube only after
 * every destination it feeds into. The availability check visits every occupied socket, adds the
 * names of unavailable plates, adapters and tubes to three builders and throws one exception whose
 * message combines them. Volume zeroing matches containers to top-level nodes by liquid
 * VariationId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommonServiceLocator;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.Framework.Translation;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using GozintographNode = DraviTec.Common.ObjectModel.Worktable.GozintographNode;

namespace DraviTec.CoreEngine.RunPlanning
{
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        /// <summary>
        /// Method that collects the final destination liquids of a node into the robot state
        /// </summary>
        private static void GetFinalDestinationLiquidsList(Common.ObjectModel.Worktable.GozintographNode node)
        {
            // Declared once outside the loop and overwritten for each top-level edge.
            Common.ObjectModel.Worktable.Liquid finalDestinationLiquid;
            foreach (Common.ObjectModel.Worktable.GozintographEdge outBoundEdge in node.OutboundEdges)
            {
                // Recursion passes through intermediate nodes until it reaches a top-level node,
                // so only top-level liquids are ever collected. A node reached by several paths is
                // walked again on each path.
                if (!outBoundEdge.DestinationNode.IsTopLevelNode())
                {
                    GetFinalDestinationLiquidsList(outBoundEdge.DestinationNode);
                }
                else
                {
                    // Duplicates are kept out by VariationId. For example, if two branches both
                    // end in a top-level node whose liquid has VariationId 7, the first branch
                    // adds that liquid and the second finds it and adds nothing.
                    finalDestinationLiquid = RobotState.TargetLiquidsList
                                                       .Where(x => x.VariationId == outBoundEdge.DestinationNode.Liquid.VariationId)
                                                       .FirstOrDefault();
                    if (finalDestinationLiquid == null)
                    {
                        RobotState.TargetLiquidsList.Add(outBoundEdge.DestinationNode.Liquid);
                    }
                }
            }
        }

        /// <summary>
        /// The method tries to allocates all the gozinto graph nodes in place on the worktable
        /// </summary>
        /// <param name="combination">The adapter combination that forms a mixture.</param>
        /// <returns>The decision if the assigning was successful.</returns>
        private bool AssignPositionsForGozintoNodes(AdapterCombination combination)
        {
            // Only tubes whose IsCurrentlyAvailable is true are taken. The mix block's tubes come
            // first, in segment and mapping order.
            List<Tube> tubeList = new List<Tube>();
            
            foreach(var segment in combination.MixBlock.SegmentList)
            {
                foreach (var segmentTubeMapping in segment.SegmentTubeMappingList)
                {
                    if(segmentTubeMapping.Tube.IsCurrentlyAvailable == true)
                        tubeList.Add(segmentTubeMapping.Tube);
                }
            }

            // Reagent block tubes are appended after all mix block tubes, so mix tubes always come
            // before reagent tubes in tubeList.
            foreach (var segment in combination.ReagentBlock.SegmentList)
            {
                foreach (var segmentTubeMapping in segment.SegmentTubeMappingList)
                {
                    if (segmentTubeMapping.Tube.IsCurrentlyAvailable == true)
                        tubeList.Add(segmentTubeMapping.Tube);
                }
            }
            // The instance-wide tubes list grows before any assignment is tried, so these tubes
            // stay in it even when this method returns false. Each call appends again.
            this.tubes.AddRange(tubeList);

            // Assignment starts only from leaf nodes that are not on the worktable yet. The
            // recursion in AssignPositionForNode reaches the rest of the graph through outbound
            // edges.
            foreach (GozintoGraphNodePlus gozintoGraphNodePlus in gozintoGraph.GozintoGraphNodePlusList.Where(IsUnassignedRoot))
            {
                // The first root that cannot be placed ends the whole pass with false. Nodes
                // already assigned by earlier roots keep their assignment.
                if (!AssignPositionForNode(gozintoGraphNodePlus, combination, tubeList))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The method tries to allocate a single node in place on the worktable
        /// </summary>
        /// <param name="gozintoGraphNodePlus">The node to be assigned.</param>
        /// <param name="combination">The adapter combination that forms a mixture.</param>
        /// <param name="tubeList">Set of tubes.</param>
        /// <returns>The decision if the assigning was successful.</returns>
        private bool AssignPositionForNode(GozintoGraphNodePlus gozintoGraphNodePlus, AdapterCombination combination, List<Tube> tubeList)
        {
            // Depth-first order: every destination of this node is handled before the node itself.
            // For a chain A→B→C, starting at A gives tubes to C, then B, then A.
            foreach (GozintographNode outBoundGozintoNode in gozintoGraphNodePlus.Node.OutboundEdges.Select(x => x.DestinationNode))
            {
                // The wrapper for a destination is found by its liquid's VariationId, and the
                // first match in GozintoGraphNodePlusList is used.
                GozintoGraphNodePlus outBoundGozintoNodePlus = gozintoGraph.GozintoGraphNodePlusList
                                                                               .Where(x => x.Node.Liquid.VariationId == outBoundGozintoNode.Liquid.VariationId)
                                                                               .FirstOrDefault();
                // Destinations that are already assigned are skipped, so a node shared by several
                // sources is placed only once.
                if (!outBoundGozintoNodePlus.IsAssigned)
                {
                    if(!AssignPositionForNode(outBoundGozintoNodePlus, combination, tubeList))
                    {
                        return false;
                    }
                }
            }

            // The node itself is placed only after all its destinations succeeded, and the result
            // of that placement is the method's result.
            if (!AssignTubeAndPosition(gozintoGraphNodePlus, combination, tubeList))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The method checks if used labware is still available in database.
        /// </summary>
        private void CheckLabwareAvailability()
        {
            // Sockets with no content are dropped up front, so the loop below only casts real
            // content.
            List<Common.ObjectModel.Worktable.WorktableSocket> socketsList = this.runConfiguration.WorktableSetup.GetAllSockets().Where(x => x.SocketContent != null).ToList();
            StringBuilder plateStr = new StringBuilder();
            StringBuilder adapterStr = new StringBuilder();
            StringBuilder tubeStr=new StringBuilder();

            // Each builder starts with its translated heading, and unavailable names are appended
            // directly after it.
            plateStr.Append(TranslationManager.GetString(StringTableType.WPA_Current, "Plate"));
            adapterStr.Append(TranslationManager.GetString(StringTableType.WPA_Current, "Adapter"));
            tubeStr.Append(TranslationManager.GetString(StringTableType.WPA_Current, "Tubes"));
            // Each flag marks that its builder holds at least one name. The helper methods also
            // read it to decide whether a separator goes before the next name.
            bool isPlateNotAvailable = false, isAdapterNotAvailable = false, isTubeNotAvailable = false;
            // The unit of work is created before the loop and disposed after it, even if a lookup
            // throws.
            using (IUnitOfWork unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                foreach (Common.ObjectModel.Worktable.WorktableSocket socket in socketsList)
                {
                    Common.ObjectModel.Worktable.Plate plateOnWorktable = socket.SocketContent as Common.ObjectModel.Worktable.Plate;
                    Common.ObjectModel.Worktable.Adapter adapterOnWorktable = socket.SocketContent as Common.ObjectModel.Worktable.Adapter;
                    Common.ObjectModel.Worktable.Accessory accessoryOnWorktable = socket.SocketContent as Common.ObjectModel.Worktable.Accessory;
                    // When the socket holds an accessory, the plate or adapter that gets checked
                    // is the one placed on the accessory, and the direct casts above are replaced.
                    if (accessoryOnWorktable != null)
                    {
                        plateOnWorktable = accessoryOnWorktable.SocketContent as Common.ObjectModel.Worktable.Plate;
                        adapterOnWorktable = accessoryOnWorktable.SocketContent as Common.ObjectModel.Worktable.Adapter;
                    }
                    if (plateOnWorktable != null)
                    {
                        CheckPlateAvailability(plateOnWorktable, ref plateStr, ref isPlateNotAvailable);
                    }

                    if (adapterOnWorktable != null)
                    {
                        CheckAdapterAvailability(adapterOnWorktable, ref adapterStr, ref plateStr, ref tubeStr, ref isAdapterNotAvailable, ref isPlateNotAvailable, ref isTubeNotAvailable);
                    }
                }
            }
            // Nothing is thrown unless at least one item was reported. Sections are joined in the
            // fixed order plates, adapters, tubes, with Content_Seperator only between sections
            // that are present. For example, a missing plate and a missing tube give the plate
            // line, a separator, then the tube line.
            if (isPlateNotAvailable || isAdapterNotAvailable || isTubeNotAvailable)
            {
                List<string> actionList = new List<string>();
                StringBuilder builder = new StringBuilder();
                if (isPlateNotAvailable)
                {                    
                    builder.AppendLine(plateStr.ToString());
                }
                if (isAdapterNotAvailable)
                {
                    if (isPlateNotAvailable)
                    {
                        builder.AppendLine(TranslationManager.GetString(StringTableType.WPA_Current, "Content_Seperator"));
                    }
                    builder.AppendLine(adapterStr.ToString());
                }
                if (isTubeNotAvailable)
                {
                    if (isPlateNotAvailable || isAdapterNotAvailable)
                    {
                        builder.AppendLine(TranslationManager.GetString(StringTableType.WPA_Current, "Content_Seperator"));
                    }
                    builder.AppendLine(tubeStr.ToString());
                }

                actionList.Add(builder.ToString());
                // The whole combined message goes into the exception as a single action-list
                // entry.
                throw new LabwareNotAvailableException(null, actionList, null);
            }
        }

        /// <summary>
        /// The method checks if used plate is still available in database.
        /// </summary>
        /// <param name="plate">The plate to be assigned.</param>
        /// <param name="plateStr">String to set the plate that is not available.</param>
        /// <param name="plateNotAvailable">if set to <c>true</c> [plate not available].</param>
        private void CheckPlateAvailability(Common.ObjectModel.Worktable.Plate plate, ref StringBuilder plateStr, ref bool plateNotAvailable)
        {
            // Both a missing database record and a record marked not currently available count as
            // unavailable.
            DraviTec.CoreEngine.ObjectModel.Worktable.Plate plateDb = inventoryManagement.GetPlateFromDB(plate.PlateId);
            if (plateDb == null || plateDb.IsCurrentlyAvailable == false)
            {
                // Seperator is written only before the second and later names. Two missing plates
                // P1 and P2 give the heading, then P1, Seperator, P2.
                if (plateNotAvailable)
                {
                    plateStr.Append(TranslationManager.GetString(StringTableType.WPA_Current, "Seperator"));
                }
                plateStr.Append(plate.Name);                
                // The flag is passed by ref, so it carries over to later sockets and to plates
                // checked through adapters.
                plateNotAvailable = true;
            }
        }

        /// <summary>
        /// The method checks if used adapter is still available in database.
        /// </summary>
        /// <param name="adapter">The adapter to be checked</param>
        /// <param name="adapterStr">String to set the adapter that is not available</param>
        /// <param name="plateStr">String to set the plate that is not available</param>
        /// <param name="tubeStr">String to set the tube that is not available.</param>
        /// <param name="adapterNotAvailable">if set to <c>true</c> [adapter not available].</param>
        /// <param name="plateNotAvailable">if set to <c>true</c> [plate not available].</param>
        /// <param name="tubeNotAvailable">if set to <c>true</c> [tube not available].</param>
        private void CheckAdapterAvailability(Common.ObjectModel.Worktable.Adapter adapter, ref StringBuilder adapterStr,
                                              ref StringBuilder plateStr, ref StringBuilder tubeStr,
                                              ref bool adapterNotAvailable, ref bool plateNotAvailable, ref bool tubeNotAvailable)
        {
            {
                // Same rule as for plates: a missing record or one that is not currently available
                // marks the adapter unavailable.
                DraviTec.CoreEngine.ObjectModel.Worktable.Adapter adapterDb = inventoryManagement.GetAdapterFromDB(adapter.AdapterId);
                if (adapterDb == null || adapterDb.IsCurrentlyAvailable == false)
                {
                    if (adapterNotAvailable)
                    {
                        adapterStr.Append(TranslationManager.GetString(StringTableType.WPA_Current, "Seperator"));
                    }
                    adapterStr.Append(adapter.Name);                    
                    adapterNotAvailable = true;
                }
                // A plate on the adapter goes into the same plate builder and flag as plates
                // sitting directly in sockets, so all plates appear in one list.
                if (adapter.Plate != null)
                {
                    Common.ObjectModel.Worktable.Plate plateOnAdapter = adapter.Plate as Common.ObjectModel.Worktable.Plate;
                    CheckPlateAvailability(plateOnAdapter, ref plateStr, ref plateNotAvailable);
                }
                // Only tubes that hold content are checked. Empty tube positions never produce a
                // database lookup.
                if (adapter.Tubes.Where(x => x.Content != null).ToList().Count > 0)
                {
                    foreach (Common.ObjectModel.Worktable.LiquidContainer tube in adapter.Tubes.Where(x => x.Content != null).ToList())
                    {
                        Common.ObjectModel.Worktable.Tube tubeOnAdapter = tube as Common.ObjectModel.Worktable.Tube;
                        Tube tubeDb = inventoryManagement.GetTubeFromDB(tubeOnAdapter.TubeId, string.Empty);
                        // A tube is listed if its record is missing or not currently available,
                        // with Seperator before every name after the first.
                        if (tubeDb == null || tubeDb.IsCurrentlyAvailable == false)
                        {
                            if (tubeNotAvailable)
                            {
                                tubeStr.Append(TranslationManager.GetString(StringTableType.WPA_Current, "Seperator"));
                            }
                            tubeStr.Append(tubeOnAdapter.Name);                            
                            tubeNotAvailable = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to update volume for assay points.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "jd:Require this structure.")]
        private void UpdateAllAssayPointsVolumeToZero()
        {
            // Only top-level nodes are zeroed: both the volume still to be assigned and the node
            // liquid's volume.
            foreach (GozintoGraphNodePlus nodePlus in gozintoGraph.GozintoGraphNodePlusList.Where(x => x.Node.IsTopLevelNode()))
            {
                nodePlus.RemainingVolumeToBeAssigned = 0;
                nodePlus.Node.Liquid.Volume = 0;

                // For each top-level node every non-empty socket is scanned again, so the work
                // grows with nodes times sockets. Sockets holding accessories match neither cast
                // below and are skipped.
                foreach (Common.ObjectModel.Worktable.WorktableSocket socket in this.runConfiguration.WorktableSetup.GetAllNonemptySockets().Where(x => x.SocketContent != null))
                {
                    Common.ObjectModel.Worktable.Plate plateOnWorktable = socket.SocketContent as Common.ObjectModel.Worktable.Plate;
                    Common.ObjectModel.Worktable.Adapter adapterOnWorktable = socket.SocketContent as Common.ObjectModel.Worktable.Adapter;
                    if (plateOnWorktable != null)
                    {
                        // Only the first well whose content has the node's VariationId is zeroed.
                        // Any later well with the same VariationId keeps its volume.
                        Common.ObjectModel.Worktable.LiquidContainer well = plateOnWorktable.Wells.Where(x => x.Content != null && x.Content.VariationId == nodePlus.Node.Liquid.VariationId).FirstOrDefault();
                        if (well != null)
                        {
                            well.Liquid.Volume = 0;
                        }
                    }
                    if (adapterOnWorktable != null)
                    {
                        // An adapter that carries a plate is searched through that plate's wells
                        // and its tubes are not looked at. Without a plate, its tubes are searched
                        // unless the socket type is Sa28.
                        if (adapterOnWorktable.Plate != null)
                        {
                            Common.ObjectModel.Worktable.Plate p = adapterOnWorktable.Plate as Common.ObjectModel.Worktable.Plate;
                            Common.ObjectModel.Worktable.LiquidContainer well = p.Wells.Where(x => x.Content != null && x.Content.VariationId == nodePlus.Node.Liquid.VariationId).FirstOrDefault();
                            if (well != null)
                            {
                                well.Liquid.Volume = 0;
                            }
                        }
                        else if (socket.SocketType != Common.ObjectModel.Worktable.SocketType.Sa28)
                        {
                            // As with wells, only the first tube whose content matches the
                            // VariationId has its liquid volume set to zero.
                            Common.ObjectModel.Worktable.LiquidContainer tube = adapterOnWorktable.Tubes.Where(x => x.Content != null && x.Content.VariationId == nodePlus.Node.Liquid.VariationId).FirstOrDefault();
                            if (tube != null)
                            {
                                tube.Liquid.Volume = 0;
                            }
                        }
                    }
                }
            }
        }
    }
}
