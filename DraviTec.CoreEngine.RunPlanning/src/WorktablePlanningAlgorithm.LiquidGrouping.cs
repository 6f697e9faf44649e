/*
 * Plans worktable positions for liquid groups one group at a time. PlanWorktableForLiquidGrouping
 * resets shared state, keeps the incoming run configuration, and renumbers its liquid groups so
 * that groups with a same-tube-type constraint come first. It runs StartLiquidGrouping only when
 * IsLiquidGroupingRequired finds a constraint that the current layout breaks. StartLiquidGrouping
 * places each group's liquids, then places leftover liquid positions, and on success writes socket
 * contents back and logs the result. Progress and failure move through shared fields such as
 * outputRunConfiguration, adapterGraph, contextName and lastErrorMessage rather than through
 * return values.
 */
namespace DraviTec.CoreEngine.RunPlanning
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections.Generic;
  using System.Linq;
  using Ralsatra.ApplicationFramework.Foundation.Logging;
  using Ralsatra.ApplicationFramework.Internationalization;
  using DraviTec.Common.ObjectModel.DataModel.Monitoring;
  using DraviTec.Common.ObjectModel.Worktable;
  using DraviTec.Common.ObjectModel.Worktable.LiquidGrouping;
  using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
  using DraviTec.CoreEngine.Infrastructure.Interfaces;
  using DraviTec.CoreEngine.RunPlanning.Resources;

  public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
  {
    /// <summary>
    /// This method is used for sequential liquid grouping.
    /// </summary>
    private RunConfiguration PlanWorktableForLiquidGrouping(RunConfiguration runConfigurationArgs)
    {
      // Cleared first so IDs collected by an earlier planning call do not affect this one.
      assignedLiquidIds.Clear();
      // The returned object is this same instance, changed in place by the steps below.
      outputRunConfiguration = runConfigurationArgs;
      adapterBlocks = this.GetAdapterCombination();
      // Groups are sorted by their current OrderIndex before renumbering, and the helper rewrites
      // OrderIndex on the same LiquidGroup objects held in outputRunConfiguration.
      this.liquidGroups = this.OrderByLiquidGroupBasedOnLiquidUsedInMaxPositions(this.outputRunConfiguration.LiquidGroups.OrderBy(x => x.OrderIndex).ToList());
      // When every constraint already holds, the configuration is returned without placement.
      if (this.IsLiquidGroupingRequired(this.liquidGroups))
      {
        this.StartLiquidGrouping(this.liquidGroups);
      }

      return this.outputRunConfiguration;
    }

    /// <summary>
    /// This method is used to order the liquid groups based on liquids and its corresponding positions in the worktable.
    /// This is performed as a pre-processing step.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "N.A.")]
    private List<LiquidGroup> OrderByLiquidGroupBasedOnLiquidUsedInMaxPositions(List<LiquidGroup> liquidGroups)
    {
      List<Liquid> liquidList = new List<Liquid>();
      var secondryConstraintOrderIndex = 1;
      // First pass: for each group with a WithSameTubeType constraint, OrderIndex temporarily
      // holds how many unprocessed worktable positions carry one of its liquids.
      foreach (LiquidGroup liquidGroup in liquidGroups)
      {
        liquidList = liquidGroup.Liquids;

        HashSet<string> liquidIdsList = new HashSet<string>(liquidList.Select(x => x.LiquidID));
        var filterdPosition = this.adapterGraph.Key.PositionPlusList.Where(x => liquidIdsList.Contains(x.LiquidID)).ToList();

        // Only the count of this sorted list is used here.
        List<PositionPlus> sortedPositionListBasedOnLiquidListOrder = this.SortPositionListBasedOnLiquidListOrder(filterdPosition.Where(x => !x.IsProcessed).ToList(), liquidList);

        var constraints = liquidGroup.Constraints.Where(x => x.ConstraintType == ConstraintType.WithSameTubeType).ToList();
        if (constraints.Count() > 0)
        {
          // Example: group A with 3 matching unprocessed positions gets 3, and group B with 5 gets
          // 5.
          liquidGroup.OrderIndex = sortedPositionListBasedOnLiquidListOrder.Count;
        }
      }

      // Descending sort gives the constrained group with the most positions index 1. Continuing
      // the example, B becomes 1 and A becomes 2. Stable sorting keeps earlier order on ties.
      var newLiquidGroupsContraintss = this.outputRunConfiguration.LiquidGroups.OrderByDescending(x => x.OrderIndex).ToList();
      foreach (LiquidGroup liquidGroup in newLiquidGroupsContraintss)
      {
        var constraints = liquidGroup.Constraints.Where(x => x.ConstraintType == ConstraintType.WithSameTubeType).ToList();
        if (constraints.Count() > 0)
        {
          liquidGroup.OrderIndex = secondryConstraintOrderIndex;
          secondryConstraintOrderIndex++;
        }
      }

      // Unconstrained groups still hold their original OrderIndex, so their relative order is
      // kept. They are numbered after the last constrained group, so group C with original index 2
      // becomes 3.
      var secondryNoConstraintgroups = this.outputRunConfiguration.LiquidGroups.OrderBy(x => x.OrderIndex).ToList();
      foreach (LiquidGroup liquidGroup in secondryNoConstraintgroups)
      {
        var constraints = liquidGroup.Constraints.Where(x => x.ConstraintType == ConstraintType.WithSameTubeType).ToList();
        if (constraints.Count() == 0)
        {
          liquidGroup.OrderIndex = secondryConstraintOrderIndex;
          secondryConstraintOrderIndex++;
        }
      }

      return this.outputRunConfiguration.LiquidGroups.OrderBy(x => x.OrderIndex).ToList();
    }

    /// <summary>
    /// This method is used to work on Worktable if liquid grouping is required based on the constraints.
    /// </summary>
    protected bool IsLiquidGroupingRequired(List<LiquidGroup> liquidGroups)
    {
      // An empty list, or one where no constraint check fails, yields false.
      bool isLiquidGroupingRequired = false;
      bool isSuccess = true;
      foreach (LiquidGroup liquidGrp in liquidGroups)
      {
        foreach (Constraint constraint in liquidGrp.Constraints)
        {
          // Constraint types not listed leave isSuccess true, because the loops exit on the first
          // false, so they count as satisfied.
          switch (constraint.ConstraintType)
          {
            case ConstraintType.SameAdapter:
              isSuccess = this.IsOnSameAdapter(liquidGrp.Liquids.ToList());
              break;
            case ConstraintType.SameSegment:
              isSuccess = this.IsOnSameSegment(liquidGrp.Liquids.ToList());
              break;
            case ConstraintType.UserOrder:
              isSuccess = this.IsWithUserOrder(liquidGrp.Liquids.ToList());
              break;
            case ConstraintType.WithSameTubeType:
              isSuccess = this.IsWithSameTubeType(liquidGrp.Liquids.ToList());
              break;
          }

          if (!isSuccess)
          {
            isLiquidGroupingRequired = true;
            break;
          }
        }

        // The inner break leaves only the constraint loop, and this check stops scanning the
        // remaining groups.
        if (!isSuccess)
        {
          isLiquidGroupingRequired = true;
          break;
        }
      }

      return isLiquidGroupingRequired;
    }

    /// <summary>
    /// This method is used to start the sequential liquid grouping.
    /// </summary>
    protected void StartLiquidGrouping(List<LiquidGroup> liquidGroups)
    {
      bool isSuccess = true;
      bool isLiquidNotFoundInList = false;
      bool isSuccessFullForMandatoryConstraints = true;

      // Groups without liquids are skipped.
      foreach (LiquidGroup liquidGroup in liquidGroups.Where(x => x.Liquids.Any()))
      {
        this.contextName = Enum.GetName(typeof(LiquidGroupType), liquidGroup.LiquidGroupType);
        // The Others group is placed by PlaceOtherLiquids and the loop ends, so groups after it in
        // order are never visited.
        if (liquidGroup.LiquidGroupType == LiquidGroupType.Others)
        {
          isSuccess = this.PlaceOtherLiquids(liquidGroup);
          break;
        }

        foreach (Constraint constraint in liquidGroup.Constraints)
        {
          // Only SameAdapter triggers placement. The other constraint types reach it only as
          // optional flags through IsConstraintOptional.
          switch (constraint.ConstraintType)
          {
            case ConstraintType.SameAdapter:
              isSuccess = this.AssignPositionOnSameAdapter(liquidGroup.Liquids.ToList(), this.IsConstraintOptional(liquidGroup, ConstraintType.SameSegment), liquidGroup.OrderIndex, this.IsConstraintOptional(liquidGroup, ConstraintType.SameAdapter), this.IsConstraintOptional(liquidGroup, ConstraintType.WithSameTubeType), ref isSuccessFullForMandatoryConstraints);
              break;
          }

          // Because && binds tighter than ||, this aborts when a mandatory constraint failed or
          // when the ref flag reports a mandatory failure. A failed optional constraint lets the
          // loop continue, but isSuccess stays false unless a later assignment sets it true.
          if (!isSuccess && constraint.WeightFactor == WeightFactor.ConstraintIsMandatory || !isSuccessFullForMandatoryConstraints)
          {
            isLiquidNotFoundInList = true;
            isSuccess = false;
            break;
          }
        }

        if (isLiquidNotFoundInList)
        {
          break;
        }
      }

      if (isSuccess)
      {
        var tipWasteList = this.adapterGraph.Key.PositionPlusList.Where(x => !x.IsProcessed && !string.IsNullOrEmpty(x.LiquidID)).ToList();
        // Remaining unprocessed positions that still carry a liquid ID are placed in one pass with
        // fixed arguments.
        isSuccess = this.CheckAndAssignPositionOnAdapter(null, false, tipWasteList, new HashSet<string>(tipWasteList.Select(y => y.LiquidID)), true, 101, true, ref isSuccessFullForMandatoryConstraints);
      }

      if (isSuccess)
      {
        this.FillAdaptersAndSocketContents(this.adapterGraph);
        // The as cast makes content that is not an Adapter null, and that null is assigned.
        this.runConfiguration.WorktableSetup.SocketM1.SocketContent = (SocketContent)(this.outputRunConfiguration.WorktableSetup.SocketM1.SocketContent as Adapter);
        this.runConfiguration.WorktableSetup.SocketR1.SocketContent = (SocketContent)(this.outputRunConfiguration.WorktableSetup.SocketR1.SocketContent as Adapter);
        // Inventory receives the DeepClone result rather than the live setup object.
        this.inventoryManagement.UpdateWorktablePlanningSetup(this.runConfiguration.WorktableSetup.DeepClone());
        this.monitoringManager.Log(RalsatraLogLevel.Trace, CoreEngineLogCategory.RunPlanning, new RalsatraMessage(LogMessages.MessageKeys.RunPlanning_LiquidGroupingSuccess, this.lastErrorMessage));
        return;
      }

      // Logs whatever lastErrorMessage holds at this point.
      this.monitoringManager.Log(RalsatraLogLevel.Trace, CoreEngineLogCategory.RunPlanning, new RalsatraMessage(LogMessages.MessageKeys.RunPlanning_LiquidGroupingFailed, this.lastErrorMessage));
    }

    /// <summary>
    /// This method is used to palce the other Liquids.
    /// </summary>
    private bool PlaceOtherLiquids(LiquidGroup othersGroup)
    {
      // Starts false, so a group with no liquids returns false. StartLiquidGrouping never passes
      // such a group.
      bool isSuccessFullForMandatoryConstraints = false;
      PositionPlus position = null;
      foreach (Liquid liquid in othersGroup.Liquids)
      {
        var availablePostionsOfLiquid = this.adapterGraph.Key.PositionPlusList.Where(x => x.LiquidID == liquid.LiquidID).ToList();
        // Takes the first unprocessed position, so a liquid listed twice in the group uses a
        // second position.
        position = availablePostionsOfLiquid.FirstOrDefault(k => k.IsProcessed == false);
        if (position == null)
        {
          isSuccessFullForMandatoryConstraints = false;
          this.lastErrorMessage = new RalsatraMessage(LogMessages.MessageKeys.RunPlanning_FailedForOtherLiquids, liquid.LiquidID).ToString();
          break;
        }

        // Marked before the assignment attempt, so the position stays processed even if
        // CheckAndAssignPosition fails.
        position.IsProcessed = true;
        isSuccessFullForMandatoryConstraints = this.CheckAndAssignPosition(position, othersGroup.OrderIndex);
        if (!isSuccessFullForMandatoryConstraints)
        {
          this.lastErrorMessage = new RalsatraMessage(LogMessages.MessageKeys.RunPlanning_FailedForOtherLiquids, liquid.LiquidID).ToString();
          break;
        }
      }

      return isSuccessFullForMandatoryConstraints;
    }

    /// <summary>
    /// This method determines if a constraint is optional.
    /// </summary>
    private bool IsConstraintOptional(LiquidGroup liquidGrp, ConstraintType constraintType)
    {
      // True if any constraint of this type is optional. A missing type, or one that is only
      // mandatory, gives false.
      foreach (var constraint in liquidGrp.Constraints)
      {
        if (constraint.ConstraintType == constraintType && constraint.WeightFactor == WeightFactor.ConstraintIsOptional)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// This method is used to check if the liquids are on same segment.
    /// </summary>
    // ReSharper disable once PossibleNullReferenceException
    protected bool IsOnSameSegment(List<Liquid> liquids)
    {
      bool isSuccess = true;
      // Duplicates are removed using Liquid's own equality.
      liquids = liquids.Distinct().ToList();
      HashSet<string> liquidList = new HashSet<string>(liquids.Select(x => x.LiquidID));
      // Both processed and unprocessed positions are included.
      var liquidPositions = this.adapterGraph.Key.PositionPlusList.Where(x => liquidList.Contains(x.LiquidID)).ToList();
      var tmpLiquidPositions = liquidPositions;
      // Fails when matching positions span more than one Segment.Id. With no matching positions
      // there are zero groups, so the check passes.
      if (tmpLiquidPositions.GroupBy(i => i.Segment.Id).Count() > 1)
      {
        isSuccess = false;
      }

      return isSuccess;
    }
  }
}
