/*
 * Exception turned into an Info-class status message that still requires user intervention,
 * letting the user resume or stop the run, with texts from the CoreEngine_PauseButtonPressed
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
    public class PauseButtonPressedException : DraviTecException
    {
        #region Constructors
        
        /// <summary>
        /// Both constructors set ErrorId 253, whether or not parameter lists are passed to the
        /// base.
        /// </summary>
        public PauseButtonPressedException()
		{
            ErrorId = 253;
		}

        public PauseButtonPressedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)			
		{
            ErrorId = 253;
		}

		#endregion

        /// <summary>
        /// Creates a new StatusMessage per call; resume is added before stop run, and the message,
        /// help and caption each combine their key id with the matching parameter list.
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
            status.Message = new DraviTecMessage(MessageKeys.CoreEngine_PauseButtonPressed.Id,
                MessageParameters);
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_PauseButtonPressed_Help.Id,
                HelpParameters);

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_PauseButtonPressed_Caption.Id, 
                CaptionParameters);
            return status;
        }
    }
}
