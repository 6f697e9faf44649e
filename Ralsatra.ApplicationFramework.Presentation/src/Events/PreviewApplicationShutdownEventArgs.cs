using System;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// Provides data for the <see cref="PreviewApplicationShutdownEvent"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711", Justification = "AB: It is intended to end this class for event args with the EventArgs suffix.")]
    public class PreviewApplicationShutdownEventArgs
    {
        public PreviewApplicationShutdownEventArgs()
        {
            // A placeholder message is set so that CancelReason is never null before a cancel.
            CancelReason = new EmptyRalsatraMessage();
        }

        /// <summary>
        /// Cancels closing the application. It must be called to set IsCancel to true,
        /// when subcribers to the PreviewApplicationShutdownEvent receive this events args object.
        /// </summary>
        /// <param name="cancelReason"></param>
        public void Cancel(RalsatraMessageBase cancelReason)
        {
            // No handler can undo a cancel; IsCanceled has no public setter, so it stays true for
            // the remaining subscribers.
            IsCanceled = true;
            // Each later Cancel overwrites the reason, so the last canceling subscriber's reason
            // is the one kept.
            CancelReason = cancelReason;
        }

        /// <summary>
        /// Identifies if a subscriber to this event wants to cancel terminating the current process.
        /// This property must be true for the application to stop the proccess and leave it open.
        /// </summary>
        public bool IsCanceled { get; private set; }

        /// <summary>
        /// Returns a reason to the user (usually in form a messaege string) as to why
        /// that user cannot close the application. If it is not null or empty, it should be
        /// shown to the user.
        /// </summary>
        public RalsatraMessageBase CancelReason { get; private set; }        
    }
}
