using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a function was not completed as expected and the execution was aborted.
    /// </summary>
    [Serializable]
    public class ContinuationMessageFailedException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public ContinuationMessageFailedException()
        {
            //Set the default values
            ErrorId = 261;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public ContinuationMessageFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            //Set the default values
            ErrorId = 261;
        }
        
        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // An aborted function is reported as a message the operator must acknowledge.
            var result = new StatusMessage();

            // The execution has already been aborted, so the flag makes the operator acknowledge
            // it before anything else.
            result.IsUserInterventionMessage = true;
            // Only OK is offered; the aborted step is not resumed from here.
            result.AddAvailableOption(new OkOption());
            // Classed as an instrument error, not a plain error.
            result.MessageClass = MessageClass.InstrumentError;

            // Error id 261 is set by both constructors; message parameters carry details of the
            // function that did not complete.
            result.Message = new DraviTecMessage(MessageKeys.CoreEngine_ContinuationMessageFailed.Id, MessageParameters);
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_ContinuationMessageFailed_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_ContinuationMessageFailed_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
