using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a serial error occured during the communication.
    /// </summary>
    [Serializable]
    public class SerialErrorException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public SerialErrorException()
        {
            // Set the default values
            ErrorId = 151;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public SerialErrorException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            // Set the default values
            ErrorId = 151;
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // A serial link failure becomes a message the operator must answer before the engine
            // goes on.
            var result = new StatusMessage();

            // Communication with the instrument has failed, so the engine waits for the operator.
            result.IsUserInterventionMessage = true;
            // Only OK is offered; there is no retry or resume option.
            result.AddAvailableOption(new OkOption());
            // InstrumentError class, since the fault lies in the link to the instrument.
            result.MessageClass = MessageClass.InstrumentError;

            // Error id 151 is set by both constructors; message parameters can carry details of
            // the failed exchange.
            result.Message = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationError.Id, MessageParameters);
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationError_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_SerialCommunicationError_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
