/*
 * Plans a whole worktable run from a run configuration by building a volume-annotated graph of
 * liquid transfers, trying each candidate adapter combination on its own copy of that graph, and
 * keeping the best one. Transfer commands are generated first and used to build the graph and to
 * propagate source volumes per tip reuse group. Input and output plate limits are then checked,
 * and the graph is serialized once. Every combination starts from a fresh deserialized copy. The
 * winning combination drives the worktable setup, plate and tip positions, the run script, time
 * estimates and calibration status, with an optional liquid-grouping pass at the end. Shared
 * fields such as runConfiguration, gozintoGraph and adapterGraph carry state between the helper
 * methods, so the steps must run in this order.
 */
using System.Collections.Generic;
using System.Linq;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;

namespace DraviTec.CoreEngine.RunPlanning
{
    public partial class WorktablePlanningAlgorithm : DraviTec.CoreEngine.Infrastructure.Interfaces.IWorktablePlanningAlgorithm
    {
        /// <summary>
        /// The "ServiceCall" tag lets Unity interception policies that match on tags wrap this
        /// method.
        /// </summary>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Cannot further decompose the method into pieces.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Temporarily suppressed.")]
        public DraviTec.Common.ObjectModel.Worktable.RunConfiguration PlanWorktable(DraviTec.Common.ObjectModel.Worktable.RunConfiguration runConfigurationArgs)
        {
            // The field is assigned before the null check, so the helper methods below read the
            // current run's configuration rather than one left from an earlier call.
            runConfiguration = runConfigurationArgs;
            // Clears adapter blocks left over from a previous planning call on this instance.
            adapterBlocks = null;
            monitoringManager.Log(
                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_Started));
            // Any one of the four missing inputs aborts planning. The start message has already
            // been logged by this point.
            if ((runConfigurationArgs == null) || (runConfigurationArgs.Gozintograph == null) || (runConfigurationArgs.TaskGroups == null) || (runConfigurationArgs.WorktableSetup == null))
            {
                throw new DraviTec.CoreEngine.Infrastructure.Exceptions.InsufficientPlanningInformationException();
            }

            // The shared target-liquid list is emptied before GetFinalDestinationLiquidsList is
            // called. Only top-level nodes that are leaves are passed to it, so entries from a
            // previous run are not mixed with this one.
            DraviTec.CoreEngine.Infrastructure.RobotState.TargetLiquidsList.Clear();
            foreach (DraviTec.Common.ObjectModel.Worktable.GozintographNode topLevelNode in runConfigurationArgs.Gozintograph.OrderedTopLevelNodes)
            {
                if (topLevelNode.IsLeaf())
                {
                    GetFinalDestinationLiquidsList(topLevelNode);
                }
            }

            // Labware availability is checked before any adapter combination is built, so a
            // shortage stops planning early.
            DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_CheckingLabwareAvailability.Id, false);
            CheckLabwareAvailability();

