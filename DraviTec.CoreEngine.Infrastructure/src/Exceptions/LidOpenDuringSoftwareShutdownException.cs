using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.Enums;
using DraviTec.Common.ObjectModel.Interfaces;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// Raised if the lid is open while the software shuts down.
    /// </summary>    
    /// <remarks>
    /// The messages are configured in MessagesResource.de / MessagesResource.en
    /// and in the MessageKeys.cs.
    /// </remarks>
    [Serializable()]
    public class LidOpenDuringSoftwareShutdownException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LidOpenDuringSoftwareShutdownException"/> class.
        /// </summary>
        public LidOpenDuringSoftwareShutdownException()
        {
            // Error number 500 identifies this type and is set the same way in both constructors.
            this.ErrorId = 500;
        }

        /// <summary>
        /// Generates the status message with all message types filled out.
        /// </summary>
        /// <param name="captionParameters">Parameters for the caption message.</param>
        /// <param name="messageParameters">Parameters for the message.</param>
        /// <param name="helpParameters">Parameters for the help caption.</param>
        public LidOpenDuringSoftwareShutdownException(List<string> captionParameters, List<string> messageParameters,
                                                      List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // The caller's lists are stored by the base constructor before the error number is
            // set.
            this.ErrorId = 500;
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

            // Unlike the other errors, this one offers no OK option, so the operator must either
            // move to the safety position or close immediately.
            statusMessage.IsUserInterventionMessage = true;
            // Both options must also be handled in StatusMessagePresenter.FireErrorReceived, or
            // the operator's choice will not be acted on.
            statusMessage.AddAvailableOption(new MoveToSafetyPositionOption());
            statusMessage.AddAvailableOption(new CloseImmediatelyOption());
            // This is classed as a plain error, not a software error.
            statusMessage.MessageClass = MessageClass.Error;

            // These keys follow the ShutDown_LidOpen naming rather than the class name, so the
            // resource entries must be looked up under that name.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_ShutDown_LidOpen.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_ShutDown_LidOpen_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_ShutDown_LidOpen_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
