/*
 * Builds the status message for a tube with no adapter: the user must intervene, and Ok is the
 * only choice. Both constructors set ErrorId to the no-adapter entry. The longer constructor also
 * forwards the caption, message and help parameters to the base for use by GetStatusMessage.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.Properties;

using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using AvailableOption = DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class NoAdapterForTubeException : DraviTecException
    {
        public NoAdapterForTubeException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoAdapterForTube;
        }
        public NoAdapterForTubeException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoAdapterForTube;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Only Ok is offered. Unlike the lid-open and liquid-level messages, there is no
            // retry, resume or stop choice.
            statusMessage.AddAvailableOption(new AvailableOption.OkOption());
            // Classed as USER_INTERVENTION_REQUIRED, not ERROR as in the mix-volume case, even
            // though the single option is the same.
            statusMessage.MessageClass = MessageClass.USER_INTERVENTION_REQUIRED;
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoAdapterForTube.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoAdapterForTube_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoAdapterForTube_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
