namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Represent the exception when tip type is not available.
    /// </summary>
    [Serializable]
    public class TipTypeUnavailableException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Default Constructor. Required by Serialization.
        /// </summary>
        public TipTypeUnavailableException()
        {
            // Both constructors set the same error id, so a deserialized instance carries the same
            // code as one raised with parameters.
            this.ErrorId = 431;
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="captionParameters">Caption Parameters for a message.</param>
        /// <param name="messageParameters">Message Parameters for a message.</param>
        /// <param name="helpParameters">Help Parameters for a message.</param>
        public TipTypeUnavailableException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 431;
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
            // OK is the only choice, so the operator can acknowledge the missing tip type but is
            // not offered a retry or stop from this message.
            statusMessage.AddAvailableOption(new OkOption());
            // This is classed as a warning rather than an error, the same as the other
            // acknowledgement-only exceptions.
            statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Warning;
            // The keys come from the ErrorMessages resource set, and each parameter list is passed
            // as a single array element.
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipTypeUnavailable.Id, new object[] { this.MessageParameters });
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipTypeUnavailable_Help.Id, new object[] { this.HelpParameters });
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipTypeUnavailable_Caption.Id, new object[] { this.CaptionParameters });

            return statusMessage;
        }

        #endregion Overridden Methods
    }
}
