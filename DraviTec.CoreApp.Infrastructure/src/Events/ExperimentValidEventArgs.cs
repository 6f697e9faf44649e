/*
 * Collects results gathered during the experiment validity check.
 */
using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="ExperimentValidEvent" />.
    /// </summary>
    public class ExperimentValidEventArgs
    {
        /// <summary>
        /// Created empty for each instance and has no public setter, so subscribers add entries to
        /// this one list rather than replace it.
        /// </summary>
        public List<string> UnsavedDialogList { get; private set; } = new List<string>();

        public RalsatraMessage CloseApplicationMessage { get; set; }
    }
}
