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
    /// Raised when volume of sample or reagent is not sufficient for planned experiment.
    /// </summary>    
    /// <remarks>
    /// The logic is configured in MessagesResource.de / MessagesResource.en under the ErrorTable_InsufficientVolume
    /// resource file and in the MessageKeys.cs.
    /// </remarks>
    [Serializable()]
    public class InsufficientVolumeException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InsufficientVolumeException"/> class.
        /// </summary>
        public InsufficientVolumeException()
        {
            // Each exception type carries a fixed error number, so 424 must stay the same in both
            // constructors to keep this error identifiable.
            this.ErrorId = 424;
        }

        /// <summary>
        /// Generates the status message with all message types filled out.
        /// </summary>
        /// <param name="captionParameters">Parameters for the caption message.</param>
        /// <param name="messageParameters">Parameters for the message.</param>
        /// <param name="helpParameters">Parameters for the help caption.</param>
        public InsufficientVolumeException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // The base constructor stores the three parameter lists first, and this constructor
            // then sets the same error number as the parameterless one.
            this.ErrorId = 424;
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

            // The message asks for the operator to act, and OK is the only choice offered.
            statusMessage.IsUserInterventionMessage = true;
            // Any option added here must also be handled in
            // StatusMessagePresenter.FireErrorReceived, as the remarks above require.
            statusMessage.AddAvailableOption(new OkOption());
            statusMessage.MessageClass = MessageClass.Error;


            // Message, help and caption each use their own key and are filled from their own
            // parameter list, so each list must match the placeholders of its resource text.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_InsufficientVolume.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_InsufficientVolume_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_InsufficientVolume_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
