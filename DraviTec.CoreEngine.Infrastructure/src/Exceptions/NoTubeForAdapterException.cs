/*
 * Exception that becomes an Error-class status message requiring user intervention, with a single
 * Ok option and message, help and caption text looked up from the CoreEngine_NoTubeForAdapter
 * resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class NoTubeForAdapterException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Both constructors assign ErrorId 473, so the id is the same whichever constructor
        /// created the exception.
        /// </summary>
        public NoTubeForAdapterException()
        {
            ErrorId = 473;
        }

        public NoTubeForAdapterException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            ErrorId = 473;
        }

        #endregion

        /// <summary>
        /// Builds a new StatusMessage on every call; the message, help and caption each pair a
        /// resource key id with its own parameter list from the base class.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage status = new StatusMessage
            {
                IsUserInterventionMessage = true
            };
            status.AddAvailableOption(new OkOption());
            status.MessageClass = MessageClass.Error;
            status.Message = new DraviTecMessage
            (
                MessageKeys.CoreEngine_NoTubeForAdapter.Id,
                MessageParameters
            );
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTubeForAdapter_Help.Id, HelpParameters); 

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTubeForAdapter_Caption.Id, 
                CaptionParameters);

            return status;
        }
    }
}
