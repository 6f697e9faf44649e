namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Exception for not enough well capacity for a destination container.
    /// </summary>
    [Serializable]
    public class NotEnoughDestinationWellCapacityException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotEnoughDestinationWellCapacityException"/> class.
        /// </summary>
        public NotEnoughDestinationWellCapacityException()
            : base()
        {
            // Both constructors assign 496, so the id does not depend on which constructor is
            // used.
            this.ErrorId = 496;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotEnoughDestinationWellCapacityException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public NotEnoughDestinationWellCapacityException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 496;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // Each call builds a new StatusMessage from the current parameter lists.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Stop run is added before Ignore, and options are added in the order they are
            // offered. There is no retry, because waiting does not free capacity in the
            // destination well.
            statusMessage.AddAvailableOption(new StopRunOption());
            statusMessage.AddAvailableOption(new IgnoreOption());
            // Classed as Error, although Ignore still lets the run continue.
            statusMessage.MessageClass = MessageClass.Error;

            // The three texts come from separate resource keys, each filled from its own parameter
            // list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughDestinationWellCapacity.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughDestinationWellCapacity_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughDestinationWellCapacity_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
