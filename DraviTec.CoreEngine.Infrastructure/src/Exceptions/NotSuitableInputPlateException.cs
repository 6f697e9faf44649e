namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Exception for a not suitable input plate.
    /// </summary>
    [Serializable]
    public class NotSuitableInputPlateException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitableInputPlateException"/> class.
        /// </summary>
        public NotSuitableInputPlateException()
            : base()
        {
            // Both constructors assign 495, so the id is independent of the constructor used.
            this.ErrorId = 495;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitableInputPlateException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public NotSuitableInputPlateException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 495;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // Each call builds a fresh StatusMessage from the current parameter lists.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Ok is the only response, so an unsuitable plate can only be acknowledged from this
            // message.
            statusMessage.AddAvailableOption(new OkOption());
            // Classed as Alert, not Error.
            statusMessage.MessageClass = MessageClass.Alert;

            // The message, help and caption use distinct resource keys, each with its own
            // parameter list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitableInputPlate.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitableInputPlate_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitableInputPlate_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
