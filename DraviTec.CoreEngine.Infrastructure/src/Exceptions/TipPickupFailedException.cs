namespace DraviTec.CoreEngine.Infrastructure.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using static DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Represent the exception when tip is not picked up from tip rack.
    /// </summary>
    [Serializable]
    public class TipPickupFailedException : DraviTecException
    {
        #region Member Variables

        /// <summary>
        /// Holds whether it is Calibration case or not.
        /// Default is False.
        /// </summary>
        private bool isCalibration;

        /// <summary>
        /// Holds whether fewer steps than expected were lost.
        /// Default is True.
        /// </summary>
        private bool isLessStepThanExpectedLost;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Default Constructor. Required by Serialization.
        /// </summary>
        public TipPickupFailedException()
        {
            // The parameterless constructor has to set this explicitly, because a bool field
            // otherwise starts false and the fewer-steps text would no longer be the default.
            this.isLessStepThanExpectedLost = true;
            this.ErrorId = 251;
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="captionParameters">Caption Parameters for a message.</param>
        /// <param name="messageParameters">Message Parameters for a message.</param>
        /// <param name="helpParameters">Help Parameters for a message.</param>
        /// <param name="isCalibration">Specifies if it is in calibration case.</param>
        /// <param name="isLessStepThanExpectedLost">Specifies if fewer steps than expected were lost.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Require the default parameters.")]
        public TipPickupFailedException(List<string> captionParameters, List<string> messageParameters, List<string> helpParameters, bool isCalibration = false, bool isLessStepThanExpectedLost = true)
            : base(captionParameters, messageParameters, helpParameters)
        {
            // This line is overwritten three lines down by the constructor argument, so the
            // argument alone decides the final value.
            this.isLessStepThanExpectedLost = true;
            this.ErrorId = 251;
            // With both optional arguments omitted, the outcome is the normal run flow together
            // with the fewer-steps message text.
            this.isCalibration = isCalibration;
            this.isLessStepThanExpectedLost = isLessStepThanExpectedLost;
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
            // Calibration offers Cancel in place of ManualInteraction and StopRun, because there
            // is no run to interrupt while calibrating.
            if (this.isCalibration)
            {
                statusMessage.AddAvailableOption(new RetryOption());
                statusMessage.AddAvailableOption(new EjectTipAndRetryOption());
                statusMessage.AddAvailableOption(new CancelOption());
                statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
                // The calibration branch draws on its own help, caption and message keys, so a
                // change to one branch's wording leaves the other unchanged.
                statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Calibration_TipPickupFailed_Help.Id, new object[] { this.HelpParameters });
                statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Calibration_TipPickupFailed_Caption.Id, new object[] { this.CaptionParameters });
                // Only the main message text depends on step loss; the help and caption stay the
                // same either way.
                if (this.isLessStepThanExpectedLost)
                {
                    statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Calibration_TipPickupFailed.Id, new object[] { this.MessageParameters });
                }
                else
                {
                    // The flag is false here, so the alternative message for greater step loss is
                    // used in its place.
                    statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Calibration_TipPickupFailedMoreStepLoss.Id, new object[] { this.MessageParameters });
                }
            }
            else
            {
                // Outside calibration, four options are offered, with EjectTipAndRetry placed
                // before ManualInteraction and StopRun.
                statusMessage.AddAvailableOption(new RetryOption());
                statusMessage.AddAvailableOption(new EjectTipAndRetryOption());
                statusMessage.AddAvailableOption(new ManualInteractionOption());
                statusMessage.AddAvailableOption(new StopRunOption());
                statusMessage.MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass.Error;
                statusMessage.HelpMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipPickupFailed_Help.Id, new object[] { this.HelpParameters });
                statusMessage.CaptionMessage = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipPickupFailed_Caption.Id, new object[] { this.CaptionParameters });
                if (this.isLessStepThanExpectedLost)
                {
                    statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipPickupFailed.Id, new object[] { this.MessageParameters });
                }
                else
                {
                    statusMessage.Message = new DraviTecMessage(DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_TipPickupFailedMoreStepLoss.Id, new object[] { this.MessageParameters });
                }
            }

            return statusMessage;
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="T:System.Security.Permissions.SecurityPermission">
        /// The caller does not have the required permission.
        /// </exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing beyond the base data is serialized, so isCalibration and
            // isLessStepThanExpectedLost are not stored; a restored instance falls back to the
            // parameterless defaults, which are false and true.
            base.GetObjectData(info, context);
        }

        #endregion Overridden Methods
    }
}
