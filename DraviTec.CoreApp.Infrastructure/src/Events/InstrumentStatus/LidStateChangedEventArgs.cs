using DraviTec.Common.ObjectModel;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// The lid state the engine reports.
    /// </summary>
    public class LidStateChangedEventArgs
    {
        public LidState LidException { get; set; }
    }
}
