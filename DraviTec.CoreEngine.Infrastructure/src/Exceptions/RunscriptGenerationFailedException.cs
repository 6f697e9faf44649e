using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The execption that should be thrown when the Runscript template could not be used to parse the script.
    /// </summary>
    [Serializable]
    public class RunscriptGenerationFailedException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public RunscriptGenerationFailedException()
        {
            //Set the default values
            ErrorId = 405;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public RunscriptGenerationFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            //Set the default values
            ErrorId = 405;
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // Script generation failure is shown as a message needing the operator's
            // acknowledgement.
            var result = new StatusMessage();

            // The run cannot go on without a usable script, so the operator must respond.
            result.IsUserInterventionMessage = true;
            // Only OK is offered; there is no resume choice, as nothing can continue from a script
            // that failed to build.
            result.AddAvailableOption(new OkOption());
            // Classed as an instrument error, like the other run script faults.
            result.MessageClass = MessageClass.InstrumentError;

            // Error id 405 is set by both constructors; the message parameters supply details
            // about the failed template.
            result.Message = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptGenerationFailed.Id, MessageParameters);
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptGenerationFailed_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptGenerationFailed_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
