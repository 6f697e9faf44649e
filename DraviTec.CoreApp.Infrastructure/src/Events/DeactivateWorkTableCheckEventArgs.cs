/*
 * Payload of the work-table deactivation check: two flags and a message, all with public setters,
 * so handlers may change them while the event is delivered.
 */
namespace DraviTec.CoreApp.Infrastructure.Events
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The argument of the <see cref="DeactivateWorkTableCheckEvent" />.
    /// </summary>
    public class DeactivateWorkTableCheckEventArgs
    {
        /// <summary>
        /// Leaves IsApplicationExiting at its default of false.
        /// </summary>
        public DeactivateWorkTableCheckEventArgs(bool isCancelWorkTablePlan)
        {
            this.IsCancelWorkTablePlan = isCancelWorkTablePlan;
        }

        public DeactivateWorkTableCheckEventArgs(bool isCancelWorkTablePlan, bool isApplicationExiting)
        {
            this.IsCancelWorkTablePlan = isCancelWorkTablePlan;
            this.IsApplicationExiting = isApplicationExiting;
        }

        public bool IsCancelWorkTablePlan { get; set; }

        public bool IsApplicationExiting { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it stays null until some code assigns a message.
        /// </summary>
        public RalsatraMessage ConfirmApplicationExitMessage { get; set; }
    }
}
