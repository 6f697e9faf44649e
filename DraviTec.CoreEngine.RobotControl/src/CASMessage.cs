using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Ralsatra.ApplicationFramework.Internationalization;
using static DraviTec.CoreEngine.Infrastructure.RobotState;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Ralsatra.ApplicationFramework.Foundation.Logging;

namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// A CAS message is a collection of packets sent to the instrument which is identified unambiguously by packet id.
    /// </summary>
    public class CASMessage : IDisposable
    {
        #region fields
        /// <summary>
        /// Unique identifier of this CAS message.
        /// </summary>
        private int packetId;
        /// <summary>
        /// Command of the CAS Message to send.
        /// </summary>
        private byte command;
        /// <summary>
        /// Number of expected replies.
        /// </summary>
        private int expectedNumberOfReplies;
        private int numberOfReceivedReplies;
        private byte[] feedback;
        private int errorNumber1;
        private int errorNumber2;
        private byte[] packetData2;
        private byte[] packetData1;
        private AutoResetEvent firstReplyDone;
        private AutoResetEvent secondReplyDone;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="CASMessage"/> class.
        /// </summary>
        /// <param name="expectedNumberOfReplies">
        /// Expected number of receives replies.
        /// </param>
        public CASMessage(int expectedNumberOfReplies)
        {

            // This counts down as replies arrive, so OutstandingReplies reports the replies still
            // missing, not the number passed in. For example, with 2 expected, one reply leaves
            // OutstandingReplies at 1 and ReceivedReplies at 1.
            this.expectedNumberOfReplies = expectedNumberOfReplies;
            this.numberOfReceivedReplies = 0;
            // Both events start unsignalled. Each Set releases one waiting thread and then resets
            // automatically, so only one waiter is released per signal.
            this.firstReplyDone = new AutoResetEvent(false);
            this.secondReplyDone = new AutoResetEvent(false);
            isDisposed = false;
        }

        #region properties

        /// <summary>
        /// Gets the number of expected replies.
        /// </summary>
        public int OutstandingReplies
        {
            // Decremented by ReceivedReply, so this drops to 0 once all expected replies have
            // arrived.
            get { return this.expectedNumberOfReplies; }
        }

        /// <summary>
        /// Gets the number of received replies.
        /// </summary>
        public int ReceivedReplies
        {
            get { return this.numberOfReceivedReplies; }
        }

        /// <summary>
        /// Gets or sets the Command for the Instrument.
        /// </summary>
        public byte Command
        {
            get { return this.command; }
            set { this.command = value; }
        }

        /// <summary>
        /// Gets or sets replied packets
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "dv: Array of packet is needed for the processing the packets.")]
        public byte[] Feedback
        {
            get { return this.feedback; }
            set { this.feedback = value; }
        }

        /// <summary>
        /// Gets or sets error number of the command.
        /// </summary>
        public int ErrorNumber1
        {
            get { return this.errorNumber1; }
            set { this.errorNumber1 = value; }
        }

        /// <summary>
        /// Gets or sets error number of the command.
        /// </summary>
        public int ErrorNumber2
        {
            get { return this.errorNumber2; }
            set { this.errorNumber2 = value; }
        }

        /// <summary>
        /// Gets or sets the id of the command.
        /// </summary>
        public int PacketId
        {
            get { return this.packetId; }
            set { this.packetId = value; }
        }

        /// <summary>
        /// Gets or sets replied packets
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "dv:Array of packet is needed for the processing the packets.")]
        public byte[] PacketData2
        {
            get { return this.packetData2; }
            set { this.packetData2 = value; }
        }

        /// <summary>
        /// Gets or sets replied packets
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "dv:Array of packet is needed for the processing the packets.")]
        public byte[] PacketData1
        {
            get { return this.packetData1; }
            set { this.packetData1 = value; }
        }

        /// <summary>
        /// Gets the event object for the first reply.
        /// </summary>
        public AutoResetEvent FirstReplyDone
        {
            get { return this.firstReplyDone; }
        }

        /// <summary>
        /// Gets the event object for the second reply.
        /// </summary>
        public AutoResetEvent SecondReplyDone
        {
            get { return this.secondReplyDone; }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Used by the CAS communication thread to notify the CAS message about a received reply
        /// </summary>
        /// <param name="errorNumber">Received error number</param>
        /// <param name="packetData">Received packet data</param>
        public void ReceivedReply(int errorNumber, byte[] packetData)
        {
            // Check whether this is the first or second reply which has not yet been received
            if (numberOfReceivedReplies == 0)
            {
                ErrorNumber1 = errorNumber;
                PacketData1 = packetData;
            }
            else
            {
                if (numberOfReceivedReplies == 1)
                {
                    ErrorNumber2 = errorNumber;
                    PacketData2 = packetData;
                }
                else
                {
                    // Replies beyond the second are only logged and their data is dropped. The
                    // logged value is the 1-based index of the surplus reply, for example 3.
                    MonitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.DeviceInformation, new RalsatraMessage(Resources.LogMessages.MessageKeys.SerialCommunication_tooManyReplies, numberOfReceivedReplies + 1));
                }
            }

            // The counters move even for a surplus reply. expectedNumberOfReplies can go below
            // zero, so the completion check below fires at most once.
            this.numberOfReceivedReplies++;
            this.expectedNumberOfReplies--;

            // If all replies have been received, notify the CAS message
            if (this.expectedNumberOfReplies == 0)
            {
                // This signals that all expected replies have arrived, not that a second reply
                // came. With 1 expected, the first reply sets both events. With 0 expected, the
                // first reply makes the count -1 and this event is never set.
                this.secondReplyDone.Set();
            }

            // If this is the first reply, notify this reply
            if (numberOfReceivedReplies == 1)
            {
                // Set only on the very first reply, whatever the expected count.
                this.firstReplyDone.Set();
            }
        }
        #endregion methods

        #region IDisposable Members
        /// <summary>
        /// Implementation of IDisposable pattern.
        /// Standard implementation of Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implementation of IDisposable pattern.
        /// if disposing = true, all managed and unmanaged resources can be disposed
        /// otherwise only unmanaged resources can be released
        /// </summary>
        /// <param name="disposing">(bool) if disposing = true, managed objects are disposed as well
        /// if disposing = false, only unmanaged resources are released</param>
        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls are no-ops.
            if (!isDisposed)
            {
                // The events are released only on an explicit Dispose; the finalizer path leaves
                // them alone.
                if (disposing)
                {
                    if (this.firstReplyDone != null)
                    {
                        this.firstReplyDone.Dispose();
                        // After Dispose, FirstReplyDone and SecondReplyDone return null.
                        this.firstReplyDone = null;
                    }

                    if (this.secondReplyDone != null)
                    {
                        this.secondReplyDone.Dispose();
                        this.secondReplyDone = null;
                    }
                }
                isDisposed = true;
            }
        }

        /// <summary>
        /// Destructor frees resources by call Dispose(false).
        /// </summary>
        ~CASMessage()
        {
            Dispose(false);
        }

        #endregion // IDisposable Members


        #region Variables

        // Flag: Has Dispose already been called?
        private Boolean isDisposed;
        #endregion //Variable

    }
}
