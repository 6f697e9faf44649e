namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Represent the exception when tip ejection fails due to manual interaction.
    /// </summary>
    [Serializable]
    public class TipEjectionFailedManualInteractionException : DraviTecException
    {
        #region Constructors

        /// <summary>
        /// Default Constructor. Required by Serialization.
        /// </summary>
        public TipEjectionFailedManualInteractionException()
        {
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="captionParameters">Caption Parameters for a message.</param>
        /// <param name="messageParameters">Message Parameters for a message.</param>
        /// <param name="helpParameters">Help Parameters for a message.</param>
        public TipEjectionFailedManualInteractionException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters)
            : base(captionParameters, messageParameters, helpParameters)
        {
        }

        #endregion Constructors

        #region Overriden Method

        /// <summary>
        /// Returns an instance of StatusMesage to display the message.
        /// </summary>
        /// <returns>Instance of StatusMessage.</returns>
        public override StatusMessage GetStatusMessage()
        {
            StatusMessage statusMessage = default(StatusMessage);

            statusMessage = new StatusMessage();

            // No error id is set in either constructor, so the default from the base class
            // applies.
            statusMessage.IsUserInterventionMessage = true;
            statusMessage.AddAvailableOption(new OkOption());
            // Information class with a single OK, because this acknowledges that the operator is
            // ejecting the tip by hand.
            statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Information;
            statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipEjectionManualInteraction.Id, new object[] { this.MessageParameters });
            statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipEjectionManualInteraction_Help.Id, new object[] { this.HelpParameters });
            statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipEjectionManualInteraction_Caption.Id, new object[] { this.CaptionParameters });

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
            // The parameters are appended to the existing lists, never cleared first, so repeated
            // calls pile up duplicates, and a null argument throws ArgumentNullException from
            // AddRange.
            this.CaptionParameters.AddRange(captionParameters);
            this.MessageParameters.AddRange(messageParameters);
            this.HelpParameters.AddRange(helpParameters);
            // This must run after the AddRange calls, because it formats from the updated lists.
            return this.GetStatusMessage();
        }

        #endregion Overriden Method
    }
}
