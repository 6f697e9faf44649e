/*
 * Exception surfaced as a Warning-class status message that needs user intervention and offers
 * only Ok, with texts from the CoreEngine_NoVolumeCalibration resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class NoVolumeCalibrationException : DraviTecException
    {

        #region Constructors
        
        /// <summary>
        /// Both constructors set ErrorId 476, so the id is the same whichever constructor is used.
        /// </summary>
        public NoVolumeCalibrationException()
		{
            ErrorId = 476;
		}

        public NoVolumeCalibrationException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
		{
            ErrorId = 476;
		}

		#endregion

        /// <summary>
        /// This status is classed Warning rather than Error; MessageKeys resolves through the
        /// static import of ErrorMessages, and each of the three texts pairs a key id with its own
        /// parameter list on a StatusMessage built fresh for every call.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage status = new StatusMessage
            {
                IsUserInterventionMessage = true
            };
            status.AddAvailableOption(new OkOption());
            status.MessageClass = MessageClass.Warning;
            status.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoVolumeCalibration.Id, MessageParameters);

            status.HelpMessage = new DraviTecMessage
            (
                MessageKeys.CoreEngine_NoVolumeCalibration_Help.Id,
                HelpParameters
            );
            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoVolumeCalibration_Caption.Id,
                CaptionParameters);

            return status;
        }
    }
}
