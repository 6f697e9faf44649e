/*
 * Exception reported as an Error-class status message requiring user intervention, offering four
 * choices (retry, ignore, manual interaction and stop run), with texts from the
 * CoreEngine_PlateDetectionFailure resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class PlateDetectionFailureException : DraviTecException
    {
        #region Constructors
        
        /// <summary>
        /// ErrorId 264 is set by both constructors, so it does not depend on which one was used.
        /// </summary>
        public PlateDetectionFailureException()
		{
            ErrorId = 264;
		}

        public PlateDetectionFailureException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)			
		{
            ErrorId = 264;
		}

		#endregion

        /// <summary>
        /// Each call returns a newly built StatusMessage whose message, help and caption each pair
        /// a key id with the matching parameter list.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage status = new StatusMessage
            {
                IsUserInterventionMessage = true
            };
            // Options are added in the order retry, ignore, manual interaction, then stop run.
            status.AddAvailableOption(new RetryOption());
            status.AddAvailableOption(new IgnoreOption());
            status.AddAvailableOption(new ManualInteractionOption());
            status.AddAvailableOption(new StopRunOption());
            status.MessageClass = MessageClass.Error;
            status.Message = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionFailure.Id, MessageParameters);
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionFailure_Help.Id,
                HelpParameters);

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionFailure_Caption.Id, CaptionParameters);
            return status;
        }
    }
}
