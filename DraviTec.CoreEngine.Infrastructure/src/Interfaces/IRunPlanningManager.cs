using System.Diagnostics.CodeAnalysis;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// This interface defines the methods for planning the Run
    /// </summary>
    public interface IRunPlanningManager
    {
        /// <summary>
        /// Validates script.
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        /// <param name="isSimulation">if set to <c>true</c> [is simulation]. false otherwise.</param>
        /// <returns> Observable collection of DraviTecMessage object </returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "PP : Needed optional parameter.")]
        RalsatraObservableList<DraviTecMessage> ValidateScript(RunConfiguration runConfiguration, bool isSimulation = false);

        /// <summary>
        /// Executes the run.
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        /// <returns>The result</returns>
        RunTasksAndResults ExecuteRun(RunConfiguration runConfiguration);

        /// <summary>
        /// Plans the run.
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        /// <returns>The target worktable for the run</returns>
        RunConfiguration PlanRun(RunConfiguration runConfiguration);

        /// <summary>
        /// Simulates the run.
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        /// <returns> The Task and Result collection which is used to animate the worktable. </returns>
        RunTasksAndResults SimulateRun(RunConfiguration runConfiguration);

        /// <summary>
        /// Gets or sets a value indicating whether the RunPlanningStatus.
        /// </summary>
        /// <value><c>true</c> if [run planning status]; otherwise, <c>false</c>.</value>
        bool RunPlanningStatus { get; set; }

        /// <summary>
        /// Check Labware Availability
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        void CheckLabwareAvailability(RunConfiguration runConfiguration);
    }
}
