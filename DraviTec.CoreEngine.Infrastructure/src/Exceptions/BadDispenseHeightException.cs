/*
 * Signals a bad dispense height as a DraviTecException whose status message is mandatory, requires
 * user intervention and offers only OK.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class BadDispenseHeightException : DraviTecException
    {
        public BadDispenseHeightException()
            : base()
        {
            ErrorId = 252;
        }

        /// <summary>
        /// Passing null for any list is allowed; the base skips it, and that text is filled with no
        /// parameters.
        /// </summary>
        public BadDispenseHeightException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 252;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();
            statusMessage.IsUserInterventionMessage = true;
            // With OK as the sole option, the user's only reply is to acknowledge.
            statusMessage.AddAvailableOption(new OkOption());
            statusMessage.MessageClass = MessageClass.MandatoryMessage;

            // The message, help and caption texts are each tied to a key's Id and to the parameter
            // list of the same kind.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_BadDispenseHeight.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_BadDispenseHeight_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_BadDispenseHeight_Caption.Id, CaptionParameters);
            return statusMessage;
        }
    }
}
