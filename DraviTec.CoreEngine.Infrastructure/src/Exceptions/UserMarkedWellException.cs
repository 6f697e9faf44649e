/*
 * Raises a marked-well condition as an optional status message that offers the user three ways to
 * continue instead of the OK-only mandatory form. It takes its text keys from Messages rather than
 * ErrorMessages.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class UserMarkedWellException : DraviTecException
    {
        public UserMarkedWellException()
            : base()
        {
            // The id is fixed in both constructors, so it does not depend on how the exception was
            // created.
            ErrorId = 500;
        }

        public UserMarkedWellException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 500;
        }

        public override StatusMessage GetStatusMessage()
        {
            StatusMessage message = new StatusMessage();
            message.IsUserInterventionMessage = true;
            // Unlike the other exceptions here, the user chooses among three options rather than
            // just confirming, and the options are added in the order proceed, stop run, redo
            // vacuum.
            message.AddAvailableOption(new ProceedOption());
            message.AddAvailableOption(new StopRunOption());            
            message.AddAvailableOption(new RedoVacuumOption());
            message.MessageClass = MessageClass.OptionalMessage;


            message.Message = new DraviTecMessage(MessageKeys.CoreEngine_MarkedWell.Id, MessageParameters);
            message.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_MarkedWell_Help.Id, HelpParameters);
            // The caption key ends in _Capt, not _Caption as in the error keys.
            message.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_MarkedWell_Capt.Id, CaptionParameters);
            return message;
        }
    }
}
