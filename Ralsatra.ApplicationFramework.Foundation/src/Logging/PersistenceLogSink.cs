namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Provides support for Persistence logs.
    /// </summary>
    public class PersistenceLogSink : LogSinkBase
    {
        /// <inheritdoc/>
        public override RalsatraLogDestination LogDestination
        {
            get
            {
                // Routes this sink to the Persistence destination and otherwise keeps the base
                // behavior.
                return RalsatraLogDestination.Persistence;
            }
        }
    }
}
