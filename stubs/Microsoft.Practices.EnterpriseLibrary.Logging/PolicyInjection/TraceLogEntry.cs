// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.PolicyInjection.TraceLogEntry
// (not served): a log entry that also carries the traced call's type, method and return value.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.PolicyInjection
{
    /// <summary>
    /// A log entry for a traced method call.
    /// </summary>
    [Serializable]
    public class TraceLogEntry : LogEntry
    {
        /// <summary>Gets or sets the name of the called type.</summary>
        public string TypeName { get; set; }

        /// <summary>Gets or sets the name of the called method.</summary>
        public string MethodName { get; set; }

        /// <summary>Gets or sets the return value, as text.</summary>
        public string ReturnValue { get; set; }
    }
}
