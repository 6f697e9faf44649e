using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a pre/post aspirate/dispense command fails.
    /// </summary>
    [Serializable]
    public class PrePostCommandException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public PrePostCommandException()
        {
            // Set the default values
            ErrorId = 491;
        }

        /// <summary>
        /// Create a new exception out of the given id.
        /// </summary>
        public PrePostCommandException(int errorId)
        {
            // Set the default values
            ErrorId = errorId;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public PrePostCommandException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            // Set the default values
            ErrorId = 491;
        }

        /// <summary>
        /// Create a new warning with the given messages as parameters.
        /// </summary>
        /// <param name="errorId">The id of the given error.</param>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public PrePostCommandException(int errorId, List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
            // Set the default values
            ErrorId = errorId;
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // The message is always flagged as needing user intervention, so the run waits for the
            // operator before going on.
            var result = new StatusMessage
            {
                IsUserInterventionMessage = true
            };

            // OK is the only response offered; the operator can acknowledge the failure but is
            // given no choice to stop or resume here.
            result.AddAvailableOption(new OkOption());
            // Classed as an instrument error rather than a plain error, unlike the refill, tip and
            // resume messages.
            result.MessageClass = MessageClass.InstrumentError;

            // The error id picks which of the four pre/post commands failed: 491 pre-aspirate, 492
            // post-aspirate, 493 pre-dispense, 494 post-dispense.
            switch (ErrorId)
            {
                // 491 is also the id set by the parameterless and list-only constructors, so those
                // default to a pre-aspirate failure.
                case 491:
                    result.Message = new DraviTecMessage(MessageKeys.CoreEngine_PreAspirateCommandError.Id, MessageParameters);
                    break;
                // An id outside 491 to 494, passed through an id-taking constructor, matches no
                // case and leaves Message unset, while help and caption are still filled.
                case 492:
                    result.Message = new DraviTecMessage(MessageKeys.CoreEngine_PostAspirateCommandError.Id, MessageParameters);
                    break;
                case 493:
                    result.Message = new DraviTecMessage(MessageKeys.CoreEngine_PreDispenseCommandError.Id, MessageParameters);
                    break;
                case 494:
                    result.Message = new DraviTecMessage(MessageKeys.CoreEngine_PostDispenseCommandError.Id, MessageParameters);
                    break;
            }

            // Help and caption are shared by all four ids, so only the main message tells the
            // cases apart.
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_PrePostCommandError_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_PrePostCommandError_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
