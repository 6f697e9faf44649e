namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    public enum ProcessStepStatus
    {
        /// <summary>
        /// Zero makes Unknown the default for any unset status; Ok is 1 and Failed is 2.
        /// </summary>
        Unknown = 0,
        Ok,
        Failed
    }
}
