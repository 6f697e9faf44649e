/*
 * Payload of ActivateServiceEnvironmentCleaningTabEvent, carrying two flags.
 */
namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// The argument of the <see cref="ActivateServiceEnvironmentCleaningTabEvent" />.
    /// </summary>
    public class ActivateServiceEnvironmentCleaningTabEventArgs
    {
        public ActivateServiceEnvironmentCleaningTabEventArgs(bool isServiceEnvironmentActive)
        {
            this.IsServiceEnvironmentActive = isServiceEnvironmentActive;
        }

        public bool IsServiceEnvironmentActive { get; set; }

        /// <summary>
        /// The constructor does not set this flag, so it stays false unless the publisher assigns
        /// it after construction.
        /// </summary>
        public bool MoveToCleaning { get; set; }
    }
}
