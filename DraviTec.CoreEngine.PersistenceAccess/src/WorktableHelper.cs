namespace DraviTec.CoreEngine.PersistenceAccess
{
    using DraviTec.Common.Infrastructure;

    /// <summary>
    /// Checks on the placement of labware on the worktable.
    /// </summary>
    public static class WorktableHelper
    {
        /// <summary>
        /// Tells whether a placement is given as the arguments name it: an instrument, and the
        /// adapter and the accessory each either left out (null) or named (not empty).
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="adapterId">The adapter id, or null for a placement without adapter.</param>
        /// <param name="accessoryId">The accessory id, or null for a placement without accessory.</param>
        /// <returns>True when the placement is given.</returns>
        public static bool IsValid(Instrument instrument, string adapterId, string accessoryId)
        {
            return instrument != null
                   && (adapterId == null || adapterId.Length > 0)
                   && (accessoryId == null || accessoryId.Length > 0);
        }
    }
}
