using System;
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using static DraviTec.Common.ObjectModel.Resources.Messages;

namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a Manual Interaction during a Refill operation fails.
    /// </summary>
    [Serializable]
    public class RefillManualInteractionException : DraviTecException
    {
        /// <summary>
        /// Create a new exception.
        /// </summary>
        public RefillManualInteractionException()
        {
        }

        /// <summary>
        /// Create a new exception with the given messages as parameters.
        /// </summary>
        /// <param name="captionParameters">The parameters that might be injected into the caption if it contains any.</param>
        /// <param name="messageParameters">The parameters that might be injected into the message.</param>
        /// <param name="helpParameters">The parameters that might be injected into the help message if it contains any.</param>
        public RefillManualInteractionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters) : base(captionParameters, messageParameters, helpParameters)
        {
        }

        /// <summary>
        /// Get the status message out of exception.
        /// </summary>
        /// <returns>The status message that represents this exception.</returns>
        public override StatusMessage GetStatusMessage()
        {
            // Built the same way as the other run messages: intervention flag, options, class,
            // then the three texts.
            var result = new StatusMessage();

            // The refill step cannot carry on by itself, so the operator has to respond.
            result.IsUserInterventionMessage = true;
            // A single OK option; the operator only acknowledges the failed manual interaction.
            result.AddAvailableOption(new OkOption());
            // Plain Error class, not InstrumentError, since the fault lies in the manual step
            // rather than the instrument.
            result.MessageClass = MessageClass.Error;

            // The parameterless constructor leaves all three parameter lists as the base class
            // sets them, so the texts get whatever that default is.
            result.Message = new DraviTecMessage(MessageKeys.CoreEngine_RefillManualInteraction.Id, MessageParameters);
            result.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RefillManualInteraction_Help.Id, HelpParameters);
            result.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RefillManualInteraction_Caption.Id, CaptionParameters);

            return result;
        }
    }
}
