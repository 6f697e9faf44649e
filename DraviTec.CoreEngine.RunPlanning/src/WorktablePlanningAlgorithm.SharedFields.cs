namespace DraviTec.CoreEngine.RunPlanning
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;

    /// <summary>
    /// The fields the pieces read but do not declare: the value the order index predicate of
    /// <see cref="GroupOrderHolder"/> compares with, and the delegates the sorting and counting
    /// helpers create once and keep.
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        private static Comparison<GozintographEdge> GozintographEdgeComparer;

        private static Func<PositionPlus, bool> PositionPlusIsBoundary;

        private static Func<PositionPlus, double> PositionPlusCostSelector;

        private sealed partial class GroupOrderHolder
        {
            public int groupOrderIndex;
        }
    }
}
