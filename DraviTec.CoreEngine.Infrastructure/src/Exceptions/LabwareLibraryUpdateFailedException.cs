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
    /// Raised when the update of the labware library fails.
    /// </summary>    
    /// <remarks>
    /// The messages are configured in MessagesResource.de / MessagesResource.en
    /// and in the MessageKeys.cs.
    /// </remarks>
    [Serializable()]
    public class LabwareLibraryUpdateFailedException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LabwareLibraryUpdateFailedException"/> class.
        /// </summary>
        public LabwareLibraryUpdateFailedException()
        {
            // Error number 478 identifies this type and is set the same way in both constructors.
            this.ErrorId = 478;
        }

        /// <summary>
        /// Generates the status message with all message types filled out.
        /// </summary>
        /// <param name="captionParameters">Parameters for the caption message.</param>
        /// <param name="messageParameters">Parameters for the message.</param>
        /// <param name="helpParameters">Parameters for the help caption.</param>
        public LabwareLibraryUpdateFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // The caller's lists are stored by the base constructor before the error number is
            // set.
            this.ErrorId = 478;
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

            // The operator must acknowledge the failure with OK, the only option offered.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            // This is classed as a software error, and any new option must also be handled in
            // StatusMessagePresenter.FireErrorReceived.
            statusMessage.MessageClass = MessageClass.SoftwareError;

            // Each part of the message takes its own parameter list, so each list must match the
            // placeholders of its resource text.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_LabwareLibraryUpdateFailed.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_LabwareLibraryUpdateFailed_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_LabwareLibraryUpdateFailed_Caption.Id, CaptionParameters);
            
                      
            return statusMessage;
        }
    }
}
