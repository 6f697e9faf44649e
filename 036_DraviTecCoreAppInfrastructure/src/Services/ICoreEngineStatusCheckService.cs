namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Tells whether the core engine answers.
    /// </summary>
    public interface ICoreEngineStatusCheckService
    {
        bool IsCoreEngineRunning { get; }
    }
}
