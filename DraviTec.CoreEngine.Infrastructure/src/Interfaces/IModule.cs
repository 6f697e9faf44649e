namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Each module's start-up entry point, run once at load.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        void Initialize();
    }
}
