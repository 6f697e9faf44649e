/*
 * A serializable record of one audit trail entry: its text, time, message id, user id and an
 * integer context, on the shared object model base.
 */
namespace DraviTec.CoreEngine.ObjectModel.AuditTrail
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A message of the audit trail.
    /// </summary>
    [Serializable]
    public class AuditTrailMessage : ObjectModelBase
    {
        public string LogMessage { get; set; }

        public DateTime LogTime { get; set; }

        public int MessageId { get; set; }

        public string UserId { get; set; }

        public int Context { get; set; }
    }
}
