/*
 * Exception that maps to an Error-class status message requiring user intervention, with one Ok
 * option and its three texts taken from the CoreEngine_NoTubeForVolume resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class NoTubeForVolumeException : DraviTecException
    {
        #region Constructors
        
        /// <summary>
        /// The parameterless constructor and the one that forwards caption, message and help lists
        /// to the base both set ErrorId 470.
        /// </summary>
        public NoTubeForVolumeException() 
		{
            ErrorId = 470;
		}

        public NoTubeForVolumeException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)			
		{
            ErrorId = 470;
		}

		#endregion

        /// <summary>
        /// Returns a newly built StatusMessage on each call, so changes a caller makes to it do not
        /// reach later calls; each text uses its key id with the matching parameter list.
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
                MessageKeys.CoreEngine_NoTubeForVolume.Id,
                MessageParameters
            );
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTubeForVolume_Help.Id,
                HelpParameters); 

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTubeForVolume_Caption.Id, CaptionParameters);

            return status;
        }
    }
}
