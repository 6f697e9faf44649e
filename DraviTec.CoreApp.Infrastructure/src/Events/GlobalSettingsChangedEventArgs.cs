/*
 * Payload carrying the instrument type for the settings-changed event; the constructor fixes the
 * value and subscribers can only read it.
 */
using DraviTec.Common.Infrastructure;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="GlobalSettingsChangedEvent" />.
    /// </summary>
    public class GlobalSettingsChangedEventArgs
    {
        public GlobalSettingsChangedEventArgs(InstrumentType instrumentType)
        {
            this.InstrumentType = instrumentType;
        }

        public InstrumentType InstrumentType { get; private set; }
    }
}
