namespace DraviTec.CoreEngine.Infrastructure.Utility
{
    using System.Linq;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// Helper methods to manage with liquid states on worktable labware.
    /// </summary>
    public static class LiquidStateHelper
    {
        /// <summary>
        /// Updates the liquid state.
        /// </summary>
        /// <param name="sourceState">State of the source.</param>
        /// <param name="destinationState">State of the destination.</param>
        /// <returns></returns>
        public static LiquidState UpdateLiquidState(LiquidState sourceState, LiquidState destinationState)
        {
            // Rules: an invalid destination is never downgraded to unclear; an invalid source
            // makes the destination invalid; an unclear source makes a non-invalid destination
            // unclear. In-progress destinations stay in progress, anything else becomes final. A
            // valid source leaves the destination unchanged.
            if (LiquidStateHelper.IsInProgress(destinationState))
            {
                if (LiquidStateHelper.IsUnclear(sourceState))
                {
                    if (!LiquidStateHelper.IsInvalid(destinationState))
                    {
                        destinationState = LiquidState.InProgress_Unclear;
                    }
                }
                else if (LiquidStateHelper.IsInvalid(sourceState))
                {
                    // Invalid takes priority over unclear, so this overrides any destination
                    // state.
                    destinationState = LiquidState.InProgress_Invalid;
                }
            }
            else if (LiquidStateHelper.IsUnclear(sourceState))
            {
                if (!LiquidStateHelper.IsInvalid(destinationState))
                {
                    destinationState = LiquidState.Final_Unclear;
                }
            }
            else if (LiquidStateHelper.IsInvalid(sourceState))
            {
                destinationState = LiquidState.Final_Invalid;
            }

            return destinationState;
        }

        /// <summary>
        /// Merges the liquids.
        /// </summary>
        /// <param name="sourceLiquid">The source liquid.</param>
        /// <param name="destinationLiquid">The destination liquid.</param>
        /// <param name="liquidFinished">if set to <c>true</c> [liquid finished].</param>
        public static void MergeLiquids(Liquid sourceLiquid, Liquid destinationLiquid, bool liquidFinished)
        {
            // A missing liquid on either side makes the merge a no-op.
            if (destinationLiquid == null || sourceLiquid == null)
            {
                return;
            }

            // The state is merged before finalizing so the combined result, not the old
            // destination state, is what gets finalized.
            destinationLiquid.State = LiquidStateHelper.UpdateLiquidState(sourceLiquid.State, destinationLiquid.State);

            if (liquidFinished)
            {
                destinationLiquid.State = LiquidStateHelper.FinalizeLiquidState(destinationLiquid.State);
            }

            // Notifications are de-duplicated by Guid against the destination, so merging the same
            // source twice adds nothing new. Duplicates within the source itself are not filtered.
            var notification = from n in sourceLiquid.NotificationList
                               where !destinationLiquid.NotificationList.Any(n1 => n1.Guid == n.Guid)
                               select n;

            destinationLiquid.NotificationList.AddRange(notification);
        }

        /// <summary>
        /// Determines whether [is in progress] [the specified state].
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public static bool IsInProgress(LiquidState state)
        {
            // Only the three InProgress values count; any other value is treated as not in
            // progress.
            if (state == LiquidState.InProgress_Invalid || state == LiquidState.InProgress_Unclear || state == LiquidState.InProgress_Valid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is valid] [the specified state].
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public static bool IsValid(LiquidState state)
        {
            if (state == LiquidState.InProgress_Valid || state == LiquidState.Final_Valid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is unclear] [the specified state].
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public static bool IsUnclear(LiquidState state)
        {
            if (state == LiquidState.InProgress_Unclear || state == LiquidState.Final_Unclear)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is invalid] [the specified state].
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public static bool IsInvalid(LiquidState state)
        {
            if (state == LiquidState.InProgress_Invalid || state == LiquidState.Final_Invalid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finalizes the state of the liquid.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public static LiquidState FinalizeLiquidState(LiquidState state)
        {
            // Each InProgress value maps to its Final counterpart; states already final or unknown
            // are returned unchanged, so calling this twice is harmless.
            if (state == LiquidState.InProgress_Invalid)
            {
                state = LiquidState.Final_Invalid;
            }
            else if (state == LiquidState.InProgress_Unclear)
            {
                state = LiquidState.Final_Unclear;
            }
            else if (state == LiquidState.InProgress_Valid)
            {
                state = LiquidState.Final_Valid;
            }

            return state;
        }
    }
}
