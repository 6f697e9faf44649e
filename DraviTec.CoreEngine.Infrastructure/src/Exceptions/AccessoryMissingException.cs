/*
 * Reports a missing accessory as a mandatory, OK-only status message, built from the error id and
 * parameter lists held by the DraviTecException base.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class AccessoryMissingException : DraviTecException
    {
        public AccessoryMissingException()
            : base()
        {
            // The id is assigned after the base constructor runs, so it overwrites the default of
            // zero.
            ErrorId = 205;
        }

        public AccessoryMissingException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 205;
        }

        /// <summary>
        /// The caption, message and help texts each take their own parameter list. If this is
        /// reached through the base overload with extra lists, those lists are appended first and
        /// stay appended.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage message = new StatusMessage();
            message.IsUserInterventionMessage = true;
            message.AddAvailableOption(new OkOption());
            message.MessageClass = MessageClass.MandatoryMessage;


            message.Message = new DraviTecMessage(MessageKeys.CoreEngine_AccessoryMissing.Id, MessageParameters);
            message.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_AccessoryMissing_Help.Id, HelpParameters);
            message.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_AccessoryMissing_Caption.Id, CaptionParameters);
            return message;
        }
    }
}
