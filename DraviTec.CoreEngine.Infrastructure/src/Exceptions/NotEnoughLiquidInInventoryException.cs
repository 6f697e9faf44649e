namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Exception if there is not enough liquid in the inventory to perform a specific action.
    /// </summary>
    [Serializable]
    public class NotEnoughLiquidInInventoryException : DraviTecException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotEnoughLiquidInInventoryException"/> class.
        /// </summary>
        public NotEnoughLiquidInInventoryException()
            : base()
        {
            // Both constructors assign 268, so the id does not depend on the constructor used.
            this.ErrorId = 268;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NotEnoughLiquidInInventoryException"/> class.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        public NotEnoughLiquidInInventoryException(List<String> captionParameters, List<String> messageParameters, List<String> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 268;
        }

        /// <summary>
        /// Gets the detailed status message of this exception.
        /// </summary>
        public override StatusMessage GetStatusMessage()
        {
            // Each call builds a new StatusMessage from the current parameter lists.
            StatusMessage statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // Same four options, in the same order, as the source liquid shortage case.
            statusMessage.AddAvailableOption(new RetryOption());
            statusMessage.AddAvailableOption(new IgnoreOption());
            statusMessage.AddAvailableOption(new RefillOption());
            statusMessage.AddAvailableOption(new StopRunOption());
            // The options match the source liquid shortage case, but this one is classed as Error
            // instead of Alert.
            statusMessage.MessageClass = MessageClass.Error;

            // The message, help and caption use separate resource keys, each filled from its
            // matching parameter list.
            statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquidInInventory.Id, this.MessageParameters);
            statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquidInInventory_Help.Id, this.HelpParameters);
            statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_NotEnoughLiquidInInventory_Caption.Id, this.CaptionParameters);

            return statusMessage;
        }
    }
}
