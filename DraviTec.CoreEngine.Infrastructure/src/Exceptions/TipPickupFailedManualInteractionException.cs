namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Represent the exception when tip pickup fails due to manual interaction.
    /// </summary>
    [Serializable]
    public class TipPickupFailedManualInteractionException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Default Constructor. Required by Serialization.
        /// </summary>
        public TipPickupFailedManualInteractionException()
        {
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="captionParameters">Caption Parameters for a message.</param>
        /// <param name="messageParameters">Message Parameters for a message.</param>
        /// <param name="helpParameters">Help Parameters for a message.</param>
        public TipPickupFailedManualInteractionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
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

            // No error id is set in either constructor, so this exception carries whatever default
            // the base class provides.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            // Information class with only OK, because this is a notice that the operator is
            // handling the tip by hand, not a failure to recover from.
            statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Information;
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipPickupManualInteraction.Id, new object[] { this.MessageParameters });
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipPickupManualInteraction_Help.Id, new object[] { this.HelpParameters });
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipPickupManualInteraction_Caption.Id, new object[] { this.CaptionParameters });

            return statusMessage;
        }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        /// <param name="captionParameters">The caption parameters.</param>
        /// <param name="messageParameters">The message parameters.</param>
        /// <param name="helpParameters">The help parameters.</param>
        /// <returns>The status message.</returns>
        public override StatusMessage GetStatusMessage(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
        {
            // The lists are appended to, not replaced, so calling this more than once builds up
            // duplicate parameters; passing a null list makes AddRange throw
            // ArgumentNullException.
            this.CaptionParameters.AddRange(captionParameters);
            this.MessageParameters.AddRange(messageParameters);
            this.HelpParameters.AddRange(helpParameters);
            // The parameters have to be appended before the message is built, because the
            // parameterless overload reads the accumulated lists.
            return this.GetStatusMessage();
        }

        #endregion Overridden Methods
    }
}
