namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// The application bootstrapper as the services see it.
    /// </summary>
    public interface IRalsatraBootstrapper
    {
        /// <summary>Ends the application after an unrecoverable error.</summary>
        void TerminateAbnormal();
    }
}
