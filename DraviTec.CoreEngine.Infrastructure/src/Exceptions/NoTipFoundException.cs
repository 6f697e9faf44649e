namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Exception if there is no suitable tip found.
    /// </summary>
    [Serializable]
    public class NoTipFoundException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NoTipFoundException"/> class.
        /// </summary>
        public NoTipFoundException()
            : base()
        {
            // Both constructors assign 509, so the id is the same whichever constructor is used.
            this.ErrorId = 509;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NoTipFoundException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public NoTipFoundException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 509;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // A new StatusMessage is built on every call.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Stop run and Resume are the only choices; there is no retry or ignore when no
            // suitable tip is found.
            statusMessage.AddAvailableOption(new StopRunOption());
            statusMessage.AddAvailableOption(new ResumeOption());
            // Classed as Alert.
            statusMessage.MessageClass = MessageClass.Alert;

            // The message, help and caption each read from their own resource key and parameter
            // list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NoTipFound.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTipFound_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NoTipFound_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
