using System;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.Common.ObjectModel
{
    /// <summary>
    /// represents lidstate
    /// </summary>
    public class LidState
    {
        /// <summary>
        /// get/set timestamp
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeStamp", Justification = "Needed.")]
        public DateTime TimeStamp
        {
            // LidState carries no contract attributes. Its members are independent, and nothing
            // keeps IsLidOpen consistent with StatusMessage or TimeStamp.
            get;
            set;
        }

        /// <summary>
        /// get/set status message
        /// </summary>
        public StatusMessage StatusMessage
        {
            get;
            set;
        }

        /// <summary>
        /// get/set is lid is open
        /// </summary>
        public bool IsLidOpen
        {
            // The lid flag is stored as given, with no link to the timestamp.
            get;
            set;
        }
    }
}
