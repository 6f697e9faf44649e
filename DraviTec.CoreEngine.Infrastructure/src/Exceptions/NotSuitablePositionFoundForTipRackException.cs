namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Exception if there is no suitable position found for at least one tip rack.
    /// </summary>
    [Serializable]
    public class NotSuitablePositionFoundForTipRackException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitablePositionFoundForTipRackException"/> class.
        /// </summary>
        public NotSuitablePositionFoundForTipRackException()
            : base()
        {
            // Both constructors assign 506; the input or output plate counterpart uses 505.
            this.ErrorId = 506;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitablePositionFoundForTipRackException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public NotSuitablePositionFoundForTipRackException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 506;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // Each call returns a new StatusMessage built from the current parameter lists.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Ok is the only option, so the missing tip rack position can only be acknowledged.
            statusMessage.AddAvailableOption(new OkOption());
            // Classed as Alert, matching the plate position case.
            statusMessage.MessageClass = MessageClass.Alert;

            // The message, help and caption use separate resource keys, each with its own
            // parameter list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitablePositionFoundForTipRack.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitablePositionFoundForTipRack_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitablePositionFoundForTipRack_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
