namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Represent the exception when tip ejector calibration fails.
    /// </summary>
    [Serializable]
    public class TipEjectorUncalibratedException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Default Constructor. Required by Serialization.
        /// </summary>
        public TipEjectorUncalibratedException()
        {
            // Both constructors set the same error id, so a deserialized instance carries the same
            // code as one raised with parameters.
            this.ErrorId = 477;
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="captionParameters">Caption Parameters for a message.</param>
        /// <param name="messageParameters">Message Parameters for a message.</param>
        /// <param name="helpParameters">Help Parameters for a message.</param>
        public TipEjectorUncalibratedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 477;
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
            // OK is the only option offered, so the operator can acknowledge the missing
            // calibration but cannot choose retry or stop here.
            statusMessage.AddAvailableOption(new OkOption());
            // This is classed as a warning rather than an error, unlike the ejection and pickup
            // failures.
            statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Warning;
            // These keys come from the ErrorMessages resource set; a key with the same name in
            // Messages would be a different entry.
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipEjectorUncalibrated.Id, new object[] { this.MessageParameters });
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipEjectorUncalibrated_Help.Id, new object[] { this.HelpParameters });
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_TipEjectorUncalibrated_Caption.Id, new object[] { this.CaptionParameters });

            return statusMessage;
        }

        #endregion Overridden Methods
    }
}
