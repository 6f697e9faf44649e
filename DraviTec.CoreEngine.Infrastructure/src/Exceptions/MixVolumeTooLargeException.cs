/*
 * Maps a too-large mix volume to an error-class StatusMessage whose only option is Ok. Both
 * constructors set ErrorId. When the three parameter lists are supplied they go to the base, and
 * they are read back to fill in the message, help and caption.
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
    public class MixVolumeTooLargeException : DraviTecException
    {
        public MixVolumeTooLargeException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_MixVolumeTooLarge;
        }
        public MixVolumeTooLargeException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_MixVolumeTooLarge;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new AvailableOption.OkOption());
            // Classed as ERROR instead of USER_INTERVENTION_REQUIRED. IsUserInterventionMessage is
            // still set above, so the user has to acknowledge the message with Ok.
            statusMessage.MessageClass = MessageClass.ERROR;
            // Each text pairs this condition's key id with the parameter list for the same role,
            // for example HelpParameters with the help key.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_MixVolumeTooLarge.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_MixVolumeTooLarge_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_MixVolumeTooLarge_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
