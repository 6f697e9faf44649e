using System;
using System.Collections.Generic;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Interfaces;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// exception for invalid well identifier
    /// </summary>
    [Serializable]
    public class UnknownWellIdentifierException : DraviTecException
    {
        /// <summary>
        /// Both constructors set error number 474.
        /// </summary>
        public UnknownWellIdentifierException()
            : base()
        {
            ErrorId = 474;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captionParameters">parameters for the message caption</param>
        /// <param name="messageParameters">parameters for the cause description of the message</param>
        /// <param name="helpParameters">parameters for the help description of the message</param>
        public UnknownWellIdentifierException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 474;
        }

        /// <summary>
        /// Creates a status message that can be sent to the monitor for logging and/or user interaction.
        /// </summary>
        /// <returns>the status message created by this object</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            // Outside a productive run the message needs no operator intervention and keeps the
            // default message class.
            if (RunType == DraviTec.Common.ObjectModel.Enumerations.RunType.Productive)
            {
                statusMessage.IsUserInterventionMessage = true;
                statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
                statusMessage.MessageClass = MessageClass.Error;
            }

            // Each of the three texts takes only its own parameter list; swapping lists would fill
            // the wrong placeholders.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_UnknownWellIdentifier.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_UnknownWellIdentifier_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_UnknownWellIdentifier_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
