/*
 * Builds the StatusMessage for a missing database connection: an ERROR-class message that the user
 * dismisses with a single Ok option. Both constructors set ErrorId to the same
 * no-database-connection entry. Only the three-list constructor supplies the caption, message and
 * help parameters, which GetStatusMessage passes into the three texts.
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
    public class NoDatabaseConnectionException : DraviTecException
    {
        public NoDatabaseConnectionException() 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoDatabaseConnection;
        }
        public NoDatabaseConnectionException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters) 
        {
            ErrorId = ResourcesProperties.ErrorMessages_CoreEngine_NoDatabaseConnection;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Ok is the only option, so no retry or stop choice is offered from this message.
            statusMessage.AddAvailableOption(new AvailableOption.OkOption());
            statusMessage.MessageClass = MessageClass.ERROR;
            // Each text combines its key id with the parameter list of the same role, for example
            // CaptionParameters with the caption key.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoDatabaseConnection.Id, MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoDatabaseConnection_Help.Id, HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoDatabaseConnection_Caption.Id, CaptionParameters);

            return statusMessage;
        }
    }
}
