/*
 * Turns a connection failure into a mandatory user-intervention status message. The error id is
 * fixed by the constructors, and the texts are resolved from keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class ConnectionFailureException : DraviTecException
    {
        public ConnectionFailureException()
            : base()
        {
            ErrorId = 206;
        }

        /// <summary>
        /// The parameter lists are copied into the base's own lists, so later changes to the
        /// caller's lists do not reach the exception.
        /// </summary>
        public ConnectionFailureException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 206;
        }

        /// <summary>
        /// Each call returns a new StatusMessage, so a caller may change the result without
        /// touching later results.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage message = new StatusMessage();
            message.IsUserInterventionMessage = true;
            message.AddAvailableOption(new OkOption());
            message.MessageClass = MessageClass.MandatoryMessage;


            message.Message = new DraviTecMessage(MessageKeys.CoreEngine_ConnectionFailure.Id, MessageParameters);
            message.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_ConnectionFailure_Help.Id, HelpParameters);
            message.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_ConnectionFailure_Caption.Id, CaptionParameters);
            return message;
        }
    }
}
