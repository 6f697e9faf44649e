namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.Worktable;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// This service class manages the different worktables which emerge from run planning.
    /// </summary>
    public interface IRunProcessing
    {
        /// <summary>
        /// Executes the run. The task collection contains all actions which should be executed
        /// at the instrument.
        /// Target worktable contains the final worktable before the instrument gets started.
        /// </summary>
        /// <param name="runConfiguration">The runConfiguration.</param>
        /// <returns>Result collections which contains all reagent consumption, accessory states, etc.</returns>
        RunTasksAndResults ExecuteRun(RunConfiguration runConfiguration);

        /// <summary>
        /// Simulates a run of the steps.
        /// </summary>
        /// <param name="runConfiguration">The workTable.</param>
        void SimulateRun(RunConfiguration runConfiguration);

        /// <summary>
        /// Validates the runScript.
        /// </summary>
        /// <param name="runConfiguration">The scriptAndWorkTable.</param>
        /// <returns>The observable collection of DraviTec messages.</returns>
        RalsatraObservableList<DraviTecMessage> ValidateRunscript(RunConfiguration runConfiguration);

        /// <summary>
        /// Plans the work table for QIAcube HT instrument.
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        /// <returns>The run configuration object.</returns>
        RunConfiguration PlanWorktableForQIAcubeHT(RunConfiguration runConfiguration);
    }
}
