/*
 * Payload of ActivateServiceEnvironmentTabEvent with one flag, given to the constructor.
 */
namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// The argument of the <see cref="ActivateServiceEnvironmentTabEvent" />.
    /// </summary>
    public class ActivateServiceEnvironmentTabEventArgs
    {
        public ActivateServiceEnvironmentTabEventArgs(bool isServiceEnvironmentActive)
        {
            this.IsServiceEnvironmentActive = isServiceEnvironmentActive;
        }

        /// <summary>
        /// The setter is public, so the flag can still change after construction.
        /// </summary>
        public bool IsServiceEnvironmentActive { get; set; }
    }
}
