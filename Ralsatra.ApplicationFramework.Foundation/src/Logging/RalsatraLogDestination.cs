/*
 * Names the log file destinations, from the main and error logs through to WPF trace output.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// Log file destinations
    /// </summary>
    public enum RalsatraLogDestination
    {
        Main,
        Error,
        IVD,
        Hardware,
        Other,
        Persistence,
        Service,
        User,
        Presentation,
        WpfTrace
    }
}
