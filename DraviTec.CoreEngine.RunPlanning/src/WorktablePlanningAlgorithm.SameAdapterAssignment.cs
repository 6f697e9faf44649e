/*
 * Turns planning results into worktable contents for the mix socket (M1) and the reagent socket
 * (R1), and plans which liquids share an adapter. AssignPositionOnSameAdapter takes a group of
 * liquids that no earlier group has claimed and adds their IDs to the shared assignedLiquidIds
 * list. It marks their unprocessed positions in adapterGraph as processed, in the order of the
 * liquid list, and hands them to ArrangeWithSameTubeType and CheckAndAssignPositionOnAdapter. When
 * a required rule fails, it writes lastErrorMessage. FillAdaptersAndSocketContents reads positions
 * from adapterBlocks and graph nodes from adapterGraph, builds one adapter per socket with tubes
 * and remaining volumes, and writes them into outputRunConfiguration. Claims and processed flags
 * persist across calls, so a liquid or position handled in one group is skipped by later groups.
 */
namespace DraviTec.CoreEngine.RunPlanning
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.ObjectModel.DataTypes;
    using Common.ObjectModel.Inventory;
    using Common.ObjectModel.Worktable;
    using CoreEngine.Infrastructure.GozintoGraph;
    using Infrastructure;
    using Infrastructure.Interfaces;
    using Unity;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using ObjectModel.Worktable;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using static Resources.LogMessages;
    using RunProcessing;
    using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;

    #endregion Using Directives

    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        /// <summary>
        /// Builds a mix adapter and a reagent adapter from the selected combination's blocks and
        /// adds a tube for each position that holds a liquid. The adapters are stored in the M1 and
        /// R1 sockets of outputRunConfiguration, and a socket left with no tubes is emptied.
        /// Positions come from adapterBlocks and are assigned onto the combination passed in.
        /// </summary>
        [Tag("ServiceCall")]
        private void FillAdaptersAndSocketContents(KeyValuePair<AdapterCombination, GozintoGraphPlus> selectedAdapterCombination)
        {
            var adapterCombination = selectedAdapterCombination;
            adapterCombination.Key.PositionPlusList = this.adapterBlocks.PositionPlusList;
            // Positions with a null or empty liquid ID get no tube.
            var temppositionPlusList = adapterCombination.Key.PositionPlusList.Where(p => p.LiquidID != null && p.LiquidID != string.Empty).ToList();
            var mixadapter = new Common.ObjectModel.Worktable.Adapter();
            mixadapter.AdapterId = selectedAdapterCombination.Key.MixBlock.AdapterId;
            mixadapter.Name = selectedAdapterCombination.Key.MixBlock.Name;
            mixadapter.PartNo = selectedAdapterCombination.Key.MixBlock.PartNo;
            mixadapter.OriginX = selectedAdapterCombination.Key.MixBlock.OriginX;
            mixadapter.OriginY = selectedAdapterCombination.Key.MixBlock.OriginY;
            mixadapter.Image.AddRange(selectedAdapterCombination.Key.MixBlock.InstrumentImage.Image.ToList());
            mixadapter.Description = selectedAdapterCombination.Key.MixBlock.Description;
            // Calibration state is copied from the input run configuration's M1 socket; when that
            // socket is empty, the new adapter keeps its default.
            if (this.runConfiguration.WorktableSetup.SocketM1.SocketContent != null)
            {
                mixadapter.IsCalibrated =
                    this.runConfiguration.WorktableSetup.SocketM1.SocketContent.IsCalibrated;
            }

            var reagentadapter = new Common.ObjectModel.Worktable.Adapter();
            reagentadapter.AdapterId = selectedAdapterCombination.Key.ReagentBlock.AdapterId;
            reagentadapter.Name = selectedAdapterCombination.Key.ReagentBlock.Name;
            reagentadapter.PartNo = selectedAdapterCombination.Key.ReagentBlock.PartNo;
            reagentadapter.OriginX = selectedAdapterCombination.Key.ReagentBlock.OriginX;
            reagentadapter.OriginY = selectedAdapterCombination.Key.ReagentBlock.OriginY;
            reagentadapter.Image.AddRange(
                selectedAdapterCombination.Key.ReagentBlock.InstrumentImage.Image.ToList());
            reagentadapter.Description = selectedAdapterCombination.Key.ReagentBlock.Description;
            if (this.runConfiguration.WorktableSetup.SocketR1.SocketContent != null)
            {
                reagentadapter.IsCalibrated =
                    this.runConfiguration.WorktableSetup.SocketR1.SocketContent.IsCalibrated;
            }

            foreach (var position in temppositionPlusList)
            {
                var worktableTube = new Tube();
                worktableTube.TubeId = position.TubeId;
                worktableTube.Name = position.TubeName;
                // Capacity and dead volume are read through .Value and converted via double into
                // QGVolume.
                worktableTube.Capacity = (QGVolume)(double)position.TubeCapacity.Value;
                worktableTube.DeadVolume = (QGVolume)(double)position.DeadVolume.Value;
                worktableTube.Position = new Common.ObjectModel.Worktable.Position { Label = position.PositionLabel };

                // The node is the one of the position's liquid, as the planner assigned it.
                // SingleOrDefault expects exactly one node per liquid ID, and the dereference on
                // the next line assumes that node exists.
                var gozintoGraphNodePlus = this.adapterGraph.Value.GozintoGraphNodePlusList.Where(g => g.Node.Liquid.LiquidID == position.LiquidID).SingleOrDefault();

                // Excluded liquids still get a tube, but with volume zero, so they appear on the
                // worktable with nothing available.
                if (this.excludedLiquidIds.Contains(gozintoGraphNodePlus.Node.Liquid.LiquidID))
                {
                    worktableTube.Liquid = new Common.ObjectModel.Worktable.Liquid()
                    {
                        LiquidID = position.LiquidID,
                        Volume = (QGVolume)0.0,
                        Name = position.LiquidName
                    };
                }
                else
                {
                    // Remaining volume is the position's volume minus the summed volumes of the
                    // node's inbound edges; for example, 10 with inbound edges of 3 and 2 leaves
                    // 5.
                    worktableTube.Liquid = new Common.ObjectModel.Worktable.Liquid()
                        {
                            LiquidID = position.LiquidID,
                            Volume =
                                position.Volume - (QGVolume)gozintoGraphNodePlus.Node.InboundEdges.Sum(q => q.Volume),
                            Name = position.LiquidName
                        };
                }

                // The socket name is compared case-insensitively, so "m1" also goes to the mix
                // adapter; every other name goes to the reagent adapter.
                if (position.SocketName.ToUpperInvariant().Equals("M1"))
                {
                    mixadapter.Tubes.Add(worktableTube);
                }
                else
                {
                    reagentadapter.Tubes.Add(worktableTube);
                }
            }

            // A mix adapter with at least one tube replaces whatever M1 held before.
            if (mixadapter.Tubes != null && mixadapter.Tubes.Count > 0)
            {
                this.outputRunConfiguration.WorktableSetup.SocketM1.SocketContent = mixadapter;
            }
            else
            {
                // When no tube belongs to M1, an adapter left from earlier output has its tubes
                // cleared and the socket is set to null, so the output holds no stale adapter.
                if (this.outputRunConfiguration.WorktableSetup.SocketM1.SocketContent != null)
                {
                    var mixadapter2 = this.outputRunConfiguration.WorktableSetup.SocketM1.SocketContent as Common.ObjectModel.Worktable.Adapter;
                    mixadapter2.Tubes.Clear();
                    this.outputRunConfiguration.WorktableSetup.SocketM1.SocketContent = null;
                }
            }

            if (reagentadapter.Tubes != null && reagentadapter.Tubes.Count > 0)
            {
                this.outputRunConfiguration.WorktableSetup.SocketR1.SocketContent = reagentadapter;
            }
            else
            {
                if (this.outputRunConfiguration.WorktableSetup.SocketR1.SocketContent != null)
                {
                    var reagentadapter2 = this.outputRunConfiguration.WorktableSetup.SocketR1.SocketContent as Common.ObjectModel.Worktable.Adapter;
                    reagentadapter2.Tubes.Clear();
                    this.outputRunConfiguration.WorktableSetup.SocketR1.SocketContent = null;
                }
            }
        }

        /// <summary>
        /// Assigns the position on same adapter.
        /// </summary>
        /// <returns>
        /// true/false
        /// </returns>
        private bool AssignPositionOnSameAdapter(List<Common.ObjectModel.Worktable.Liquid> liquids, bool isOptionalOnSameSegment, int groupOrderIndex, bool isOptionlOnSameAdapter, bool isOptionlWithSameTubeType, ref bool isOnSameAdapterSucceded)
        {
            bool success = false;
            var adapters = new List<ObjectModel.Worktable.Adapter>();
            // Removes from the caller's list each liquid claimed by an earlier call; this changes
            // the list passed in.
            foreach (var liquid in this.assignedLiquidIds)
            {
                liquids.Remove(liquids.Where(p => p.LiquidID == liquid).FirstOrDefault());
            }

            var selectedLiquidIDs = new { liquidList = new HashSet<string>(liquids.Select(p => p.LiquidID).ToList()) };
            // The remaining IDs are claimed before any arrangement is tried, and they stay claimed
            // even when this call returns false.
            this.assignedLiquidIds.AddRange(selectedLiquidIDs.liquidList);
            // Only positions that are not yet processed and hold one of the selected liquids are
            // taken; the HashSet keeps each Contains check constant time.
            var temppositionPlusList = (this.adapterGraph.Key.PositionPlusList.Where(p => (p.IsProcessed != true) && p.LiquidID != null && p.LiquidID != string.Empty && selectedLiquidIDs.liquidList.Contains(p.LiquidID)).ToList());

            var positionPlusList = SortPositionListBasedOnLiquidListOrder(temppositionPlusList.Where(p => p.IsProcessed != true).ToList(), liquids);
            if (positionPlusList != null)
            {
                // Positions are flagged as processed at once, so later calls skip them whatever
                // the outcome here.
                positionPlusList = MarkAsIsProccessed(positionPlusList);

                adapters.Add(this.adapterBlocks.MixBlock);
                adapters.Add(this.adapterBlocks.ReagentBlock);
                // A failed tube-type arrangement stops planning only when the same-tube-type rule
                // is required. When that rule is optional, the result is overwritten by the
                // adapter check below.
                success = this.ArrangeWithSameTubeType(liquids);
                if (!success
                    && !isOptionlWithSameTubeType)
                {
                    this.lastErrorMessage = new RalsatraMessage(
                                MessageKeys.RunPlanning_FailedOnSameTubeType,
                                this.contextName).ToString();
                    return false;
                }

                // The node GUIDs of positions without a liquid are collected and passed to the
                // adapter check alongside the sorted positions.
                var tempPositionPlusList = (this.adapterGraph.Key.PositionPlusList.Where(p => (p.LiquidID == null || p.LiquidID == string.Empty)).ToList());
                var selectedLiquidIndices = new HashSet<string>(tempPositionPlusList.Select(p => p.GozintoNodeGuidId).ToList());
                success = this.CheckAndAssignPositionOnAdapter(
                    null,
                    false,
                    positionPlusList,
                    selectedLiquidIndices,
                    isOptionalOnSameSegment,
                    groupOrderIndex,
                    isOptionlOnSameAdapter,
                    ref isOnSameAdapterSucceded);

                // A message already set, for instance by the adapter check, is kept. The generic
                // same-adapter message is written only when none exists and the rule is required.
                if ((!success) && (!isOptionlOnSameAdapter) && string.IsNullOrEmpty(this.lastErrorMessage))
                {
                    this.lastErrorMessage = new RalsatraMessage(
                                MessageKeys.RunPlanning_FailedOnSameAdapter,
                    this.contextName).ToString();
                }
            }

            return success;
        }

        /// <summary>
        /// Sets IsProcessed on every position in place and returns the same list instance.
        /// </summary>
        private List<PositionPlus> MarkAsIsProccessed(List<PositionPlus> positionPlusList)
        {
            foreach (var position in positionPlusList)
            {
                position.IsProcessed = true;
            }

            return positionPlusList;
        }

        /// <summary>
        /// Orders positions by the index of their liquid ID in liquidList. OrderBy is stable, so
        /// positions of one liquid keep their relative order. For liquids [B, A] and positions A1,
        /// B1, A2, the result is B1, A1, A2. An ID missing from the list gets index -1 and sorts
        /// first.
        /// </summary>
        private List<PositionPlus> SortPositionListBasedOnLiquidListOrder(List<PositionPlus> poistionPlusList, List<Common.ObjectModel.Worktable.Liquid> liquidList)
        {
            var sortOrder = new List<string>();
            sortOrder.AddRange(liquidList.Select(p => p.LiquidID).ToList());
            var sortedList = new List<PositionPlus>();
            var sortResult = from position in poistionPlusList
                             orderby sortOrder.IndexOf(position.LiquidID)
                             select position;
            // A LINQ query is never null, so this check always passes and a new list is returned,
            // which is empty for empty input.
            if (sortResult != null)
            {
                sortedList = sortResult.ToList();
            }

            return sortedList;
        }
    }
}
