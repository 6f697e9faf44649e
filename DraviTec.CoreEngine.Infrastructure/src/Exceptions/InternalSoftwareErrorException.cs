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
    /// Raised if an internal error occurs.
    /// </summary>    
    /// <remarks>
    /// The logic is configured in MessagesResource.de / MessagesResource.en under the ErrorTable_InternalError
    /// resource file and in the MessageKeys.cs.
    /// </remarks>
    [Serializable()]
    public class InternalSoftwareErrorException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InternalSoftwareErrorException"/> class.
        /// </summary>
        public InternalSoftwareErrorException()
        {
            // Error number 200 belongs to this type and is set the same way in both constructors.
            this.ErrorId = 200;
        }

        /// <summary>
        /// Generates the status message with all message types filled out.
        /// </summary>
        /// <param name="captionParameters">Parameters for the caption message.</param>
        /// <param name="messageParameters">Parameters for the message.</param>
        /// <param name="helpParameters">Parameters for the help caption.</param>
        public InternalSoftwareErrorException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // The caller's parameter lists are passed to the base constructor before the error
            // number is set.
            this.ErrorId = 200;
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

            // The operator must acknowledge the message, and OK is the only option offered.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            // This is classed as a software error rather than a plain error.
            statusMessage.MessageClass = MessageClass.SoftwareError;

            // Each part of the message takes its own parameter list, so the counts must match the
            // placeholders in each resource text.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_InternalSoftwareError.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_InternalSoftwareError_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_InternalSoftwareError_Caption.Id, CaptionParameters);


            return statusMessage;
        }
    }
}
