namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Tells whether the core engine answers.
    /// </summary>
    public interface ICoreEngineStatusCheckService
    {
        bool IsCoreEngineRunning { get; }

        /// <summary>Starts checking the engine periodically (each result is published as a <c>CoreEngineStatusCheckEvent</c>).</summary>
        void StartHeartbeat();

        /// <summary>Stops the periodic check.</summary>
        void StopHeartbeat();
    }
}
