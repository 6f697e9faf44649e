namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The WorktablePlanning algorithm.
    /// </summary>
    public interface IWorktablePlanningAlgorithm
    {
        /// <summary>
        /// Plans worktable layout.
        /// </summary>
        /// <param name="runConfigurationArgs">run configuration arguments</param>
        /// <returns>The planned run configuration.</returns>
        RunConfiguration PlanWorktable(RunConfiguration runConfigurationArgs);

        /// <summary>
        /// The check labware availability.
        /// </summary>
        /// <param name="runConfigurationArgs">
        /// The run configuration args.
        /// </param>
        void CheckLabwareAvailability(RunConfiguration runConfigurationArgs);
    }
}
