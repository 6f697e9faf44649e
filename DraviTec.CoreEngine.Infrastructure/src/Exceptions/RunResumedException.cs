using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The exception that is thrown when instrument's run has been resumed.
    /// </summary>
    [Serializable]
    public class RunResumedException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public RunResumedException()
        {
            // Set the default values
            ErrorId = 262;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public RunResumedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            // Set the default values
            ErrorId = 262;
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // The resumed run is reported as an error message the operator must acknowledge before
            // going on.
            var result = new StatusMessage();

            // Setting the intervention flag makes the run wait for the operator's answer.
            result.IsUserInterventionMessage = true;
            // Only OK is offered, since the resume has already happened and there is nothing to
            // choose.
            result.AddAvailableOption(new OkOption());
            // Plain Error class, not InstrumentError; the same class is used for the refill and
            // tip messages.
            result.MessageClass = MessageClass.Error;

            // Error id 262 is set by both constructors, so every instance of this type carries the
            // same id.
            result.Message = new DraviTecMessage(MessageKeys.CoreEngine_RunResumed.Id, MessageParameters);
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunResumed_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunResumed_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
