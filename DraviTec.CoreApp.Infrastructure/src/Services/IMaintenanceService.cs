namespace DraviTec.CoreApp.Infrastructure.Services
{
    using System.Collections.Generic;

    /// <summary>
    /// Shows the instrument's due maintenance tasks, each once.
    /// </summary>
    public interface IMaintenanceService
    {
        /// <summary>Gets the names of the tasks already announced.</summary>
        IList<string> AlreadyShownTasks { get; }

        /// <summary>Shows the maintenance dialog of the task for the instrument with the serial number.</summary>
        void ShowMaintenanceDialog(string serialNumber, string serviceTask);
    }
}
