using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The execption that should be thrown when the runscript has a syntax error.
    /// </summary>
    [Serializable]
    public class RunscriptSyntaxErrorException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public RunscriptSyntaxErrorException()
        {
            //Set the default values
            ErrorId = 420;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public RunscriptSyntaxErrorException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            //Set the default values
            ErrorId = 420;
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // A run script syntax error is turned into a message needing the operator's
            // acknowledgement.
            var result = new StatusMessage();

            // Execution cannot go on with a script that does not parse, so the operator must
            // respond.
            result.IsUserInterventionMessage = true;
            // Only OK is offered; there is no option to resume from a script that does not parse.
            result.AddAvailableOption(new OkOption());
            // InstrumentError class, the same as for the other run script faults.
            result.MessageClass = MessageClass.InstrumentError;

            // Error id 420 is set by both constructors; message parameters can point at the
            // failing part of the script.
            result.Message = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptSyntaxError.Id, MessageParameters);
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptSyntaxError_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunscriptSyntaxError_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
