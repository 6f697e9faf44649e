namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// Sets up the application's persistence: builds the session factory from the configuration
    /// and registers it, with its unit-of-work factory, in the container.
    /// </summary>
    public interface IPersistenceInitializationService
    {
        void Initialize();
    }
}
