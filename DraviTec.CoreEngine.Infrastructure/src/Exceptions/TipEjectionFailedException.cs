namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Represent the exception when tip ejection fails.
    /// </summary>
    [Serializable]
    public class TipEjectionFailedException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Default Constructor. Required by Serialization.
        /// </summary>
        public TipEjectionFailedException()
        {
            // Both constructors set the same error id, so an instance restored through the
            // parameterless constructor reports the same code as one raised with parameters.
            this.ErrorId = 252;
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="captionParameters">Caption Parameters for a message.</param>
        /// <param name="messageParameters">Message Parameters for a message.</param>
        /// <param name="helpParameters">Help Parameters for a message.</param>
        public TipEjectionFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
            this.ErrorId = 252;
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
            // The options are added in this order, and every one of them lets the operator either
            // retry the ejection, deal with the tip by hand, or abort the run.
            statusMessage.AddAvailableOption(new RetryOption());
            statusMessage.AddAvailableOption(new ManualInteractionOption());
            statusMessage.AddAvailableOption(new StopRunOption());
            statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
            // Each parameter list is wrapped as a single element of the object array, so the whole
            // list reaches the message as one argument rather than being spread out.
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipEjectionFailed.Id, new object[] { this.MessageParameters });
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipEjectionFailed_Help.Id, new object[] { this.HelpParameters });
            // Message, help and caption all draw on the Messages key set, not ErrorMessages.
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipEjectionFailed_Caption.Id, new object[] { this.CaptionParameters });

            return statusMessage;
        }

        #endregion Overridden Methods
    }
}
