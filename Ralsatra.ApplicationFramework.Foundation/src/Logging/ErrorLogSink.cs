namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Provides support for Error logs. All messages shown on the user interface will be added to this log.
    /// </summary>
    public class ErrorLogSink : LogSinkBase
    {
        /// <inheritdoc/>
        public override RalsatraLogDestination LogDestination
        {
            get
            {
                // Routes this sink to the Error destination, so it receives the entries meant for
                // the error log.
                return RalsatraLogDestination.Error;
            }
        }
    }
}
