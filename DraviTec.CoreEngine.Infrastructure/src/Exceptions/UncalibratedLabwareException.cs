namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;

    /// <summary>
    /// Represents an exception that occurs when the Labware is uncalibrated.
    /// </summary>
    [Serializable]
    public class UncalibratedLabwareException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Method to initialize the class
        /// </summary>
        public UncalibratedLabwareException()
        {
            // Both constructors set the same error id, so a deserialized instance carries the same
            // code as one raised with parameters.
            this.ErrorId = 427;
        }

        /// <summary>
        /// Constructs the Exception with additional information
        /// </summary>
        /// <param name="captionParameters">Caption of the Exception</param>
        /// <param name="messageParameters">Message of the Exception</param>
        /// <param name="helpParameters">Help Text of the Exception</param>
        public UncalibratedLabwareException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 427;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Gets the status message.
        /// </summary>
        /// <returns>Exception data to be shown when this exception occurred.</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = default(StatusMessage);

            statusMessage = new StatusMessage();

            statusMessage.IsUserInterventionMessage = true;
            // OK is the only choice, so the operator can acknowledge the uncalibrated labware but
            // cannot retry or stop from this message.
            statusMessage.AddAvailableOption(new OkOption());
            // This is a warning-level message, matching the uncalibrated tip ejector.
            statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Warning;
            // The keys come from the ErrorMessages resource set, and each parameter list is passed
            // as one array element rather than spread into separate arguments.
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_UncalibratedLabware.Id, new object[] { this.MessageParameters });
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_UncalibratedLabware_Help.Id, new object[] { this.HelpParameters });
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_UncalibratedLabware_Caption.Id, new object[] { this.CaptionParameters });

            return statusMessage;
        }

        #endregion Public Methods
    }
}
