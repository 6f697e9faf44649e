namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using System.Collections.Generic;
    using DraviTec.CoreEngine.ObjectModel.Execution;

    /// <summary>
    /// Interface to compute runtime
    /// </summary>
    public interface IRuntimeCalculator
    {
        /// <summary>
        /// This method will fetch all list of methods required to execute the probe.
        /// </summary>
        /// <returns>List of Tuple containing Method execution details viz., duration, method name and methodIndex </returns>
        IList<ExecutionDurationMethods> MethodExecutionDetails();

        /// <summary>
        /// Adds the duration and method names so it returns average
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="duration">The duration in seconds</param>
        void AddDuration(string methodName, double duration);

        /// <summary>
        /// Adds the duration primarily for measured in PreMeasuredMethodDuration collection
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="duration">The duration in seconds</param>
        void AddDurationToDB(string methodName, double duration);

        /// <summary>
        /// Method to calculate floating average of method based last 10 values
        /// </summary>
        /// <returns>average value of floating average</returns>
        Dictionary<string, double> MethodFloatingAverage();

        /// <summary>
        /// Start measuring duration
        /// </summary>
        void StartRecording();

        /// <summary>
        /// Stops recording duration
        /// </summary>
        void StopRecording();
    }
}
