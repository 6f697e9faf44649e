using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The execption that should be thrown when the Runscript is missing one or more variable return values.
    /// </summary>
    [Serializable]
    public class RunscriptParameterMissingException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public RunscriptParameterMissingException()
        {
            // Set the default values
            ErrorId = 421;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public RunscriptParameterMissingException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // Set the default values
            ErrorId = 421;
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // A run script missing return values is reported in the same way as the other run
            // script faults.
            var result = new StatusMessage();

            // The operator must respond before the engine goes on.
            result.IsUserInterventionMessage = true;
            // A single OK option; the operator can only acknowledge the missing values.
            result.AddAvailableOption(new OkOption());
            // InstrumentError class, shared with the syntax error and generation failure messages.
            result.MessageClass = MessageClass.InstrumentError;

            // Error id 421 is set by both constructors; message parameters can name the values
            // that are missing.
            result.Message = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptParameterMissing.Id, MessageParameters);
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptParameterMissing_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptParameterMissing_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
