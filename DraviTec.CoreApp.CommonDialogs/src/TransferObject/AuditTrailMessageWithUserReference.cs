/*
 * Extends an audit trail message with a full user name. The constructor copies the source
 * message's fields, and two properties give the log time as date and time strings in the current
 * culture for display.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using DraviTec.CoreApp.ObjectModel.AuditTrail;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    public class AuditTrailMessageWithUserReference : AuditTrailMessage
    {
     
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "JD: Need")]
        public AuditTrailMessageWithUserReference(AuditTrailMessage message, string userName)
        {
            // Fields are copied one by one; any AuditTrailMessage member not listed here keeps its
            // default value.
            this.Context = message.Context;
            this.FullUserName = userName;
            this.Id = message.Id;
            this.LogMessage = message.LogMessage;
            this.LogTime = message.LogTime;
            this.MessageId = message.MessageId;
            this.UserId = message.UserId;
        }


        private string _FullUserName;
        public string FullUserName
        {
            get { return _FullUserName; }
            set { _FullUserName = value; }
        }
          
        /// <summary>
        /// "d" is the current culture's short date pattern and "T" below is its long time pattern.
        /// </summary>
        public string LogDateString { get { return this.LogTime.ToString("d", CultureInfo.CurrentCulture); } }
        public string LogTimeString { get { return this.LogTime.ToString("T", CultureInfo.CurrentCulture); } }
    }
}
