namespace DraviTec.CoreApp.ObjectModel.AuditTrail
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A message the application writes to the audit trail.
    /// </summary>
    [Serializable]
    public class AuditTrailMessage : ObjectModelBase
    {
        public string LogMessage { get; set; }

        public DateTime LogTime { get; set; }

        public int MessageId { get; set; }

        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the context of the message (one of <see cref="AuditTrailContext"/>).
        /// </summary>
        public int Context { get; set; }
    }
}
