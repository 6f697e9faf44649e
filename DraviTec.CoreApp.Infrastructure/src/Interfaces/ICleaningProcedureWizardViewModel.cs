namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model of the cleaning procedure wizard of a service plug-in, shown in its tab of the service environment.
    /// </summary>
    public interface ICleaningProcedureWizardViewModel : IViewModel
    {
        /// <summary>Gets a value indicating whether the application may shut down now.</summary>
        bool CanShutdown { get; }
    }
}
