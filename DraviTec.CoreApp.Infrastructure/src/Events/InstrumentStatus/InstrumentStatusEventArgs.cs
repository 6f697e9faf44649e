/*
 * Payload of InstrumentStatusEvent; the state is set once, in the constructor.
 */
namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// The state the instrument is in.
    /// </summary>
    public class InstrumentStatusEventArgs
    {
        public InstrumentStatusEventArgs(DraviTec.Common.Infrastructure.InstrumentState instrumentState)
        {
            this.InstrumentState = instrumentState;
        }

        /// <summary>
        /// The private setter leaves the constructor as the only place that assigns this value.
        /// </summary>
        public DraviTec.Common.Infrastructure.InstrumentState InstrumentState { get; private set; }
    }
}
