/*
 * Builds an ERROR-class StatusMessage with a single Ok option for the case where no labware is
 * assigned. Both constructors set ErrorId to the no-labware-assigned entry. The parameter lists
 * passed to the three-list constructor reach the base and are used by GetStatusMessage to fill in
 * the message, help and caption texts.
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
    public class NoLabwareAssignedException : DraviTecException
    {
        public NoLabwareAssignedException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoLabwareAssigned;
        }
        public NoLabwareAssignedException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoLabwareAssigned;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // Set together with the ERROR class, so the message is an error that still needs the
            // user's acknowledgement.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new AvailableOption.OkOption());
            statusMessage.MessageClass = MessageClass.ERROR;
            // Each text uses its own no-labware key id paired with the parameter list of the same
            // role.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoLabwareAssigned.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoLabwareAssigned_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoLabwareAssigned_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
