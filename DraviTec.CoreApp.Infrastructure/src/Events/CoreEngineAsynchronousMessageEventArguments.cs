using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// A message of the engine that is only shown; the engine does not wait for it.
    /// </summary>
    public class CoreEngineAsynchronousMessageEventArguments
    {
        public CoreEngineAsynchronousMessageEventArguments(StatusMessage message)
        {
            this.Message = message;
        }

        public StatusMessage Message { get; private set; }
    }
}
