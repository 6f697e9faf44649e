/*
 * Exception reported as a Warning-class status message requiring user intervention, offering stop,
 * retry and ignore choices, with texts from the CoreEngine_OpenCircuitFailed resource keys.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    [Serializable]
    public class OpenCircuitTestFailedException : DraviTecException
    {
        #region Constructors
        
        /// <summary>
        /// ErrorId 266 is assigned in both constructors, so the id does not depend on which
        /// constructor was used.
        /// </summary>
        public OpenCircuitTestFailedException()
        {
            ErrorId = 266;
        }

        public OpenCircuitTestFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)			
        {
            ErrorId = 266;
        }

        #endregion

        /// <summary>
        /// Builds a new StatusMessage on each call and fills message, help and caption from
        /// matching key ids and parameter lists.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage status = new StatusMessage()
            {
                IsUserInterventionMessage = true
            };
            // Options are added in the order stop run, retry, ignore; MessageKeys here resolves
            // through the static import of ErrorMessages.
            status.AddAvailableOption(new StopRunOption());
            status.AddAvailableOption(new RetryOption());
            status.AddAvailableOption(new IgnoreOption());
            status.MessageClass = MessageClass.Warning;
            status.Message = new DraviTecMessage(MessageKeys.CoreEngine_OpenCircuitFailed.Id, 
                MessageParameters);
            status.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_OpenCircuitFailed_Help.Id, HelpParameters);                

            status.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_OpenCircuitFailed_Caption.Id, 
                CaptionParameters);

            return status;
        }
    }
}
