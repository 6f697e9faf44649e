/*
 * Exception reported as an Error-class status message that requires user intervention, offering
 * only an Ok option and filling message, help and caption from the
 * CoreEngine_NoTubeForVolumeAndAdapter resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class NoTubeForVolumeAndAdapterException : DraviTecException
    {
        #region Constructors
        
        /// <summary>
        /// ErrorId 472 is set in both constructors, so it does not depend on whether parameter
        /// lists were supplied.
        /// </summary>
        public NoTubeForVolumeAndAdapterException() 
		{
            ErrorId = 472;
		}

        public NoTubeForVolumeAndAdapterException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)			
		{
            ErrorId = 472;
		}

		#endregion

        /// <summary>
        /// Each call creates a fresh StatusMessage; the message, help and caption texts are built
        /// from matching resource key ids, each combined with the corresponding MessageParameters,
        /// HelpParameters or CaptionParameters list.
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
                MessageKeys.CoreEngine_NoTubeForVolumeAndAdapter.Id,
                MessageParameters
            );
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTubeForVolumeAndAdapter_Help.Id,
                HelpParameters); 

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTubeForVolumeAndAdapter_Caption.Id, 
                CaptionParameters);

            return status;
        }
    }
}
