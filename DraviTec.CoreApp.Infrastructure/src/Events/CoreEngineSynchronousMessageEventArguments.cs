using System.Threading;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// A message of the engine that waits for the operator's answer. The subscriber that shows it
    /// marks it acknowledged, fills in the selected option and sets the blocker.
    /// </summary>
    public class CoreEngineSynchronousMessageEventArguments
    {
        public CoreEngineSynchronousMessageEventArguments(StatusMessage message)
        {
            this.Message = message;
            this.Blocker = new ManualResetEvent(false);
        }

        public StatusMessage Message { get; private set; }

        public ManualResetEvent Blocker { get; private set; }

        public bool IsAcknowledged { get; set; }
    }
}
