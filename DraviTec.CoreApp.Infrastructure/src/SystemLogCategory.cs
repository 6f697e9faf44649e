namespace DraviTec.CoreApp.Infrastructure
{
    using Ralsatra.ApplicationFramework.Foundation.Logging;

    /// <summary>
    /// The log categories the application's system functions log under.
    /// </summary>
    public static class SystemLogCategory
    {
        /// <summary>Errors of a system function.</summary>
        public const RalsatraLogCategory Error = RalsatraLogCategory.Error;
    }
}
