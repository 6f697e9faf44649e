// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.RollFileExistsBehavior
// (not served): what a rolling file listener does when the file it rolls to already exists.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>
    /// What a rolling listener does when the archive file name is taken.
    /// </summary>
    public enum RollFileExistsBehavior
    {
        /// <summary>The existing file is overwritten.</summary>
        Overwrite,

        /// <summary>A sequence number is added to the new file's name.</summary>
        Increment,
    }
}
