namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Provides support for Presentation logs.
    /// </summary>
    public class PresentationLogSink : LogSinkBase
    {
        /// <inheritdoc/>
        public override RalsatraLogDestination LogDestination
        {
            get
            {
                // Routes this sink to the Presentation destination and otherwise keeps the base
                // behavior.
                return RalsatraLogDestination.Presentation;
            }
        }
    }
}
