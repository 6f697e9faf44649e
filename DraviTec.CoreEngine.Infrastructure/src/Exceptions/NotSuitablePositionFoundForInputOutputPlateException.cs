namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Exception if there is no suitable position found for at least one input or output plate.
    /// </summary>
    [Serializable]
    public class NotSuitablePositionFoundForInputOutputPlateException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitablePositionFoundForInputOutputPlateException"/> class.
        /// </summary>
        public NotSuitablePositionFoundForInputOutputPlateException()
            : base()
        {
            // Both constructors assign 505; the tip rack counterpart uses 506.
            this.ErrorId = 505;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotSuitablePositionFoundForInputOutputPlateException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public NotSuitablePositionFoundForInputOutputPlateException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 505;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // A new StatusMessage is built on each call from the current parameter lists.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Ok is the only option; this message offers no way to continue past a missing plate
            // position.
            statusMessage.AddAvailableOption(new OkOption());
            // Classed as Alert, the same as the tip rack position case.
            statusMessage.MessageClass = MessageClass.Alert;

            // The message, help and caption come from separate resource keys, each filled from its
            // own parameter list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitablePositionFoundForInputOutputPlate.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitablePositionFoundForInputOutputPlate_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotSuitablePositionFoundForInputOutputPlate_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
