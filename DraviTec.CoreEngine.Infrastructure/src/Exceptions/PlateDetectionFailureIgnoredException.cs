/*
 * Exception surfaced as an Info-class status message needing user intervention, with resume and
 * stop run options and texts from the CoreEngine_PlateDetectionFailureIgnored resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class PlateDetectionFailureIgnoredException : DraviTecException
    {
        #region Constructors
        
        /// <summary>
        /// Both constructors assign ErrorId 265, whether or not parameter lists are passed to the
        /// base.
        /// </summary>
        public PlateDetectionFailureIgnoredException() 
		{
            ErrorId = 265;
		}

        public PlateDetectionFailureIgnoredException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)			
		{
            ErrorId = 265;
		}

		#endregion

        /// <summary>
        /// A new StatusMessage is built on every call; resume comes before stop run, and message,
        /// help and caption each pair a key id with MessageParameters, HelpParameters or
        /// CaptionParameters.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage status = new StatusMessage
            {
                IsUserInterventionMessage = true
            };
            status.AddAvailableOption(new ResumeOption());
            status.AddAvailableOption(new StopRunOption());
            status.MessageClass = MessageClass.Info;
            status.Message = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionFailureIgnored.Id,
                MessageParameters);
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionFailureIgnored_Help.Id,
                HelpParameters); 

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionFailureIgnored_Caption.Id, 
                CaptionParameters);
            return status;
        }
    }
}
