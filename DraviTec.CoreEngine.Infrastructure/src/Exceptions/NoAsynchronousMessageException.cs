/*
 * Produces an error-class StatusMessage, acknowledged with Ok, for the no-asynchronous-message
 * error entry. Both constructors set ErrorId to that entry. The three-list constructor forwards
 * the caption, message and help parameters to the base, and GetStatusMessage reads them back when
 * it composes the texts.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.Properties;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using AvailableOption = DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class NoAsynchronousMessageException : DraviTecException
    {
        public NoAsynchronousMessageException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoAsynchronousMessage;
        }
        public NoAsynchronousMessageException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoAsynchronousMessage;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // Marked as user intervention even though the class below is ERROR, so the message
            // waits for the user's Ok.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new AvailableOption.OkOption());
            statusMessage.MessageClass = MessageClass.ERROR;
            // Message, help and caption each use their own key id, paired with the matching
            // parameter list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoAsynchronousMessage.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoAsynchronousMessage_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoAsynchronousMessage_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
