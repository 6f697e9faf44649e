namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Provides support for Main logs.
    /// </summary>
    public class MainLogSink : LogSinkBase
    {
        /// <inheritdoc/>
        public override RalsatraLogDestination LogDestination
        {
            get
            {
                // Routes this sink to the Main destination and otherwise keeps the base behavior.
                return RalsatraLogDestination.Main;
            }
        }
    }
}
