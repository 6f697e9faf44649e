/*
 * Exception shown as an Info-class status message that needs user intervention and offers only an
 * Ok option, with texts from the CoreEngine_PlateDetectionManualInteraction resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.Messages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class PlateDetectionManualInteractionException : DraviTecException
    {
        #region Constructors
        
        /// <summary>
        /// The first constructor passes nothing on; the second forwards the caption, message and
        /// help lists to the base constructor, and neither has a body of its own.
        /// </summary>
        public PlateDetectionManualInteractionException() 
		{
		}

        public PlateDetectionManualInteractionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)			
		{
		}

		#endregion

        /// <summary>
        /// Each call creates a fresh StatusMessage whose message, help and caption texts are built
        /// from the matching key ids and parameter lists.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage status = new StatusMessage
            {
                IsUserInterventionMessage = true
            };
            status.AddAvailableOption(new OkOption());
            status.MessageClass = MessageClass.Info;
            status.Message = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionManualInteraction.Id,
                MessageParameters);
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionManualInteraction_Help.Id,
                HelpParameters); 

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_PlateDetectionManualInteraction_Caption.Id, 
                CaptionParameters);
            return status;
        }
    }
}
