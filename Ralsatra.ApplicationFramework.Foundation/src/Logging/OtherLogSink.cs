namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Used for log output that has been assigned to the Other log category.
    /// </summary>
    public class OtherLogSink : LogSinkBase
    {
        /// <inheritdoc/>
        public override RalsatraLogDestination LogDestination
        {
            get
            {
                // Routes this sink to the Other destination, which collects entries assigned to
                // the Other category.
                return RalsatraLogDestination.Other;
            }
        }
    }
}
