using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.Enums;
using DraviTec.Common.ObjectModel.Interfaces;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// Raised when axis reports invalid reading of the current position.
    /// </summary>    
    /// <remarks>
    /// The logic is configured in MessagesResource.de / MessagesResource.en under the ErrorTable_InvalidAxisPositionReading
    /// resource file and in the MessageKeys.cs.
    /// </remarks>
    [Serializable()]
    public class InvalidAxisPositionReadingException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidAxisPositionReadingException"/> class.
        /// </summary>
        public InvalidAxisPositionReadingException()
        {
            // Error number 203 is shared by both constructors and identifies this type.
            this.ErrorId = 203;
        }

        /// <summary>
        /// Generates the status message with all message types filled out.
        /// </summary>
        /// <param name="captionParameters">Parameters for the caption message.</param>
        /// <param name="messageParameters">Parameters for the message.</param>
        /// <param name="helpParameters">Parameters for the help caption.</param>
        public InvalidAxisPositionReadingException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // The caller's lists are stored by the base constructor, and the overload further down
            // can add more parameters to them later.
            this.ErrorId = 203;
        }

        /// <summary>
        /// Gets the status message and fill out the structure.
        /// </summary>
        /// <returns>Returns a StatusMessage instance.</returns>
        /// <value>Returns a StatusMessage instance.</value>
        /// <remarks>
        /// Attention: All options configured here must in the proceeding call chain must be configured in StatusMessagePresenter.FireErrorReceived.
        /// </remarks>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            // This is classed as a software error, and the operator can only acknowledge it with
            // OK.
            statusMessage.MessageClass = MessageClass.SoftwareError;

            // since we don't know, which axis this may fail, we print the messages with the axis specific parameters.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_InvalidAxisPositionReading.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_InvalidAxisPositionReading_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_InvalidAxisPositionReading_Caption.Id, CaptionParameters);

            return statusMessage;

        }

        /// <summary>
        /// Gets the status message and fill out the structure.
        /// </summary>
        /// <param name="captionParameters"></param>
        /// <param name="messageParameters"></param>
        /// <param name="helpParameters"></param>
        /// <returns>Returns a StatusMessage instance.</returns>
        /// <value>Returns a StatusMessage instance.</value>
        public override StatusMessage GetStatusMessage(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
        {
            // The given parameters are appended to the lists already stored, not put in their
            // place, so calling this twice builds up duplicate entries and shifts the placeholder
            // positions.
            this.CaptionParameters.AddRange(captionParameters);
            this.MessageParameters.AddRange(messageParameters);
            this.HelpParameters.AddRange(helpParameters);

            // The message is built after appending so that it uses the combined lists.
            return GetStatusMessage();
        }

    }
}
