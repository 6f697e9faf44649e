// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.RollInterval
// (not served): the time after which a rolling file listener starts a new file.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>
    /// The time after which a rolling listener starts a new file.
    /// </summary>
    public enum RollInterval
    {
        /// <summary>No time-based roll: the file rolls on size only.</summary>
        None,
    }
}
