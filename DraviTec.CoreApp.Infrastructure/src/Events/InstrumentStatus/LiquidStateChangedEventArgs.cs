using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus
{
    /// <summary>
    /// The argument of the <see cref="LiquidStateChangedEvent" />.
    /// </summary>
    public class LiquidStateChangedEventArgs
    {
        public LiquidInformation LiquidInformation { get; set; }
    }
}
