/*
 * Declares a private serializable data holder, nested in the worktable planning algorithm, that
 * pairs a mix block adapter and a reagent block adapter with a list of positions.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.CoreEngine.Infrastructure.GozintoGraph;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using System;
using System.Collections.Generic;

namespace DraviTec.CoreEngine.RunPlanning
{
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        [Serializable]
        private class AdapterCombination : ObjectModelBase
        {
            public Adapter MixBlock { get; set; }
            public Adapter ReagentBlock { get; set; }
            /// <summary>
            /// Has no initializer, so it stays null until a caller assigns a list.
            /// </summary>
            public List<PositionPlus> PositionPlusList { get; set; }
        }
    }
}
