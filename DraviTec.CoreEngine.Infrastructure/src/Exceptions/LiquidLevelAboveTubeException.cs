/*
 * Maps a liquid-level-above-tube condition to a user-intervention StatusMessage that offers Retry,
 * Ignore and StopRun. Both constructors set ErrorId to the matching error entry. The three-list
 * constructor forwards the caption, message and help parameters to the base. GetStatusMessage then
 * reads the inherited parameter properties to fill in the three texts.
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
    public class LiquidLevelAboveTubeException : DraviTecException
    {
        public LiquidLevelAboveTubeException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_LLAboveTube;
        }
        public LiquidLevelAboveTubeException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_LLAboveTube;
        }

        /// <summary>
        /// Creates a new StatusMessage on each call, so changing one returned message does not
        /// affect later ones.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // The three choices are added in this order. Unlike the lid-open messages, no lid-open
            // or warning flag is set, so only MessageClass and IsUserInterventionMessage mark this
            // message as needing the user.
            statusMessage.AddAvailableOption(new AvailableOption.RetryOption());
            statusMessage.AddAvailableOption(new AvailableOption.IgnoreOption());
            statusMessage.AddAvailableOption(new AvailableOption.StopRunOption());
            statusMessage.MessageClass = MessageClass.USER_INTERVENTION_REQUIRED;
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_LLAboveTube.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_LLAboveTube_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_LLAboveTube_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
