/*
 * Describes a failed database read as an exception that supplies its own status message:
 * mandatory, requiring user intervention, with OK as the single option.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class DatabaseReadErrorException : DraviTecException
    {
        public DatabaseReadErrorException()
            : base()
        {
            ErrorId = 451;
        }

        /// <summary>
        /// The base copies only non-null lists, so an empty or null list leaves the matching text
        /// without parameters.
        /// </summary>
        public DatabaseReadErrorException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 451;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage message = new StatusMessage();
            message.IsUserInterventionMessage = true;
            message.AddAvailableOption(new OkOption());
            message.MessageClass = MessageClass.MandatoryMessage;

            // The three keys differ only in their suffix. The plain key gives the message, _Help
            // the help text and _Caption the caption, and each is filled from its own list.
            message.Message = new DraviTecMessage(MessageKeys.CoreEngine_DatabaseReadError.Id, MessageParameters);
            message.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_DatabaseReadError_Help.Id, HelpParameters);
            message.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_DatabaseReadError_Caption.Id, CaptionParameters);
            return message;
        }
    }
}
