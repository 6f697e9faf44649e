/*
 * Payload of the deactivate-run check, holding two flags whose setters are public, so any
 * subscriber can change them after the event is raised.
 */
namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="DeactivateRunCheckEvent" />.
    /// </summary>
    public class DeactivateRunCheckEventArgs
    {
        /// <summary>
        /// Leaves IsApplicationExiting at its default of false.
        /// </summary>
        public DeactivateRunCheckEventArgs(bool isDeactivateRun)
        {
            this.IsDeactivateRun = isDeactivateRun;
        }

        public DeactivateRunCheckEventArgs(bool isDeactivateRun, bool isApplicationExiting)
        {
            this.IsDeactivateRun = isDeactivateRun;
            this.IsApplicationExiting = isApplicationExiting;
        }

        public bool IsDeactivateRun { get; set; }

        public bool IsApplicationExiting { get; set; }
    }
}
