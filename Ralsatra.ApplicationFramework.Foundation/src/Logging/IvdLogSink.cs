using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Provides support for IVD logs. This log contains all operational events that may help to reconstruct the process when unexplainable test errors happen.
    /// </summary>
    public class IvdLogSink : LogSinkBase
    {
        /// <inheritdoc/>
        public override RalsatraLogDestination LogDestination
        {
            get
            {
                // Routes this sink to the IVD destination, which is kept separate from the other
                // logs.
                return RalsatraLogDestination.IVD;
            }
        }

        /// <inheritdoc/>
        protected override LogFileFormatter CreateLogFileFormatter()
        {
            // Starts from the base formatter and changes only the user-name setting.
            LogFileFormatter logFileFormatter = base.CreateLogFileFormatter();

            // IVD lines carry the user name, so each operational event can be tied to whoever was
            // logged on.
            logFileFormatter.IncludeCurrentUserName = true;

            return logFileFormatter;
        }
    }
}
