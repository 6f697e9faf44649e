namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Provides support for Hardware logs.
    /// </summary>
    public class HardwareLogSink : LogSinkBase
    {
        /// <inheritdoc/>
        public override RalsatraLogDestination LogDestination
        {
            get
            {
                // Routes this sink to the Hardware destination and otherwise keeps the base
                // behavior.
                return RalsatraLogDestination.Hardware;
            }
        }
    }
}
