namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Represent the exception when tip rack placement fails.
    /// </summary>
    [Serializable]
    public class TipRackPlacementFailedException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Default Constructor. Required by Serialization.
        /// </summary>
        public TipRackPlacementFailedException()
        {
            // Both constructors set the same error id, so a deserialized instance carries the same
            // code as one raised with parameters.
            this.ErrorId = 406;
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="captionParameters">Caption Parameters for a message.</param>
        /// <param name="messageParameters">Message Parameters for a message.</param>
        /// <param name="helpParameters">Help Parameters for a message.</param>
        public TipRackPlacementFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 406;
        }

        #endregion Constructors

        #region Overridden Methods

        /// <summary>
        /// Returns an instance of StatusMesage to display the message.
        /// </summary>
        /// <returns>Instance of StatusMessage.</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = default(StatusMessage);

            statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // OK is the only choice, so the operator can only acknowledge that the rack placement
            // failed; no retry or stop is offered from this message.
            statusMessage.AddAvailableOption(new OkOption());
            // This is classed as a warning, not an error, which sets it apart from the pickup and
            // ejection failures.
            statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Warning;
            // The keys are taken from the ErrorMessages resource set, and each parameter list is
            // passed as one array element.
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipRackPlacementFailed.Id, new object[] { this.MessageParameters });
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipRackPlacementFailed_Help.Id, new object[] { this.HelpParameters });
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipRackPlacementFailed_Caption.Id, new object[] { this.CaptionParameters });

            return statusMessage;
        }

        #endregion Overridden Methods
    }
}
