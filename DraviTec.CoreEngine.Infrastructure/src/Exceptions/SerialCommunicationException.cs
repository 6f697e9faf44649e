namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Exception if the serial communication with the instrument fails.
    /// </summary>
    [Serializable]
    public class SerialCommunicationException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerialCommunicationException"/> class.
        /// </summary>
        public SerialCommunicationException()
            : base()
        {
            this.ErrorId = 151;
        }

        /// <summary>
        /// Gets the status message of this exception: the operator acknowledges the failed
        /// communication.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            statusMessage.MessageClass = MessageClass.Error;

            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationError.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationError_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationError_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
