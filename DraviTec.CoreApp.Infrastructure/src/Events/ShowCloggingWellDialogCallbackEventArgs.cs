using System.Threading;
using DraviTec.Common.Infrastructure;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The clogged wells the engine reports; the run waits until the subscriber has written the
    /// operator's answer into <see cref="CloggingWellDialogTO"/> and set the blocker.
    /// </summary>
    public class ShowCloggingWellDialogCallbackEventArgs
    {
        public CloggingWellDialogTO CloggingWellDialogTO { get; set; }

        public ManualResetEvent Blocker { get; set; }
    }
}
