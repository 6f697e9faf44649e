namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    public enum ProcessStepStatus
    {
        /// <summary>
        /// Zero makes Unknown the default for any unset status; Ok is 1 and Failed is 2.
        /// </summary>
        Unknown = 0,
        Ok,
        Failed,

        /// <summary>
        /// Names callers use for a step that ended well or not; they share the values above.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        Completed = Ok,

        [System.Xml.Serialization.XmlIgnore]
        Aborted = Failed
    }
}
