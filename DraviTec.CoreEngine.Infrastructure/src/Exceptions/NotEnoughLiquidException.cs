namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Exception for not enough liquid at the source container.
    /// </summary>
    [Serializable]
    public class NotEnoughLiquidException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotEnoughLiquidException"/> class.
        /// </summary>
        public NotEnoughLiquidException()
            : base()
        {
            // Both constructors assign 258, so the id is the same for either construction path.
            this.ErrorId = 258;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotEnoughLiquidException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public NotEnoughLiquidException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 258;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // A fresh StatusMessage is built on every call from the current parameter lists.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Offers the widest set of responses among these exceptions: retry, ignore, refill and
            // stop run, added in that order.
            statusMessage.AddAvailableOption(new RetryOption());
            statusMessage.AddAvailableOption(new IgnoreOption());
            statusMessage.AddAvailableOption(new RefillOption());
            statusMessage.AddAvailableOption(new StopRunOption());
            // Classed as Alert rather than Error. The inventory shortage variant with the same
            // options is an Error.
            statusMessage.MessageClass = MessageClass.Alert;

            // The message, help and caption each use their own resource key and parameter list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquid.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquid_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquid_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