            using (Ralsatra.ApplicationFramework.Foundation.Data.IUnitOfWork unitOfWork = CommonServiceLocator.ServiceLocator.Current.GetInstance<Ralsatra.ApplicationFramework.Foundation.Data.IUnitOfWorkFactory>().Create())
            {
                DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_CreatingAdapterCombination.Id, false);
                // Collects every combination that passes both the volume check and position
                // assignment, each paired with its own planned copy of the graph.
                Dictionary<AdapterCombination, GozintoGraphPlus> adapterCombinationMap = new Dictionary<AdapterCombination, GozintoGraphPlus>();
                List<AdapterCombination> combinations = CreatAdapterCombination();
                // An empty combination list skips the whole block and ends in
                // NoSuitableLabwareException after the using block.
                if (combinations.Count > 0)
                {
                    // The list is cleared before being refilled, so liquid IDs from a previous
                    // call are not carried over. It then receives the IDs of top-level nodes that
                    // IsNodeVolumeZero selects.
                    excludedLiquidIds.Clear();
                    excludedLiquidIds.AddRange(runConfigurationArgs.Gozintograph.OrderedTopLevelNodes.Where(IsNodeVolumeZero).Select(GetNodeLiquidId).ToList());
                    // Edges are sorted in every task group before transfer commands are generated
                    // from those groups.
                    runConfiguration.TaskGroups.ForEach(SortGozintographEdges);
                    // Inventory management gets a deep clone of the setup as it stands now. It is
                    // given a fresh snapshot again after the plates and after the tips receive
                    // positions.
                    inventoryManagement.UpdateWorktablePlanningSetup(runConfiguration.WorktableSetup.DeepClone());
                    // These transfer commands are built before any positions exist. They are used
                    // only to build the graph and to push volumes back to sources, not for the
                    // final run script.
                    List<DraviTec.CoreEngine.RunProcessing.Commands.Command> transferCommands = runScriptGenerator.CreateTransferLiquidCommandsList(runConfiguration.TaskGroups);
                    CreateGozintoGraphPlus(transferCommands);

                    // Nodes are ordered by remaining volume, largest first. They are written back
                    // into the same list object rather than replacing it, so the graph itself now
                    // holds this order.
                    List<GozintoGraphNodePlus> sortedNodes = gozintoGraph.GozintoGraphNodePlusList.OrderByDescending(GetRemainingVolume).ToList();
                    gozintoGraph.GozintoGraphNodePlusList.Clear();
                    gozintoGraph.GozintoGraphNodePlusList.AddRange(sortedNodes);

                    // The group tracker starts at 1. If the first transfer is in tip reuse group
                    // 1, no reset happens, but the two carried values already hold their starting
                    // values.
                    int previsTipCount = 1;
                    // The source volume starts at -1 and the consumed count at 0. Both are reset
                    // to these values whenever the tip reuse group changes.
                    DraviTec.Common.ObjectModel.DataTypes.QGVolume previousSourceVolume = (DraviTec.Common.ObjectModel.DataTypes.QGVolume)(-1.0);
                    int previousVolumeConsumed = 0;
                    TestGozintoGraph(gozintoGraph, Constants.GozintoGraphCreatedFile);
                    DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_UpdatingVolumes.Id, false);
                    // Only nodes that HasExtraVolume accepts push their extra volume onto the
                    // graph edges, and they are visited in the descending remaining-volume order
                    // set above.
                    foreach (GozintoGraphNodePlus node in gozintoGraph.GozintoGraphNodePlusList.Where(HasExtraVolume))
                    {
                        UpdateDeltaVolumeOnGozintoGrpahEdges(node.Node.Liquid, node.Node.ExtraVolume);
                    }

                    // Fixed tube types and assignment flags are marked on the setup before source
                    // volumes are recalculated.
                    MarkFixedTubeTypeAndIsAssigned(runConfiguration.WorktableSetup);
                    foreach (DraviTec.CoreEngine.RunProcessing.Commands.Command command in transferCommands)
                    {
                        DraviTec.CoreEngine.RunProcessing.Commands.TransferLiquidCommand transferCommand = command as DraviTec.CoreEngine.RunProcessing.Commands.TransferLiquidCommand;
                        if (transferCommand != null)
                        {
                            // When the transfer's group differs from the previous one, the carried
                            // values are reset. For example, groups 1, 1, 2 carry state from the
                            // first transfer to the second, then restart at the third.
                            if (previsTipCount != transferCommand.TipReuseGroup)
                            {
                                previousSourceVolume = (DraviTec.Common.ObjectModel.DataTypes.QGVolume)(-1.0);
                                previousVolumeConsumed = 0;
                            }

                            // The two ref values let UpdateSourceVolume pass state from one
                            // transfer of a tip reuse group to the next.
                            UpdateSourceVolume(transferCommand, ref previousSourceVolume, ref previousVolumeConsumed);
                            previsTipCount = transferCommand.TipReuseGroup;
                        }
                    }

