namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Exception for violation of a device pipetting volume limit.
    /// </summary>
    [Serializable]
    public class ViolationOfInstrumentPipettingLimitException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.ViolationOfInstrumentPipettingLimitException"/> class.
        /// </summary>
        public ViolationOfInstrumentPipettingLimitException()
            : base()
        {
            // Both constructors assign 547, so the id is the same whichever constructor is used.
            this.ErrorId = 547;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.ViolationOfInstrumentPipettingLimitException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public ViolationOfInstrumentPipettingLimitException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 547;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // Each call returns a fresh StatusMessage built from the current parameter lists.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Ok is the only option, so a pipetting limit violation can only be acknowledged, not
            // retried or ignored.
            statusMessage.AddAvailableOption(new OkOption());
            // Classed as Error, unlike the liquid shortage cases, which are Alert.
            statusMessage.MessageClass = MessageClass.Error;

            // The message, help and caption texts use separate resource keys and separate
            // parameter lists; each text's parameters must be supplied in the list that matches
            // it.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_ViolationOfInstrumentPipettingLimit.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_ViolationOfInstrumentPipettingLimit_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_ViolationOfInstrumentPipettingLimit_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
