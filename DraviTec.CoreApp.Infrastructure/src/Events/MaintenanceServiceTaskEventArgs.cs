/*
 * Payload of MaintenanceServiceTaskEvent that pairs a serial number with a service task string,
 * both set once by the constructor.
 */
namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="MaintenanceServiceTaskEvent" />.
    /// </summary>
    public class MaintenanceServiceTaskEventArgs
    {
        /// <summary>
        /// Neither argument is checked, so null or empty strings reach subscribers unchanged.
        /// </summary>
        public MaintenanceServiceTaskEventArgs(string serialNumber, string serviceTask)
        {
            this.SerialNumber = serialNumber;
            this.ServiceTask = serviceTask;
        }

        public string SerialNumber { get; private set; }

        public string ServiceTask { get; private set; }
    }
}