                    DraviTec.Common.ObjectModel.DataTypes.QGVolume maxPipettingVolumeInInputPlate;
                    // Failure reports the input plate's maximum pipetting volume, formatted with
                    // invariant culture so the decimal separator does not depend on locale.
                    if (!CheckInputPlateVolumeConstraints(out maxPipettingVolumeInInputPlate))
                    {
                        var args = new System.Collections.Generic.List<string>();
                        args.Add(maxPipettingVolumeInInputPlate.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        throw new DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitableInputPlateException(
                            null,
                            null,
                            args);
                    }

                    DraviTec.Common.ObjectModel.DataTypes.QGVolume maxPipettingVolumeInOutputPlate;
                    // Checked only after the input plate check passes, and reported in the same
                    // way.
                    if (!CheckOutputPlateVolumeConstraints(out maxPipettingVolumeInOutputPlate))
                    {
                        var args = new System.Collections.Generic.List<string>();
                        args.Add(maxPipettingVolumeInOutputPlate.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        throw new DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitableOutputPlateException(
                            null,
                            null,
                            args);
                    }

                    // Runs after both plate checks and before the snapshot, so every combination
                    // starts from a graph where assay points hold zero volume.
                    UpdateAllAssayPointsVolumeToZero();
                    TestGozintoGraph(gozintoGraph, Constants.GozintoGraphVolumesUpdatedFile);

                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    // The graph is serialized once, after all volume updates. Each combination
                    // then works on its own deserialized copy, so positions assigned in one
                    // attempt cannot leak into the next.
                    formatter.Serialize(memoryStream, gozintoGraph);
                    foreach (AdapterCombination combination in combinations)
                    {
                        // The stream is rewound before every deserialization, because the previous
                        // read left its position at the end.
                        memoryStream.Position = 0;
                        // This replaces the shared field, and the helper methods below work on
                        // this copy.
                        gozintoGraph = formatter.Deserialize(memoryStream) as GozintoGraphPlus;
                        monitoringManager.Log(
                            Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                            DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                            new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_AdapterCombination, combination.MixBlock.AdapterId, combination.ReagentBlock.AdapterId));

                        // A combination that fails the volume constraint is logged and skipped,
                        // and its positions are never created.
                        if (!CheckVolumeConstraint(combination))
                        {
                            monitoringManager.Log(
                                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                                DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_DiscardAdapterCombinationVolumeConstraineFailed, combination.MixBlock.AdapterId, combination.ReagentBlock.AdapterId));
                            continue;
                        }

                        CreatePositionsForCombination(combination);
                        // Only combinations whose graph nodes can all be given positions are kept.
                        // Failures are logged with the same message key as volume-constraint
                        // failures.
                        if (AssignPositionsForGozintoNodes(combination))
                        {
                            monitoringManager.Log(
                                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                                DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_AdapterCombinationAddedToMap, combination.MixBlock.AdapterId, combination.ReagentBlock.AdapterId));
                            // The map stores the copy that was just planned for this combination.
                            // Dictionary.Add throws if an equal combination key is already
                            // present.
                            adapterCombinationMap.Add(combination, gozintoGraph);
                        }
                        else
                        {
                            monitoringManager.Log(
                                Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                                DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_DiscardAdapterCombinationVolumeConstraineFailed, combination.MixBlock.AdapterId, combination.ReagentBlock.AdapterId));
                        }
                    }

                    memoryStream.Close();
                    // LINQ OrderBy is a stable sort, so the later OrderBy on SumDeadVolumes
                    // decides the order and CountTubedPositions only breaks ties. For example, two
                    // combinations with equal dead-volume sums of 40 and 20 tubed positions put
                    // the one with 20 first.
                    List<KeyValuePair<AdapterCombination, GozintoGraphPlus>> solutions = adapterCombinationMap.OrderBy(CountTubedPositions).OrderBy(SumDeadVolumes).ToList();
                    if (solutions.Count == 0)
                    {
                        throw new DraviTec.CoreEngine.Infrastructure.Exceptions.NoSuitableAdapterCombinationAvailableException();
                    }

                    // The first entry, lowest by both keys, is taken as the winner.
                    KeyValuePair<AdapterCombination, GozintoGraphPlus> mostOptimalSolution = solutions.First();
                    // The loop left the field pointing at the last deserialized copy, so it is
                    // reset to the winner's graph before positions are filled in.
                    gozintoGraph = mostOptimalSolution.Value;
                    FillWorktableSetupWithAdapterCombinationPositions(mostOptimalSolution);

                    DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_AssigningPositionsForPlate.Id, false);
                    // Plate positions are assigned only after the adapter combination's positions
                    // are written into the worktable setup.
                    AssignPositionForInputOutputPlate();

                    inventoryManagement.UpdateWorktablePlanningSetup(runConfiguration.WorktableSetup.DeepClone());
                    // Commands are now built per task group from the winning graph, so they use
                    // the positions assigned above.
                    Dictionary<DraviTec.Common.ObjectModel.Worktable.TaskGroup, List<DraviTec.CoreEngine.RunProcessing.Commands.Command>> taskCommands = runScriptGenerator.CreateTaskCommandList(gozintoGraph, runConfiguration.TaskGroups);
                    List<DraviTec.CoreEngine.RunProcessing.Commands.Command> allCommands = new List<DraviTec.CoreEngine.RunProcessing.Commands.Command>();
                    // The commands of all task groups are flattened into one list for tip
                    // counting.
                    foreach (List<DraviTec.CoreEngine.RunProcessing.Commands.Command> entry in taskCommands.Values)
                    {
                        allCommands.AddRange(entry);
                    }

                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_CalculatingTips));
                    DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_CalculateReqTips.Id, false);
                    Dictionary<string, int> requiredTips = CalculateRequiredTips(allCommands);
                    // The first and second values of requiredTips are logged under separate
                    // messages, so the dictionary must hold at least two entries or ElementAt
                    // throws.
                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_NumberOfCalculatedTips50, requiredTips.Values.ElementAt(0)));
                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_NumberOfCalculatedTips200, requiredTips.Values.ElementAt(1)));

                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_GeneratingRunscript));

                    // The run script is generated from the grouped commands before the
                    // per-transfer volume check below. A failing check therefore throws after the
                    // script is assigned.
                    runConfiguration.Runscript = runScriptGenerator.GenerateRunScript(taskCommands);
                    foreach (KeyValuePair<DraviTec.Common.ObjectModel.Worktable.TaskGroup, List<DraviTec.CoreEngine.RunProcessing.Commands.Command>> item in taskCommands)
                    {
                        foreach (DraviTec.CoreEngine.RunProcessing.Commands.Command command in item.Value)
                        {
                            DraviTec.CoreEngine.RunProcessing.Commands.TransferLiquidCommand transferCommand = command as DraviTec.CoreEngine.RunProcessing.Commands.TransferLiquidCommand;
                            if (transferCommand != null)
                            {
                                DraviTec.Common.ObjectModel.DataTypes.QGVolume volume = transferCommand.Volume;
                                // Any transfer below 1.0 aborts planning. For example, 0.5 throws
                                // with the task group name, source liquid ID and the volume
                                // formatted in invariant culture.
                                if (volume.Value < 1.0)
                                {
                                    var args = new System.Collections.Generic.List<string>();
                                    args.Add(item.Key.Name.ToString());
                                    args.Add(transferCommand.SourceLiquid.LiquidID.ToString());
                                    args.Add(System.Convert.ToString(transferCommand.Volume.Value, System.Globalization.CultureInfo.InvariantCulture));
                                    throw new DraviTec.CoreEngine.Infrastructure.Exceptions.ViolationOfInstrumentPipettingLimitException(
                                        null,
                                        args,
                                        null);
                                }
                            }
                        }
                    }

                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_AssigningPositionsForTipRack));
                    DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_AssigningPosForTipRacks.Id, false);
                    // Tip rack positions are assigned from the counts calculated above, after the
                    // plates are placed.
                    AssignPositionForTips(requiredTips);

                    DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_UpdatingWorktable.Id, false);
                    inventoryManagement.UpdateWorktablePlanningSetup(runConfiguration.WorktableSetup.DeepClone());

                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_CalculatingEstimatedTime));
                    DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_EstimatingTimes.Id, false);
                    // Time estimation uses the same per-task-group commands as the run script.
                    CalculateEstimatedTime(taskCommands);

                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_UpdatingCalibrationStatus));
                    DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_CheckingCalibrationStatus.Id, false);
                    UpdateCalibrationStatus();

                    TestGozintoGraph(gozintoGraph, Constants.GozintoGraphPlannedFile);
                    monitoringManager.Log(
                        Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Informational,
                        DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.UserInfo,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreEngine.RunPlanning.Resources.LogMessages.MessageKeys.RunPlanning_Completed));

                    // The winning combination and its graph are stored for later use, before the
                    // optional liquid-grouping pass.
                    adapterGraph = mostOptimalSolution;
                    // The key must exist in app settings, because its value is passed through
                    // ToString before Convert.ToBoolean, which accepts "true" or "false" in any
                    // case.
                    bool enableLiquidGrouping = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings[Constants.AppSettingsKeyEnableLiquidGrouping].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    if (enableLiquidGrouping)
                    {
                        DraviTec.CoreEngine.Infrastructure.RobotState.ShowStatusMessageOnProgressBar(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_ApplyingLiquidGrouping.Id, false);
                        // When grouping is enabled, the configuration returned by the grouping
                        // pass replaces the one planned here and is what this method returns.
                        runConfiguration = PlanWorktableForLiquidGrouping(runConfiguration);
                    }

                    return runConfiguration;
                }

                // Reached only when CreatAdapterCombination returned no combinations.
                throw new DraviTec.CoreEngine.Infrastructure.Exceptions.NoSuitableLabwareException();
            }
        }
    }
}
